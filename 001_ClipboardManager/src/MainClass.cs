using System;
using System.Drawing;
using System.Windows.Forms;
using ClipboardManager.Properties;

namespace ClipboardManager
{
	/// <summary>
	/// Starts the program, and holds its log and the menu images
	/// </summary>
	static class MainClass
	{
		// The menu with no band highlighted, then with bands 1 to 3 (minimize, move, exit).
		public static readonly Bitmap Menu0 = Resources.menu_black0;
		public static readonly Bitmap Menu1 = Resources.menu_black1;
		public static readonly Bitmap Menu2 = Resources.menu_black2;
		public static readonly Bitmap Menu3 = Resources.menu_black3;
		
		[STAThread]
		public static void Main (string[] args)
		{
			Application.EnableVisualStyles ();
			Application.SetCompatibleTextRenderingDefault (false);
			Application.Run (new FormMain ());
		}
		
		public static void Log (string text)
		{
			Console.WriteLine (DateTime.Now.ToString ("HH:mm:ss.fff") + " " + text);
		}
	}
}

using System;
using System.Drawing;
using System.Windows.Forms;

namespace ClipboardManager
{
	/// <summary>
	/// One clipboard entry, made from what the clipboard holds when it is created
	/// </summary>
	public class ClipboardItem
	{
		public enum Type { Text, Html, Rtf, Bitmap, Files }
		
		public class Info
		{
			// The text length padded to 8 characters, as the entry's box name holds it.
			public string Length = "";
		}
		
		public Type ClipboardType;
		public string DataString = "";
		public Bitmap DataBitmap;
		// What the entry's box shows: the trimmed text, or the trimmed RTF.
		public string Rtf = "";
		public Info info = new Info ();
		
		public ClipboardItem ()
		{
			IDataObject data = Clipboard.GetDataObject ();
			
			// The richest format first: a file list or a picture, then RTF, HTML and plain text.
			if (data == null)
				ClipboardType = Type.Text;
			else if (data.GetDataPresent (DataFormats.FileDrop))
			{
				ClipboardType = Type.Files;
				DataString = Helper.ArrToList ((string[])data.GetData (DataFormats.FileDrop));
			}
			else if (data.GetDataPresent (DataFormats.Bitmap))
			{
				ClipboardType = Type.Bitmap;
				DataBitmap = (Bitmap)data.GetData (DataFormats.Bitmap);
			}
			else if (data.GetDataPresent (DataFormats.Rtf))
			{
				ClipboardType = Type.Rtf;
				DataString = (string)data.GetData (DataFormats.Rtf);
			}
			else if (data.GetDataPresent (DataFormats.Html))
			{
				ClipboardType = Type.Html;
				DataString = (string)data.GetData (DataFormats.Html);
			}
			else
			{
				ClipboardType = Type.Text;
				DataString = (string)data.GetData (DataFormats.UnicodeText) ?? "";
			}
		}
		
		public override string ToString ()
		{
			if (ClipboardType == Type.Bitmap)
				return ClipboardType + " " + DataBitmap.Width + "x" + DataBitmap.Height;
			return ClipboardType + " " + DataString.Length + " characters";
		}
	}
}

using System;
using System.Text;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace ClipboardManager
{
	/// <summary>
	/// random useful functions 
	/// </summary>
	class Helper
	{
		const int sDefaultFontSize = 12;
		const int sMaxFontSize = 14;
		const int sMinFontSize = 8;
		
	    private Helper (){}
		
		// conversion without cleaning whitespaces
		public static string ArrToList(string[] strings)
		{
			StringBuilder sb = new StringBuilder();
			foreach (string s in strings)
			{
				sb.AppendLine(s);
			}
			return sb.ToString();
		}
		
		/// <summary>
		/// Every item is followed by ", ", including the last: {"a","b"} gives "a, b, ".
		/// </summary>
		public static string ArrToString(string[] strings)
		{
			StringBuilder sb = new StringBuilder();
			foreach (string s in strings)
			{
				sb.Append(s);
				sb.Append(", ");
			}
			return sb.ToString();
		}
		
		/// <summary>
		/// Counts non-overlapping matches; "aa" in "aaaa" gives 2.
		/// </summary>
		public static int CountOccurrences(string text, string pattern)
		{
			int count = 0;
			int i = 0;
			while ((i = text.IndexOf(pattern, i)) != -1)
			{
				i += pattern.Length;
				count++;
			}
			return count;
		}
		
		public static string TextToRtf(string text)
		{
			RichTextBox rtb = new RichTextBox();
			rtb.Text = text;
			
			string ret = rtb.Rtf;
			rtb.Dispose();
			return ret;
		}

		// simple wrapper
		public static void Msg (string text)
		{
			MainClass.Log (text);
		}
		
		/// <summary>
		/// indeed, the perfect RTF-trimming function 
		/// </summary>
		/// <param name="text">
		/// a rtf-formatted string <see cref="System.String"/>
		/// </param>
		/// <returns>
		/// a good-looking rtf-formatted string <see cref="System.String"/>
		/// </returns>
		public static string TrimRtf (string text)
		{
			if (string.IsNullOrEmpty(text))
				return string.Empty;
			
			RichTextBox rtb = new RichTextBox ();
			rtb.Rtf = text;

			// Double breaks collapse wherever they are, a leading one too; the strip loop below
			// removes what leads.
			int i = rtb.Text.IndexOf ("\n\n");
			while (i >= 0)
			{
				rtb.Select (i, 2);
				rtb.SelectedText = "\n";
				i = rtb.Text.IndexOf ("\n\n");
			}
			
			i = rtb.Text.IndexOf ("\r\n");
			while (i >= 0)
			{
				rtb.Select (i, 2);
				rtb.SelectedText = "\n";
				i = rtb.Text.IndexOf ("\r\n");
			}
			
			// Each pass turns three spaces into two, so runs shrink to two spaces; 5 becomes 4,
			// then 3, then 2.
			i = rtb.Text.IndexOf ("   ");
			while (i >= 0)
			{
				rtb.Select (i, 2);
				rtb.SelectedText = " ";
				i = rtb.Text.IndexOf ("   ");
			}
			
			while (rtb.Text.StartsWith (" ") || rtb.Text.StartsWith ("\n") || rtb.Text.StartsWith ("\r"))
			{
				rtb.Select (0, 1);
				rtb.SelectedText = "";
			}
			
			while (rtb.Text.EndsWith (" ") || rtb.Text.EndsWith ("\n") || rtb.Text.EndsWith ("\r"))
			{
				rtb.Select (rtb.Text.Length - 1, 1);
				rtb.SelectedText = "";
			}

			rtb.SelectAll ();
			// Sizes outside 8 to 14 are all set to 14, including those below 8. Mixed fonts give no
			// SelectionFont and are left as they are.
			if (rtb.SelectionFont != null && (rtb.SelectionFont.Size > sMaxFontSize || rtb.SelectionFont.Size < sMinFontSize))
			{
				rtb.SelectionFont = new Font (rtb.SelectionFont.Name,
				                              sMaxFontSize,
				                              rtb.SelectionFont.Style,
				                              rtb.SelectionFont.Unit,
				                              rtb.SelectionFont.GdiCharSet,
				                              rtb.SelectionFont.GdiVerticalFont);
			}
			
			rtb.Select(0, 0);
			
			string ret = rtb.Rtf;
			rtb.Dispose();
			rtb = null;
			
			return ret;
		}
		
		/// <summary>
		/// Drops tabs and collapses runs of the same whitespace character to one. Because c starts
		/// as a space, leading spaces go too. For example, "  a  b\n\n" gives "a b\n", while
		/// "\r\n\r\n" stays.
		/// </summary>
		public static string Trim(string value) { 
			if (string.IsNullOrEmpty(value)) return string.Empty;
			
			char[] chars = value.ToCharArray();
			char[] search = new char[chars.Length];
			
			int j = 0;
			char c = ' ';
			for (int i = 0; i < chars.Length; i++) {
				if (chars[i] == '\t') continue; // no tabs
				
				if (c != chars[i] || !char.IsWhiteSpace(c)) {
					search[j] = chars [i];
					j++;
					c = chars[i];
				}
			}
			return new string(search, 0, j);
		}
	}
}

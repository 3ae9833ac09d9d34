/*
 * Builds a detail window for one clipboard entry. Bitmaps show in a picture box zoomed to fit, and
 * any other entry shows in a read-only rich text box. The content fills the window above a bottom
 * label giving the type, the trimmed length when one is set, and a bitmap's size.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ClipboardManager
{
	/// <summary>
	/// The detail window of one clipboard entry: its content, text or picture, and its info
	/// </summary>
	public class FormClipboardItem : Form
	{
		public FormClipboardItem (ClipboardItem item)
		{
			Label InfoLabel = new Label ();
			InfoLabel.Dock = DockStyle.Bottom;
			InfoLabel.ForeColor = Color.White;
			InfoLabel.Text = item.ClipboardType.ToString ();
			// Length is padded, so it is trimmed first, and an empty one adds no count. For
			// example, "9" padded to eight characters gives "Text, 9 characters".
			if (item.info.Length.Trim () != "")
				InfoLabel.Text += ", " + item.info.Length.Trim () + " characters";
			
			Control Content;
			if (item.ClipboardType == ClipboardItem.Type.Bitmap)
			{
				PictureBox PicBox = new PictureBox ();
				PicBox.Image = item.DataBitmap;
				PicBox.SizeMode = PictureBoxSizeMode.Zoom;
				InfoLabel.Text += ", " + item.DataBitmap.Width + "x" + item.DataBitmap.Height;
				Content = PicBox;
			}
			else
			{
				RichTextBox TextBox = new RichTextBox ();
				// Only RTF entries are parsed as RTF; HTML and file lists show their raw string as
				// plain text.
				if (item.ClipboardType == ClipboardItem.Type.Rtf)
					TextBox.Rtf = item.DataString;
				else
					TextBox.Text = item.DataString;
				TextBox.ReadOnly = true;
				TextBox.BorderStyle = BorderStyle.None;
				TextBox.BackColor = Color.Gray;
				Content = TextBox;
			}
			Content.Dock = DockStyle.Fill;
			
			// Content is added before the label, so the label docks first and takes the bottom
			// strip, and the Fill control takes what is left.
			Controls.Add (Content);
			Controls.Add (InfoLabel);
			BackColor = Color.FromArgb (64, 64, 64);
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			StartPosition = FormStartPosition.Manual;
			Size = new Size (300, 200);
			Text = "Clipboard item";
		}
	}
}

/*
 * Runs a borderless, always-on-top window that joins the Win32 clipboard viewer chain and, on each
 * clipboard change, stores a ClipboardItem and appends a read-only RichTextBox or PictureBox for
 * it to the bottom of a growing panel. Adding a box or dragging with the left button adds to
 * PixelsToMove, and MoveListTimer spends that amount step by step to scroll the panel, pulling it
 * back when it leaves the window. A right-click on a box parses its Name back into a ClipboardList
 * index and opens a FormClipboardItem. A hover tab slides an image menu in and out with MenuTimer,
 * and the cursor's X position over it picks minimize, window move or exit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using ClipboardManager.Properties;

namespace ClipboardManager
{
	public partial class FormMain : Form
	{
		
		/// <summary>
		/// Replaced on every clipboard change; see UpdateClipboard.
		/// </summary>
		private TimeLog timeLog;
		/// <summary>
		/// Window that follows this one in the clipboard viewer chain; messages are passed on to
		/// it, and it is handed to ChangeClipboardChain on exit.
		/// </summary>
		private IntPtr nextClipboardViewer;
		/// <summary>
		/// Sum of the widths of all screens, used as the right edge when placing this form and the
		/// detail form; two 1920-pixel screens give 3840.
		/// </summary>
		private int ScreenWidth = 0;
		/// <summary>
		/// An item's position here plus one is the number at the end of its box's Name, so removing
		/// an item would shift the indexes those names point at.
		/// </summary>
		private List<ClipboardItem> ClipboardList = new List<ClipboardItem> ();
		private bool IsMouseDown = false;
		/// <summary>
		/// Screen Y of the cursor at the last drag event.
		/// </summary>
		private int mouseLastPos = 0;
		/// <summary>
		/// Pending scroll in pixels: positive moves panel1 up, negative moves it down, zero stops
		/// MoveListTimer.
		/// </summary>
		private int PixelsToMove = 0;
		/// <summary>
		/// Gap around text boxes and also the pixel step per MenuTimer tick.
		/// </summary>
		private const int sMargin = 2;
		private const int sDefaultFontSize = 12;
		private const int sMaxFontSize = 14;
		private const int sMinFontSize = 8;
		private const int sMaxLines = 3;
		private const int sMaxPictureHeight = 50;

		private const int WM_DRAWCLIPBOARD = 0x308;
		private const int WM_CHANGECBCHAIN = 0x030D;

		/// <summary>
		/// Menu zone whose image is shown: 0 outside any zone, 1 minimize, 2 move, 3 exit; the
		/// mouse up and mouse down handlers act on it.
		/// </summary>
		private byte MenuImage = 0;
		private bool OpenMenu = false;
		/// <summary>
		/// X boundaries in pixels of the zones inside MainMenu; MenuSecond also offsets the detail
		/// form.
		/// </summary>
		private const int MenuFirst = 5;
		private const int MenuSecond = 20;
		private const int MenuThird = 50;
		private const int MenuFourth = 75;
		/// <summary>
		/// True while the window drag from MainMenu_MouseDown runs, so MainMenu_MouseLeave leaves
		/// the menu alone.
		/// </summary>
		private bool IsMoving = false;
		
		public FormMain ()
		{
			InitializeComponent();
			
			// Joins the clipboard viewer chain; the returned handle is the window that now follows
			// this one.
			nextClipboardViewer = NativeMethods.SetClipboardViewer(this.Handle);
			
			// make the form the right place on the screen
			foreach(Screen scr in System.Windows.Forms.Screen.AllScreens)
				this.ScreenWidth += scr.Bounds.Width;
			
			// Right-aligned on the combined desktop: two 1920-pixel screens and the 200-pixel form
			// give Left 3640.
			this.Left = this.ScreenWidth - this.Size.Width;
			// Puts the bottom edge at the primary screen's middle: a 1080-pixel screen and the
			// 400-pixel form give Top 140.
			this.Top = (Screen.PrimaryScreen.Bounds.Height) / 2 - this.Height;
			
			label1.Visible = true;
			label1.Text = Application.ProductVersion;
		}
		
		[System.Security.Permissions.EnvironmentPermission(System.Security.Permissions.SecurityAction.LinkDemand, Unrestricted = true)]
		protected override void WndProc (ref Message m) 
		{
			switch(m.Msg) 
			{
				// Records the change first, then passes the message on so later viewers see it
				// too.
				case WM_DRAWCLIPBOARD: //Clipboard Changed
				// update the clipboard
				UpdateClipboard();
				
				NativeMethods.SendMessage(nextClipboardViewer, m.Msg, m.WParam, m.LParam);
				break;
				
				case WM_CHANGECBCHAIN:
				// If the window leaving the chain is this one's successor, link to the window
				// after it; otherwise pass the notice down the chain.
				if (m.WParam == nextClipboardViewer)
					nextClipboardViewer = m.LParam;
				else
					NativeMethods.SendMessage(nextClipboardViewer, m.Msg, m.WParam, m.LParam);
				break;
				
				default:
				// let the parent class process unhandled messages:
				base.WndProc(ref m);
				break;
			}
		}
		
		private void UpdateClipboard ()
		{
			// The first timed step covers constructing the ClipboardItem; NewLog closes it and
			// times the list add and box creation.
			timeLog = new TimeLog ("Clipboard Uppdated! Adding new item");

			ClipboardItem item = new ClipboardItem ();
			
			timeLog.NewLog ("Adding to list");
			// Added before AddBox so ClipboardList.Count already includes this item when the box's
			// Name is built.
			ClipboardList.Add (item);
			
			AddBox (item);
			timeLog.EndLog();
		}
		
		private void AddBox (ClipboardItem ClipItem)
		{
			string text = "";
			
			// A type with no case adds no box, though the item stays in ClipboardList.
			switch (ClipItem.ClipboardType)
			{
				case ClipboardItem.Type.Text:
				text = Helper.Trim(ClipItem.DataString);
				AddTextBox (text, false);
				break;
				case ClipboardItem.Type.Html:
				text = Helper.Trim(ClipItem.DataString);
				AddTextBox (text, false);
				break;
				case ClipboardItem.Type.Rtf:
				// RTF is trimmed as RTF and loaded through the Rtf property; the other text types
				// go through the plain whitespace Trim.
				text = Helper.TrimRtf(ClipItem.DataString);
				AddTextBox (text, true);
				break;
				case ClipboardItem.Type.Bitmap:
				AddPictureBox (ClipItem.DataBitmap);
				break;
				case ClipboardItem.Type.Files:
				text = Helper.Trim(ClipItem.DataString);
				AddTextBox (text, false);
				break;
			}
			
			// Keeps the trimmed text; bitmaps and unlisted types leave it empty.
			ClipItem.Rtf = text;
		}
		
		private void AddTextBox (string text, bool IsRtf)
		{
			RichTextBox TextBox = new RichTextBox ();
			if (IsRtf)
				TextBox.Rtf = text;
			else
				TextBox.Text = text;
			
			int height;
			// Height is the caret font's line height times the line count, capped at sMaxLines:
			// with 20-pixel lines, two lines give 40 and five give 60; empty text gives 0.
			if (TextBox.Lines.Length > sMaxLines)
				height = TextBox.SelectionFont.Height * sMaxLines;
			else height =  TextBox.SelectionFont.Height * TextBox.Lines.Length;
			
			// The panel grows down by box plus margin and PixelsToMove grows by the same amount,
			// so the timer scrolls the list up to show the new box at the bottom.
			this.panel1.Height += (height + sMargin);
			this.PixelsToMove += (height + sMargin);
			this.MoveListTimer.Start();
			
			TextBox.Size = new Size(this.Width - sMargin * 2, height);
			TextBox.Left = sMargin;
			TextBox.Top = panel1.Height - TextBox.Height;
			TextBox.Multiline = true;
			TextBox.BorderStyle = BorderStyle.None;
			TextBox.WordWrap = false;
			TextBox.ScrollBars = RichTextBoxScrollBars.None;
			TextBox.BackColor = Color.Gray;
			TextBox.Cursor = Cursors.Default;
			TextBox.ReadOnly = true;
			TextBox.SelectionBackColor = TextBox.BackColor;
			// Text length padded to eight characters, then the list count: 42 characters as item 7
			// gives "42      7", which ShowDetailedClipboardItem splits at index 8.
			TextBox.Name = TextBox.Text.Length.ToString().PadRight(8, ' ') + ClipboardList.Count.ToString();
			// Handlers shared with the form, so drags and right-clicks on a box act as they do on
			// the background.
			TextBox.MouseDown += this.StartMove;
			TextBox.MouseMove += this.MoveList;
			TextBox.MouseUp += this.StopMove;
			TextBox.SelectionChanged += this.PreventSelection;
			
			panel1.Controls.Add (TextBox);
		}
		
		private void AddPictureBox (Bitmap image)
		{
			PictureBox PicBox = new PictureBox ();

			int height = image.Height;
				// Pictures are capped at 50 pixels high and Zoom scales the image to fit; no
				// margin is added below them.
				if (height > sMaxPictureHeight)
                    height = sMaxPictureHeight;
			
			this.panel1.Height += height;
			this.PixelsToMove += height;
			this.MoveListTimer.Start();
			
			PicBox.Image = image;
			PicBox.Size = new Size(panel1.Width - sMargin * 2, height);
			PicBox.Top = panel1.Height - height;

			PicBox.SizeMode = PictureBoxSizeMode.Zoom;
			PicBox.BackColor = Color.Transparent;
			// The prefix is exactly eight characters, so the count starts at index 8 as in text
			// box names.
			PicBox.Name = "TextBox " + ClipboardList.Count.ToString();
			PicBox.Left = sMargin;
			PicBox.MouseDown += this.StartMove;
			PicBox.MouseMove += this.MoveList;
			PicBox.MouseUp += this.StopMove;

			panel1.Controls.Add (PicBox);
		}		
		private void ShowWindow(object sender, KeyEventArgs e)
		{
			this.Show ();
		}
		
		private void HideWindow(object sender, KeyEventArgs e)
		{
			this.Hide();
		}
		
		private void StartMove(object sender, MouseEventArgs e)
		{
			// Left button starts a drag from the current screen Y; right button opens the item
			// details.
			if (e.Button == MouseButtons.Left)
			{
				IsMouseDown = true; 
				mouseLastPos = Cursor.Position.Y;
			}
			
			else if(e.Button == MouseButtons.Right)
				ShowDetailedClipboardItem(sender);
		}
		
		void MoveList (object sender, MouseEventArgs e)
		{
			
			if (IsMouseDown)
			{
				// Dragging up gives a positive difference: moving from Y 500 to 480 adds 20, and
				// the list scrolls up.
				this.PixelsToMove += mouseLastPos - Cursor.Position.Y;
				this.MoveListTimer.Start();
				
				mouseLastPos = Cursor.Position.Y;
				this.Invalidate();
				
			}
		}
		
		void StopMove(object sender, MouseEventArgs e)
		{
			IsMouseDown = false;
		}
		
		/// <summary>
		/// Ends any drag, since a button released outside the form would not reach StopMove.
		/// </summary>
		void FormMain_MouseLeave(object sender, EventArgs e)
		{
			// the curose moved outside of this window, stop listing on the mouse down
			this.StopMove(sender, new MouseEventArgs(System.Windows.Forms.MouseButtons.None, 0, 0, 0, 0));
		}
		
		void MoveListTimer_Tick(object sender, EventArgs e)
		{
			// Runs every 20 ms; the sign of PixelsToMove picks the direction.
			if (this.PixelsToMove == 0)
				this.MoveListTimer.Stop();
				
			else if (PixelsToMove > 0)
				MoveListUp();
				
			else MoveListDown();
		}
		
		void MoveListUp ()
		{
			// Remainders of 1 to 5 move by 1 or 2 pixels because a quarter of them rounds down to
			// 0 or 1; 5 goes to 3, then 1, then 0.
			if (this.PixelsToMove == 1)
			{
				this.panel1.Top--;
				PixelsToMove = 0;
				this.MoveListTimer.Stop();
			}
			else if (PixelsToMove == 2)
			{
				this.panel1.Top--;
				PixelsToMove--;
			}
			else if (PixelsToMove == 3)
			{
				this.panel1.Top -= 2;
				PixelsToMove -= 2;
			}
			else if (PixelsToMove == 4)
			{
				this.panel1.Top -= 2;
				PixelsToMove -= 2;
			}
			else if (PixelsToMove == 5)
			{
				this.panel1.Top -= 2;
				PixelsToMove -= 2;
			}
			
			else
			{
				// Larger amounts move a quarter per tick: 100 moves 25, leaving 75, then 18,
				// leaving 57.
				int i = PixelsToMove/4;
				PixelsToMove -= i;
				this.panel1.Top -= i;
			}
			
			// Once the whole panel is above the window, the drag is cancelled and the panel is
			// sent back so its bottom is at 400: Bottom -10 gives -410.
			if (panel1.Bottom < 0)
			{
				IsMouseDown = false;
				PixelsToMove = panel1.Bottom - 400;
			}
		}
		
		void MoveListDown ()
		{
						// Mirror of MoveListUp for negative amounts.
						if (this.PixelsToMove == -1)
			{
				this.panel1.Top++;
				PixelsToMove = 0;
				this.MoveListTimer.Stop();
			}
			else if (PixelsToMove == -2)
			{
				this.panel1.Top++;
				PixelsToMove++;
			}
			else if (PixelsToMove == -3)
			{
				this.panel1.Top+=2;
				PixelsToMove+=2;
			}
			else if (PixelsToMove == -4)
			{
				this.panel1.Top+=2;
				PixelsToMove+= 2;
			}
			else if (PixelsToMove == -5)
			{
				this.panel1.Top+=2;
				PixelsToMove+=2;
			}
			else
			{
				int i = PixelsToMove / 4;
				// Negating turns the negative quarter into a downward step; for example, -100
				// gives 25.
				i = -i;
				PixelsToMove += i;
				this.panel1.Top += i;
			}
			
			// If the panel's top falls below the 400-pixel window, it scrolls up by Top to end at
			// 0: Top 420 gives 420.
			if (panel1.Top > 400)
			{
				IsMouseDown = false;
				PixelsToMove = panel1.Top;
			}
		}
		
		void PreventSelection (object sender, EventArgs e)
		{
			RichTextBox rtb = (RichTextBox)sender;
			// Mono raises SelectionChanged even for a selection that does not change, so an
			// already collapsed one is left alone.
			if (rtb.SelectionStart != 0 || rtb.SelectionLength != 0)
				rtb.Select(0, 0);
		}
		
		private void ShowDetailedClipboardItem (object sender)
		{
			// Only senders whose type name is exactly RichTextBox or PictureBox carry a parsable
			// Name; the form and the panel return here.
			string name = sender.GetType ().Name;
			bool IsPic = false;
            
			if (!name.StartsWith ("RichTextBox") && !name.StartsWith ("PictureBox"))
				return;
			
			if (name == "RichTextBox")
				name = ((RichTextBox)sender).Name;
			
			else if (name == "PictureBox") 
			{
				name = ((PictureBox)sender).Name;
				IsPic = true;
			}
			else return;
			
			// Digits after position 8 are the 1-based list number: "42      7" gives index 6.
			string i = name.Substring (8, name.Length - 8);
			int index = int.Parse (i) - 1;
			
			ClipboardItem Item = ClipboardList[index];
			
			// Text boxes pass their padded length on; picture names carry no length.
			if (!IsPic)
				Item.info.Length = name.Substring (0, 8);
			
			// create a detailed form
			FormClipboardItem sform = new FormClipboardItem (Item);
			// The detail form's right edge lands 20 pixels left of the main form's starting place,
			// computed from ScreenWidth rather than the current Left.
			sform.Left = this.ScreenWidth - sform.Width - this.Width - MenuSecond;
			sform.Top = this.Top + MenuSecond;
			sform.Show ();
			MainClass.Log ("New Detailed Clipboard Form: " + Item.ToString());
		}

		private void exitToolStripMenuItem_Click(object sender, EventArgs e)
		{
            // Removes this window from the viewer chain before exit so the chain is relinked
            // around it.
            NativeMethods.ChangeClipboardChain(this.Handle, nextClipboardViewer);
			
			Application.Exit ();
		}

		private void MenuTimer_Tick (object sender, EventArgs e)
		{
			// Open slides down 2 pixels a tick until Y is 0; closed slides up until Y is minus the
			// 22-pixel height, 11 steps. Both stops test equality, so the menu must stay on the
			// 2-pixel grid.
			if (OpenMenu)
			{
				if (MainMenu.Location.Y == 0)
				{
					MenuTimer.Stop();
					return;
				}
				
				MoveMenu (sMargin);
			}
			
			if (!OpenMenu)
			{
				if (MainMenu.Location.Y == -MainMenu.Height)
				{
					MenuTimer.Stop();
					return;
				}
				
				MoveMenu (-sMargin);	
			}
		}
		
		private void MoveMenu (int value)
		{
			// TabMenu moves with MainMenu; when the menu is hidden the tab's top sits at -2, so
			// most of it stays in view as the hover target.
			this.MainMenu.Top += value;
			this.TabMenu.Top += value;
		}

		private void TabMenu_MouseEnter(object sender, EventArgs e)
		{
			OpenMenu = true;
			MenuTimer.Start();
		}
		
		private void TabMenu_MouseLeave(object sender, EventArgs e)
		{
			OpenMenu = false;
			MenuTimer.Start();
		}
		
		private void MainMenu_MouseEnter(object sender, EventArgs e)
		{
			// Sets OpenMenu back when the cursor passes from the tab onto the menu, while the
			// timer the tab started is still running.
			OpenMenu = true;
		}
		
		private void MainMenu_MouseLeave(object sender, EventArgs e)
		{
			// Ignored during a window drag so the menu stays open; otherwise closes it and
			// restores the plain image.
			if (IsMoving)
				return;

			OpenMenu = false;
			MenuTimer.Start();

			if (MenuImage != 0)
			{
				MainMenu.Image = MainClass.Menu0;
				MenuImage = 0;
			}
		}

		private void MainMenu_MouseMove(object sender, MouseEventArgs e)
		{
            // Zones by X: 6-19 minimize, 21-49 move, 51-74 exit, under 5 or over 75 none; at
            // exactly 5, 20, 50 or 75 no branch matches and the image stays.
            int i = e.Location.X;
            if (i < MenuFirst)
            {
                if (MenuImage != 0)
                {
                    MainMenu.Image = MainClass.Menu0;
                    MenuImage = 0;
                }
            }
            else if (i > MenuFirst && i < MenuSecond)
            {
                // The image is swapped only when the zone changes.
                if (MenuImage != 1)
                {
                    MainMenu.Image = MainClass.Menu1;
                    MenuImage = 1;
                }
            }
            else if (i > MenuSecond && i < MenuThird)
            {
                if (MenuImage != 2)
                {
                    MainMenu.Image = MainClass.Menu2;
                    MenuImage = 2;
                }
            }
            else if (i > MenuThird && i < MenuFourth)
            {
                if (MenuImage != 3)
                {
                    MainMenu.Image = MainClass.Menu3;
                    MenuImage = 3;
                }
            }
            else if (i > MenuFourth)
            {
                if (MenuImage != 0)
                {
                    MainMenu.Image = MainClass.Menu0;
                    MenuImage = 0;
                }
            }
		}

        private void MainMenu_MouseUp(object sender, MouseEventArgs e)
        {
			// Acts on the zone under the cursor at release; zone 2 is handled on button down, and
			// zone 0 does nothing.
			switch (MenuImage)
            {
                case 1:
                    this.WindowState = FormWindowState.Minimized;
                    break;
                case 3:
                    DialogResult res = MessageBox.Show(Resources.ExitPromp, "Exit", MessageBoxButtons.OKCancel);
                    if (res == DialogResult.OK)
                    {
                        // Same chain removal as the tray menu's Exit item.
                        NativeMethods.ChangeClipboardChain(this.Handle, nextClipboardViewer);
                        Application.Exit();
                    }
                    break;
            }
        }

        private void MainMenu_MouseDown(object sender, MouseEventArgs e)
        {
            if (MenuImage == 2)
            {
                // IsMoving stays set through the blocking SendMessage, so a MainMenu_MouseLeave
                // raised during the drag is ignored.
                IsMoving = true;
                NativeMethods.ReleaseCapture();
                NativeMethods.SendMessage(Handle, 0xA1, 0x2, 0);
                // The move ends when SendMessage returns, with the button up.
                IsMoving = false;
            }
        }
	}
}

namespace ClipboardManager
{
	partial class FormMain
	{
		private System.ComponentModel.IContainer components = null;
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
			this.panel1 = new System.Windows.Forms.Panel();
			this.MoveListTimer = new System.Windows.Forms.Timer(this.components);
			this.label1 = new System.Windows.Forms.Label();
			this.Notify = new System.Windows.Forms.NotifyIcon(this.components);
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuTimer = new System.Windows.Forms.Timer(this.components);
			this.TabMenu = new System.Windows.Forms.PictureBox();
			this.MainMenu = new System.Windows.Forms.PictureBox();
			this.contextMenuStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.TabMenu)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.MainMenu)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.Transparent;
			this.panel1.Location = new System.Drawing.Point(0, 398);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(200, 0);
			this.panel1.TabIndex = 0;
			this.panel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.StartMove);
			this.panel1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MoveList);
			this.panel1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.StopMove);
			// 
			// MoveListTimer
			// 
			this.MoveListTimer.Interval = 20;
			this.MoveListTimer.Tick += new System.EventHandler(this.MoveListTimer_Tick);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(2, 380);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(35, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "label1";
			this.label1.Visible = false;
			// 
			// Notify
			// 
			this.Notify.ContextMenuStrip = this.contextMenuStrip1;
			this.Notify.Icon = ((System.Drawing.Icon)(resources.GetObject("Notify.Icon")));
			this.Notify.Text = "Clipboard Manager";
			this.Notify.Visible = true;
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.exitToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(93, 26);
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Size = new System.Drawing.Size(92, 22);
			this.exitToolStripMenuItem.Text = "Exit";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			// 
			// MenuTimer
			// 
			this.MenuTimer.Interval = 20;
			this.MenuTimer.Tick += new System.EventHandler(this.MenuTimer_Tick);
			// 
			// TabMenu
			// 
			this.TabMenu.Image = ((System.Drawing.Image)(resources.GetObject("TabMenu.Image")));
			this.TabMenu.Location = new System.Drawing.Point(143, 20);
			this.TabMenu.Name = "TabMenu";
			this.TabMenu.Size = new System.Drawing.Size(50, 13);
			this.TabMenu.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.TabMenu.TabIndex = 3;
			this.TabMenu.TabStop = false;
			this.TabMenu.MouseEnter += new System.EventHandler(this.TabMenu_MouseEnter);
			this.TabMenu.MouseLeave += new System.EventHandler(this.TabMenu_MouseLeave);
			// 
			// MainMenu
			// 
			this.MainMenu.BackColor = System.Drawing.Color.Transparent;
			this.MainMenu.Image = ((System.Drawing.Image)(resources.GetObject("MainMenu.Image")));
			this.MainMenu.Location = new System.Drawing.Point(115, 0);
			this.MainMenu.Name = "MainMenu";
			this.MainMenu.Size = new System.Drawing.Size(80, 22);
			this.MainMenu.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.MainMenu.TabIndex = 2;
			this.MainMenu.TabStop = false;
			this.MainMenu.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainMenu_MouseDown);
			this.MainMenu.MouseEnter += new System.EventHandler(this.MainMenu_MouseEnter);
			this.MainMenu.MouseLeave += new System.EventHandler(this.MainMenu_MouseLeave);
			this.MainMenu.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MainMenu_MouseMove);
			this.MainMenu.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MainMenu_MouseUp);
			// 
			// FormMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.ClientSize = new System.Drawing.Size(200, 400);
			this.Controls.Add(this.TabMenu);
			this.Controls.Add(this.MainMenu);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "FormMain";
			this.TopMost = true;
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.StartMove);
			this.MouseLeave += new System.EventHandler(this.FormMain_MouseLeave);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MoveList);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.StopMove);
			this.contextMenuStrip1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.TabMenu)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.MainMenu)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Timer MoveListTimer;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NotifyIcon Notify;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
		private System.Windows.Forms.PictureBox MainMenu;
		private System.Windows.Forms.PictureBox TabMenu;
		private System.Windows.Forms.Timer MenuTimer;
	}
}

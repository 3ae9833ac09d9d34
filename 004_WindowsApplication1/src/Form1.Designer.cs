using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace WindowsApplication1
{
    [DesignerGenerated()]
    public partial class Form1 : Form
    {
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private IContainer components;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new Container();
            Button1 = new Button();
            TextBox1 = new TextBox();
            Button2 = new Button();
            CheckBox1 = new CheckBox();
            ContextMenuStrip1 = new ContextMenuStrip(components);
            ToolStripMenuItem1 = new ToolStripMenuItem();
            Label1 = new Label();
            TextBox2 = new TextBox();
            Label3 = new Label();
            TextBox3 = new TextBox();
            ContextMenuStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // Button1
            // 
            Button1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            Button1.Location = new Point(280, 4);
            Button1.Name = "Button1";
            Button1.Size = new Size(75, 23);
            Button1.TabIndex = 0;
            Button1.Text = "Send";
            Button1.UseVisualStyleBackColor = true;
            // 
            // ContextMenuStrip1
            // 
            ContextMenuStrip1.Items.AddRange(new ToolStripItem[] { ToolStripMenuItem1 });
            ContextMenuStrip1.Name = "ContextMenuStrip1";
            ContextMenuStrip1.Size = new Size(124, 26);
            // 
            // ToolStripMenuItem1
            // 
            ToolStripMenuItem1.Name = "ToolStripMenuItem1";
            ToolStripMenuItem1.Size = new Size(123, 22);
            ToolStripMenuItem1.Text = "Clear text";
            // 
            // TextBox1
            // 
            TextBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            TextBox1.Location = new Point(55, 32);
            TextBox1.Name = "TextBox1";
            TextBox1.Size = new Size(300, 20);
            TextBox1.TabIndex = 3;
            // 
            // Button2
            // 
            Button2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            Button2.Location = new Point(203, 4);
            Button2.Name = "Button2";
            Button2.Size = new Size(71, 23);
            Button2.TabIndex = 7;
            Button2.Text = "Connect";
            Button2.UseVisualStyleBackColor = true;
            // 
            // CheckBox1
            // 
            CheckBox1.AutoSize = true;
            CheckBox1.Location = new Point(3, 55);
            CheckBox1.Name = "CheckBox1";
            CheckBox1.Size = new Size(107, 17);
            CheckBox1.TabIndex = 9;
            CheckBox1.Text = "Encrypt message";
            CheckBox1.UseVisualStyleBackColor = true;
            // 
            // Label1
            // 
            Label1.AutoSize = true;
            Label1.Location = new Point(0, 35);
            Label1.Name = "Label1";
            Label1.Size = new Size(53, 13);
            Label1.TabIndex = 10;
            Label1.Text = "Message:";
            // 
            // TextBox2
            // 
            TextBox2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            TextBox2.Location = new Point(55, 6);
            TextBox2.Name = "TextBox2";
            TextBox2.Size = new Size(142, 20);
            TextBox2.TabIndex = 12;
            // 
            // Label3
            // 
            Label3.AutoSize = true;
            Label3.Location = new Point(8, 9);
            Label3.Name = "Label3";
            Label3.Size = new Size(41, 13);
            Label3.TabIndex = 13;
            Label3.Text = "Server:";
            // 
            // TextBox3
            // 
            TextBox3.Location = new Point(0, 78);
            TextBox3.Multiline = true;
            TextBox3.Name = "TextBox3";
            TextBox3.Size = new Size(366, 190);
            TextBox3.TabIndex = 14;
            // Mono gives a TextBox a built-in ContextMenu that would show before the strip.
            TextBox3.ContextMenu = null;
            TextBox3.ContextMenuStrip = ContextMenuStrip1;
            // 
            // Form1
            // 
            AcceptButton = Button1;
            AutoScaleDimensions = new SizeF(6.0f, 13.0f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(367, 271);
            Controls.Add(TextBox3);
            Controls.Add(TextBox2);
            Controls.Add(Label1);
            Controls.Add(CheckBox1);
            Controls.Add(Label3);
            Controls.Add(Button2);
            Controls.Add(TextBox1);
            Controls.Add(Button1);
            Location = new Point(2000, 50);
            Name = "Form1";
            StartPosition = FormStartPosition.Manual;
            Text = "Socket Client";
            ContextMenuStrip1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        internal virtual Button Button1
        {
            [DebuggerNonUserCode()]
            get
            {
                return _Button1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set
            {
                if (_Button1 != null)
                {
                    _Button1.Click -= Send_Click;
                }

                _Button1 = value;
                if (_Button1 != null)
                {
                    _Button1.Click += Send_Click;
                }
            }
        }

        private Button _Button1;

        internal virtual TextBox TextBox1
        {
            [DebuggerNonUserCode()]
            get
            {
                return _TextBox1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set
            {
                _TextBox1 = value;
            }
        }

        private TextBox _TextBox1;

        internal virtual Button Button2
        {
            [DebuggerNonUserCode()]
            get
            {
                return _Button2;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set
            {
                if (_Button2 != null)
                {
                    _Button2.Click -= Connect_Click;
                }

                _Button2 = value;
                if (_Button2 != null)
                {
                    _Button2.Click += Connect_Click;
                }
            }
        }

        private Button _Button2;

        internal virtual CheckBox CheckBox1
        {
            [DebuggerNonUserCode()]
            get
            {
                return _CheckBox1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set
            {
                _CheckBox1 = value;
            }
        }

        private CheckBox _CheckBox1;

        internal virtual ContextMenuStrip ContextMenuStrip1
        {
            [DebuggerNonUserCode()]
            get
            {
                return _ContextMenuStrip1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set
            {
                _ContextMenuStrip1 = value;
            }
        }

        private ContextMenuStrip _ContextMenuStrip1;

        internal virtual ToolStripMenuItem ToolStripMenuItem1
        {
            [DebuggerNonUserCode()]
            get
            {
                return _ToolStripMenuItem1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set
            {
                if (_ToolStripMenuItem1 != null)
                {
                    _ToolStripMenuItem1.Click -= ToolStripMenuItem1_Click;
                }

                _ToolStripMenuItem1 = value;
                if (_ToolStripMenuItem1 != null)
                {
                    _ToolStripMenuItem1.Click += ToolStripMenuItem1_Click;
                }
            }
        }

        private ToolStripMenuItem _ToolStripMenuItem1;

        internal virtual Label Label1
        {
            [DebuggerNonUserCode()]
            get
            {
                return _Label1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set
            {
                _Label1 = value;
            }
        }

        private Label _Label1;

        internal virtual TextBox TextBox2
        {
            [DebuggerNonUserCode()]
            get
            {
                return _TextBox2;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set
            {
                _TextBox2 = value;
            }
        }

        private TextBox _TextBox2;

        internal virtual Label Label3
        {
            [DebuggerNonUserCode()]
            get
            {
                return _Label3;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set
            {
                _Label3 = value;
            }
        }

        private Label _Label3;

        internal virtual TextBox TextBox3
        {
            [DebuggerNonUserCode()]
            get
            {
                return _TextBox3;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set
            {
                _TextBox3 = value;
            }
        }

        private TextBox _TextBox3;
    }
}

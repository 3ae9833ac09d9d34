using System.Drawing;
using System.Windows.Forms;
using StickTops.Properties;

namespace StickTops
{
    /// <summary>
    /// A sticky note: a label strip over a text box, in the default colours from the settings
    /// </summary>
    public class StickTop : Form
    {
        private Varables Vars;
        private Label LabelStrip;
        private TextBox MainBox;

        public StickTop(ref Varables vars)
        {
            Vars = vars;

            LabelStrip = new Label();
            LabelStrip.Dock = DockStyle.Top;
            LabelStrip.Height = 12;
            LabelStrip.ForeColor = Settings.Default.LabelFore;
            LabelStrip.BackColor = Settings.Default.LabelBack;

            MainBox = new TextBox();
            MainBox.Multiline = true;
            MainBox.Dock = DockStyle.Fill;
            MainBox.BorderStyle = BorderStyle.None;
            MainBox.ForeColor = Settings.Default.MainFore;
            MainBox.BackColor = Settings.Default.MainBack;

            Controls.Add(MainBox);
            Controls.Add(LabelStrip);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            Size = new Size(200, 150);
            Text = "StickTop";
        }

        /// <summary>
        /// Takes the text, size, place and colours of a note read back from a save
        /// </summary>
        public void SetNote(NewNote note)
        {
            MainBox.Text = note.MainText;
            Size = note.Size;
            StartPosition = FormStartPosition.Manual;
            Location = note.Pos;
            LabelStrip.ForeColor = note.LabelFore;
            LabelStrip.BackColor = note.LabelBack;
            MainBox.ForeColor = note.MainFore;
            MainBox.BackColor = note.MainBack;
        }

        public string MainText()
        {
            return MainBox.Text;
        }

        /// <summary>
        /// The four colours as ARGB integers, in the order StringToForms reads them back:
        /// LabelFore,LabelBack,MainFore,MainBack
        /// </summary>
        public string GetColors()
        {
            return LabelStrip.ForeColor.ToArgb() + "," + LabelStrip.BackColor.ToArgb() + "," +
                MainBox.ForeColor.ToArgb() + "," + MainBox.BackColor.ToArgb();
        }
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;

namespace Skolan
{
    /// <summary>
    /// The program's one object. With no form, its tray icon is what the user has of the program;
    /// the icon menu's Exit ends the message loop that Program.Main runs.
    /// </summary>
    public class Checker
    {
        private static Checker checkerObject;
        private NotifyIcon trayIcon;

        private Checker()
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.Add("Exit", null, Exit_Click);

            trayIcon = new NotifyIcon();
            // Checker.ico is a blank placeholder icon.
            trayIcon.Icon = new Icon(typeof(Checker).Assembly.GetManifestResourceStream("Skolan.Checker.ico"));
            trayIcon.Text = "Skolan";
            trayIcon.ContextMenuStrip = menu;
            trayIcon.Visible = true;
        }

        /// <summary>
        /// Returns the one Checker, made on the first call
        /// </summary>
        public static Checker GetCheckerObject()
        {
            if (checkerObject == null)
                checkerObject = new Checker();
            return checkerObject;
        }

        private void Exit_Click(object sender, EventArgs e)
        {
            trayIcon.Visible = false;
            Application.Exit();
        }
    }
}

/*
 * Sets up the VB application model. Main hands the arguments to the single MyApplication, whose
 * Run creates Form1 through OnCreateMainForm. Run returns once that form closes, and the My
 * settings are saved on the way out.
 */
using System;
using System.Diagnostics;
using Microsoft.VisualBasic.ApplicationServices;

namespace WindowsApplication1.My
{
    /// <summary>
    /// The application object of the VB application model: it starts Form1 and saves the settings on shutdown
    /// </summary>
    internal partial class MyApplication : WindowsFormsApplicationBase
    {
        [STAThread]
        [DebuggerHidden()]
        internal static void Main(string[] args)
        {
            MyProject.Application.Run(args);
        }

        [DebuggerStepThrough()]
        public MyApplication() : base(AuthenticationMode.Windows)
        {
            // Each start runs its own copy; shutdown follows the main form's closing, and the
            // settings are saved then, which the tests rely on.
            IsSingleInstance = false;
            EnableVisualStyles = true;
            SaveMySettingsOnExit = true;
            ShutdownStyle = ShutdownMode.AfterMainFormCloses;
        }

        [DebuggerStepThrough()]
        protected override void OnCreateMainForm()
        {
            // Called by the base class during Run; the form made here is the one whose closing
            // ends Run.
            MainForm = new Form1();
        }
    }

    internal static class MyProject
    {
        /// <summary>
        /// One instance for the process, so Main and the tests run the same object.
        /// </summary>
        private static readonly MyApplication application = new MyApplication();

        internal static MyApplication Application
        {
            [DebuggerHidden()]
            get
            {
                return application;
            }
        }
    }
}

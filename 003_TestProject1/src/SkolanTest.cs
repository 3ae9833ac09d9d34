using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Skolan;

namespace TestProject1
{
    static class MessageLoop
    {
        /// <summary>
        /// Runs the action once, from the message loop that the test starts next. Tests that run a
        /// message loop take no Timeout, which would move them to a thread of their own: under Mono a
        /// loop on another thread than an earlier loop's does not end at Application.Exit.
        /// </summary>
        public static void Once(Action action)
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                timer.Dispose();
                action();
            };
            timer.Start();
        }
    }

    [TestClass()]
    public class SkolanTest
    {
        [TestMethod()]
        public void StartRunsUntilExitTest()
        {
            using (Process skolan = Process.Start(new ProcessStartInfo("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Skolan.exe")) { UseShellExecute = false }))
            {
                Assert.IsFalse(skolan.WaitForExit(3000), "Skolan ended with no Exit");
                skolan.Kill();
            }
        }

        [TestMethod()]
        public void TrayExitEndsMessageLoopTest()
        {
            Checker checker = Checker.GetCheckerObject();
            Assert.AreSame(checker, Checker.GetCheckerObject());
            NotifyIcon trayIcon = typeof(Checker).GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                .Select(f => f.GetValue(checker)).OfType<NotifyIcon>().Single();
            Assert.IsTrue(trayIcon.Visible);

            MessageLoop.Once(() => trayIcon.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Exit").PerformClick());
            // Returns only once Exit has called Application.Exit.
            Application.Run();
            Assert.IsFalse(trayIcon.Visible);
        }

        [TestMethod()]
        public void UnhandledExceptionIsWrittenTest()
        {
            File.Delete("unhandled.txt");
            MethodInfo handler = typeof(Checker).Assembly.GetType("Skolan.Program")
                .GetMethod("myCurrentDomain_UnhandledException", BindingFlags.NonPublic | BindingFlags.Static);
            handler.Invoke(null, new object[] { null, new UnhandledExceptionEventArgs(new InvalidOperationException("lost"), false) });
            StringAssert.Contains(File.ReadAllText("unhandled.txt"), "Message: lost");
        }
    }
}

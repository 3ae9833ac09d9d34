using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using WindowsApplication1;
using WindowsApplication1.My;

namespace TestProject1
{
    [TestClass()]
    public class SocketClientTest
    {
        /// <summary>
        /// Points the form at the loopback address so no test depends on the saved Server setting;
        /// callers own the form and dispose it.
        /// </summary>
        private static Form1 ShownForm()
        {
            Form1 form = new Form1();
            form.Show();
            form.TextBox2.Text = "127.0.0.1";
            return form;
        }

        [TestMethod()]
        public void StartShowsServerAndSavesItOnShutdownTest()
        {
            string server = MySettings.Default.Server;
            string shownServer = null;
            string savedServer = null;
            // Captures the setting at the moment it is saved, because SaveMySettingsOnExit saves
            // during shutdown, after the form has already closed.
            SettingsSavingEventHandler saving = (sender, e) => savedServer = MySettings.Default.Server;
            // Queued before Run because Run does not return until the main form closes; this
            // action reads the start value, types a new one and closes the form.
            MessageLoop.Once(() =>
            {
                Form1 form = Application.OpenForms.OfType<Form1>().Single();
                shownServer = form.TextBox2.Text;
                form.TextBox2.Text = "localhost";
                form.Close();
            });
            MySettings.Default.SettingsSaving += saving;
            MyProject.Application.Run(new string[0]);
            MySettings.Default.SettingsSaving -= saving;

            Assert.AreEqual(server, shownServer);
            // The shutdown saved the typed address, which the next start reads.
            Assert.AreEqual("localhost", savedServer);
            // Puts back a known address and saves it, so later starts are not left with localhost.
            MySettings.Default.Server = "127.0.0.1";
            MySettings.Default.Save();
        }

        [TestMethod()]
        public void ConnectSendAndDisconnectTest()
        {
            string server = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SocketServer.exe");
            // Standard output is redirected so the test can wait for the server's first line.
            using (Process serverProcess = Process.Start(new ProcessStartInfo("mono", server) { UseShellExecute = false, RedirectStandardOutput = true }))
            using (Form1 form = ShownForm())
            {
                try
                {
                    // Connecting before the listener is up would fail, so the test blocks here
                    // first.
                    serverProcess.StandardOutput.ReadLine(); // "Listening on ..."
                    // Button2 toggles: this click connects, and the click after the loop
                    // disconnects.
                    form.Button2.PerformClick();
                    Assert.AreEqual("Socket Client - Connected", form.Text);
                    // 'é' takes two bytes in UTF-8, so 'second é' is 8 characters but 9 bytes; the
                    // echo only matches if the length header and the bytes agree.
                    foreach (string message in new[] { "first", "second é" })
                    {
                        form.TextBox1.Text = message;
                        form.Button1.PerformClick();
                        StringAssert.Contains(form.TextBox3.Text, "Data from Server : " + message + Environment.NewLine);
                    }
                    form.Button2.PerformClick();
                    Assert.AreEqual("Socket Client", form.Text);
                    StringAssert.EndsWith(form.TextBox3.Text, "Disconnected!" + Environment.NewLine);
                }
                finally
                {
                    // Killing and then waiting frees port 33012 before the next test binds it.
                    serverProcess.Kill();
                    serverProcess.WaitForExit();
                }
            }
        }

        [TestMethod()]
        public void ReplyInSeveralSegmentsTest()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 33012);
            listener.Start();
            Thread server = new Thread(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                using (NetworkStream stream = client.GetStream())
                {
                    stream.Read(new byte[9], 0, 9); // "0005hello"
                    // The reply 0005hello is cut inside its header, with pauses so each piece
                    // arrives on its own; the client must gather the four header digits and the
                    // five text bytes over several reads.
                    foreach (string part in new[] { "00", "05hel", "lo" })
                    {
                        Thread.Sleep(200);
                        stream.Write(Encoding.ASCII.GetBytes(part), 0, part.Length);
                    }
                    stream.Read(new byte[1], 0, 1); // until the client closes first, so the port is free at once
                }
            });
            server.Start();
            using (Form1 form = ShownForm())
            {
                try
                {
                    form.Button2.PerformClick();
                    form.TextBox1.Text = "hello";
                    form.Button1.PerformClick();
                    StringAssert.Contains(form.TextBox3.Text, "Data from Server : hello" + Environment.NewLine);
                }
                finally
                {
                    // Disconnecting in finally lets the server thread's last Read return, so Join
                    // ends even when an assert failed.
                    form.Button2.PerformClick();
                    server.Join();
                    listener.Stop();
                }
            }
        }

        [TestMethod()]
        public void ConnectWithNoServerTest()
        {
            using (Form1 form = ShownForm())
            {
                // Nothing listens on the port here, so the click reports the failure and the title
                // gets no Connected suffix.
                form.Button2.PerformClick();
                StringAssert.EndsWith(form.TextBox3.Text, "Could not connect" + Environment.NewLine);
                Assert.AreEqual("Socket Client", form.Text);
            }
        }

        [TestMethod()]
        public void ClearTextTest()
        {
            using (Form1 form = ShownForm())
            {
                Assert.AreSame(form.ContextMenuStrip1, form.TextBox3.ContextMenuStrip);
                form.ToolStripMenuItem1.PerformClick();
                Assert.AreEqual("", form.TextBox3.Text);
            }
        }
    }
}

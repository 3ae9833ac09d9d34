using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using ClipboardManager;

namespace TestProject1
{
    /// <summary>
    /// FormMain as the program starts it: clipboard changes reach it through the user32 stand-in
    /// </summary>
    [TestClass()]
    public class ClipboardManagerTest
    {
        private FormMain form;

        [TestInitialize()]
        public void Start()
        {
            form = new FormMain();
            form.Show();
        }

        [TestCleanup()]
        public void Stop()
        {
            // Leaves the viewer chain as the program's exits do, so no change is posted to a closed window.
            if (!form.IsDisposed)
                NativeMethods.ChangeClipboardChain(form.Handle, IntPtr.Zero);
            foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
                open.Dispose();
        }

        private T Get<T>(string name)
        {
            return (T)typeof(FormMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private void Call(string method, params object[] arguments)
        {
            typeof(FormMain).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, arguments);
        }

        private static MouseEventArgs Mouse(MouseButtons button, int x = 0)
        {
            return new MouseEventArgs(button, 1, x, 5, 0);
        }

        /// <summary>Runs the timer's ticks until it stops, as its message loop would</summary>
        private void Settle(string timer, string tick)
        {
            for (int i = 0; i < 1000 && Get<Timer>(timer).Enabled; i++)
                Call(tick, null, EventArgs.Empty);
        }

        private List<ClipboardItem> Items()
        {
            return Get<List<ClipboardItem>>("ClipboardList");
        }

        /// <summary>Puts data on the clipboard and waits for FormMain's entry of it</summary>
        private RichTextBox Copy(DataObject data)
        {
            int count = Items().Count;
            Clipboard.SetDataObject(data, false);
            // Mono takes the selection once for each format it offers; still one copy is one
            // change, so the wait goes on a while after the first entry for any further one.
            Stopwatch wait = Stopwatch.StartNew();
            while (Items().Count == count && wait.ElapsedMilliseconds < 5000)
                Application.DoEvents();
            for (wait.Restart(); wait.ElapsedMilliseconds < 300;)
                Application.DoEvents();
            Assert.AreEqual(count + 1, Items().Count, "one entry for one clipboard change");
            return Get<Panel>("panel1").Controls.OfType<RichTextBox>().Last();
        }

        private RichTextBox CopyText(string text)
        {
            DataObject data = new DataObject();
            data.SetData(DataFormats.UnicodeText, text);
            return Copy(data);
        }

        [TestMethod()]
        public void StartAtRightEdgeAndTrayExitTest()
        {
            Assert.AreEqual(Screen.AllScreens.Sum(s => s.Bounds.Width) - form.Width, form.Left);
            Assert.IsTrue(Get<Label>("label1").Visible);
            Assert.AreEqual("1.0.0", Get<Label>("label1").Text);
            NotifyIcon notify = Get<NotifyIcon>("Notify");
            Assert.IsTrue(notify.Visible);
            Assert.IsNotNull(notify.Icon);

            MessageLoop.Once(() => Get<ToolStripMenuItem>("exitToolStripMenuItem").PerformClick());
            // Returns only once the tray's Exit has called Application.Exit.
            Application.Run(form);
        }

        [TestMethod()]
        public void ClipboardChangesBecomeEntriesTest()
        {
            Panel panel = Get<Panel>("panel1");
            int bottom = panel.Bottom;

            Assert.AreEqual("copied text", CopyText("copied text").Text);
            Assert.AreEqual(ClipboardItem.Type.Text, Items().Last().ClipboardType);

            DataObject rtf = new DataObject();
            rtf.SetData(DataFormats.Rtf, @"{\rtf1\ansi   some {\b bold}\par\par}");
            Assert.AreEqual("some bold", Copy(rtf).Text);
            Assert.AreEqual(ClipboardItem.Type.Rtf, Items().Last().ClipboardType);

            DataObject html = new DataObject();
            html.SetData(DataFormats.Html, "<b>\tmarked</b>");
            Assert.AreEqual("<b>marked</b>", Copy(html).Text);
            Assert.AreEqual(ClipboardItem.Type.Html, Items().Last().ClipboardType);

            DataObject files = new DataObject();
            files.SetData(DataFormats.FileDrop, new[] { "/etc/hosts", "/etc/passwd" });
            Copy(files);
            Assert.AreEqual(ClipboardItem.Type.Files, Items().Last().ClipboardType);
            Assert.AreEqual("/etc/hosts" + Environment.NewLine + "/etc/passwd" + Environment.NewLine, Items().Last().DataString);

            // Each entry is added at the bottom and the list slides up by its height.
            Settle("MoveListTimer", "MoveListTimer_Tick");
            Assert.AreEqual(bottom, panel.Bottom);
            Assert.AreEqual(Items().Count, panel.Controls.Count);
        }

        [TestMethod()]
        public void DragScrollsAndBouncesBackTest()
        {
            CopyText("one");
            CopyText("two");
            Panel panel = Get<Panel>("panel1");
            Settle("MoveListTimer", "MoveListTimer_Tick");
            int top = panel.Top;

            // Dragging up 30 pixels scrolls the list up as far.
            Cursor.Position = new System.Drawing.Point(100, 530);
            Call("StartMove", panel, Mouse(MouseButtons.Left));
            Cursor.Position = new System.Drawing.Point(100, 500);
            Call("MoveList", panel, Mouse(MouseButtons.Left));
            Call("StopMove", panel, Mouse(MouseButtons.Left));
            Settle("MoveListTimer", "MoveListTimer_Tick");
            Assert.AreEqual(top - 30, panel.Top);

            // Dragging the list wholly out at the top bounces it back until its bottom is at 400.
            Cursor.Position = new System.Drawing.Point(100, 1000);
            Call("StartMove", panel, Mouse(MouseButtons.Left));
            Cursor.Position = new System.Drawing.Point(100, 1000 - panel.Bottom - 50);
            Call("MoveList", panel, Mouse(MouseButtons.Left));
            Settle("MoveListTimer", "MoveListTimer_Tick");
            Assert.AreEqual(400, panel.Bottom);
        }

        [TestMethod()]
        public void RightClickOpensDetailTest()
        {
            RichTextBox entry = CopyText("detail me");
            Call("StartMove", entry, Mouse(MouseButtons.Right));
            FormClipboardItem detail = Application.OpenForms.OfType<FormClipboardItem>().Single();
            Assert.IsTrue(detail.Visible);
            Assert.AreEqual("detail me", detail.Controls.OfType<RichTextBox>().Single().Text);
            StringAssert.StartsWith(detail.Controls.OfType<Label>().Single().Text, "Text, 9 characters");
        }

        [TestMethod()]
        public void MenuTest()
        {
            PictureBox menu = Get<PictureBox>("MainMenu");
            Call("TabMenu_MouseLeave", null, EventArgs.Empty);
            Settle("MenuTimer", "MenuTimer_Tick");
            Assert.AreEqual(-menu.Height, menu.Top);
            Call("TabMenu_MouseEnter", null, EventArgs.Empty);
            Settle("MenuTimer", "MenuTimer_Tick");
            Assert.AreEqual(0, menu.Top);

            // Bands by X: 5 to 20 minimize, 20 to 50 move, 50 to 75 exit after the question.
            Call("MainMenu_MouseMove", menu, Mouse(MouseButtons.None, 10));
            Assert.AreSame(MainClass.Menu1, menu.Image);
            Call("MainMenu_MouseMove", menu, Mouse(MouseButtons.None, 30));
            Assert.AreSame(MainClass.Menu2, menu.Image);
            // A move (its button already up here) leaves the menu free to close when left.
            Call("MainMenu_MouseDown", menu, Mouse(MouseButtons.Left, 30));
            Call("MainMenu_MouseLeave", menu, EventArgs.Empty);
            Assert.AreSame(MainClass.Menu0, menu.Image);

            Call("MainMenu_MouseMove", menu, Mouse(MouseButtons.None, 60));
            Assert.AreSame(MainClass.Menu3, menu.Image);
            Assert.AreEqual("Exit Clipboard Manager?", ClipboardManager.Properties.Resources.ExitPromp);
            Action<string> answer = button => MessageLoop.Once(() =>
                Application.OpenForms.Cast<Form>().Single(f => f.Text == "Exit").Controls.OfType<Button>().Single(b => b.Text == button).PerformClick());
            answer("Cancel");
            Call("MainMenu_MouseUp", menu, Mouse(MouseButtons.Left, 60));
            Assert.IsFalse(form.IsDisposed);
            MessageLoop.Once(() =>
            {
                answer("OK");
                Call("MainMenu_MouseUp", menu, Mouse(MouseButtons.Left, 60));
            });
            // Returns only once OK has called Application.Exit.
            Application.Run(form);
        }
    }
}

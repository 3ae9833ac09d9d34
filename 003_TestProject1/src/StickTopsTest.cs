/*
 * Tests StickTops through a MainForm that is made fresh before each test and disposed after it.
 * The tests click its buttons and read StatusLabel, where an empty text means success. The file
 * tests save the open notes, close them all, load, and compare what comes back. The server tests
 * create users under fresh random names, so runs against a database that keeps earlier rows do not
 * collide.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using StickTops;
using StickTops.Properties;

namespace TestProject1
{
    /// <summary>
    /// StickTops' jobs through its MainForm; the server tests need the notes server (schema.sql) running
    /// </summary>
    [TestClass()]
    public class StickTopsTest
    {
        /// <summary>
        /// Replaced for each test by OpenMainForm; MainForm.Instance follows it.
        /// </summary>
        private MainForm form;

        [TestInitialize()]
        public void OpenMainForm()
        {
            form = new MainForm();
            form.Show();
        }

        [TestCleanup()]
        public void CloseMainForm()
        {
            // Notes are separate forms, so they are closed before the main form is disposed.
            CloseNotes();
            form.Dispose();
        }

        private void CloseNotes()
        {
            // Copied first because closing a note removes it from the live list through MainForm's
            // FormClosed handler; looping over the list itself would fail on that change.
            foreach (StickTop note in form.GetNotes().ToArray())
                note.Close();
        }

        private StickTop OnlyNote()
        {
            // Single throws unless exactly one note is open.
            return form.GetNotes().Cast<StickTop>().Single();
        }

        private void Click(Button button, string user, string password)
        {
            form.UserBox.Text = user;
            form.PassBox.Text = password;
            button.PerformClick();
        }

        private void LogIn(string user, string password)
        {
            Click(form.LogInButton, user, password);
        }

        private void CreateUser(string user, string password)
        {
            Click(form.CreateUserButton, user, password);
        }

        private static string NewUserName()
        {
            // 'user' plus 12 hex digits of a new Guid makes a 16-character name that differs on
            // each call.
            return "user" + Guid.NewGuid().ToString("N").Substring(0, 12);
        }

        [TestMethod()]
        public void StartRunsMainFormTest()
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StickTops.exe");
            using (Process stickTops = Process.Start(new ProcessStartInfo("mono", exe) { UseShellExecute = false }))
            {
                // False from WaitForExit means the process was still running after 3 seconds,
                // which is the passing case; it is then killed.
                Assert.IsFalse(stickTops.WaitForExit(3000), "StickTops ended by itself");
                stickTops.Kill();
            }
            // The separate process has its own MainForm; in this process Instance is still the
            // form made for this test.
            Assert.AreSame(form, MainForm.Instance);
        }

        [TestMethod()]
        public void NewNoteTest()
        {
            form.NewButton.PerformClick();
            StickTop note = OnlyNote();
            Assert.IsTrue(note.Visible);
            Assert.AreEqual("", note.MainText());
            note.Close();
            Assert.AreEqual(0, form.GetNotes().Count);
        }

        [TestMethod()]
        public void SaveAndLoadFileTest()
        {
            form.MakeNewNote(new NewNote("kept", new Size(210, 160), new Point(40, 50), Color.Red, Color.White, Color.Blue, Color.Green));
            form.NewButton.PerformClick(); // empty: not saved
            form.SaveButton.PerformClick();
            Assert.AreEqual("", form.StatusLabel.Text);
            CloseNotes();

            form.LoadButton.PerformClick();
            Assert.AreEqual("", form.StatusLabel.Text);
            StickTop note = OnlyNote();
            Assert.AreEqual("kept", note.MainText());
            Assert.AreEqual(new Size(210, 160), note.Size);
            Assert.AreEqual(new Point(40, 50), note.Location);
            // Built the same way GetColors builds its string: ARGB values joined by commas.
            Assert.AreEqual(string.Join(",", new[] { Color.Blue, Color.Green, Color.Red, Color.White }.Select(c => c.ToArgb())), note.GetColors());
        }

        [TestMethod()]
        public void SaveRefusedForSeparatorKeepsFileTest()
        {
            form.MakeNewNote(new NewNote("kept", new Size(210, 160), new Point(40, 50), Color.Red, Color.White, Color.Blue, Color.Green));
            form.SaveButton.PerformClick();
            OnlyNote().SetNote(new NewNote("not endl1995 this", new Size(210, 160), new Point(40, 50), Color.Red, Color.White, Color.Blue, Color.Green));
            // The refused save is expected to show a modal box; the OK click is queued first
            // because the Save click does not return while that box is open.
            MessageLoop.Once(() => Application.OpenForms.Cast<Form>().Single(f => f.Modal).Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick());
            form.SaveButton.PerformClick();
            Assert.AreEqual(Settings.Default.ErrWriteFile, form.StatusLabel.Text);
            CloseNotes();

            form.LoadButton.PerformClick();
            // The file still holds the earlier save of 'kept', so the refused save left it as it
            // was.
            Assert.AreEqual("kept", OnlyNote().MainText());
        }

        [TestMethod()]
        public void EncodePasswordTest()
        {
            // The first 20 hex digits of MD5("pw"), 8fe4c114...
            Assert.AreEqual("8FF0BF5957844B70E80F", new SaveSql().EncodePassword("pw"));
        }

        [TestMethod()]
        public void CreateUserTwiceTest()
        {
            CreateUser(NewUserName(), "pw");
            Assert.AreEqual("", form.StatusLabel.Text);
            // The same name and password are still in the boxes, so this is a second create of one
            // user.
            form.CreateUserButton.PerformClick();
            Assert.AreEqual("The User does already exist", form.StatusLabel.Text);
        }

        [TestMethod()]
        public void LogInTest()
        {
            string user = NewUserName();
            CreateUser(user, "right");

            LogIn(user, "wrong");
            Assert.AreEqual(Settings.Default.ErrPass, form.StatusLabel.Text);
            // A fresh name has no row, which gives SaveSql's own message rather than a settings
            // text.
            LogIn(NewUserName(), "right");
            Assert.AreEqual("Wrong Username", form.StatusLabel.Text);
            Assert.IsFalse(form.SaveServerButton.Enabled);
            Assert.AreEqual(0, form.GetNotes().Count);

            LogIn(user, "right");
            Assert.AreEqual("", form.StatusLabel.Text);
            Assert.IsTrue(form.SaveServerButton.Enabled);
            // A new user's notes are one empty note in the default colours.
            StickTop note = OnlyNote();
            Assert.AreEqual(new Size(360, 240), note.Size);
            Assert.AreEqual(new Point(500, 300), note.Location);
            // A StickTop made here takes its colours only from the settings, so its GetColors
            // string is the default set; Unused is passed because the constructor needs a ref
            // argument.
            Assert.AreEqual(new StickTop(ref Unused).GetColors(), note.GetColors());
        }

        /// <summary>
        /// Never assigned, so it stays null.
        /// </summary>
        private static Varables Unused;

        [TestMethod()]
        public void LogInWithNoServerTest()
        {
            string server = Settings.Default.NotesServer;
            // Written through the indexer because NotesServer has no setter; the extra Port key
            // aims the connection at port 1, where no server is expected.
            Settings.Default["NotesServer"] = server + ";Port=1";
            try
            {
                LogIn("anyone", "any");
            }
            finally
            {
                // Restored in finally, before the assert, so later tests see the real server even
                // when LogIn throws.
                Settings.Default["NotesServer"] = server;
            }
            Assert.AreEqual(Settings.Default.ErrConn, form.StatusLabel.Text);
        }

        [TestMethod()]
        public void SaveToServerTest()
        {
            string user = NewUserName();
            CreateUser(user, "pw");
            LogIn(user, "pw");
            OnlyNote().SetNote(new NewNote("on the server", new Size(300, 200), new Point(60, 70), Color.Black, Color.Gold, Color.Black, Color.LightYellow));
            form.SaveServerButton.PerformClick();
            Assert.AreEqual("", form.StatusLabel.Text);
            CloseNotes();

            // The notes were closed, so the note seen after this login comes from the server.
            LogIn(user, "pw");
            Assert.AreEqual("on the server", OnlyNote().MainText());
            Assert.AreEqual(new Point(60, 70), OnlyNote().Location);
        }
    }
}

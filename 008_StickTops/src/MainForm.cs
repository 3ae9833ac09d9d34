/*
 * Builds the StickTops main window in code and routes each button to a helper: SaveFile for the
 * local file and SaveSql for the notes server. The form and its Notes list go into a Varables
 * object, which StickTop and SaveFile receive by ref. Both new and loaded notes pass through
 * OpenNote, which keeps them in Notes until they close. Helpers report back as a bool or as
 * SaveSql.State, which is turned into StatusLabel text, with empty meaning success.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace StickTops
{
    /// <summary>
    /// The main window: new notes, the save file, and the user's notes on the notes server
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// Set by each constructor, so it names the most recently built MainForm.
        /// </summary>
        public static MainForm Instance;

        /// <summary>
        /// Handed to Varables by ref together with the form.
        /// </summary>
        private ArrayList Notes = new ArrayList();
        private Varables Vars;

        internal Button NewButton = new Button();
        internal Button SaveButton = new Button();
        internal Button LoadButton = new Button();
        internal TextBox UserBox = new TextBox();
        internal TextBox PassBox = new TextBox();
        internal Button LogInButton = new Button();
        internal Button CreateUserButton = new Button();
        internal Button SaveServerButton = new Button();
        internal Label StatusLabel = new Label();

        public MainForm()
        {
            Instance = this;
            Vars = new Varables(this, ref Notes);

            FlowLayoutPanel panel = new FlowLayoutPanel();
            panel.Dock = DockStyle.Fill;
            AddButton(panel, NewButton, "New", NewButton_Click);
            AddButton(panel, SaveButton, "Save", SaveButton_Click);
            AddButton(panel, LoadButton, "Load", LoadButton_Click);
            // Flow breaks end each row: file buttons, then credentials, then server buttons, then
            // the status.
            panel.SetFlowBreak(LoadButton, true);
            panel.Controls.Add(new Label { Text = "User name", AutoSize = true });
            panel.Controls.Add(UserBox);
            panel.Controls.Add(new Label { Text = "Password", AutoSize = true });
            PassBox.PasswordChar = '*';
            panel.Controls.Add(PassBox);
            panel.SetFlowBreak(PassBox, true);
            AddButton(panel, LogInButton, "Log in", LogInButton_Click);
            AddButton(panel, CreateUserButton, "Create user", CreateUserButton_Click);
            AddButton(panel, SaveServerButton, "Save to server", SaveServerButton_Click);
            // Stays off until a login succeeds, since saving to the server uses Vars.UserName.
            SaveServerButton.Enabled = false;
            panel.SetFlowBreak(SaveServerButton, true);
            StatusLabel.AutoSize = true;
            panel.Controls.Add(StatusLabel);

            Controls.Add(panel);
            ClientSize = new Size(420, 120);
            Text = "StickTops";
        }

        private static void AddButton(FlowLayoutPanel panel, Button button, string text, EventHandler click)
        {
            button.Text = text;
            button.AutoSize = true;
            button.Click += click;
            panel.Controls.Add(button);
        }

        /// <summary>
        /// The open StickTops
        /// </summary>
        public ArrayList GetNotes()
        {
            // The live list, not a copy: closing a note changes it, so callers that close notes
            // while looping must copy it first.
            return Notes;
        }

        /// <summary>
        /// Opens a StickTop with the text, size, place and colours of a saved note
        /// </summary>
        public void MakeNewNote(NewNote newNote)
        {
            StickTop note = new StickTop(ref Vars);
            note.SetNote(newNote);
            OpenNote(note);
        }

        private void OpenNote(StickTop note)
        {
            Notes.Add(note);
            // Keeps Notes to open notes only.
            note.FormClosed += (sender, e) => Notes.Remove(note);
            note.Show();
        }

        private void NewButton_Click(object sender, EventArgs e)
        {
            OpenNote(new StickTop(ref Vars));
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            // True from SaveToFile clears the status; false shows the write-error text from Vars.
            StatusLabel.Text = new SaveFile(ref Vars).SaveToFile() ? "" : Vars.eFileWrite;
        }

        private void LoadButton_Click(object sender, EventArgs e)
        {
            StatusLabel.Text = new SaveFile(ref Vars).LoadFromFile() ? "" : Vars.eFileRead;
        }

        private void LogInButton_Click(object sender, EventArgs e)
        {
            // A new SaveSql for each click; ShowState reads the State that this call left on it.
            SaveSql sql = new SaveSql();
            if (sql.LogIn(UserBox.Text, PassBox.Text))
            {
                // Credentials reach Vars only on success; a failed login keeps the previous user
                // and leaves the button as it was.
                Vars.UserName = UserBox.Text;
                Vars.PassWord = PassBox.Text;
                Vars.LoggedIn = true;
                SaveServerButton.Enabled = true;
            }
            ShowState(sql);
        }

        private void CreateUserButton_Click(object sender, EventArgs e)
        {
            SaveSql sql = new SaveSql();
            sql.CreateUser(UserBox.Text, PassBox.Text);
            ShowState(sql);
        }

        private void SaveServerButton_Click(object sender, EventArgs e)
        {
            SaveSql sql = new SaveSql();
            // Saves under the name of the last successful login.
            sql.Save(Vars.UserName);
            ShowState(sql);
        }

        private void ShowState(SaveSql sql)
        {
            // Known failures show the matching Vars text.
            switch (sql.State)
            {
                case SaveSql.LogInState.ConnError:
                    StatusLabel.Text = Vars.eConn;
                    break;
                case SaveSql.LogInState.WrongPass:
                    StatusLabel.Text = Vars.ePass;
                    break;
                case SaveSql.LogInState.CorruptString:
                    StatusLabel.Text = Vars.eCorrupt;
                    break;
                case SaveSql.LogInState.OtherError:
                    StatusLabel.Text = Vars.eUnknown;
                    break;
                default:
                    // Success has no message; a wrong user name and an existing user give SaveSql's own.
                    StatusLabel.Text = sql.Message;
                    break;
            }
        }
    }
}

/*
 * Holds state shared across the program: the main form, the note list, the login credentials and
 * flag, and error message texts read from application settings. Setting UserName or PassWord also
 * writes the value into Properties.Settings.Default.
 */
using System;
using System.Collections;
namespace StickTops
{
    /// <summary>
    /// These two exception types let callers tell a bad password apart from a bad username.
    /// </summary>
    public class WrongPasswordException : Exception {
        public WrongPasswordException() : base() {}
    }
    public class WrongUsernameException : Exception {
        public WrongUsernameException() : base() {}
    }
    public class Varables {
        public string UserName {
            get { return username; }
            // The getter reads only the field, so a name held in settings is not seen here until
            // this setter runs.
            set { username=value;
                Properties.Settings.Default.Username = value; }
        }
        public string PassWord {
            get { return password; }
            set { password=value;
                Properties.Settings.Default.Password = value; }
        }
        private string username, password;
        public MainForm GetMainRef() { return mainref; }
        private MainForm mainref;
        public ArrayList GetStickRef() { return sticktopref; }
        private ArrayList sticktopref;
        /// <summary>
        /// StickRef is kept as the same reference, so every holder of this object shares one note
        /// list with the caller.
        /// </summary>
        public Varables( MainForm MainRef, ref ArrayList StickRef ) {
            mainref = MainRef; sticktopref = StickRef;
        }
        public bool LoggedIn { get { return loggedin; }
            set { loggedin = value; }
        }
        private bool loggedin;
		/// <summary>
		/// Each error property reads settings on every access, so a changed setting shows up at
		/// once.
		/// </summary>
		public String eConn {
			get { return Properties.Settings.Default.ErrConn; }
		}
		public String ePass {
			get { return Properties.Settings.Default.ErrPass; }
		}
		public String eFileRead {
			get { return Properties.Settings.Default.ErrReadFile; }
		}
		public String eFileWrite {
			get { return Properties.Settings.Default.ErrWriteFile; }
		}
		public String eCorrupt {
			get { return Properties.Settings.Default.ErrCorrupt; }
		}
		public String eUnknown {
			get { return Properties.Settings.Default.ErrUnknown; }
		}
    }
}

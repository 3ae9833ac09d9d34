/*
 * Writes the sticktop notes to a text file in the application's startup folder and reads them
 * back, using FormsToString and StringToForms to turn the notes into a string and back. The
 * constructor takes the shared note list from a Varables object, so saving and loading work on the
 * same ArrayList the rest of the program uses. Both methods report failure by returning false
 * rather than throwing.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace StickTops {

    public class SaveFile : BaseSave {
        private Varables Vars;
        private ArrayList Notes;
        MySqlConnection Conn = new MySqlConnection( "Connection Timeout=5;" +
            "Server=db.example;Database=sticktops;Uid=appuser;Pwd=PASSWORD_PLACEHOLDER" );

        /// <summary>Constructor for SaveFile</summary>
        public SaveFile( ref Varables vars )
        {
            Vars = vars;
            // GetStickRef returns the list reference itself, so notes added or removed elsewhere
            // after construction are still seen when saving.
            Notes = vars.GetStickRef();
        }

        /// <summary>Saves all Sticktops to the Save File</summary>
        /// <returns>true on success, otherwise false</returns>
        public bool SaveToFile() {
            try {
                string Data = FormsToString();
                // An empty string is FormsToString's failure: the save file is left as it was.
                if ( Data == "" )
                    { return false; }
                // FileMode.Create truncates any existing file, so each save replaces the whole
                // previous save.
                FileStream fs = new FileStream( Application.StartupPath +
                                    "StickNotesSaving.txt", FileMode.Create,
                                    FileAccess.ReadWrite );
                // Encoding.Unicode is UTF-16; LoadFromFile reads with the same encoding, so the
                // two must change together.
                byte[] encodedBytes = Encoding.Unicode.GetBytes( Data );
                fs.Write( encodedBytes, 0, encodedBytes.Length );
                fs.Flush();
                fs.Dispose();
            }
            catch ( Exception e ) { log.Error( "SaveToFile-Exception: " +
                                               e.Message ); return false; }
            return true;
        }

        /// <summary>Loads all Sticktops from the Save File</summary>
        /// <returns>true on success, otherwise false</returns>
        public bool LoadFromFile() {
            try {
                String RawString;
                using ( StreamReader str = new StreamReader( Application.StartupPath +
                                                     "StickNotesSaving.txt",
                                                     Encoding.Unicode ) ) {
                    RawString = str.ReadToEnd();
                }
                // Text without the "<START>" marker is not treated as a save, so StringToForms is
                // never called for it.
                if ( RawString.IndexOf( "<START>" ) < 0 )
                    { return false; }
                // StringToForms's result is returned as the load result.
                return StringToForms( RawString );
            }
            catch ( Exception ) { return false; }
        }

    }

}

/*
 * Turns the open notes into one tagged text string and rebuilds notes from such a string, keeping
 * it in a Unicode text file under a path built from Application.StartupPath. FormsToString walks
 * MainForm.Instance.GetNotes and writes each non-empty note as its text, the "endl1995" separator,
 * comma-separated size, location and colors, and "<NEXT>", wrapped as "<START><count>...<END>".
 * StringToForms reads the count, parses that many records and passes each to
 * MainForm.Instance.MakeNewNote. SaveFileObselete writes and reads the file, logging exceptions
 * and returning false.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using NLog;
using StickTops.Properties;
using System.Drawing;

namespace StickTops
{
    // Base Save Class to hold all common functions
    public class BaseSave 
    {
        /// <summary>
        /// One static logger shared by every subclass, used to record exceptions that the methods
        /// turn into "" or false.
        /// </summary>
        protected static Logger log = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Returns an empty string on any failure; with no notes to save it returns "<START><0><END>".
        /// </summary>
        protected string FormsToString()
        {
            // dynamically returns a string to save forms
            string StringToReturn = "";
            // Counts only notes actually written, so the header count equals the number of records
            // that StringToForms will loop over.
            int FormCounter = 0;
            try
            {
                foreach (StickTop stk in MainForm.Instance.GetNotes())
                {
                    // no need to write empty forms
                    if (stk.MainText() != "")
                    {
                        // simple check for special case
                        if (stk.MainText().IndexOf("endl1995") >= 0)
                        {
                            // A text holding the separator would be cut in the wrong place on
                            // load, so the whole save is refused rather than skipping that note.
                            MessageBox.Show("Sorry... The endl1995 combination is not allowed...");
                            return "";
                        }
                        // For example, a 200x150 note at (10,20) gives its text, then
                        // "endl1995200,150,10,20,", then the GetColors output and "<NEXT>".
                        StringToReturn += stk.MainText() + "endl1995" + stk.Size.Width + "," + stk.Size.Height + "," + stk.Location.X + "," + stk.Location.Y + "," + stk.GetColors() + "<NEXT>";
                        FormCounter++;
                    }
                }
                // With two notes written, the result reads "<START><2>" followed by both records
                // and "<END>".
                StringToReturn = "<START>" + "<" + FormCounter.ToString() +">" + StringToReturn + "<END>";
            }
            catch (Exception ex)
            {
                log.Error("FormsToString-Exception: " + ex.Message);
                return "";
            }
            return StringToReturn;
        }

        /// <summary>
        /// Expects the string to begin with the seven-character "&lt;START&gt;" tag; returns false
        /// on any parse exception, but notes created before the failing record stay created.
        /// </summary>
        protected bool StringToForms(string LoadingString)
        {
            try
            {
                // remove opening tag
                LoadingString = LoadingString.Substring(7);
                // After the tag is removed the string begins like "<2>...", so the characters
                // between index 1 and the first '>' give the count 2.
                int Length = int.Parse(LoadingString.Substring(1, LoadingString.IndexOf('>') - 1));
                LoadingString = LoadingString.Substring(LoadingString.IndexOf('>') + 1);
                for (int i = 0; i < Length; i++)
                {
                    // create Form
                    int Separator = LoadingString.IndexOf("endl1995");
                    // The note text is everything before the first separator in what remains.
                    string MainText = LoadingString.Substring(0, Separator);
                    // Skips the 8-character "endl1995" separator and takes everything up to the
                    // first "<NEXT>" after it, so a note text may hold "<NEXT>" itself.
                    string TempStr = LoadingString.Substring(Separator + 8, LoadingString.IndexOf("<NEXT>", Separator) - Separator - 8);
                    string[] Values = TempStr.Split(',');
                    Size SizeForm = new Size(int.Parse(Values[0]), int.Parse(Values[1]));
                    Point PointForm = new Point(int.Parse(Values[2]), int.Parse(Values[3]));
                    // are we looking at a version with only size and location?
                    Color LabelFore;
                    Color LabelBack;
                    Color MainFore;
                    Color MainBack;
                    // Records with exactly four values carry no colors, so the saved default
                    // colors from Settings are used; otherwise indexes 4 to 7 are read as ARGB
                    // integers.
                    if (Values.Length == 4)
                    {
                        LabelFore = Settings.Default.LabelFore;
                        LabelBack = Settings.Default.LabelBack;
                        MainFore = Settings.Default.MainFore;
                        MainBack = Settings.Default.MainBack;
                    }
                    else
                    {
                        // get the colors - newer version
                        LabelFore = Color.FromArgb(int.Parse(Values[4]));
                        LabelBack = Color.FromArgb(int.Parse(Values[5]));
                        MainFore = Color.FromArgb(int.Parse(Values[6]));
                        MainBack = Color.FromArgb(int.Parse(Values[7]));
                    }

                    NewNote newNoteToCreate = new NewNote(MainText, SizeForm, PointForm, MainFore, MainBack, LabelFore, LabelBack);
                    // Each note is made as soon as its record is parsed, not after the whole
                    // string is checked.
                    MainForm.Instance.MakeNewNote(newNoteToCreate);

                    // remove this note
                    LoadingString = LoadingString.Substring(LoadingString.IndexOf("<NEXT>", Separator) + 6);
                }
            }
            catch (Exception ex)
            {
                log.Error("StringToForms-Exception: " + ex.Message);
                return false;
            }
            return true;
        }
    
    }

    public class SaveFileObselete : BaseSave
    { 
        public SaveFileObselete() : base()
        {}

        public bool SaveToFile()
        {
            try
            {
                string Data = FormsToString();
                // An empty string is FormsToString's failure: the save file is left as it was.
                if (Data == "")
                    return false;
                // FileMode.Create replaces any existing file, which is why the data is built and
                // checked before the file is opened.
                FileStream fstream = new FileStream(Application.StartupPath+@"StickNotesSaving.txt", FileMode.Create, FileAccess.ReadWrite);
                // UTF-16 here must match the encoding LoadFromFile passes to its StreamReader.
                System.Text.Encoding enc = System.Text.Encoding.Unicode;
                Byte[] buffer = enc.GetBytes(Data);
                fstream.Write(buffer, 0, buffer.Length);
                fstream.Flush();
                fstream.Dispose();
            }
            catch (Exception ex)
            {
                log.Error("SaveToFile-Exception: " + ex.Message);
                return false;
            }
            return true;
        }

        public bool LoadFromFile()
        {
            try
            {
                string Actual;
                using (StreamReader sr = new StreamReader(Application.StartupPath+@"StickNotesSaving.txt", System.Text.Encoding.Unicode))
                {
                    Actual = sr.ReadToEnd();
                }
                // is the file in the proper format?
                if (Actual.IndexOf("<START>") < 0)
                    return false;
                return StringToForms(Actual);

            }
            catch (Exception ex)
            {
                log.Error("LoadFormFile-Exception: " + ex.Message);
                return false;
            }
        }

        
    }
}

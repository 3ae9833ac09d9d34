/*
 * Holds StickTops' settings in a settings class with one shared Default instance. User-scoped
 * entries (the two credential strings and the four note colours) have setters. Application-scoped
 * entries (the notes connection string and the error texts) are read-only through their
 * properties. Every property reads and writes the base indexer under its own name, so
 * Settings.Default["NotesServer"] reaches the same value as NotesServer. StickTop reads the
 * colours when a note is built, and the tests compare status text with the error strings.
 */
namespace StickTops.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Wrapped by Synchronized so the one instance can be used from several threads; every
        /// caller shares it through Default.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        /// <summary>
        /// User-scoped with an empty default, so a user who never saved one reads an empty string.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Username {
            get {
                return ((string)(this["Username"]));
            }
            set {
                this["Username"] = value;
            }
        }

        /// <summary>
        /// Stored like Username: a user-scoped string that defaults to empty.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Password {
            get {
                return ((string)(this["Password"]));
            }
            set {
                this["Password"] = value;
            }
        }

        /// <summary>
        /// The connection string of the notes server, the MariaDB on this machine (schema.sql).
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Connection Timeout=5;Server=127.0.0.1;Database=notes_db;Uid=notes_user;Pwd=notes_password")]
        public string NotesServer {
            // Application scope gives no setter; a changed value has to go through the indexer, as
            // LogInWithNoServerTest does.
            get {
                return ((string)(this["NotesServer"]));
            }
        }

        /// <summary>
        /// The tests compare this with the status after a login that cannot reach the server.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Could not connect to the notes server")]
        public string ErrConn {
            get {
                return ((string)(this["ErrConn"]));
            }
        }

        /// <summary>
        /// Expected in the status after a login with a known name and a wrong password.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Wrong password")]
        public string ErrPass {
            get {
                return ((string)(this["ErrPass"]));
            }
        }

        /// <summary>
        /// The load counterpart of ErrWriteFile.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Could not read the save file")]
        public string ErrReadFile {
            get {
                return ((string)(this["ErrReadFile"]));
            }
        }

        /// <summary>
        /// Expected in the status when a save to the file is refused.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Could not write the save file")]
        public string ErrWriteFile {
            get {
                return ((string)(this["ErrWriteFile"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("The saved notes are corrupt")]
        public string ErrCorrupt {
            get {
                return ((string)(this["ErrCorrupt"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Unknown error")]
        public string ErrUnknown {
            get {
                return ((string)(this["ErrUnknown"]));
            }
        }

        /// <summary>
        /// Colour defaults are written as names and turned into Color values by the settings
        /// system; StickTop's constructor reads these four, so changing them changes every new
        /// note.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Black")]
        public global::System.Drawing.Color LabelFore {
            get {
                return ((global::System.Drawing.Color)(this["LabelFore"]));
            }
            set {
                this["LabelFore"] = value;
            }
        }

        /// <summary>
        /// Together with LabelFore, colours the strip at the top of each note.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Gold")]
        public global::System.Drawing.Color LabelBack {
            get {
                return ((global::System.Drawing.Color)(this["LabelBack"]));
            }
            set {
                this["LabelBack"] = value;
            }
        }

        /// <summary>
        /// Text colour of the note body.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Black")]
        public global::System.Drawing.Color MainFore {
            get {
                return ((global::System.Drawing.Color)(this["MainFore"]));
            }
            set {
                this["MainFore"] = value;
            }
        }

        /// <summary>
        /// Body background; a note built by the constructor alone, as in LogInTest, shows these
        /// four defaults.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LightYellow")]
        public global::System.Drawing.Color MainBack {
            get {
                return ((global::System.Drawing.Color)(this["MainBack"]));
            }
            set {
                this["MainBack"] = value;
            }
        }
    }
}

/*
 * Provides application settings through ApplicationSettingsBase: Default returns one shared
 * instance wrapped by Synchronized for access from several threads, and ShowTaskbar is a
 * user-scoped boolean stored under the key "ShowTaskbar".
 */
namespace ClipboardManager.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public Settings() {
        }
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public bool ShowTaskbar {
            get {
                // The cast expects a bool; until a user value is saved, the attribute's default
                // gives False.
                return ((bool)(this["ShowTaskbar"]));
            }
            set {
                this["ShowTaskbar"] = value;
            }
        }
    }
}

namespace DBMeasure.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "8.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Auto {
            get {
                return ((bool)(this["Auto"]));
            }
            set {
                this["Auto"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AllCellsExceptHeader")]
        public global::System.Windows.Forms.DataGridViewAutoSizeColumnsMode Auto1 {
            get {
                return ((global::System.Windows.Forms.DataGridViewAutoSizeColumnsMode)(this["Auto1"]));
            }
            set {
                this["Auto1"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AllCellsExceptHeaders")]
        public global::System.Windows.Forms.DataGridViewAutoSizeRowsMode Auto2 {
            get {
                return ((global::System.Windows.Forms.DataGridViewAutoSizeRowsMode)(this["Auto2"]));
            }
            set {
                this["Auto2"] = value;
            }
        }
    }
}

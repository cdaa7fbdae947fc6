namespace ETEmulator.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string lastcommname {
            get {
                return ((string)(this["lastcommname"]));
            }
            set {
                this["lastcommname"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int lastcommindex {
            get {
                return ((int)(this["lastcommindex"]));
            }
            set {
                this["lastcommindex"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int lastvirtualindex {
            get {
                return ((int)(this["lastvirtualindex"]));
            }
            set {
                this["lastvirtualindex"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("logto=1  pub_file=0 demo=0 mxml=0 print_dev=0 atc_gprs=0 gprs=0 atc_uart=0" +
            " modem=0 uninpay=0 pub=0 xgui=0 atc=0 net=0 httpdownload=0 tms=0 sc=0 app_pub=0" +
            " emv=0 rpc=0 product=0 wifi=0")]
        public string logstr {
            get {
                return ((string)(this["logstr"]));
            }
            set {
                this["logstr"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool showemulator {
            get {
                return ((bool)(this["showemulator"]));
            }
            set {
                this["showemulator"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool showlog {
            get {
                return ((bool)(this["showlog"]));
            }
            set {
                this["showlog"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AutoProgram {
            get {
                return ((bool)(this["AutoProgram"]));
            }
            set {
                this["AutoProgram"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AutoData {
            get {
                return ((bool)(this["AutoData"]));
            }
            set {
                this["AutoData"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AutoProduce {
            get {
                return ((bool)(this["AutoProduce"]));
            }
            set {
                this["AutoProduce"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string tb_filelist {
            get {
                return ((string)(this["tb_filelist"]));
            }
            set {
                this["tb_filelist"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int lastBaudRate {
            get {
                return ((int)(this["lastBaudRate"]));
            }
            set {
                this["lastBaudRate"] = value;
            }
        }
    }
}

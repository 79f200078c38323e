// 前回クリーニング実施日の設定（ユーザー設定）。設定デザイナーが書く形のクラス。

namespace PoE_Con.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000-01-01")]
        public global::System.DateTime PreviousDate0 {
            get {
                return ((global::System.DateTime)(this["PreviousDate0"]));
            }
            set {
                this["PreviousDate0"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000-01-01")]
        public global::System.DateTime PreviousDate1 {
            get {
                return ((global::System.DateTime)(this["PreviousDate1"]));
            }
            set {
                this["PreviousDate1"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000-01-01")]
        public global::System.DateTime PreviousDate2 {
            get {
                return ((global::System.DateTime)(this["PreviousDate2"]));
            }
            set {
                this["PreviousDate2"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000-01-01")]
        public global::System.DateTime PreviousDate3 {
            get {
                return ((global::System.DateTime)(this["PreviousDate3"]));
            }
            set {
                this["PreviousDate3"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000-01-01")]
        public global::System.DateTime PreviousDate4 {
            get {
                return ((global::System.DateTime)(this["PreviousDate4"]));
            }
            set {
                this["PreviousDate4"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000-01-01")]
        public global::System.DateTime PreviousDate5 {
            get {
                return ((global::System.DateTime)(this["PreviousDate5"]));
            }
            set {
                this["PreviousDate5"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000-01-01")]
        public global::System.DateTime PreviousDate6 {
            get {
                return ((global::System.DateTime)(this["PreviousDate6"]));
            }
            set {
                this["PreviousDate6"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000-01-01")]
        public global::System.DateTime PreviousDate7 {
            get {
                return ((global::System.DateTime)(this["PreviousDate7"]));
            }
            set {
                this["PreviousDate7"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000-01-01")]
        public global::System.DateTime PreviousDate8 {
            get {
                return ((global::System.DateTime)(this["PreviousDate8"]));
            }
            set {
                this["PreviousDate8"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000-01-01")]
        public global::System.DateTime PreviousDate9 {
            get {
                return ((global::System.DateTime)(this["PreviousDate9"]));
            }
            set {
                this["PreviousDate9"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000-01-01")]
        public global::System.DateTime PreviousDate10 {
            get {
                return ((global::System.DateTime)(this["PreviousDate10"]));
            }
            set {
                this["PreviousDate10"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000-01-01")]
        public global::System.DateTime PreviousDate11 {
            get {
                return ((global::System.DateTime)(this["PreviousDate11"]));
            }
            set {
                this["PreviousDate11"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000-01-01")]
        public global::System.DateTime PreviousDate12 {
            get {
                return ((global::System.DateTime)(this["PreviousDate12"]));
            }
            set {
                this["PreviousDate12"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000-01-01")]
        public global::System.DateTime PreviousDate13 {
            get {
                return ((global::System.DateTime)(this["PreviousDate13"]));
            }
            set {
                this["PreviousDate13"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000-01-01")]
        public global::System.DateTime PreviousDate14 {
            get {
                return ((global::System.DateTime)(this["PreviousDate14"]));
            }
            set {
                this["PreviousDate14"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000-01-01")]
        public global::System.DateTime PreviousDate15 {
            get {
                return ((global::System.DateTime)(this["PreviousDate15"]));
            }
            set {
                this["PreviousDate15"] = value;
            }
        }
    }
}

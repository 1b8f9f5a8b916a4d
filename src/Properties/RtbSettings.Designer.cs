namespace OAuthHelper.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "14.0.0" +
        ".0")]
    internal sealed partial class RtbSettings : global::System.Configuration.ApplicationSettingsBase, IOAuthSettings {
        
        private static RtbSettings defaultInstance = ((RtbSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new RtbSettings())));
        
        public static RtbSettings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://oauth-rtb.example/oauth/v1/get_request_token")]
        public string URL_REQUEST_TOKEN {
            get {
                return ((string)(this["URL_REQUEST_TOKEN"]));
            }
            set {
                this["URL_REQUEST_TOKEN"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://appcenter-rtb.example/AuthMgr/Authorize")]
        public string URL_AUTHORIZE_REQUEST {
            get {
                return ((string)(this["URL_AUTHORIZE_REQUEST"]));
            }
            set {
                this["URL_AUTHORIZE_REQUEST"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://oauth-rtb.example/oauth/v1/get_access_token")]
        public string URL_ACCESS_TOKEN {
            get {
                return ((string)(this["URL_ACCESS_TOKEN"]));
            }
            set {
                this["URL_ACCESS_TOKEN"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://oauth-rtb.example/oauth/v1/create_consumer?appToken=")]
        public string URL_DYNAMIC_KEY {
            get {
                return ((string)(this["URL_DYNAMIC_KEY"]));
            }
            set {
                this["URL_DYNAMIC_KEY"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ACCESS_TOKEN {
            get {
                return ((string)(this["ACCESS_TOKEN"]));
            }
            set {
                this["ACCESS_TOKEN"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ACCESS_TOKEN_SECRET {
            get {
                return ((string)(this["ACCESS_TOKEN_SECRET"]));
            }
            set {
                this["ACCESS_TOKEN_SECRET"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string VERIFIER_CODE {
            get {
                return ((string)(this["VERIFIER_CODE"]));
            }
            set {
                this["VERIFIER_CODE"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("appcenter-rtb.example")]
        public string IPP_HOST_DOMAIN {
            get {
                return ((string)(this["IPP_HOST_DOMAIN"]));
            }
            set {
                this["IPP_HOST_DOMAIN"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CONSUMER_KEY {
            get {
                return ((string)(this["CONSUMER_KEY"]));
            }
            set {
                this["CONSUMER_KEY"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CONSUMER_SECRET {
            get {
                return ((string)(this["CONSUMER_SECRET"]));
            }
            set {
                this["CONSUMER_SECRET"] = value;
            }
        }
    }
}

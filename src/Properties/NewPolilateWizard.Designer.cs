namespace Obrotro.GroupPolicy.ToStudioUI.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorCore", "3.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed class NewPolilateWizard {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        private static global::System.Globalization.CultureInfo _culture;
        
        static NewPolilateWizard() {
            _resourceManager = new global::System.Resources.ResourceManager("Obrotro.GroupPolicy.ToStudioUI.Properties.NewPolilateWizard", typeof(NewPolilateWizard).Assembly);
        }
        
        private NewPolilateWizard() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                return _resourceManager;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return _culture;
            }
            set {
                _culture = value;
            }
        }
        
        public static string DefaultPolilateName(int index) {
            return string.Format(Culture, Raw.DefaultPolilateName, index);
        }
        
        public static string DefaultWindowTitle {
            get {
                return Raw.DefaultWindowTitle;
            }
        }
        
        public static string SettingsPageTitle {
            get {
                return Raw.SettingsPageTitle;
            }
        }
        
        public static string SettingsPage_Header {
            get {
                return Raw.SettingsPage_Header;
            }
        }
        
        public static string SummaryPageTitle {
            get {
                return Raw.SummaryPageTitle;
            }
        }
        
        public static string SummaryPage_DescriptionLabel {
            get {
                return Raw.SummaryPage_DescriptionLabel;
            }
        }
        
        public static string SummaryPage_Header {
            get {
                return Raw.SummaryPage_Header;
            }
        }
        
        public static string SummaryPage_Information {
            get {
                return Raw.SummaryPage_Information;
            }
        }
        
        public static string SummaryPage_NameLabel {
            get {
                return Raw.SummaryPage_NameLabel;
            }
        }
        
        public static string WindowTitle_EditPolilate {
            get {
                return Raw.WindowTitle_EditPolilate;
            }
        }
        
        public static string WindowTitle_Policy(string policy) {
            return string.Format(Culture, Raw.WindowTitle_Policy, policy);
        }
        
        #pragma warning disable 1591
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorCore", "3.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sealed class Raw {
            
            private Raw() {
            }
            
            public static string DefaultPolilateName {
                get {
                    return NewPolilateWizard.ResourceManager.GetString("DefaultPolilateName", NewPolilateWizard.Culture);
                }
            }
            
            public static string DefaultWindowTitle {
                get {
                    return NewPolilateWizard.ResourceManager.GetString("DefaultWindowTitle", NewPolilateWizard.Culture);
                }
            }
            
            public static string SettingsPageTitle {
                get {
                    return NewPolilateWizard.ResourceManager.GetString("SettingsPageTitle", NewPolilateWizard.Culture);
                }
            }
            
            public static string SettingsPage_Header {
                get {
                    return NewPolilateWizard.ResourceManager.GetString("SettingsPage_Header", NewPolilateWizard.Culture);
                }
            }
            
            public static string SummaryPageTitle {
                get {
                    return NewPolilateWizard.ResourceManager.GetString("SummaryPageTitle", NewPolilateWizard.Culture);
                }
            }
            
            public static string SummaryPage_DescriptionLabel {
                get {
                    return NewPolilateWizard.ResourceManager.GetString("SummaryPage_DescriptionLabel", NewPolilateWizard.Culture);
                }
            }
            
            public static string SummaryPage_Header {
                get {
                    return NewPolilateWizard.ResourceManager.GetString("SummaryPage_Header", NewPolilateWizard.Culture);
                }
            }
            
            public static string SummaryPage_Information {
                get {
                    return NewPolilateWizard.ResourceManager.GetString("SummaryPage_Information", NewPolilateWizard.Culture);
                }
            }
            
            public static string SummaryPage_NameLabel {
                get {
                    return NewPolilateWizard.ResourceManager.GetString("SummaryPage_NameLabel", NewPolilateWizard.Culture);
                }
            }
            
            public static string WindowTitle_EditPolilate {
                get {
                    return NewPolilateWizard.ResourceManager.GetString("WindowTitle_EditPolilate", NewPolilateWizard.Culture);
                }
            }
            
            public static string WindowTitle_Policy {
                get {
                    return NewPolilateWizard.ResourceManager.GetString("WindowTitle_Policy", NewPolilateWizard.Culture);
                }
            }
        }
        #pragma warning restore 1591
    }
}

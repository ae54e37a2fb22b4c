namespace Obrotro.GroupPolicy.ToStudioUI.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorCore", "3.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed class NewTemplateWizard {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        private static global::System.Globalization.CultureInfo _culture;
        
        static NewTemplateWizard() {
            _resourceManager = new global::System.Resources.ResourceManager("Obrotro.GroupPolicy.ToStudioUI.Properties.NewTemplateWizard", typeof(NewTemplateWizard).Assembly);
        }
        
        private NewTemplateWizard() {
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
        
        public static string DefaultTemplateName(int index) {
            return string.Format(Culture, Raw.DefaultTemplateName, index);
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
        
        public static string WindowTitle_EditTemplate {
            get {
                return Raw.WindowTitle_EditTemplate;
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
            
            public static string DefaultTemplateName {
                get {
                    return NewTemplateWizard.ResourceManager.GetString("DefaultTemplateName", NewTemplateWizard.Culture);
                }
            }
            
            public static string DefaultWindowTitle {
                get {
                    return NewTemplateWizard.ResourceManager.GetString("DefaultWindowTitle", NewTemplateWizard.Culture);
                }
            }
            
            public static string SettingsPageTitle {
                get {
                    return NewTemplateWizard.ResourceManager.GetString("SettingsPageTitle", NewTemplateWizard.Culture);
                }
            }
            
            public static string SettingsPage_Header {
                get {
                    return NewTemplateWizard.ResourceManager.GetString("SettingsPage_Header", NewTemplateWizard.Culture);
                }
            }
            
            public static string SummaryPageTitle {
                get {
                    return NewTemplateWizard.ResourceManager.GetString("SummaryPageTitle", NewTemplateWizard.Culture);
                }
            }
            
            public static string SummaryPage_DescriptionLabel {
                get {
                    return NewTemplateWizard.ResourceManager.GetString("SummaryPage_DescriptionLabel", NewTemplateWizard.Culture);
                }
            }
            
            public static string SummaryPage_Header {
                get {
                    return NewTemplateWizard.ResourceManager.GetString("SummaryPage_Header", NewTemplateWizard.Culture);
                }
            }
            
            public static string SummaryPage_Information {
                get {
                    return NewTemplateWizard.ResourceManager.GetString("SummaryPage_Information", NewTemplateWizard.Culture);
                }
            }
            
            public static string SummaryPage_NameLabel {
                get {
                    return NewTemplateWizard.ResourceManager.GetString("SummaryPage_NameLabel", NewTemplateWizard.Culture);
                }
            }
            
            public static string WindowTitle_EditTemplate {
                get {
                    return NewTemplateWizard.ResourceManager.GetString("WindowTitle_EditTemplate", NewTemplateWizard.Culture);
                }
            }
            
            public static string WindowTitle_Policy {
                get {
                    return NewTemplateWizard.ResourceManager.GetString("WindowTitle_Policy", NewTemplateWizard.Culture);
                }
            }
        }
        #pragma warning restore 1591
    }
}

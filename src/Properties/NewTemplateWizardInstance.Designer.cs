namespace Obrotro.GroupPolicy.ToStudioUI.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorCore", "3.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed class NewTemplateWizardInstance {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private global::System.Globalization.CultureInfo _culture;
        
        private RawInstance _raw;
        
        static NewTemplateWizardInstance() {
            _resourceManager = NewTemplateWizard.ResourceManager;
        }
        
        public NewTemplateWizardInstance() {
            _raw = new RawInstance(this);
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
        public global::System.Globalization.CultureInfo Culture {
            get {
                return _culture;
            }
            set {
                _culture = value;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public RawInstance Raw {
            get {
                return _raw;
            }
        }
        
        public string DefaultTemplateName(int index) {
            return string.Format(Culture, Raw.DefaultTemplateName, index);
        }
        
        public string DefaultWindowTitle {
            get {
                return Raw.DefaultWindowTitle;
            }
        }
        
        public string SettingsPageTitle {
            get {
                return Raw.SettingsPageTitle;
            }
        }
        
        public string SettingsPage_Header {
            get {
                return Raw.SettingsPage_Header;
            }
        }
        
        public string SummaryPageTitle {
            get {
                return Raw.SummaryPageTitle;
            }
        }
        
        public string SummaryPage_DescriptionLabel {
            get {
                return Raw.SummaryPage_DescriptionLabel;
            }
        }
        
        public string SummaryPage_Header {
            get {
                return Raw.SummaryPage_Header;
            }
        }
        
        public string SummaryPage_Information {
            get {
                return Raw.SummaryPage_Information;
            }
        }
        
        public string SummaryPage_NameLabel {
            get {
                return Raw.SummaryPage_NameLabel;
            }
        }
        
        public string WindowTitle_EditTemplate {
            get {
                return Raw.WindowTitle_EditTemplate;
            }
        }
        
        public string WindowTitle_Policy(string policy) {
            return string.Format(Culture, Raw.WindowTitle_Policy, policy);
        }
        
        #pragma warning disable 1591
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorCore", "3.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sealed class RawInstance {
            
            private NewTemplateWizardInstance _parent;
            
            public RawInstance(NewTemplateWizardInstance parent) {
                _parent = parent;
            }
            
            public string DefaultTemplateName {
                get {
                    return NewTemplateWizardInstance.ResourceManager.GetString("DefaultTemplateName", _parent.Culture);
                }
            }
            
            public string DefaultWindowTitle {
                get {
                    return NewTemplateWizardInstance.ResourceManager.GetString("DefaultWindowTitle", _parent.Culture);
                }
            }
            
            public string SettingsPageTitle {
                get {
                    return NewTemplateWizardInstance.ResourceManager.GetString("SettingsPageTitle", _parent.Culture);
                }
            }
            
            public string SettingsPage_Header {
                get {
                    return NewTemplateWizardInstance.ResourceManager.GetString("SettingsPage_Header", _parent.Culture);
                }
            }
            
            public string SummaryPageTitle {
                get {
                    return NewTemplateWizardInstance.ResourceManager.GetString("SummaryPageTitle", _parent.Culture);
                }
            }
            
            public string SummaryPage_DescriptionLabel {
                get {
                    return NewTemplateWizardInstance.ResourceManager.GetString("SummaryPage_DescriptionLabel", _parent.Culture);
                }
            }
            
            public string SummaryPage_Header {
                get {
                    return NewTemplateWizardInstance.ResourceManager.GetString("SummaryPage_Header", _parent.Culture);
                }
            }
            
            public string SummaryPage_Information {
                get {
                    return NewTemplateWizardInstance.ResourceManager.GetString("SummaryPage_Information", _parent.Culture);
                }
            }
            
            public string SummaryPage_NameLabel {
                get {
                    return NewTemplateWizardInstance.ResourceManager.GetString("SummaryPage_NameLabel", _parent.Culture);
                }
            }
            
            public string WindowTitle_EditTemplate {
                get {
                    return NewTemplateWizardInstance.ResourceManager.GetString("WindowTitle_EditTemplate", _parent.Culture);
                }
            }
            
            public string WindowTitle_Policy {
                get {
                    return NewTemplateWizardInstance.ResourceManager.GetString("WindowTitle_Policy", _parent.Culture);
                }
            }
        }
        #pragma warning restore 1591
    }
}

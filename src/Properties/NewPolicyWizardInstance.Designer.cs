namespace Obrotro.GroupPolicy.ToStudioUI.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorCore", "3.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed class NewPolicyWizardInstance {

        private static global::System.Resources.ResourceManager _resourceManager;

        private global::System.Globalization.CultureInfo _culture;

        private NewPolicyWizardInstance.RawInstance _raw;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
        static NewPolicyWizardInstance() {
            _resourceManager = NewPolicyWizard.ResourceManager;
        }

        public NewPolicyWizardInstance() {
            _raw = new RawInstance(this);
        }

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

        public string DefaultPolicyName {
            get {
                return Raw.DefaultPolicyName;
            }
        }

        public string DefaultWindowTitle {
            get {
                return Raw.DefaultWindowTitle;
            }
        }

        public string FiltersPage_Header {
            get {
                return Raw.FiltersPage_Header;
            }
        }

        public string SummaryPage_TemplateLabel {
            get {
                return Raw.SummaryPage_TemplateLabel;
            }
        }

        public string SettingsPage_Header {
            get {
                return Raw.SettingsPage_Header;
            }
        }

        public string SettingsPage_UseTemplate {
            get {
                return Raw.SettingsPage_UseTemplate;
            }
        }

        public string SettingsPage_UseSettings {
            get {
                return Raw.SettingsPage_UseSettings;
            }
        }

        public string SummaryPage_Title {
            get {
                return Raw.SummaryPage_Title;
            }
        }

        public string SummaryPage_DescriptionLabel {
            get {
                return Raw.SummaryPage_DescriptionLabel;
            }
        }

        public string SummaryPage_EnableCheckbox {
            get {
                return Raw.SummaryPage_EnableCheckbox;
            }
        }

        public string SummaryPage_FiltersLabel(string filterCount) {
            return string.Format(Culture, Raw.SummaryPage_FiltersLabel, filterCount);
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

        public string SummaryPage_NoFilters {
            get {
                return Raw.SummaryPage_NoFilters;
            }
        }

        public string SummaryPage_PolicyNameLabel {
            get {
                return Raw.SummaryPage_PolicyNameLabel;
            }
        }

        public string SummaryPage_SettingsLabel(int settingCount) {
            return string.Format(Culture, Raw.SummaryPage_SettingsLabel, settingCount);
        }

        public string FiltersPage_UseFilters {
            get {
                return Raw.FiltersPage_UseFilters;
            }
        }

        public string FiltersPage_UseSite {
            get {
                return Raw.FiltersPage_UseSite;
            }
        }

        public string WindowTitle_EditPolicy(string policy) {
            return string.Format(Culture, Raw.WindowTitle_EditPolicy, policy);
        }

        public string FiltersPage_Title {
            get {
                return Raw.FiltersPage_Title;
            }
        }

        public string SettingsPage_Title {
            get {
                return Raw.SettingsPage_Title;
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorCore", "3.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sealed class RawInstance {
            private NewPolicyWizardInstance _parent;
            
            public RawInstance(NewPolicyWizardInstance parent) {
                _parent = parent;
            }
            public string DefaultPolicyName {
                get {
                    return NewPolicyWizardInstance.ResourceManager.GetString("DefaultPolicyName", _parent.Culture);
                }
            }

            public string DefaultWindowTitle {
                get {
                    return NewPolicyWizardInstance.ResourceManager.GetString("DefaultWindowTitle", _parent.Culture);
                }
            }

            public string FiltersPage_Header {
                get {
                    return NewPolicyWizardInstance.ResourceManager.GetString("FiltersPage_Header", _parent.Culture);
                }
            }

            public string SummaryPage_TemplateLabel {
                get {
                    return NewPolicyWizardInstance.ResourceManager.GetString("SummaryPage_TemplateLabel", _parent.Culture);
                }
            }

            public string SettingsPage_Header {
                get {
                    return NewPolicyWizardInstance.ResourceManager.GetString("SettingsPage_Header", _parent.Culture);
                }
            }

            public string SettingsPage_UseTemplate {
                get {
                    return NewPolicyWizardInstance.ResourceManager.GetString("SettingsPage_UseTemplate", _parent.Culture);
                }
            }

            public string SettingsPage_UseSettings {
                get {
                    return NewPolicyWizardInstance.ResourceManager.GetString("SettingsPage_UseSettings", _parent.Culture);
                }
            }

            public string SummaryPage_Title {
                get {
                    return NewPolicyWizardInstance.ResourceManager.GetString("SummaryPage_Title", _parent.Culture);
                }
            }

            public string SummaryPage_DescriptionLabel {
                get {
                    return NewPolicyWizardInstance.ResourceManager.GetString("SummaryPage_DescriptionLabel", _parent.Culture);
                }
            }

            public string SummaryPage_EnableCheckbox {
                get {
                    return NewPolicyWizardInstance.ResourceManager.GetString("SummaryPage_EnableCheckbox", _parent.Culture);
                }
            }

            public string SummaryPage_FiltersLabel {
                get {
                    return NewPolicyWizardInstance.ResourceManager.GetString("SummaryPage_FiltersLabel", _parent.Culture);
                }
            }

            public string SummaryPage_Header {
                get {
                    return NewPolicyWizardInstance.ResourceManager.GetString("SummaryPage_Header", _parent.Culture);
                }
            }

            public string SummaryPage_Information {
                get {
                    return NewPolicyWizardInstance.ResourceManager.GetString("SummaryPage_Information", _parent.Culture);
                }
            }

            public string SummaryPage_NoFilters {
                get {
                    return NewPolicyWizardInstance.ResourceManager.GetString("SummaryPage_NoFilters", _parent.Culture);
                }
            }

            public string SummaryPage_PolicyNameLabel {
                get {
                    return NewPolicyWizardInstance.ResourceManager.GetString("SummaryPage_PolicyNameLabel", _parent.Culture);
                }
            }

            public string SummaryPage_SettingsLabel {
                get {
                    return NewPolicyWizardInstance.ResourceManager.GetString("SummaryPage_SettingsLabel", _parent.Culture);
                }
            }

            public string FiltersPage_UseFilters {
                get {
                    return NewPolicyWizardInstance.ResourceManager.GetString("FiltersPage_UseFilters", _parent.Culture);
                }
            }

            public string FiltersPage_UseSite {
                get {
                    return NewPolicyWizardInstance.ResourceManager.GetString("FiltersPage_UseSite", _parent.Culture);
                }
            }

            public string WindowTitle_EditPolicy {
                get {
                    return NewPolicyWizardInstance.ResourceManager.GetString("WindowTitle_EditPolicy", _parent.Culture);
                }
            }

            public string FiltersPage_Title {
                get {
                    return NewPolicyWizardInstance.ResourceManager.GetString("FiltersPage_Title", _parent.Culture);
                }
            }

            public string SettingsPage_Title {
                get {
                    return NewPolicyWizardInstance.ResourceManager.GetString("SettingsPage_Title", _parent.Culture);
                }
            }
        }
    }
}

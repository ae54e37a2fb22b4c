namespace Obrotro.GroupPolicy.ToStudioUI.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorCore", "3.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed class NewPolicyWizard {

        private static global::System.Resources.ResourceManager _resourceManager;

        private static global::System.Globalization.CultureInfo _culture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
        static NewPolicyWizard() {
            _resourceManager = new global::System.Resources.ResourceManager("Obrotro.GroupPolicy.ToStudioUI.Properties.NewPolicyWizard", typeof(NewPolicyWizard).Assembly);
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        private NewPolicyWizard() {
        }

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

        public static string DefaultPolicyName {
            get {
                return NewPolicyWizard.Raw.DefaultPolicyName;
            }
        }

        public static string DefaultWindowTitle {
            get {
                return NewPolicyWizard.Raw.DefaultWindowTitle;
            }
        }

        public static string FiltersPage_Header {
            get {
                return NewPolicyWizard.Raw.FiltersPage_Header;
            }
        }

        public static string SummaryPage_TemplateLabel {
            get {
                return NewPolicyWizard.Raw.SummaryPage_TemplateLabel;
            }
        }

        public static string SettingsPage_Header {
            get {
                return NewPolicyWizard.Raw.SettingsPage_Header;
            }
        }

        public static string SettingsPage_UseTemplate {
            get {
                return NewPolicyWizard.Raw.SettingsPage_UseTemplate;
            }
        }

        public static string SettingsPage_UseSettings {
            get {
                return NewPolicyWizard.Raw.SettingsPage_UseSettings;
            }
        }

        public static string SummaryPage_Title {
            get {
                return NewPolicyWizard.Raw.SummaryPage_Title;
            }
        }

        public static string SummaryPage_DescriptionLabel {
            get {
                return NewPolicyWizard.Raw.SummaryPage_DescriptionLabel;
            }
        }

        public static string SummaryPage_EnableCheckbox {
            get {
                return NewPolicyWizard.Raw.SummaryPage_EnableCheckbox;
            }
        }

        public static string SummaryPage_FiltersLabel(string filterCount) {
            return string.Format(Culture, NewPolicyWizard.Raw.SummaryPage_FiltersLabel, filterCount);
        }

        public static string SummaryPage_Header {
            get {
                return NewPolicyWizard.Raw.SummaryPage_Header;
            }
        }

        public static string SummaryPage_Information {
            get {
                return NewPolicyWizard.Raw.SummaryPage_Information;
            }
        }

        public static string SummaryPage_NoFilters {
            get {
                return NewPolicyWizard.Raw.SummaryPage_NoFilters;
            }
        }

        public static string SummaryPage_PolicyNameLabel {
            get {
                return NewPolicyWizard.Raw.SummaryPage_PolicyNameLabel;
            }
        }

        public static string SummaryPage_SettingsLabel(int settingCount) {
            return string.Format(Culture, NewPolicyWizard.Raw.SummaryPage_SettingsLabel, settingCount);
        }

        public static string FiltersPage_UseFilters {
            get {
                return NewPolicyWizard.Raw.FiltersPage_UseFilters;
            }
        }

        public static string FiltersPage_UseSite {
            get {
                return NewPolicyWizard.Raw.FiltersPage_UseSite;
            }
        }

        public static string WindowTitle_EditPolicy(string policy) {
            return string.Format(Culture, NewPolicyWizard.Raw.WindowTitle_EditPolicy, policy);
        }

        public static string FiltersPage_Title {
            get {
                return NewPolicyWizard.Raw.FiltersPage_Title;
            }
        }

        public static string SettingsPage_Title {
            get {
                return NewPolicyWizard.Raw.SettingsPage_Title;
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorCore", "3.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sealed class Raw {
            private Raw() {
            }
            public static string DefaultPolicyName {
                get {
                    return NewPolicyWizard.ResourceManager.GetString("DefaultPolicyName", NewPolicyWizard.Culture);
                }
            }

            public static string DefaultWindowTitle {
                get {
                    return NewPolicyWizard.ResourceManager.GetString("DefaultWindowTitle", NewPolicyWizard.Culture);
                }
            }

            public static string FiltersPage_Header {
                get {
                    return NewPolicyWizard.ResourceManager.GetString("FiltersPage_Header", NewPolicyWizard.Culture);
                }
            }

            public static string SummaryPage_TemplateLabel {
                get {
                    return NewPolicyWizard.ResourceManager.GetString("SummaryPage_TemplateLabel", NewPolicyWizard.Culture);
                }
            }

            public static string SettingsPage_Header {
                get {
                    return NewPolicyWizard.ResourceManager.GetString("SettingsPage_Header", NewPolicyWizard.Culture);
                }
            }

            public static string SettingsPage_UseTemplate {
                get {
                    return NewPolicyWizard.ResourceManager.GetString("SettingsPage_UseTemplate", NewPolicyWizard.Culture);
                }
            }

            public static string SettingsPage_UseSettings {
                get {
                    return NewPolicyWizard.ResourceManager.GetString("SettingsPage_UseSettings", NewPolicyWizard.Culture);
                }
            }

            public static string SummaryPage_Title {
                get {
                    return NewPolicyWizard.ResourceManager.GetString("SummaryPage_Title", NewPolicyWizard.Culture);
                }
            }

            public static string SummaryPage_DescriptionLabel {
                get {
                    return NewPolicyWizard.ResourceManager.GetString("SummaryPage_DescriptionLabel", NewPolicyWizard.Culture);
                }
            }

            public static string SummaryPage_EnableCheckbox {
                get {
                    return NewPolicyWizard.ResourceManager.GetString("SummaryPage_EnableCheckbox", NewPolicyWizard.Culture);
                }
            }

            public static string SummaryPage_FiltersLabel {
                get {
                    return NewPolicyWizard.ResourceManager.GetString("SummaryPage_FiltersLabel", NewPolicyWizard.Culture);
                }
            }

            public static string SummaryPage_Header {
                get {
                    return NewPolicyWizard.ResourceManager.GetString("SummaryPage_Header", NewPolicyWizard.Culture);
                }
            }

            public static string SummaryPage_Information {
                get {
                    return NewPolicyWizard.ResourceManager.GetString("SummaryPage_Information", NewPolicyWizard.Culture);
                }
            }

            public static string SummaryPage_NoFilters {
                get {
                    return NewPolicyWizard.ResourceManager.GetString("SummaryPage_NoFilters", NewPolicyWizard.Culture);
                }
            }

            public static string SummaryPage_PolicyNameLabel {
                get {
                    return NewPolicyWizard.ResourceManager.GetString("SummaryPage_PolicyNameLabel", NewPolicyWizard.Culture);
                }
            }

            public static string SummaryPage_SettingsLabel {
                get {
                    return NewPolicyWizard.ResourceManager.GetString("SummaryPage_SettingsLabel", NewPolicyWizard.Culture);
                }
            }

            public static string FiltersPage_UseFilters {
                get {
                    return NewPolicyWizard.ResourceManager.GetString("FiltersPage_UseFilters", NewPolicyWizard.Culture);
                }
            }

            public static string FiltersPage_UseSite {
                get {
                    return NewPolicyWizard.ResourceManager.GetString("FiltersPage_UseSite", NewPolicyWizard.Culture);
                }
            }

            public static string WindowTitle_EditPolicy {
                get {
                    return NewPolicyWizard.ResourceManager.GetString("WindowTitle_EditPolicy", NewPolicyWizard.Culture);
                }
            }

            public static string FiltersPage_Title {
                get {
                    return NewPolicyWizard.ResourceManager.GetString("FiltersPage_Title", NewPolicyWizard.Culture);
                }
            }

            public static string SettingsPage_Title {
                get {
                    return NewPolicyWizard.ResourceManager.GetString("SettingsPage_Title", NewPolicyWizard.Culture);
                }
            }
        }
    }
}

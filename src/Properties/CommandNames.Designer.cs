namespace Obrotro.GroupPolicy.ToStudioUI.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorCore", "3.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed class CommandNames {

        private static global::System.Resources.ResourceManager _resourceManager;

        private static global::System.Globalization.CultureInfo _culture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
        static CommandNames() {
            _resourceManager = new global::System.Resources.ResourceManager("Obrotro.GroupPolicy.ToStudioUI.Properties.CommandNames", typeof(CommandNames).Assembly);
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        private CommandNames() {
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

        public static string CompareCreatePolicy {
            get {
                return CommandNames.Raw.CompareCreatePolicy;
            }
        }

        public static string CompareEditColumns {
            get {
                return CommandNames.Raw.CompareEditColumns;
            }
        }

        public static string CompareExportPolilate {
            get {
                return CommandNames.Raw.CompareExportPolilate;
            }
        }

        public static string CompareShowCommon {
            get {
                return CommandNames.Raw.CompareShowCommon;
            }
        }

        public static string CompareShowSettings {
            get {
                return CommandNames.Raw.CompareShowSettings;
            }
        }

        public static string FiltersAssignFilter {
            get {
                return CommandNames.Raw.FiltersAssignFilter;
            }
        }

        public static string FiltersRemoveFilter {
            get {
                return CommandNames.Raw.FiltersRemoveFilter;
            }
        }

        public static string FiltersUpdateFilter {
            get {
                return CommandNames.Raw.FiltersUpdateFilter;
            }
        }

        public static string ModelingDeleteReport {
            get {
                return CommandNames.Raw.ModelingDeleteReport;
            }
        }

        public static string ModelingLaunchWizard {
            get {
                return CommandNames.Raw.ModelingLaunchWizard;
            }
        }

        public static string ModelingViewReport {
            get {
                return CommandNames.Raw.ModelingViewReport;
            }
        }

        public static string PoliciesCreatePolicy {
            get {
                return CommandNames.Raw.PoliciesCreatePolicy;
            }
        }

        public static string PoliciesDeletePolicy {
            get {
                return CommandNames.Raw.PoliciesDeletePolicy;
            }
        }

        public static string PoliciesDisablePolicy {
            get {
                return CommandNames.Raw.PoliciesDisablePolicy;
            }
        }

        public static string PoliciesEnablePolicy {
            get {
                return CommandNames.Raw.PoliciesEnablePolicy;
            }
        }

        public static string PoliciesHigherPriority {
            get {
                return CommandNames.Raw.PoliciesHigherPriority;
            }
        }

        public static string PoliciesLowerPriority {
            get {
                return CommandNames.Raw.PoliciesLowerPriority;
            }
        }

        public static string PoliciesSaveAsPolilate {
            get {
                return CommandNames.Raw.PoliciesSaveAsPolilate;
            }
        }

        public static string PoliciesUpdatePolicy {
            get {
                return CommandNames.Raw.PoliciesUpdatePolicy;
            }
        }

        public static string PolilatesCreatePolicy {
            get {
                return CommandNames.Raw.PolilatesCreatePolicy;
            }
        }

        public static string PolilatesCreatePolilate {
            get {
                return CommandNames.Raw.PolilatesCreatePolilate;
            }
        }

        public static string PolilatesDeletePolilate {
            get {
                return CommandNames.Raw.PolilatesDeletePolilate;
            }
        }

        public static string PolilatesExportPolilate {
            get {
                return CommandNames.Raw.PolilatesExportPolilate;
            }
        }

        public static string PolilatesImportPolilate {
            get {
                return CommandNames.Raw.PolilatesImportPolilate;
            }
        }

        public static string PolilatesUpdatePolilate {
            get {
                return CommandNames.Raw.PolilatesUpdatePolilate;
            }
        }

        public static string SettingsRemoveSetting {
            get {
                return CommandNames.Raw.SettingsRemoveSetting;
            }
        }

        public static string SettingsSelectSetting {
            get {
                return CommandNames.Raw.SettingsSelectSetting;
            }
        }

        public static string SettingsUpdateSetting {
            get {
                return CommandNames.Raw.SettingsUpdateSetting;
            }
        }

        public static string ViewVerbNoun {
            get {
                return CommandNames.Raw.ViewVerbNoun;
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorCore", "3.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sealed class Raw {
            private Raw() {
            }
            public static string CompareCreatePolicy {
                get {
                    return CommandNames.ResourceManager.GetString("CompareCreatePolicy", CommandNames.Culture);
                }
            }

            public static string CompareEditColumns {
                get {
                    return CommandNames.ResourceManager.GetString("CompareEditColumns", CommandNames.Culture);
                }
            }

            public static string CompareExportPolilate {
                get {
                    return CommandNames.ResourceManager.GetString("CompareExportPolilate", CommandNames.Culture);
                }
            }

            public static string CompareShowCommon {
                get {
                    return CommandNames.ResourceManager.GetString("CompareShowCommon", CommandNames.Culture);
                }
            }

            public static string CompareShowSettings {
                get {
                    return CommandNames.ResourceManager.GetString("CompareShowSettings", CommandNames.Culture);
                }
            }

            public static string FiltersAssignFilter {
                get {
                    return CommandNames.ResourceManager.GetString("FiltersAssignFilter", CommandNames.Culture);
                }
            }

            public static string FiltersRemoveFilter {
                get {
                    return CommandNames.ResourceManager.GetString("FiltersRemoveFilter", CommandNames.Culture);
                }
            }

            public static string FiltersUpdateFilter {
                get {
                    return CommandNames.ResourceManager.GetString("FiltersUpdateFilter", CommandNames.Culture);
                }
            }

            public static string ModelingDeleteReport {
                get {
                    return CommandNames.ResourceManager.GetString("ModelingDeleteReport", CommandNames.Culture);
                }
            }

            public static string ModelingLaunchWizard {
                get {
                    return CommandNames.ResourceManager.GetString("ModelingLaunchWizard", CommandNames.Culture);
                }
            }

            public static string ModelingViewReport {
                get {
                    return CommandNames.ResourceManager.GetString("ModelingViewReport", CommandNames.Culture);
                }
            }

            public static string PoliciesCreatePolicy {
                get {
                    return CommandNames.ResourceManager.GetString("PoliciesCreatePolicy", CommandNames.Culture);
                }
            }

            public static string PoliciesDeletePolicy {
                get {
                    return CommandNames.ResourceManager.GetString("PoliciesDeletePolicy", CommandNames.Culture);
                }
            }

            public static string PoliciesDisablePolicy {
                get {
                    return CommandNames.ResourceManager.GetString("PoliciesDisablePolicy", CommandNames.Culture);
                }
            }

            public static string PoliciesEnablePolicy {
                get {
                    return CommandNames.ResourceManager.GetString("PoliciesEnablePolicy", CommandNames.Culture);
                }
            }

            public static string PoliciesHigherPriority {
                get {
                    return CommandNames.ResourceManager.GetString("PoliciesHigherPriority", CommandNames.Culture);
                }
            }

            public static string PoliciesLowerPriority {
                get {
                    return CommandNames.ResourceManager.GetString("PoliciesLowerPriority", CommandNames.Culture);
                }
            }

            public static string PoliciesSaveAsPolilate {
                get {
                    return CommandNames.ResourceManager.GetString("PoliciesSaveAsPolilate", CommandNames.Culture);
                }
            }

            public static string PoliciesUpdatePolicy {
                get {
                    return CommandNames.ResourceManager.GetString("PoliciesUpdatePolicy", CommandNames.Culture);
                }
            }

            public static string PolilatesCreatePolicy {
                get {
                    return CommandNames.ResourceManager.GetString("PolilatesCreatePolicy", CommandNames.Culture);
                }
            }

            public static string PolilatesCreatePolilate {
                get {
                    return CommandNames.ResourceManager.GetString("PolilatesCreatePolilate", CommandNames.Culture);
                }
            }

            public static string PolilatesDeletePolilate {
                get {
                    return CommandNames.ResourceManager.GetString("PolilatesDeletePolilate", CommandNames.Culture);
                }
            }

            public static string PolilatesExportPolilate {
                get {
                    return CommandNames.ResourceManager.GetString("PolilatesExportPolilate", CommandNames.Culture);
                }
            }

            public static string PolilatesImportPolilate {
                get {
                    return CommandNames.ResourceManager.GetString("PolilatesImportPolilate", CommandNames.Culture);
                }
            }

            public static string PolilatesUpdatePolilate {
                get {
                    return CommandNames.ResourceManager.GetString("PolilatesUpdatePolilate", CommandNames.Culture);
                }
            }

            public static string SettingsRemoveSetting {
                get {
                    return CommandNames.ResourceManager.GetString("SettingsRemoveSetting", CommandNames.Culture);
                }
            }

            public static string SettingsSelectSetting {
                get {
                    return CommandNames.ResourceManager.GetString("SettingsSelectSetting", CommandNames.Culture);
                }
            }

            public static string SettingsUpdateSetting {
                get {
                    return CommandNames.ResourceManager.GetString("SettingsUpdateSetting", CommandNames.Culture);
                }
            }

            public static string ViewVerbNoun {
                get {
                    return CommandNames.ResourceManager.GetString("ViewVerbNoun", CommandNames.Culture);
                }
            }
        }
    }
}

namespace Obrotro.GroupPolicy.ToStudioUI.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorExInternalStatic", "3.6.2.3")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed class CommonWords {
        private static global::System.Resources.ResourceManager _resourceManager;

        private static global::System.Globalization.CultureInfo _culture;

        static CommonWords() {
            _resourceManager = new global::System.Resources.ResourceManager("Obrotro.GroupPolicy.ToStudioUI.Properties.CommonWords", typeof(CommonWords).Assembly);
        }

        private CommonWords() {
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

        public static string Account {
            get {
                return CommonWords.RawResources.Account;
            }
        }

        public static string AllSettings {
            get {
                return CommonWords.RawResources.AllSettings;
            }
        }

        public static string Comparison {
            get {
                return CommonWords.RawResources.Comparison;
            }
        }

        public static string Disabled {
            get {
                return CommonWords.RawResources.Disabled;
            }
        }

        public static string Enabled {
            get {
                return CommonWords.RawResources.Enabled;
            }
        }

        public static string GroupPolicy {
            get {
                return CommonWords.RawResources.GroupPolicy;
            }
        }

        public static string Machine {
            get {
                return CommonWords.RawResources.Machine;
            }
        }

        public static string Modeling {
            get {
                return CommonWords.RawResources.Modeling;
            }
        }

        public static string Policies {
            get {
                return CommonWords.RawResources.Policies;
            }
        }

        public static string Templates {
            get {
                return CommonWords.RawResources.Templates;
            }
        }

        public static string Search {
            get {
                return CommonWords.RawResources.Search;
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorExInternalStatic", "3.6.2.3")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sealed class RawResources {
            private RawResources() {
            }
            public static string Account {
                get {
                    return CommonWords.ResourceManager.GetString("Account", CommonWords.Culture);
                }
            }

            public static string AllSettings {
                get {
                    return CommonWords.ResourceManager.GetString("AllSettings", CommonWords.Culture);
                }
            }

            public static string Comparison {
                get {
                    return CommonWords.ResourceManager.GetString("Comparison", CommonWords.Culture);
                }
            }

            public static string Disabled {
                get {
                    return CommonWords.ResourceManager.GetString("Disabled", CommonWords.Culture);
                }
            }

            public static string Enabled {
                get {
                    return CommonWords.ResourceManager.GetString("Enabled", CommonWords.Culture);
                }
            }

            public static string GroupPolicy {
                get {
                    return CommonWords.ResourceManager.GetString("GroupPolicy", CommonWords.Culture);
                }
            }

            public static string Machine {
                get {
                    return CommonWords.ResourceManager.GetString("Machine", CommonWords.Culture);
                }
            }

            public static string Modeling {
                get {
                    return CommonWords.ResourceManager.GetString("Modeling", CommonWords.Culture);
                }
            }

            public static string Policies {
                get {
                    return CommonWords.ResourceManager.GetString("Policies", CommonWords.Culture);
                }
            }

            public static string Templates {
                get {
                    return CommonWords.ResourceManager.GetString("Templates", CommonWords.Culture);
                }
            }

            public static string Search {
                get {
                    return CommonWords.ResourceManager.GetString("Search", CommonWords.Culture);
                }
            }
        }
    }
}

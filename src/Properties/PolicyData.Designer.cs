namespace Obrotro.GroupPolicy.ToStudioUI.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorCore", "3.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed class PolicyData {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        private static global::System.Globalization.CultureInfo _culture;
        
        static PolicyData() {
            _resourceManager = new global::System.Resources.ResourceManager("Obrotro.GroupPolicy.ToStudioUI.Properties.PolicyData", typeof(PolicyData).Assembly);
        }
        
        private PolicyData() {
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
        
        public static string DescriptionLabel {
            get {
                return PolicyData.Raw.DescriptionLabel;
            }
        }
        
        public static string EnabledLabel {
            get {
                return PolicyData.Raw.EnabledLabel;
            }
        }
        
        public static string NameLabel {
            get {
                return PolicyData.Raw.NameLabel;
            }
        }
        
        public static string PriorityLabel {
            get {
                return PolicyData.Raw.PriorityLabel;
            }
        }
        
        #pragma warning disable 1591
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorCore", "3.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sealed class Raw {
            
            private Raw() {
            }
            
            public static string DescriptionLabel {
                get {
                    return PolicyData.ResourceManager.GetString("DescriptionLabel", PolicyData.Culture);
                }
            }
            
            public static string EnabledLabel {
                get {
                    return PolicyData.ResourceManager.GetString("EnabledLabel", PolicyData.Culture);
                }
            }
            
            public static string NameLabel {
                get {
                    return PolicyData.ResourceManager.GetString("NameLabel", PolicyData.Culture);
                }
            }
            
            public static string PriorityLabel {
                get {
                    return PolicyData.ResourceManager.GetString("PriorityLabel", PolicyData.Culture);
                }
            }
        }
        #pragma warning restore 1591
    }
}

namespace Obrotro.GroupPolicy.ToStudioUI.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorCore", "3.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed class PolicyDataInstance {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private global::System.Globalization.CultureInfo _culture;
        
        private RawInstance _raw;
        
        static PolicyDataInstance() {
            _resourceManager = PolicyData.ResourceManager;
        }
        
        public PolicyDataInstance() {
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
        
        public string DescriptionLabel {
            get {
                return Raw.DescriptionLabel;
            }
        }
        
        public string EnabledLabel {
            get {
                return Raw.EnabledLabel;
            }
        }
        
        public string NameLabel {
            get {
                return Raw.NameLabel;
            }
        }
        
        public string PriorityLabel {
            get {
                return Raw.PriorityLabel;
            }
        }
        
        #pragma warning disable 1591
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorCore", "3.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sealed class RawInstance {
            
            private PolicyDataInstance _parent;
            
            public RawInstance(PolicyDataInstance parent) {
                _parent = parent;
            }
            
            public string DescriptionLabel {
                get {
                    return PolicyDataInstance.ResourceManager.GetString("DescriptionLabel", _parent.Culture);
                }
            }
            
            public string EnabledLabel {
                get {
                    return PolicyDataInstance.ResourceManager.GetString("EnabledLabel", _parent.Culture);
                }
            }
            
            public string NameLabel {
                get {
                    return PolicyDataInstance.ResourceManager.GetString("NameLabel", _parent.Culture);
                }
            }
            
            public string PriorityLabel {
                get {
                    return PolicyDataInstance.ResourceManager.GetString("PriorityLabel", _parent.Culture);
                }
            }
        }
        #pragma warning restore 1591
    }
}

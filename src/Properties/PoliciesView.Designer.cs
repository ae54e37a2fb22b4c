namespace Obrotro.GroupPolicy.ToStudioUI.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorCore", "3.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed class PoliciesView {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static global::System.Globalization.CultureInfo _culture;
        
        static PoliciesView() {
            _resourceManager = new global::System.Resources.ResourceManager("Obrotro.GroupPolicy.ToStudioUI.Properties.PoliciesView", typeof(PoliciesView).Assembly);
        }
        
        private PoliciesView() {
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

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return _culture;
            }
            set {
                _culture = value;
            }
        }

        public static string DeletePolicyQuestion(string policyName)
        {
            return string.Format(Culture, Raw.DeletePolicyQuestion, policyName);
        }


        public static string ErrorDupName(string dupName)
        {
            return string.Format(Culture, Raw.ErrorDupName, dupName);
        }


        public static string ErrorInvalidCharacters(string invalidChars)
        {
            return string.Format(Culture, Raw.ErrorInvalidCharacters, invalidChars);
        }


        public static string ErrorNoPolicyName
        {
            get
            {
                return Raw.ErrorNoPolicyName;
            }
        }


        public static string FiltersHeader
        {
            get
            {
                return Raw.FiltersHeader;
            }
        }


        public static string ListHeader
        {
            get
            {
                return Raw.ListHeader;
            }
        }


        public static string MergedPolicyDescription(string machineDescription, string accountDescription)
        {
            return string.Format(Culture, Raw.MergedPolicyDescription, machineDescription, accountDescription);
        }


        public static string NoFiltersInfo
        {
            get
            {
                return Raw.NoFiltersInfo;
            }
        }

        public static string NoFiltersConfigured
        {
            get
            {
                return Raw.NoFiltersConfigured;
            }
        }

        public static string OverviewHeader
        {
            get
            {
                return Raw.OverviewHeader;
            }
        }


        public static string PrefixedName(string prefix, string name)
        {
            return string.Format(Culture, Raw.PrefixedName, prefix, name);
        }


        public static string SettingsHeader
        {
            get
            {
                return Raw.SettingsHeader;
            }
        }


        public static string NoSettingsInfo
        {
            get
            {
                return Raw.NoSettingsInfo;
            }
        }
        /// <summary>
        ///   A strongly-typed resource class, for looking up localized strings, etc.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorCore", "3.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sealed class Raw {
            
            private Raw() {
            }
            
            public static string DeletePolicyQuestion {
                get {
                    return ResourceManager.GetString("DeletePolicyQuestion", Culture);
                }
            }
            
            public static string ErrorDupName {
                get {
                    return ResourceManager.GetString("ErrorDupName", Culture);
                }
            }
            
            public static string ErrorInvalidCharacters {
                get {
                    return ResourceManager.GetString("ErrorInvalidCharacters", Culture);
                }
            }
            
            public static string ErrorNoPolicyName {
                get {
                    return ResourceManager.GetString("ErrorNoPolicyName", Culture);
                }
            }
            
            public static string FiltersHeader {
                get {
                    return ResourceManager.GetString("FiltersHeader", Culture);
                }
            }
            
            public static string ListHeader {
                get {
                    return ResourceManager.GetString("ListHeader", Culture);
                }
            }
            
            public static string MergedPolicyDescription {
                get {
                    return ResourceManager.GetString("MergedPolicyDescription", Culture);
                }
            }
            
            public static string NoFiltersInfo {
                get {
                    return ResourceManager.GetString("NoFiltersInfo", Culture);
                }
            }
            
            public static string NoFiltersConfigured {
                get {
                    return ResourceManager.GetString("NoFiltersConfigured", Culture);
                }
            }
            
            public static string OverviewHeader {
                get {
                    return ResourceManager.GetString("OverviewHeader", Culture);
                }
            }
            
            public static string PrefixedName {
                get {
                    return ResourceManager.GetString("PrefixedName", Culture);
                }
            }
            
            public static string SettingsHeader {
                get {
                    return ResourceManager.GetString("SettingsHeader", Culture);
                }
            }
            
            public static string NoSettingsInfo {
                get {
                    return ResourceManager.GetString("NoSettingsInfo", Culture);
                }
            }
        }
    }

    /// <summary>
    ///   Non-static (instance) class for obtaining resources with indexed names
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorCore", "3.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed class PoliciesViewInstance {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private global::System.Globalization.CultureInfo _culture;
        
        private RawInstance _raw;
        
        static PoliciesViewInstance() {
            _resourceManager = PoliciesView.ResourceManager;
        }

        /// <summary>
        ///   Initialises the instance
        /// </summary>
        public PoliciesViewInstance()
        {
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

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this instance.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public global::System.Globalization.CultureInfo Culture {
            get {
                return _culture;
            }
            set {
                _culture = value;
            }
        }
        
        /// <summary>
        ///   Indexed (raw) resources
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public RawInstance Raw {
            get {
                return _raw;
            }
        }

        public string DeletePolicyQuestion(string policyName)
        {
            return string.Format(Culture, Raw.DeletePolicyQuestion, policyName);
        }


        public string ErrorDupName(string dupName)
        {
            return string.Format(Culture, Raw.ErrorDupName, dupName);
        }


        public string ErrorInvalidCharacters(string invalidChars)
        {
            return string.Format(Culture, Raw.ErrorInvalidCharacters, invalidChars);
        }


        public string ErrorNoPolicyName
        {
            get
            {
                return Raw.ErrorNoPolicyName;
            }
        }


        public string FiltersHeader
        {
            get
            {
                return Raw.FiltersHeader;
            }
        }


        public string ListHeader
        {
            get
            {
                return Raw.ListHeader;
            }
        }


        public string MergedPolicyDescription(string machineDescription, string accountDescription)
        {
            return string.Format(Culture, Raw.MergedPolicyDescription, machineDescription, accountDescription);
        }


        public string NoFiltersInfo
        {
            get
            {
                return Raw.NoFiltersInfo;
            }
        }


        public string NoFiltersConfigured
        {
            get
            {
                return Raw.NoFiltersConfigured;
            }
        }


        public string OverviewHeader
        {
            get
            {
                return Raw.OverviewHeader;
            }
        }


        public string PrefixedName(string prefix, string name)
        {
            return string.Format(Culture, Raw.PrefixedName, prefix, name);
        }


        public string SettingsHeader
        {
            get
            {
                return Raw.SettingsHeader;
            }
        }


        public string NoSettingsInfo
        {
            get
            {
                return Raw.NoSettingsInfo;
            }
        }
        
        /// <summary>
        ///   Non-static (instance) class for obtaining resources with indexed names
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorCore", "3.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sealed class RawInstance {
            
            private PoliciesViewInstance _parent;
            
            /// <summary>
            ///   Initialises the instance.
            /// </summary>
            public RawInstance(PoliciesViewInstance parent)
            {
                _parent = parent;
            }

            public string DeletePolicyQuestion {
                get {
                    return ResourceManager.GetString("DeletePolicyQuestion", _parent.Culture);
                }
            }
            
            public string ErrorDupName {
                get {
                    return ResourceManager.GetString("ErrorDupName", _parent.Culture);
                }
            }
            
            public string ErrorInvalidCharacters {
                get {
                    return ResourceManager.GetString("ErrorInvalidCharacters", _parent.Culture);
                }
            }
            
            public string ErrorNoPolicyName {
                get {
                    return ResourceManager.GetString("ErrorNoPolicyName", _parent.Culture);
                }
            }
            
            public string FiltersHeader {
                get {
                    return ResourceManager.GetString("FiltersHeader", _parent.Culture);
                }
            }
            
            public string ListHeader {
                get {
                    return ResourceManager.GetString("ListHeader", _parent.Culture);
                }
            }
            
            public string MergedPolicyDescription {
                get {
                    return ResourceManager.GetString("MergedPolicyDescription", _parent.Culture);
                }
            }
            
            public string NoFiltersInfo {
                get {
                    return ResourceManager.GetString("NoFiltersInfo", _parent.Culture);
                }
            }
            
            public string NoFiltersConfigured {
                get {
                    return ResourceManager.GetString("NoFiltersConfigured", _parent.Culture);
                }
            }
            
            public string OverviewHeader {
                get {
                    return ResourceManager.GetString("OverviewHeader", _parent.Culture);
                }
            }
            
            public string PrefixedName {
                get {
                    return ResourceManager.GetString("PrefixedName", _parent.Culture);
                }
            }
            
            public string SettingsHeader {
                get {
                    return ResourceManager.GetString("SettingsHeader", _parent.Culture);
                }
            }
            
            public string NoSettingsInfo {
                get {
                    return ResourceManager.GetString("NoSettingsInfo", _parent.Culture);
                }
            }
        }
    }
}

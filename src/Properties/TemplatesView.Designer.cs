namespace Obrotro.GroupPolicy.ToStudioUI.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorCore", "3.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed class TemplatesView {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static global::System.Globalization.CultureInfo _culture;
        
        static TemplatesView() {
            _resourceManager = new global::System.Resources.ResourceManager("Obrotro.GroupPolicy.ToStudioUI.Properties.TemplatesView", typeof(TemplatesView).Assembly);
        }
        
        private TemplatesView() {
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

        public static string ObrotroTemplatesHeader
        {
            get
            {
                return Raw.ObrotroTemplatesHeader;
            }
        }


        public static string CreatePolicyButton
        {
            get
            {
                return Raw.CreatePolicyButton;
            }
        }


        public static string CustomTemplatesHeader
        {
            get
            {
                return Raw.CustomTemplatesHeader;
            }
        }


        public static string DeleteTemplateQuestion(string templateName)
        {
            return string.Format(Culture, Raw.DeleteTemplateQuestion, templateName);
        }


        public static string ErrorDupName(string dupName)
        {
            return string.Format(Culture, Raw.ErrorDupName, dupName);
        }


        public static string ErrorInvalidCharacters(string invalidChars)
        {
            return string.Format(Culture, Raw.ErrorInvalidCharacters, invalidChars);
        }


        public static string ErrorNoTemplateName
        {
            get
            {
                return Raw.ErrorNoTemplateName;
            }
        }


        public static string Information
        {
            get
            {
                return Raw.Information;
            }
        }


        public static string NoteText
        {
            get
            {
                return Raw.NoteText;
            }
        }


        public static string SettingsHeader
        {
            get
            {
                return Raw.SettingsHeader;
            }
        }


        public static string SubHeaderText
        {
            get
            {
                return Raw.SubHeaderText;
            }
        }


        public static string SubHeaderText2
        {
            get
            {
                return Raw.SubHeaderText2;
            }
        }


        public static string SummaryHeader
        {
            get
            {
                return Raw.SummaryHeader;
            }
        }


        public static string TitleText
        {
            get
            {
                return Raw.TitleText;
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
            
            public static string ObrotroTemplatesHeader {
                get {
                    return ResourceManager.GetString("ObrotroTemplatesHeader", Culture);
                }
            }
            
            public static string CreatePolicyButton {
                get {
                    return ResourceManager.GetString("CreatePolicyButton", Culture);
                }
            }
            
            public static string CustomTemplatesHeader {
                get {
                    return ResourceManager.GetString("CustomTemplatesHeader", Culture);
                }
            }
            
            public static string DeleteTemplateQuestion {
                get {
                    return ResourceManager.GetString("DeleteTemplateQuestion", Culture);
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
            
            public static string ErrorNoTemplateName {
                get {
                    return ResourceManager.GetString("ErrorNoTemplateName", Culture);
                }
            }
            
            public static string Information {
                get {
                    return ResourceManager.GetString("Information", Culture);
                }
            }
            
            public static string NoteText {
                get {
                    return ResourceManager.GetString("NoteText", Culture);
                }
            }
            
            public static string SettingsHeader {
                get {
                    return ResourceManager.GetString("SettingsHeader", Culture);
                }
            }
            
            public static string SubHeaderText {
                get {
                    return ResourceManager.GetString("SubHeaderText", Culture);
                }
            }
            
            public static string SubHeaderText2 {
                get {
                    return ResourceManager.GetString("SubHeaderText2", Culture);
                }
            }
            
            public static string SummaryHeader {
                get {
                    return ResourceManager.GetString("SummaryHeader", Culture);
                }
            }
            
            public static string TitleText {
                get {
                    return ResourceManager.GetString("TitleText", Culture);
                }
            }
        }
    }

    /// <summary>
    ///   Non-static (instance) class for obtaining resources with indexed names
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorCore", "3.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed class TemplatesViewInstance {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private global::System.Globalization.CultureInfo _culture;
        
        private RawInstance _raw;
        
        static TemplatesViewInstance() {
            _resourceManager = TemplatesView.ResourceManager;
        }

        /// <summary>
        ///   Initialises the instance
        /// </summary>
        public TemplatesViewInstance()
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

        public string ObrotroTemplatesHeader
        {
            get
            {
                return Raw.ObrotroTemplatesHeader;
            }
        }


        public string CreatePolicyButton
        {
            get
            {
                return Raw.CreatePolicyButton;
            }
        }


        public string CustomTemplatesHeader
        {
            get
            {
                return Raw.CustomTemplatesHeader;
            }
        }


        public string DeleteTemplateQuestion(string templateName)
        {
            return string.Format(Culture, Raw.DeleteTemplateQuestion, templateName);
        }


        public string ErrorDupName(string dupName)
        {
            return string.Format(Culture, Raw.ErrorDupName, dupName);
        }


        public string ErrorInvalidCharacters(string invalidChars)
        {
            return string.Format(Culture, Raw.ErrorInvalidCharacters, invalidChars);
        }


        public string ErrorNoTemplateName
        {
            get
            {
                return Raw.ErrorNoTemplateName;
            }
        }


        public string Information
        {
            get
            {
                return Raw.Information;
            }
        }


        public string NoteText
        {
            get
            {
                return Raw.NoteText;
            }
        }


        public string SettingsHeader
        {
            get
            {
                return Raw.SettingsHeader;
            }
        }


        public string SubHeaderText
        {
            get
            {
                return Raw.SubHeaderText;
            }
        }


        public string SubHeaderText2
        {
            get
            {
                return Raw.SubHeaderText2;
            }
        }


        public string SummaryHeader
        {
            get
            {
                return Raw.SummaryHeader;
            }
        }


        public string TitleText
        {
            get
            {
                return Raw.TitleText;
            }
        }
        
        /// <summary>
        ///   Non-static (instance) class for obtaining resources with indexed names
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorCore", "3.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sealed class RawInstance {
            
            private TemplatesViewInstance _parent;
            
            /// <summary>
            ///   Initialises the instance.
            /// </summary>
            public RawInstance(TemplatesViewInstance parent)
            {
                _parent = parent;
            }

            public string ObrotroTemplatesHeader {
                get {
                    return ResourceManager.GetString("ObrotroTemplatesHeader", _parent.Culture);
                }
            }
            
            public string CreatePolicyButton {
                get {
                    return ResourceManager.GetString("CreatePolicyButton", _parent.Culture);
                }
            }
            
            public string CustomTemplatesHeader {
                get {
                    return ResourceManager.GetString("CustomTemplatesHeader", _parent.Culture);
                }
            }
            
            public string DeleteTemplateQuestion {
                get {
                    return ResourceManager.GetString("DeleteTemplateQuestion", _parent.Culture);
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
            
            public string ErrorNoTemplateName {
                get {
                    return ResourceManager.GetString("ErrorNoTemplateName", _parent.Culture);
                }
            }
            
            public string Information {
                get {
                    return ResourceManager.GetString("Information", _parent.Culture);
                }
            }
            
            public string NoteText {
                get {
                    return ResourceManager.GetString("NoteText", _parent.Culture);
                }
            }
            
            public string SettingsHeader {
                get {
                    return ResourceManager.GetString("SettingsHeader", _parent.Culture);
                }
            }
            
            public string SubHeaderText {
                get {
                    return ResourceManager.GetString("SubHeaderText", _parent.Culture);
                }
            }
            
            public string SubHeaderText2 {
                get {
                    return ResourceManager.GetString("SubHeaderText2", _parent.Culture);
                }
            }
            
            public string SummaryHeader {
                get {
                    return ResourceManager.GetString("SummaryHeader", _parent.Culture);
                }
            }
            
            public string TitleText {
                get {
                    return ResourceManager.GetString("TitleText", _parent.Culture);
                }
            }
        }
    }
}

namespace Obrotro.GroupPolicy.ToStudioUI.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorExInternalStatic", "3.6.2.3")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed class ComparisonView {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static global::System.Globalization.CultureInfo _culture;
        
        static ComparisonView() {
            _resourceManager = new global::System.Resources.ResourceManager("Obrotro.GroupPolicy.ToStudioUI.Properties.ComparisonView", typeof(ComparisonView).Assembly);
        }
        
        private ComparisonView() {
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

        public static string ColumnPicker_BannerLabel
        {
            get
            {
                return RawResources.ColumnPicker_BannerLabel;
            }
        }


        public static string ColumnPicker_CancelButton
        {
            get
            {
                return RawResources.ColumnPicker_CancelButton;
            }
        }


        public static string ColumnPicker_CompareButton
        {
            get
            {
                return RawResources.ColumnPicker_CompareButton;
            }
        }


        public static string ColumnPicker_CompareDefault
        {
            get
            {
                return RawResources.ColumnPicker_CompareDefault;
            }
        }


        public static string ColumnPicker_InfoText
        {
            get
            {
                return RawResources.ColumnPicker_InfoText;
            }
        }


        public static string ColumnPicker_TwoObjectsRequired
        {
            get
            {
                return RawResources.ColumnPicker_TwoObjectsRequired;
            }
        }


        public static string ColumnPicker_WindowTitle
        {
            get
            {
                return RawResources.ColumnPicker_WindowTitle;
            }
        }


        public static string DefaultsHeader
        {
            get
            {
                return RawResources.DefaultsHeader;
            }
        }


        public static string Header
        {
            get
            {
                return RawResources.Header;
            }
        }


        public static string Header_FirstTime
        {
            get
            {
                return RawResources.Header_FirstTime;
            }
        }


        public static string SettingsHeader
        {
            get
            {
                return RawResources.SettingsHeader;
            }
        }


        public static string ConfiguredSettingsIcon_Tooltip
        {
            get
            {
                return RawResources.ConfiguredSettingsIcon_Tooltip;
            }
        }


        public static string DifferencesIcon_Tooltip
        {
            get
            {
                return RawResources.DifferencesIcon_Tooltip;
            }
        }
        /// <summary>
        ///   A strongly-typed resource class, for looking up localized strings, etc.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorExInternalStatic", "3.6.2.3")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sealed class RawResources {
            
            private RawResources() {
            }
            
            public static string ColumnPicker_BannerLabel {
                get {
                    return ResourceManager.GetString("ColumnPicker_BannerLabel", Culture);
                }
            }
            
            public static string ColumnPicker_CancelButton {
                get {
                    return ResourceManager.GetString("ColumnPicker_CancelButton", Culture);
                }
            }
            
            public static string ColumnPicker_CompareButton {
                get {
                    return ResourceManager.GetString("ColumnPicker_CompareButton", Culture);
                }
            }
            
            public static string ColumnPicker_CompareDefault {
                get {
                    return ResourceManager.GetString("ColumnPicker_CompareDefault", Culture);
                }
            }
            
            public static string ColumnPicker_InfoText {
                get {
                    return ResourceManager.GetString("ColumnPicker_InfoText", Culture);
                }
            }
            
            public static string ColumnPicker_TwoObjectsRequired {
                get {
                    return ResourceManager.GetString("ColumnPicker_TwoObjectsRequired", Culture);
                }
            }
            
            public static string ColumnPicker_WindowTitle {
                get {
                    return ResourceManager.GetString("ColumnPicker_WindowTitle", Culture);
                }
            }
            
            public static string DefaultsHeader {
                get {
                    return ResourceManager.GetString("DefaultsHeader", Culture);
                }
            }
            
            public static string Header {
                get {
                    return ResourceManager.GetString("Header", Culture);
                }
            }
            
            public static string Header_FirstTime {
                get {
                    return ResourceManager.GetString("Header_FirstTime", Culture);
                }
            }
            
            public static string SettingsHeader {
                get {
                    return ResourceManager.GetString("SettingsHeader", Culture);
                }
            }
            
            public static string ConfiguredSettingsIcon_Tooltip {
                get {
                    return ResourceManager.GetString("ConfiguredSettingsIcon_Tooltip", Culture);
                }
            }
            
            public static string DifferencesIcon_Tooltip {
                get {
                    return ResourceManager.GetString("DifferencesIcon_Tooltip", Culture);
                }
            }
        }
    }
}

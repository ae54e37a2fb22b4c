namespace Obrotro.GroupPolicy.ToStudioUI.Properties
{
    using System.Globalization;
    using System.Resources;
    
    
    /// <summary>
    ///  Strongly-typed access to resources
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorCore", "3.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed class VersionSelector
    {
        private static System.Resources.ResourceManager _resourceManager;
        private static System.Globalization.CultureInfo _culture;
        /// <summary>
        ///  Constructs a resource accessor object for the current VersionSelector
        /// </summary>
        static VersionSelector()
        {
            _resourceManager = new System.Resources.ResourceManager("Obrotro.GroupPolicy.ToStudioUI.Properties.VersionSelector", typeof(VersionSelector).Assembly);
        }
        
        private VersionSelector()
        {
        }
        
        /// <summary>
        ///  Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Resources.ResourceManager ResourceManager
        {
            get { return _resourceManager; }
        }
        
        /// <summary>
        ///  Overrides the current thread's CurrentCulture property for all
        ///  resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Globalization.CultureInfo Culture
        {
            get { return _culture; }
            set { _culture = value; }
        }
        
        public static string AllVersions
		{
			get { return Raw.AllVersions; }
		}

        public static string AllProducts
		{
			get { return Raw.AllProducts; }
		}

        public static string MultiVersions
		{
			get { return Raw.MultiVersions; }
        }
        
        public static string NoVersions
		{
			get { return Raw.NoVersions; }
		}
        
        public static string VersionAlsace
		{
			get { return Raw.VersionAlsace; }
        }
        
        public static string VersionJasper
		{
			get { return Raw.VersionJasper; }
        }
        
        public static string VersionRhone
		{
			get { return Raw.VersionRhone; }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorCore", "3.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sealed class Raw
        {
            private Raw()
            {
            }
            
            public static string AllVersions
            {
                get
                {
                    return VersionSelector.ResourceManager.GetString("AllVersions", VersionSelector.Culture);
                }
			}

            public static string AllProducts
            {
                get
                {
                    return VersionSelector.ResourceManager.GetString("AllProducts", VersionSelector.Culture);
                }
			}

            public static string MultiVersions
            {
                get
                {
                    return VersionSelector.ResourceManager.GetString("MultiVersions", VersionSelector.Culture);
                }
            }
            
            public static string NoVersions
            {
                get
                {
                    return VersionSelector.ResourceManager.GetString("NoVersions", VersionSelector.Culture);
                }
			}
            
            public static string VersionAlsace
            {
                get
                {
                    return VersionSelector.ResourceManager.GetString("VersionAlsace", VersionSelector.Culture);
                }
			}

            public static string VersionJasper
            {
                get
                {
                    return VersionSelector.ResourceManager.GetString("VersionJasper", VersionSelector.Culture);
                }
			}

            public static string VersionRhone
            {
                get
                {
                    return VersionSelector.ResourceManager.GetString("VersionRhone", VersionSelector.Culture);
                }
            }
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCode("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorCore", "3.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal sealed class VersionSelectorInstance
    {
        private static System.Resources.ResourceManager _resourceManager;
        private System.Globalization.CultureInfo _culture;
        private RawInstance _raw;
        /// <summary>
        ///  Constructs a resource accessor object for the current VersionSelector
        /// </summary>
        static VersionSelectorInstance()
        {
            _resourceManager = VersionSelector.ResourceManager;
        }
        
        /// <summary>
        ///  Constructs a resource accessor object for the current VersionSelector
        /// </summary>
        public VersionSelectorInstance()
        {
            _raw = new RawInstance(this);
        }
        
        /// <summary>
        ///  Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Resources.ResourceManager ResourceManager
        {
            get { return _resourceManager; }
        }
        
        /// <summary>
        ///  Overrides the current thread's CurrentCulture property for all
        ///  resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Globalization.CultureInfo Culture
        {
            get { return _culture; }
            set { _culture = value; }
		}
		
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public RawInstance Raw
		{
			get { return _raw; }
		}
        
        public string AllVersions
		{
			get { return Raw.AllVersions; }
		}

        public string AllProducts
		{
			get { return Raw.AllProducts; }
		}

        public string MultiVersions
		{
			get { return Raw.MultiVersions; }
        }
        
        public string NoVersions
		{
			get { return Raw.NoVersions; }
		}
        
        public string VersionAlsace
		{
			get { return Raw.VersionAlsace; }
        }
        
        public string VersionJasper
		{
			get { return Raw.VersionJasper; }
        }
        
        public string VersionRhone
		{
			get { return Raw.VersionRhone; }
        }

        [global::System.CodeDom.Compiler.GeneratedCode("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorCore", "3.0.0.0")]
		[global::System.Diagnostics.DebuggerNonUserCode()]
        public sealed class RawInstance
        {
			private VersionSelectorInstance _parent;

			public RawInstance(VersionSelectorInstance parent)
			{
				_parent = parent;
			}

            public string AllVersions
            {
                get
                {
                    return VersionSelectorInstance.ResourceManager.GetString("AllVersions", _parent.Culture);
                }
			}

            public string AllProducts
            {
                get
                {
                    return VersionSelectorInstance.ResourceManager.GetString("AllProducts", _parent.Culture);
                }
			}

            public string MultiVersions
            {
                get
                {
                    return VersionSelectorInstance.ResourceManager.GetString("MultiVersions", _parent.Culture);
                }
            }
            
            public string NoVersions
            {
                get
                {
                    return VersionSelectorInstance.ResourceManager.GetString("NoVersions", _parent.Culture);
                }
			}
            
            public string VersionAlsace
            {
                get
                {
                    return VersionSelectorInstance.ResourceManager.GetString("VersionAlsace", _parent.Culture);
                }
			}

            public string VersionJasper
            {
                get
                {
                    return VersionSelectorInstance.ResourceManager.GetString("VersionJasper", _parent.Culture);
                }
			}

            public string VersionRhone
            {
                get
                {
                    return VersionSelectorInstance.ResourceManager.GetString("VersionRhone", _parent.Culture);
                }
            }
        }
    }
}

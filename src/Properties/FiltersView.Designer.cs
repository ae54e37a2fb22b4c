namespace Obrotro.GroupPolicy.ToStudioUI.Properties
{
    using System.Globalization;
    using System.Resources;
    
    
    /// <summary>
    ///  Strongly-typed access to resources
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorCore", "3.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed class FiltersView
    {
        private static System.Resources.ResourceManager _resourceManager;
        private static System.Globalization.CultureInfo _culture;
        /// <summary>
        ///  Constructs a resource accessor object for the current FiltersView
        /// </summary>
        static FiltersView()
        {
            _resourceManager = new System.Resources.ResourceManager("Obrotro.GroupPolicy.ToStudioUI.Properties.FiltersView", typeof(FiltersView).Assembly);
        }
        
        private FiltersView()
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
        
        public static string AssignButton
		{
			get { return Raw.AssignButton; }
		}
		
        public static string BothPhaseFilter
		{
			get { return Raw.BothPhaseFilter; }
        }
        
        public static string EditButton
		{
			get { return Raw.EditButton; }
		}
		
		public static string HeaderLabel(int filterCount)
		{
			return string.Format(Culture, Raw.HeaderLabel, filterCount);
		}
        
        public static string ShowCheckbox
		{
			get { return Raw.ShowCheckbox; }
		}
		
        public static string UnassignButton
		{
			get { return Raw.UnassignButton; }
		}
		
        public static string UserPhaseFilter
		{
			get { return Raw.UserPhaseFilter; }
		}

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorCore", "3.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sealed class Raw
        {
            private Raw()
            {
            }
            
            public static string AssignButton
            {
                get
                {
                    return FiltersView.ResourceManager.GetString("AssignButton", FiltersView.Culture);
                }
            }
            
            public static string BothPhaseFilter
            {
                get
                {
                    return FiltersView.ResourceManager.GetString("BothPhaseFilter", FiltersView.Culture);
                }
            }
            
            public static string EditButton
            {
                get
                {
                    return FiltersView.ResourceManager.GetString("EditButton", FiltersView.Culture);
                }
			}
			
            public static string HeaderLabel
            {
                get
                {
                    return FiltersView.ResourceManager.GetString("HeaderLabel", FiltersView.Culture);
                }
            }
            
            public static string ShowCheckbox
            {
                get
                {
                    return FiltersView.ResourceManager.GetString("ShowCheckbox", FiltersView.Culture);
                }
			}

            public static string UnassignButton
            {
                get
                {
                    return FiltersView.ResourceManager.GetString("UnassignButton", FiltersView.Culture);
                }
			}

            public static string UserPhaseFilter
            {
                get
                {
                    return FiltersView.ResourceManager.GetString("UserPhaseFilter", FiltersView.Culture);
                }
            }
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCode("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorCore", "3.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal sealed class FiltersViewInstance
    {
        private static System.Resources.ResourceManager _resourceManager;
        private System.Globalization.CultureInfo _culture;
        private RawInstance _raw;
        /// <summary>
        ///  Constructs a resource accessor object for the current FiltersView
        /// </summary>
        static FiltersViewInstance()
        {
            _resourceManager = FiltersView.ResourceManager;
        }
        
        /// <summary>
        ///  Constructs a resource accessor object for the current FiltersView
        /// </summary>
        public FiltersViewInstance()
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
        
        public string AssignButton
		{
			get { return Raw.AssignButton; }
		}
		
        public string BothPhaseFilter
		{
			get { return Raw.BothPhaseFilter; }
        }
        
        public string EditButton
		{
			get { return Raw.EditButton; }
		}
		
		public string HeaderLabel(int filterCount)
		{
			return string.Format(Culture, Raw.HeaderLabel, filterCount);
		}
        
        public string ShowCheckbox
		{
			get { return Raw.ShowCheckbox; }
		}
		
        public string UnassignButton
		{
			get { return Raw.UnassignButton; }
		}
		
        public string UserPhaseFilter
		{
			get { return Raw.UserPhaseFilter; }
		}

        [global::System.CodeDom.Compiler.GeneratedCode("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorCore", "3.0.0.0")]
		[global::System.Diagnostics.DebuggerNonUserCode()]
        public sealed class RawInstance
        {
			private FiltersViewInstance _parent;

			public RawInstance(FiltersViewInstance parent)
			{
				_parent = parent;
			}

            public string AssignButton
            {
                get
                {
                    return FiltersViewInstance.ResourceManager.GetString("AssignButton", _parent.Culture);
                }
            }
            
            public string BothPhaseFilter
            {
                get
                {
                    return FiltersViewInstance.ResourceManager.GetString("BothPhaseFilter", _parent.Culture);
                }
            }
            
            public string EditButton
            {
                get
                {
                    return FiltersViewInstance.ResourceManager.GetString("EditButton", _parent.Culture);
                }
			}
			
            public string HeaderLabel
            {
                get
                {
                    return FiltersViewInstance.ResourceManager.GetString("HeaderLabel", _parent.Culture);
                }
            }
            
            public string ShowCheckbox
            {
                get
                {
                    return FiltersViewInstance.ResourceManager.GetString("ShowCheckbox", _parent.Culture);
                }
			}

            public string UnassignButton
            {
                get
                {
                    return FiltersViewInstance.ResourceManager.GetString("UnassignButton", _parent.Culture);
                }
			}

            public string UserPhaseFilter
            {
                get
                {
                    return FiltersViewInstance.ResourceManager.GetString("UserPhaseFilter", _parent.Culture);
                }
            }
        }
    }
}

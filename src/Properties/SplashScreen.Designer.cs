namespace Obrotro.GroupPolicy.ToStudioUI.Properties
{
    using System.Globalization;
    using System.Resources;
    
    
    /// <summary>
    ///  Strongly-typed access to resources
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorCore", "3.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed class SplashScreen
    {
        private static System.Resources.ResourceManager _resourceManager;
        private static System.Globalization.CultureInfo _culture;
        /// <summary>
        ///  Constructs a resource accessor object for the current SplashScreen
        /// </summary>
        static SplashScreen()
        {
            _resourceManager = new System.Resources.ResourceManager("Obrotro.GroupPolicy.ToStudioUI.Properties.SplashScreen", typeof(SplashScreen).Assembly);
        }
        
        private SplashScreen()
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
        
        public static string BadDataHeader
		{
			get { return Raw.BadDataHeader; }
		}
		
		public static string BadDataText
		{
			get { return Raw.BadDataText; }
		}
        
        public static string BadData_EnabledMismatch(string policyName)
        {
            return string.Format(Culture, Raw.BadData_EnabledMismatch, policyName);
        }
		
		public static string BadData_FilterMismatch(string policyName, string filterName, string accountValues, string machineValues)
        {
            return string.Format(Culture, Raw.BadData_FilterMismatch, policyName, filterName, accountValues, machineValues);
        }
		
		public static string BadData_FilterUnbalance(string policyName)
		{
			return string.Format(Culture, Raw.BadData_FilterUnbalance, policyName);
		}
		
		public static string BadData_PriorityInterference(string policy1, string policy2)
		{
			return string.Format(Culture, Raw.BadData_PriorityInterference, policy1, policy2);	
		}
        
        public static string LearnMoreText
		{
			get { return Raw.LearnMoreText; }
		}

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorCore", "3.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sealed class Raw
        {
            private Raw()
            {
            }
            
            public static string BadDataHeader
            {
                get
                {
                    return SplashScreen.ResourceManager.GetString("BadDataHeader", SplashScreen.Culture);
                }
            }
            
            public static string BadDataText
            {
                get
                {
                    return SplashScreen.ResourceManager.GetString("BadDataText", SplashScreen.Culture);
                }
            }
            
            public static string BadData_EnabledMismatch
            {
                get
                {
                    return SplashScreen.ResourceManager.GetString("BadData_EnabledMismatch", SplashScreen.Culture);
                }
            }
            
            public static string BadData_FilterMismatch
            {
                get
                {
                    return SplashScreen.ResourceManager.GetString("BadData_FilterMismatch", SplashScreen.Culture);
                }
            }
            
            public static string BadData_FilterUnbalance
            {
                get
                {
                    return SplashScreen.ResourceManager.GetString("BadData_FilterUnbalance", SplashScreen.Culture);
                }
            }
            
            public static string BadData_PriorityInterference
            {
                get
                {
                    return SplashScreen.ResourceManager.GetString("BadData_PriorityInterference", SplashScreen.Culture);
                }
            }

            public static string LearnMoreText
            {
                get
                {
                    return SplashScreen.ResourceManager.GetString("LearnMoreText", SplashScreen.Culture);
                }
            }
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCode("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorCore", "3.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal sealed class SplashScreenInstance
    {
        private static System.Resources.ResourceManager _resourceManager;
        private System.Globalization.CultureInfo _culture;
        private RawInstance _raw;
        /// <summary>
        ///  Constructs a resource accessor object for the current SplashScreen
        /// </summary>
        static SplashScreenInstance()
        {
            _resourceManager = SplashScreen.ResourceManager;
        }
        
        /// <summary>
        ///  Constructs a resource accessor object for the current SplashScreen
        /// </summary>
        public SplashScreenInstance()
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
        
        public string BadDataHeader
		{
			get { return Raw.BadDataHeader; }
		}
		
		public string BadDataText
		{
			get { return Raw.BadDataText; }
		}
        
        public string BadData_EnabledMismatch(string policyName)
        {
            return string.Format(Culture, Raw.BadData_EnabledMismatch, policyName);
        }
		
		public string BadData_FilterMismatch(string policyName, string filterName, string accountValues, string machineValues)
        {
            return string.Format(Culture, Raw.BadData_FilterMismatch, policyName, filterName, accountValues, machineValues);
        }
		
		public string BadData_FilterUnbalance(string policyName)
		{
			return string.Format(Culture, Raw.BadData_FilterUnbalance, policyName);
		}
		
		public string BadData_PriorityInterference(string policy1, string policy2)
		{
			return string.Format(Culture, Raw.BadData_PriorityInterference, policy1, policy2);	
		}
        
        public string LearnMoreText
		{
			get { return Raw.LearnMoreText; }
		}

        [global::System.CodeDom.Compiler.GeneratedCode("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorCore", "3.0.0.0")]
		[global::System.Diagnostics.DebuggerNonUserCode()]
        public sealed class RawInstance
        {
			private SplashScreenInstance _parent;

			public RawInstance(SplashScreenInstance parent)
			{
				_parent = parent;
			}

            public string BadDataHeader
            {
                get
                {
                    return SplashScreenInstance.ResourceManager.GetString("BadDataHeader", _parent.Culture);
                }
            }
            
            public string BadDataText
            {
                get
                {
                    return SplashScreenInstance.ResourceManager.GetString("BadDataText", _parent.Culture);
                }
            }
            
            public string BadData_EnabledMismatch
            {
                get
                {
                    return SplashScreenInstance.ResourceManager.GetString("BadData_EnabledMismatch", _parent.Culture);
                }
            }
            
            public string BadData_FilterMismatch
            {
                get
                {
                    return SplashScreenInstance.ResourceManager.GetString("BadData_FilterMismatch", _parent.Culture);
                }
            }
            
            public string BadData_FilterUnbalance
            {
                get
                {
                    return SplashScreenInstance.ResourceManager.GetString("BadData_FilterUnbalance", _parent.Culture);
                }
            }
            
            public string BadData_PriorityInterference
            {
                get
                {
                    return SplashScreenInstance.ResourceManager.GetString("BadData_PriorityInterference", _parent.Culture);
                }
            }

            public string LearnMoreText
            {
                get
                {
                    return SplashScreenInstance.ResourceManager.GetString("LearnMoreText", _parent.Culture);
                }
            }
        }
    }
}

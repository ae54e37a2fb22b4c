namespace Obrotro.GroupPolicy.ToStudioUI.Properties
{
    using System.Globalization;
    using System.Resources;
    
    
    /// <summary>
    ///  Strongly-typed access to resources
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorCore", "3.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed class CommandNamesInstance
    {
        private static System.Resources.ResourceManager _resourceManager;
        private System.Globalization.CultureInfo _culture;
        private RawInstance _raw;
        /// <summary>
        ///  Constructs a resource accessor object for the current CommandNames
        /// </summary>
        static CommandNamesInstance()
        {
            _resourceManager = CommandNames.ResourceManager;
        }
        
        /// <summary>
        ///  Constructs a resource accessor object for the current CommandNames
        /// </summary>
        public CommandNamesInstance()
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
        
        public string CompareCreatePolicy
        {
            get { return Raw.CompareCreatePolicy; }
        }
        
        public string CompareEditColumns
        {
            get { return Raw.CompareEditColumns; }
        }
        
        public string CompareExportPolilate
        {
            get { return Raw.CompareExportPolilate; }
        }
        
        public string CompareShowCommon
        {
            get { return Raw.CompareShowCommon; }
        }
        
        public string CompareShowSettings
        {
            get { return Raw.CompareShowSettings; }
        }
        
        public string FiltersAssignFilter
        {
            get { return Raw.FiltersAssignFilter; }
        }
        
        public string FiltersRemoveFilter
        {
            get { return Raw.FiltersRemoveFilter; }
        }
        
        public string FiltersUpdateFilter
        {
            get { return Raw.FiltersUpdateFilter; }
        }
        
        public string ModelingDeleteReport
        {
            get { return Raw.ModelingDeleteReport; }
        }
        
        public string ModelingLaunchWizard
        {
            get { return Raw.ModelingLaunchWizard; }
        }
        
        public string ModelingViewReport
        {
            get { return Raw.ModelingViewReport; }
        }
        
        public string PoliciesCreatePolicy
        {
            get { return Raw.PoliciesCreatePolicy; }
        }
        
        public string PoliciesDeletePolicy
        {
            get { return Raw.PoliciesDeletePolicy; }
        }
        
        public string PoliciesDisablePolicy
        {
            get { return Raw.PoliciesDisablePolicy; }
        }
        
        public string PoliciesEnablePolicy
        {
            get { return Raw.PoliciesEnablePolicy; }
        }
        
        public string PoliciesHigherPriority
        {
            get { return Raw.PoliciesHigherPriority; }
        }
        
        public string PoliciesLowerPriority
        {
            get { return Raw.PoliciesLowerPriority; }
        }
        
        public string PoliciesSaveAsPolilate
        {
            get { return Raw.PoliciesSaveAsPolilate; }
        }
        
        public string PoliciesUpdatePolicy
        {
            get { return Raw.PoliciesUpdatePolicy; }
        }
        
        public string PolilatesCreatePolicy
        {
            get { return Raw.PolilatesCreatePolicy; }
        }
        
        public string PolilatesCreatePolilate
        {
            get { return Raw.PolilatesCreatePolilate; }
        }
        
        public string PolilatesDeletePolilate
        {
            get { return Raw.PolilatesDeletePolilate; }
        }
        
        public string PolilatesExportPolilate
        {
            get { return Raw.PolilatesExportPolilate; }
        }
        
        public string PolilatesImportPolilate
        {
            get { return Raw.PolilatesImportPolilate; }
        }
        
        public string PolilatesUpdatePolilate
        {
            get { return Raw.PolilatesUpdatePolilate; }
        }
        
        public string SettingsRemoveSetting
        {
            get { return Raw.SettingsRemoveSetting; }
        }
        
        public string SettingsSelectSetting
        {
            get { return Raw.SettingsSelectSetting; }
        }
        
        public string SettingsUpdateSetting
        {
            get { return Raw.SettingsUpdateSetting; }
        }
        
        public string ViewVerbNoun
        {
            get { return Raw.ViewVerbNoun; }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCode("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorCore", "3.0.0.0")]
		[global::System.Diagnostics.DebuggerNonUserCode()]
        public sealed class RawInstance
        {
			private CommandNamesInstance _parent;

			public RawInstance(CommandNamesInstance parent)
			{
				_parent = parent;
			}
            
            public string CompareCreatePolicy
            {
                get
                {
                    return CommandNamesInstance.ResourceManager.GetString("CompareCreatePolicy", _parent.Culture);
                }
            }
            
            public string CompareEditColumns
            {
                get
                {
                    return CommandNamesInstance.ResourceManager.GetString("CompareEditColumns", _parent.Culture);
                }
            }
            
            public string CompareExportPolilate
            {
                get
                {
                    return CommandNamesInstance.ResourceManager.GetString("CompareExportPolilate", _parent.Culture);
                }
            }
            
            public string CompareShowCommon
            {
                get
                {
                    return CommandNamesInstance.ResourceManager.GetString("CompareShowCommon", _parent.Culture);
                }
            }
            
            public string CompareShowSettings
            {
                get
                {
                    return CommandNamesInstance.ResourceManager.GetString("CompareShowSettings", _parent.Culture);
                }
            }
            
            public string FiltersAssignFilter
            {
                get
                {
                    return CommandNamesInstance.ResourceManager.GetString("FiltersAssignFilter", _parent.Culture);
                }
            }
            
            public string FiltersRemoveFilter
            {
                get
                {
                    return CommandNamesInstance.ResourceManager.GetString("FiltersRemoveFilter", _parent.Culture);
                }
            }
            
            public string FiltersUpdateFilter
            {
                get
                {
                    return CommandNamesInstance.ResourceManager.GetString("FiltersUpdateFilter", _parent.Culture);
                }
            }
            
            public string ModelingDeleteReport
            {
                get
                {
                    return CommandNamesInstance.ResourceManager.GetString("ModelingDeleteReport", _parent.Culture);
                }
            }
            
            public string ModelingLaunchWizard
            {
                get
                {
                    return CommandNamesInstance.ResourceManager.GetString("ModelingLaunchWizard", _parent.Culture);
                }
            }
            
            public string ModelingViewReport
            {
                get
                {
                    return CommandNamesInstance.ResourceManager.GetString("ModelingViewReport", _parent.Culture);
                }
            }
            
            public string PoliciesCreatePolicy
            {
                get
                {
                    return CommandNamesInstance.ResourceManager.GetString("PoliciesCreatePolicy", _parent.Culture);
                }
            }
            
            public string PoliciesDeletePolicy
            {
                get
                {
                    return CommandNamesInstance.ResourceManager.GetString("PoliciesDeletePolicy", _parent.Culture);
                }
            }
            
            public string PoliciesDisablePolicy
            {
                get
                {
                    return CommandNamesInstance.ResourceManager.GetString("PoliciesDisablePolicy", _parent.Culture);
                }
            }
            
            public string PoliciesEnablePolicy
            {
                get
                {
                    return CommandNamesInstance.ResourceManager.GetString("PoliciesEnablePolicy", _parent.Culture);
                }
            }
            
            public string PoliciesHigherPriority
            {
                get
                {
                    return CommandNamesInstance.ResourceManager.GetString("PoliciesHigherPriority", _parent.Culture);
                }
            }
            
            public string PoliciesLowerPriority
            {
                get
                {
                    return CommandNamesInstance.ResourceManager.GetString("PoliciesLowerPriority", _parent.Culture);
                }
            }
            
            public string PoliciesSaveAsPolilate
            {
                get
                {
                    return CommandNamesInstance.ResourceManager.GetString("PoliciesSaveAsPolilate", _parent.Culture);
                }
            }
            
            public string PoliciesUpdatePolicy
            {
                get
                {
                    return CommandNamesInstance.ResourceManager.GetString("PoliciesUpdatePolicy", _parent.Culture);
                }
            }
            
            public string PolilatesCreatePolicy
            {
                get
                {
                    return CommandNamesInstance.ResourceManager.GetString("PolilatesCreatePolicy", _parent.Culture);
                }
            }
            
            public string PolilatesCreatePolilate
            {
                get
                {
                    return CommandNamesInstance.ResourceManager.GetString("PolilatesCreatePolilate", _parent.Culture);
                }
            }
            
            public string PolilatesDeletePolilate
            {
                get
                {
                    return CommandNamesInstance.ResourceManager.GetString("PolilatesDeletePolilate", _parent.Culture);
                }
            }
            
            public string PolilatesExportPolilate
            {
                get
                {
                    return CommandNamesInstance.ResourceManager.GetString("PolilatesExportPolilate", _parent.Culture);
                }
            }
            
            public string PolilatesImportPolilate
            {
                get
                {
                    return CommandNamesInstance.ResourceManager.GetString("PolilatesImportPolilate", _parent.Culture);
                }
            }
            
            public string PolilatesUpdatePolilate
            {
                get
                {
                    return CommandNamesInstance.ResourceManager.GetString("PolilatesUpdatePolilate", _parent.Culture);
                }
            }
            
            public string SettingsRemoveSetting
            {
                get
                {
                    return CommandNamesInstance.ResourceManager.GetString("SettingsRemoveSetting", _parent.Culture);
                }
            }
            
            public string SettingsSelectSetting
            {
                get
                {
                    return CommandNamesInstance.ResourceManager.GetString("SettingsSelectSetting", _parent.Culture);
                }
            }
            
            public string SettingsUpdateSetting
            {
                get
                {
                    return CommandNamesInstance.ResourceManager.GetString("SettingsUpdateSetting", _parent.Culture);
                }
            }
          
            public string ViewVerbNoun
            {
                get
                {
                    return CommandNamesInstance.ResourceManager.GetString("ViewVerbNoun", _parent.Culture);
                }
            }

        }
    }
}

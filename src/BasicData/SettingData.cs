#region Using
using System;
using System.Collections.Generic;
using Obrotro.Console.CommonControls;
using Obrotro.GroupPolicy.DataModel;
using Obrotro.GroupPolicy.GpTsSupport.Interfaces;
using Obrotro.GroupPolicy.ToStudioLib.Log;
using Obrotro.GroupPolicy.Utilities;
using Unity;
#endregion

namespace Obrotro.GroupPolicy.ToStudioUI.BasicData
{
    /// <summary>
    /// One setting of the catalogue with its value in a policy half or in a template.
    /// The value lives in the owner's dictionary of configured settings (setting name -> value):
    /// the setting is configured when its name is a key of that dictionary.
    /// </summary>
    public class SettingData : ViewModelBase
    {
        #region Fields

        /// <summary>
        /// Gives the dictionary that holds the value; the argument tells whether the dictionary
        /// is needed for writing (a policy creates its missing half then), else it may be null.
        /// </summary>
        private readonly Func<bool, IDictionary<string, string>> _store;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Constructor for a setting of a policy or a template.
        /// </summary>
        /// <param name="container">Unity container</param>
        /// <param name="schema">The definition of the setting</param>
        /// <param name="owner">The policy or template the setting belongs to; null for a detached snapshot</param>
        /// <param name="store">Gives the dictionary of configured settings that holds the value</param>
        internal SettingData(IUnityContainer container, SettingDefinition schema, ISettingsContainer owner,
            Func<bool, IDictionary<string, string>> store)
            : base(container)
        {
            Schema = schema;
            Owner = owner;
            _store = store;

            DisplayName = schema.LocalizedName;
            Category = schema.Category;
            DefaultValue = schema.DefaultValue;
            Explanation = schema.Explanation;
            Phase = schema.Phase;
            Versions = schema.SupportedVersions;
        }

        /// <summary>
        /// Copy constructor: a detached snapshot of a setting, with its own value and configured
        /// state, the same definition and no owner.
        /// </summary>
        /// <param name="container">Unity container</param>
        /// <param name="source">The setting to copy</param>
        public SettingData(IUnityContainer container, SettingData source)
            : this(container, source.Schema, null, CreateSnapshotStore(source))
        {
            Tracer.TraceInformation(source.Schema.Name);
        }

        #endregion Constructors

        #region Public properties

        /// <summary>
        /// The definition of the setting in the catalogue.
        /// </summary>
        public SettingDefinition Schema { get; }

        /// <summary>
        /// The setting's display name.
        /// </summary>
        public string DisplayName
        {
            get { return PropertyBag.Get(() => DisplayName); }
            private set { PropertyBag.Set(() => DisplayName, value); }
        }

        /// <summary>
        /// The category of the setting.
        /// </summary>
        public string Category
        {
            get { return PropertyBag.Get(() => Category); }
            private set { PropertyBag.Set(() => Category, value); }
        }

        /// <summary>
        /// The value the setting has when it is not configured.
        /// </summary>
        public string DefaultValue
        {
            get { return PropertyBag.Get(() => DefaultValue); }
            private set { PropertyBag.Set(() => DefaultValue, value); }
        }

        /// <summary>
        /// The setting's explanation.
        /// </summary>
        public string Explanation
        {
            get { return PropertyBag.Get(() => Explanation); }
            private set { PropertyBag.Set(() => Explanation, value); }
        }

        /// <summary>
        /// The side of the policy the setting belongs to (computer or user).
        /// </summary>
        public Phase Phase
        {
            get { return PropertyBag.Get(() => Phase); }
            private set { PropertyBag.Set(() => Phase, value); }
        }

        /// <summary>
        /// The versions the setting applies to.
        /// </summary>
        public VersionToken Versions
        {
            get { return PropertyBag.Get(() => Versions); }
            private set { PropertyBag.Set(() => Versions, value); }
        }

        /// <summary>
        /// The configured value, else the default value. Setting it configures the setting.
        /// </summary>
        public string CurrentValue
        {
            get
            {
                // A null dictionary means the owner has no half for this phase yet, so the default
                // is shown.
                var settings = _store(false);
                string value;
                return settings != null && settings.TryGetValue(Schema.Name, out value) ? value : DefaultValue;
            }
            set
            {
                // Writing always configures the setting and may create the policy's missing half.
                // Both properties depend on the same key, so both are notified.
                _store(true)[Schema.Name] = value;
                OnPropertyChanged(() => CurrentValue);
                OnPropertyChanged(() => IsConfigured);
            }
        }

        /// <summary>
        /// Whether the setting is configured. Configuring it keeps the current (default) value;
        /// unconfiguring it removes its value.
        /// </summary>
        public bool IsConfigured
        {
            get
            {
                var settings = _store(false);
                return settings != null && settings.ContainsKey(Schema.Name);
            }
            set
            {
                // Returns early when nothing changes, so a configured value is not rewritten and
                // no notification is raised.
                if (value == IsConfigured)
                {
                    return;
                }

                if (value)
                {
                    // While unconfigured, CurrentValue reads the default, so configuring stores
                    // it: a default of "5" becomes the stored value "5".
                    _store(true)[Schema.Name] = CurrentValue;
                }
                else
                {
                    // Passes false, so unconfiguring never creates a missing policy half.
                    _store(false)?.Remove(Schema.Name);
                }

                OnPropertyChanged(() => IsConfigured);
                OnPropertyChanged(() => CurrentValue);
            }
        }

        #endregion Public properties

        #region Internal properties

        /// <summary>
        /// The policy or template the setting belongs to; null for a detached snapshot.
        /// </summary>
        internal ISettingsContainer Owner { get; }

        #endregion Internal properties

        #region Public methods

        /// <summary>
        /// Show the editor of this setting; when the user accepts, the editor has written the
        /// value back and the owner is saved (unless it is a wizard's copy).
        /// </summary>
        public void LaunchEditor()
        {
            Tracer.TraceInformation(Schema.Name);

            // Show returns whether the user accepted; when the user cancels, nothing is saved.
            if (Show(new Dialogs.ViewModels.SettingEditor(Container, this)))
            {
                SaveOwner();
            }
        }

        /// <summary>
        /// Remove the setting from its owner (unconfigure it) and save the owner
        /// (unless it is a wizard's copy).
        /// </summary>
        public void RemoveSetting()
        {
            Tracer.TraceInformation(Schema.Name);

            // If the setting was not configured, this raises no notification, but the owner is
            // saved anyway.
            IsConfigured = false;
            SaveOwner();
        }

        /// <summary>
        /// The form of the setting that the host gets.
        /// </summary>
        public ISetting ToSerializable()
        {
            Tracer.TraceInformation(Schema.Name);

            // PolicyOrTemplateName is null for a snapshot, which has no owner.
            return new GpTsSupport.Serializables.Setting
            {
                PolicyOrTemplateName = Owner?.DisplayName,
                SettingName = Schema.Name,
                DisplayName = DisplayName,
                Category = Category,
                Value = CurrentValue,
                DefaultValue = DefaultValue,
                IsUserSetting = Phase == Phase.User
            };
        }

        #endregion Public methods

        #region Private methods

        /// <summary>
        /// Save the owner of the setting: a live policy through PolicyData.SaveAll, a live
        /// template through its Commit. Wizard copies, new ones and snapshots are not saved here.
        /// </summary>
        private void SaveOwner()
        {
            var policy = Owner as PolicyData;
            // Wizard copies and new policies are saved by their Commit. A snapshot has no owner
            // and is not saved.
            if (policy != null && !policy.IsWizardCopy)
            {
                PolicyData.SaveAll(Container, MessageDialog, DialogHost);
                return;
            }

            var template = Owner as TemplateData;
            if (template != null && !template.IsWizardCopy)
            {
                template.Commit();
            }
        }

        /// <summary>
        /// A dictionary of its own for a snapshot, holding the source's value when it is configured.
        /// </summary>
        private static Func<bool, IDictionary<string, string>> CreateSnapshotStore(SettingData source)
        {
            // The source is read at copy time, before the snapshot's constructor body runs.
            var settings = new Dictionary<string, string>(StringComparer.Ordinal);
            if (source.IsConfigured)
            {
                settings[source.Schema.Name] = source.CurrentValue;
            }

            // The snapshot's dictionary is never null and serves reads and writes alike. Its
            // changes do not reach the source.
            return forWriting => settings;
        }

        #endregion Private methods
    }
}

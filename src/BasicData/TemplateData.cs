#region Using
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Obrotro.Console.CommonControls;
using Obrotro.GroupPolicy.DataModel;
using Obrotro.GroupPolicy.DataModel.Templates;
using Obrotro.GroupPolicy.GpTsSupport.Interfaces;
using Obrotro.GroupPolicy.ToStudioLib.Log;
using Unity;
#endregion

namespace Obrotro.GroupPolicy.ToStudioUI.BasicData
{
    /// <summary>
    /// A policy template: a named set of configured settings, kept by the
    /// TemplateManager. Built-in templates are read-only.
    /// </summary>
    public class TemplateData : ViewModelBase, ISettingsContainer
    {
        #region Fields

        /// <summary>
        /// Whether this is a new template, not yet added to the template folder.
        /// </summary>
        private readonly bool _isNew;

        /// <summary>
        /// Each SettingData is built on first use, not when the template is constructed.
        /// </summary>
        private readonly LazyCollectionWrapper<ObservableCollection<SettingData>, SettingData> _settings;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Constructor for a template, or for a copy of one made by GpfTemplate.BeginEdit:
        /// a preview (the wizard's) wraps such a copy, which Commit writes back.
        /// </summary>
        /// <param name="container">Unity container</param>
        /// <param name="gpf">The template, or a copy of one</param>
        /// <param name="isPreview">Whether this is a wizard's copy (an edit)</param>
        public TemplateData(IUnityContainer container, GpfTemplate gpf, bool isPreview)
            : base(container)
        {
            Tracer.TraceInformation(gpf.LocalizedName);

            GpfData = gpf;
            IsPreview = isPreview;
            DisplayName = gpf.LocalizedName;
            Description = gpf.Description;

            // One entry per catalogue definition, whether or not the template configures it. All
            // of them read and write GpfData.Settings.
            _settings = LazyCollectionWrapper.Create<ObservableCollection<SettingData>, SettingData>(
                SettingDefinition.All.Select(definition => new LazyLoad<SettingData>(() => CreateSetting(definition))));
        }

        /// <summary>
        /// Constructor for a new template made from another one: its settings and description,
        /// under a new name that no template has yet.
        /// </summary>
        /// <param name="container">Unity container</param>
        /// <param name="template">The template to start from</param>
        /// <param name="isPreview">Whether this is a wizard's copy</param>
        public TemplateData(IUnityContainer container, TemplateData template, bool isPreview)
            : this(container, CreateTemplate(GetNewName(null), template.Description, template.GpfData.Settings), isPreview)
        {
            // Passing null to GetNewName skips the preferred name, so the copy always gets a
            // default template name.
            Tracer.TraceInformation(template.DisplayName);
            // Set after the chained constructor has run. It sends Commit down the add path even
            // when isPreview is true.
            _isNew = true;
        }

        /// <summary>
        /// Constructor for a new template made from the configured settings of a policy,
        /// named after the policy unless a template has that name already.
        /// </summary>
        /// <param name="container">Unity container</param>
        /// <param name="policy">The policy to start from</param>
        public TemplateData(IUnityContainer container, PolicyData policy)
            : this(container,
                CreateTemplate(GetNewName(policy.DisplayName), policy.Description,
                    policy.Settings.Where(s => s.IsConfigured).ToDictionary(s => s.Schema.Name, s => s.CurrentValue)),
                true)
        {
            // Only configured settings are copied, keyed by schema name. ToDictionary throws if
            // two configured settings share a name. The result is always both a preview and new.
            Tracer.TraceInformation(policy.DisplayName);
            _isNew = true;
        }

        #endregion Constructors

        #region Public properties

        /// <summary>
        /// The template's name.
        /// </summary>
        public string DisplayName
        {
            get { return PropertyBag.Get(() => DisplayName); }
            set { PropertyBag.Set(() => DisplayName, value); }
        }

        /// <summary>
        /// The template's description.
        /// </summary>
        public string Description
        {
            get { return PropertyBag.Get(() => Description); }
            set { PropertyBag.Set(() => Description, value); }
        }

        /// <summary>
        /// Whether the template is built in, hence read-only.
        /// </summary>
        public bool IsReadOnly => GpfData.IsBuiltIn;

        /// <summary>
        /// The template itself (or the copy being edited).
        /// </summary>
        public GpfTemplate GpfData
        {
            get { return PropertyBag.Get(() => GpfData); }
            private set { PropertyBag.Set(() => GpfData, value); }
        }

        /// <summary>
        /// A setting for each setting of the catalogue, backed by the template's settings.
        /// </summary>
        public ObservableCollection<SettingData> Settings => _settings;

        #endregion Public properties

        #region Internal properties

        /// <summary>
        /// Whether this is a wizard's copy (a preview) or a new template: its settings are
        /// saved by Commit only.
        /// </summary>
        internal bool IsWizardCopy => IsPreview || _isNew;

        #endregion Internal properties

        #region Private properties

        /// <summary>
        /// Whether this is a wizard's copy.
        /// </summary>
        private bool IsPreview { get; }

        #endregion Private properties

        #region Public methods

        /// <summary>
        /// The templates: one for each template of the TemplateManager (built-in ones included).
        /// </summary>
        /// <param name="container">Unity container</param>
        /// <param name="scope">The policies' scope (not needed for templates)</param>
        /// <param name="isPreview">Whether the templates are previews (wizard's copies)</param>
        public static IEnumerable<TemplateData> GetTemplates(IUnityContainer container, SuperScope scope, bool isPreview)
        {
            Tracer.TraceInformation();

            // ToList builds the wrappers once, so enumerating the result twice yields the same
            // instances.
            return TemplateManager.LoadTemplates().Templates
                .Select(gpf => new TemplateData(container, gpf, isPreview))
                .ToList();
        }

        /// <summary>
        /// Save the template: a new one is added to the template folder, an edited copy is
        /// written back into its template, a template of the folder is saved again.
        /// </summary>
        public void Commit()
        {
            Tracer.TraceInformation(DisplayName);

            // Name and description go into GpfData before either branch, so both save paths store
            // the edited text.
            GpfData.LocalizedName = DisplayName;
            GpfData.Description = Description;

            if (IsPreview && !_isNew)
            {
                // A copy made by BeginEdit: written back into its template (and its file).
                GpfData.Commit();
                return;
            }

            // Reached by new templates and by templates that are not an edit copy. The list is
            // loaded from the folder again on each call.
            var manager = TemplateManager.LoadTemplates();
            manager.Add(GpfData);
            manager.Save();
        }

        /// <summary>
        /// Delete the template from the template folder.
        /// </summary>
        public void Delete()
        {
            Tracer.TraceInformation(DisplayName);

            var manager = TemplateManager.LoadTemplates();
            manager.Remove(GpfData);
            manager.Save();
        }

        /// <summary>
        /// The form of the template that the host gets.
        /// </summary>
        public IPolilate ToSerializable()
        {
            Tracer.TraceInformation(DisplayName);

            return new GpTsSupport.Serializables.Polilate
            {
                TemplateName = DisplayName,
                Description = Description,
                IsReadOnly = IsReadOnly
            };
        }

        #endregion Public methods

        #region Private methods

        private SettingData CreateSetting(SettingDefinition definition)
        {
            // The lambda ignores forWriting and reads GpfData on each call, so reads and writes go
            // to the same settings.
            return new SettingData(Container, definition, this, forWriting => GpfData.Settings);
        }

        /// <summary>
        /// A new template with a name, a description and configured settings.
        /// </summary>
        private static GpfTemplate CreateTemplate(string name, string description, IEnumerable<KeyValuePair<string, string>> settings)
        {
            // Entries are copied into the new template's own Settings, so it keeps no reference to
            // the source collection.
            var gpf = new GpfTemplate(name) { Description = description };
            foreach (var setting in settings)
            {
                gpf.Settings[setting.Key] = setting.Value;
            }

            return gpf;
        }

        /// <summary>
        /// The preferred name when no template has it yet, else the first default template name
        /// that no template has.
        /// </summary>
        private static string GetNewName(string preferredName)
        {
            // Names compare ignoring case, so a preferred name that differs from a used one only
            // in case counts as taken.
            var usedNames = TemplateManager.LoadTemplates().Templates.Select(t => t.LocalizedName).ToList();
            Func<string, bool> isFree = name => !usedNames.Contains(name, StringComparer.OrdinalIgnoreCase);

            if (!string.IsNullOrEmpty(preferredName) && isFree(preferredName))
            {
                return preferredName;
            }

            // With n templates, indexes 1 to n+1 give one more candidate than there are names in
            // use.
            return Enumerable.Range(1, usedNames.Count + 1)
                .Select(i => Properties.NewTemplateWizard.DefaultTemplateName(i))
                .First(isFree);
        }

        #endregion Private methods
    }
}

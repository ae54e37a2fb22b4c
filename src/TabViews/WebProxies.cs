using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Unity;
using Obrotro.Console.CommonControls;
using Obrotro.Console.CommonControls.Wizard;
using Obrotro.GroupPolicy.DataModel.Templates;
using Obrotro.GroupPolicy.GpmcSnapin.Controls;
using Obrotro.GroupPolicy.GpmcSnapin.ViewModel;
using Obrotro.GroupPolicy.GpTsSupport.Serializables;
using Obrotro.GroupPolicy.GpTsSupport.Interfaces;
using Obrotro.GroupPolicy.ToStudioLib.Log;
using Obrotro.GroupPolicy.ToStudioUI.Wizards.CreateTemplate.ViewModels;
using Obrotro.GroupPolicy.ToStudioUI.Dialogs.ViewModels;
using Obrotro.GroupPolicy.ToStudioUI.BasicData;
using ToStudioStartPage = Obrotro.GroupPolicy.ToStudioUI.Wizards.CreatePolicy.ViewModels.StartPage;
using ToStudioPoliciesView = Obrotro.GroupPolicy.ToStudioUI.TabViews.ViewModels.PoliciesView;
using ToStudioProperties = Obrotro.GroupPolicy.ToStudioUI.Properties;

namespace Obrotro.GroupPolicy.ToStudioUI.TabViews
{
    /// <summary>
    /// Exposes policy, template, modeling and comparison operations to the host. Items are always
    /// looked up by display name, and the first match wins. Most calls fetch the current list again
    /// instead of caching it. A missing item gives false or null rather than an exception, except
    /// where noted.
    /// </summary>
    public class WebProxies
    {
        #region object variables
        /// <summary>
        /// This is the top level Unity container; we create child containers as needed.
        /// We do not dispose of this container because it continues to be referenced
        /// after this contructor is called.
        /// </summary>
        private readonly IUnityContainer _unityContainer;

        /// <summary>
        /// The view model of the parent window; we use it as the parent of
        /// anything that needs a parent.
        /// </summary>
        private readonly ViewModelBase _viewModelBase;

        /// <summary>
        /// A superscope instance that we reuse instead of creating a new superscope instance
        /// every time we need access to the policies or templates.
        /// </summary>
        private readonly SuperScope _proxyScope;

        /// <summary>
        /// An instance of a modeling view model that we reuse instead of creating a new
        /// modeling view model instance every time we need to access modeling reports.
        /// </summary>
        private ModelingListViewModel _modelingModel;

        /// <summary>
        /// The list of settings containers that we compare; needed just so that we can keep
        /// it from one invocation of the compare wizard to the next.
        /// </summary>
        private List<ISettingsContainer> _compareTargets;

        /// <summary>
        /// Whether we include defaults on the next comparison.
        /// </summary>
        private bool _compareDefaults;
        #endregion

        #region constructor
        /// <summary>
        /// Obtain a reference to the Unity container and to the objects that we
        /// need to do our job.
        /// </summary>
        /// <param name="container">The Unity container from the host UI.</param>
        /// <param name="studioContext">The shared context object for this function.</param>
        public WebProxies(
            IUnityContainer container,
            IDictionary<string, object> studioContext)
        {
            Tracer.TraceInformation();

            // The container is kept for the life of this object. Every lookup and wizard below
            // resolves through it.
            _unityContainer = container;
            _proxyScope = new SuperScope(_unityContainer);
            // The context must hold a "ViewModelBase" entry of that type. Otherwise the indexer or
            // the cast throws, and no instance is created.
            _viewModelBase = (ViewModelBase) studioContext["ViewModelBase"];

            // The first comparison wizard starts with no targets and without defaults. Later runs
            // start from the previous selection.
            _compareDefaults = false;
            _compareTargets = new List<ISettingsContainer>();
        }
        #endregion

        #region policy functions

        /// <summary>
        /// Get all of the policies currently defined. Note that these include both 
        /// member policies and object policies, because we do not need to distinguish
        /// the two in this interface.
        /// </summary>
        /// <returns>An enumerable list of all policies; empty if there is none.</returns>
        public IEnumerable<IPolicy> ReadPolicies()
        {
            Tracer.TraceInformation();

            // We need to reload the current set of policies because this function
            // may be called after another function has changed the policy list.
            // This may seem a bit wasteful, since sometimes the list is already
            // loaded, but it is the only way in which we can ensure that the list
            // is up-to-date when it is needed.
            _unityContainer.Resolve<SuperScope>().Reload();

            // ToArray takes a snapshot, so later changes to the policy list do not show up in the
            // returned sequence.
            return (PolicyData.GetPolicies(_unityContainer)
                .Select(p => p.ToSerializable()))
                .ToArray()
                ;
        }

        /// <summary>
        /// Get all of the settings currently configured for a policy.
        /// </summary>
        /// <param name="id">The identifier of the policy.</param>
        /// <returns>The configured settings; empty if there are none.</returns>
        public IEnumerable<ISetting> ReadSettings(IPolicyId id)
        {
            Tracer.TraceInformation();

            // If no policy has this name, the null-conditional chain yields null, not an empty
            // sequence. Callers must handle both. Only configured settings are returned.
            return PolicyData.GetPolicies(_unityContainer)
                ?.FirstOrDefault(p => p.DisplayName == id?.PolicyName)
                ?.Settings
                .Where(s => s.IsConfigured)
                .Select(s => s.ToSerializable())
                ;
        }

        /// <summary>
        /// Get all of the filters currently applied to a policy.
        /// </summary>
        /// <param name="id">The identifier of the policy.</param>
        /// <returns>The filters applied to this policy.</returns>
        public IEnumerable<IFilter> ReadFilters(IPolicyId id)
        {
            Tracer.TraceInformation();

            // As with ReadSettings, an unknown policy gives null. Filters that are not configured
            // are left out.
            return PolicyData.GetPolicies(_unityContainer)
                ?.FirstOrDefault(p => p.DisplayName == id?.PolicyName)
                ?.AllFilters
                .Values
                .Where(f => f.IsConfigured)
                .Select(f => f.ToSerializable());
        }

        /// <summary>
        /// Start the Create Policy wizard.
        /// </summary>
        /// <returns>true if a new policy is created; false if not.</returns>
        public bool CreatePolicy()
        {
            Tracer.TraceInformation();

            // The explicit null template starts the wizard from scratch. The cast picks the
            // constructor overload that takes a TemplateData.
            var viewModel = new ToStudioStartPage(_unityContainer, (TemplateData)null);
            return _viewModelBase.Show(viewModel);
        }

        /// <summary>
        /// Delete a policy and reprioritize all remaining policies.
        /// </summary>
        /// <param name="id">The policy to delete.</param>
        /// <returns>true if the policy is deleted; false if not.</returns>
        public bool DeletePolicy(IPolicyId id)
        {
            Tracer.TraceInformation();

            string name = id?.PolicyName;
            // A null id or an empty name returns false without asking the user anything.
            if (string.IsNullOrEmpty(name))
            {
                Tracer.TraceExit();
                return false;
            }

            Tracer.TraceInformation(name);

            // The user is asked before the policy is even looked up. So a confirmed delete can
            // still return false if the policy has gone in the meantime.
            if (!_viewModelBase.ShowQuestionMessage(
                ToStudioProperties.PoliciesView.DeletePolicyQuestion(name)))
            {
                Tracer.TraceExit();
                return false;
            }

            var policies = PolicyData.GetPolicies(_unityContainer);
            var policy = policies?.FirstOrDefault(p => p.DisplayName == name);
            if (policy == null)
            {
                Tracer.TraceExit();
                return false;
            }

            // This closes the gap in priorities by giving each policy below the deleted one the
            // priority of the policy above it. The loop must run from the bottom up, so that each
            // Priority is read before it is overwritten. Example: there are four policies with
            // priorities 1, 2, 3 and 4, and the one at index 1 is deleted. Index 3 takes 3, then
            // index 2 takes 2, which leaves 1, 2, 3 once index 1 is removed. A top-down pass would
            // copy 2 into both.
            for (int index = policies.Count - 1; index > policies.IndexOf(policy); index--)
            {
                policies[index].Prioritize(policies[index - 1].Priority);
            }

            // The delete comes after the shift, while the policy is still in the list that the
            // loop indexes into.
            policy.Delete();
            return true;
        }

        /// <summary>
        /// Update an existing policy. 
        /// </summary>
        /// <param name="id">The existing policy.</param>
        /// <returns>true if the policy is updated; false if not.</returns>
        public bool UpdatePolicy(IPolicyId id)
        {
            Tracer.TraceInformation();

            var policyData = PolicyData.GetPolicies(_unityContainer)
                ?.FirstOrDefault(p => p.DisplayName == id?.PolicyName);

            // BeginEdit is called only when the policy exists. An unknown name returns false
            // without opening the wizard.
            return policyData != null &&
                _viewModelBase.Show(
                    new ToStudioStartPage(_unityContainer, policyData.BeginEdit()));
        }

        /// <summary>
        /// Enables or disables a policy. 
        /// </summary>
        /// <param name="id">The policy to enable or disable.</param>
        /// <returns>true if the work was done; false if not.</returns>
        private bool EnablePolicy(IPolicyId id, bool bEnable)
        {
            // This shared body serves EnablePolicy and DisablePolicy. The result is false only
            // when the policy is not found.
            Tracer.TraceInformation($"{bEnable}");

            var policyData = PolicyData.GetPolicies(_unityContainer)
                ?.FirstOrDefault(p => p.DisplayName == id?.PolicyName);
            if (policyData == null)
            {
                Tracer.TraceExit();
                return false;
            }

            policyData.Enable(bEnable);

            return true;
        }

        /// <summary>
        /// Enable a policy. 
        /// </summary>
        /// <param name="id">The policy to enable.</param>
        /// <returns>true if the work was done; false if not.</returns>
        public bool EnablePolicy(IPolicyId id)
        {
            return EnablePolicy(id, true);
        }

        /// <summary>
        /// Disable a policy. 
        /// </summary>
        /// <param name="id">The policy to disable.</param>
        /// <returns>true if the work was done; false if not.</returns>
        public bool DisablePolicy(IPolicyId id)
        {
            return EnablePolicy(id, false);
        }

        /// <summary>
        /// This moves a policy one step up or down and saves all policies only if the move actually
        /// happened. A lookup miss or a refused move saves nothing and returns false.
        /// </summary>
        private bool ReprioritizePolicy(IPolicyId id, bool goHigher)
        {
            var policies = PolicyData.GetPolicies(_unityContainer);
            var policy = policies?.FirstOrDefault(p => p.DisplayName == id?.PolicyName);

            bool result = policy != null && ToStudioPoliciesView.ReprioritizePolicy(policies, policy, goHigher);
            if (result)
                PolicyData.SaveAll(_unityContainer);
            Tracer.TraceInformation($"{goHigher} {result}");
            return result;
        }

        /// <summary>
        /// Raise the priority of a policy. 
        /// </summary>
        /// <param name="id">The policy whose priority will be higher.</param>
        /// <returns>true if the work was done; false if not.</returns>
        public bool RaisePriority(IPolicyId id)
        {
            return ReprioritizePolicy(id, true);
        }

        /// <summary>
        /// Lower the priority of a policy. 
        /// </summary>
        /// <param name="id">The policy whose priority will be lower.</param>
        /// <returns>true if the work was done; false if not.</returns>
        public bool LowerPriority(IPolicyId id)
        {
            return ReprioritizePolicy(id, false);
        }

        /// <summary>
        /// Save a policy as a template.
        /// </summary>
        /// <param name="id">The policy to save as a template.</param>
        /// <returns>true if the template is stored; false if not.</returns>
        public bool SaveAsTemplate(IPolicyId id)
        {
            Tracer.TraceInformation();

            var policyData = PolicyData.GetPolicies(_unityContainer)
                ?.FirstOrDefault(p => p.DisplayName == id?.PolicyName);

            // No wizard is shown for an unknown policy.
            return policyData != null &&
                _viewModelBase.Show(
                    new Wizards.CreateTemplate.ViewModels.StartPage(_unityContainer, policyData));
        }
        #endregion

        #region policy setting functions

        /// <summary>
        /// Given the identifier of a setting, find the setting and return its data object.
        /// </summary>
        /// <param name="id">The object that represents the setting.</param>
        /// <param name="isPolicy">Whether the identifier is of a policy or not.</param>
        /// <returns>The object that represents the setting.</returns>
        private SettingData RetrieveSetting(ISettingId id, bool isPolicy)
        {
            // Policies are matched on PolicyOrTemplateName. Templates are matched on the same name
            // but only among those that are not read-only. So a setting of a read-only template is
            // never found, and UpdateSetting and DeleteSetting return false for it.
            Tracer.TraceInformation($"{isPolicy}");

            SettingData setting = null;
            if (isPolicy)
            {
                var policyData = PolicyData.GetPolicies(_unityContainer)
                    ?.FirstOrDefault(p => p.DisplayName == id?.PolicyOrTemplateName);
                if (policyData != null)
                {
                    setting = policyData.Settings
                        .FirstOrDefault(s => s.Schema.Name == id.SettingName)
                        ;
                }
            }
            else
            {
                var template = TemplateData.GetTemplates(_unityContainer, _proxyScope, false)
                    ?.FirstOrDefault(p => !p.IsReadOnly && p.DisplayName == id?.PolicyOrTemplateName);
                if (template != null)
                {
                    setting = template.Settings
                        .FirstOrDefault(s => s.Schema.Name == id.SettingName)
                        ;
                }
            }

            return setting;
        }

        /// <summary>
        /// Updates the value of a policy or template setting.
        /// </summary>
        /// <param name="id">The identifier of the setting.</param>
        /// <param name="isPolicy">Whether the identifier is of a policy or not.</param>
        /// <returns>True if successfull, fale otherwise.</returns>
        public bool UpdateSetting(ISettingId id, bool isPolicy)
        {
            Tracer.TraceInformation();

            // The editor is launched only when the setting resolves. The return value reports
            // whether it was found, not whether the user changed anything.
            SettingData setting = RetrieveSetting(id, isPolicy);
            setting?.LaunchEditor();
            return setting != null;
        }

        /// <summary>
        /// Removes a policy or template setting.
        /// </summary>
        /// <param name="id">The identifier of the setting.</param>
        /// <param name="isPolicy">Whether the identifier is of a policy or not.</param>
        /// <returns>True if successfull, fale otherwise.</returns>
        public bool DeleteSetting(ISettingId id, bool isPolicy)
        {
            Tracer.TraceInformation();

            SettingData setting = RetrieveSetting(id, isPolicy);
            // Whether the setting was found decides the result, as in UpdateSetting.
            setting?.RemoveSetting();
            return setting != null;
        }
        #endregion

        #region policy filter functions

        /// <summary>
        /// Find a policy filter given its identifier.
        /// </summary>
        /// <param name="id">The identifier of the filter.</param>
        /// <returns>The found filter or null if it is not found.</returns>
        private FilterSchema RetrieveFilter(IFilterId id)
        {
            Tracer.TraceInformation();

            // A missing policy gives null. The filter is picked by schema name from all filters,
            // including ones that are not configured, so unconfigured filters can be edited or
            // removed too.
            return PolicyData.GetPolicies(_unityContainer)
                ?.FirstOrDefault(p => p.DisplayName == id?.PolicyName)
                ?.AllFilters
                .Values
                .FirstOrDefault(f => f.Schema.Name == id.FilterName);
        }

        /// <summary>
        /// Updates a policy filter.
        /// </summary>
        /// <param name="id">The identifier of the filter.</param>
        /// <returns>True if successfull, fale otherwise.</returns>
        public bool UpdateFilter(IFilterId id)
        {
            Tracer.TraceInformation();

            FilterSchema filter = RetrieveFilter(id);
            filter?.ShowEditor();
            return filter != null;
        }

        /// <summary>
        /// Removes a policy filter.
        /// </summary>
        /// <param name="id">The identifier of the filter.</param>
        /// <returns>True if successfull, fale otherwise.</returns>
		public bool RemoveFilter(IFilterId id)
		{
            Tracer.TraceInformation();

            FilterSchema filter = RetrieveFilter(id);
            filter?.RemoveFilter();
            return filter != null;
        }
        #endregion

        #region template functions

        /// <summary>
		/// Get all of the templates currently defined.
		/// </summary>
		/// <returns>A enumerable list of all templates; empty if there is none.</returns>
		public IEnumerable<IPolilate> ReadTemplates()
		{
            Tracer.TraceInformation();

            // Unlike the lookups used for settings, this list includes read-only templates.
            return TemplateData.GetTemplates(_unityContainer, _proxyScope, false)
                .Select(p => p.ToSerializable())
                .ToArray();
        }

        /// <summary>
		/// Import a template from a file.
		/// </summary>
		/// <returns>true if the template is available; false if not.</returns>
		public bool ImportTemplate()
        {
            Tracer.TraceInformation();

            // The template store is saved only after a successful import. A cancelled or failed
            // import leaves it untouched.
            if (_unityContainer.Resolve<TemplateTasks>().ImportTemplate())
            {
                Tracer.TraceExit();

                // Save the newly imported template file
                TemplateManager.LoadTemplates().Save();
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Given the identifier of a template, find the template and return its data object.
        /// </summary>
        /// <param name="id">The object that represents the template.</param>
        /// <returns>The object that represents the template.</returns>
        private TemplateData FindTemplate(IPolilateId id)
        {
            Tracer.TraceInformation();

            // This matches read-only templates as well, and returns null when the name is unknown.
            return TemplateData.GetTemplates(_unityContainer, _proxyScope, false).FirstOrDefault(p => p.DisplayName == id.TemplateName);
        }

        /// <summary>
        /// Export a template to a file.
        /// </summary>
        /// <param name="id">The template to export.</param>
        /// <returns>true if the template is stored; false if not.</returns>
        public bool ExportTemplate(IPolilateId id)
        {
            Tracer.TraceInformation();

            var template = FindTemplate(id);
            if(template == null)
            {
                Tracer.TraceExit();
                return false;
            }

            _unityContainer.Resolve<TemplateTasks>().ExportTemplate(template.GpfData);

            return true;
        }

        /// <summary>
        /// Delete a template.
        /// </summary>
        /// <param name="id">The template to delete.</param>
        /// <returns>true if the template is deleted; false if not.</returns>
        public bool DeleteTemplate(IPolilateId id)
        {
            Tracer.TraceInformation();

            var template = FindTemplate(id);
            if (template == null)
            {
                Tracer.TraceExit();
                return false;
            }

            // Unlike DeletePolicy, the lookup happens before the question. An unknown template
            // returns false without asking the user.
            if (!_viewModelBase.ShowQuestionMessage(
                ToStudioProperties.TemplatesView.DeleteTemplateQuestion(template.DisplayName)))
            {
                Tracer.TraceExit();
                return false;
            }

            template.Delete();
            return true;
        }

        /// <summary>
        /// Create a policy from a template.
        /// </summary>
        /// <param name="id">The template from which to create the policy.</param>
        /// <returns>true if the policy is available; false if not.</returns>
        public bool CreatePolicy(IPolilateId id)
        {
            Tracer.TraceInformation();

            var template = FindTemplate(id);
            // The template may be null here. The wizard then gets the same null argument that
            // CreatePolicy() passes.
            var viewModel = new ToStudioStartPage(_unityContainer, template);
            return _viewModelBase.Show(viewModel);
        }

        /// <summary>
        /// Create a policy template.
        /// </summary>
        /// <param name="id">The template from which to create the template.</param>
        /// <returns>true if the template is stored; false if not.</returns>
        public bool CreateTemplate(IPolilateId id)
        {
            Tracer.TraceInformation();

            var template = FindTemplate(id);
            // The final argument is false here and true in UpdateTemplate. That is the only
            // difference between the two wizard launches.
            var viewModel = new Wizards.CreateTemplate.ViewModels.StartPage(
                _unityContainer, template, false);
            return _viewModelBase.Show(viewModel);
        }

        /// <summary>
        /// Update an existing policy template. 
        /// </summary>
        /// <param name="id">The existing policy template.</param>
        /// <returns>true if the template is updated; false if not.</returns>
        public bool UpdateTemplate(IPolilateId id)
        {
            Tracer.TraceInformation();

            var templateData = FindTemplate(id);
            var viewModel = new Wizards.CreateTemplate.ViewModels.StartPage(
                _unityContainer, templateData, true);
            return _viewModelBase.Show(viewModel);
        }

        /// <summary>
        /// Get all of the settings currently configured for a template.
        /// </summary>
        /// <param name="id">The identifier of the template.</param>
        /// <returns>The configured settings; empty if there are none.</returns>
        public IEnumerable<ISetting> ReadSettings(IPolilateId id)
        {
            Tracer.TraceInformation();

            var template = FindTemplate(id);
            if (template == null)
            {
                // An unknown template gives null, not an empty sequence.
                return null;
            }

            return template.Settings
                .Where(s => s.IsConfigured)
                .Select(s => s.ToSerializable())
                ;
        }
        #endregion

        #region modeling functions

        /// <summary>
        /// Gets the modeling view model, creating it on first use.
        /// </summary>
        private ModelingListViewModel ModelingModel => _modelingModel ?? (_modelingModel = GetModelingModel());

        private ModelingListViewModel GetModelingModel()
        {
            Tracer.TraceInformation();

            // A child container is used so that the "hostContext" registration stays out of the
            // top-level container. The top-level container must provide a string named
            // "ControllerAddress".
            var container = _unityContainer.CreateChildContainer();
            var hostContext = new Dictionary<string, object>
            {
                { "ControllerAddress", container.Resolve<string>("ControllerAddress") },
            };
            container.RegisterInstance("hostContext", (IDictionary<string, object>)hostContext);
            return container.Resolve<ModelingListViewModel>();
        }

        /// <summary>
        /// Launch a modeling wizard.
        /// </summary>
        /// <returns>The selected report after the wizard's run; null if the wizard was cancelled or none is selected.</returns>
        public IModelingReport StartModeling()
        {
            Tracer.TraceInformation();

            if (!ModelingModel.DisplayModelingWizard())
            {
                Tracer.TraceExit();
                return null;
            }

            var report = ModelingModel.SelectedReport;
            // ReportTime is formatted with the current UI culture. IsSameReport formats the same
            // way, so this text, not the raw value, is what later identifies the report. A change
            // of UI culture between calls would stop the match.
            return report == null ? null : new ModelingReport()
            {
                Name = report.Name,
                User = report.User,
                Computer = report.Computer,
                ReportTime = report.LastRefreshed.ToString(CultureInfo.CurrentUICulture),
            };
        }

        /// <summary>
        /// Compare a string to another string.
        /// </summary>
        /// <param name="x">The first string; can be null.</param>
        /// <param name="y">The second string; can be null.</param>
        /// <returns>true if they are equal; false if not.</returns>
        private bool IsSameString(string x, string y)
        {
            Tracer.TraceInformation($"{x} {y}");

            // Null and empty are treated as the same value. For example, "" compared with null
            // gives true.
            return (string.IsNullOrEmpty(x) ? null : x) ==
                (string.IsNullOrEmpty(y) ? null : y);
        }

        /// <summary>
        /// Compare a modeling view model to a modeling report.
        /// </summary>
        /// <param name="x">The modeling view model to compare.</param>
        /// <param name="y">The modeling report to compare.</param>
        /// <returns>true if they are equal</returns>
        private bool IsSameReport(ModelingItemViewModel x, IModelingReport y)
        {
            Tracer.TraceInformation();

            // Two reports with the same name, user, computer and formatted time cannot be told
            // apart. The first one in the list is then used.
            return x.LastRefreshed.ToString(CultureInfo.CurrentUICulture) == y.ReportTime &&
                IsSameString(x.Name, y.Name) &&
                IsSameString(x.Computer, y.Computer) &&
                IsSameString(x.User, y.User);
        }

        /// <summary>
        /// Delete a modeling report.
        /// </summary>
        /// <param name="report">The report to delete.</param>
        /// <returns>Whether it was found and deleted.</returns>
        public bool DeleteModelingReport(IModelingReport report)
        {
            Tracer.TraceInformation();

            var item = ModelingModel.ModelingReports.FirstOrDefault(r => IsSameReport(r, report));
            if (item == null)
            {
                Tracer.TraceExit();
                return false;
            }

            // This only removes the report from the view model's collection.
            ModelingModel.ModelingReports.Remove(item);
            return true;
        }

        /// <summary>
        /// Display a modeling report.
        /// </summary>
        /// <param name="report">The report to display.</param>
        /// <returns>Whether it was found and displayed.</returns>
        public bool DisplayModelingReport(IModelingReport report)
        {
            Tracer.TraceInformation();

            var item = ModelingModel.ModelingReports.FirstOrDefault(r => IsSameReport(r, report));
            if (item == null)
            {
                Tracer.TraceExit();
                return false;
            }

            new ModelingPopup(item.Modeling, _unityContainer).Show();
            return true;
        }
        #endregion

        #region comparison functions


        public IComparisonReport StartComparison()
        {
            Tracer.TraceInformation();

            // The wizard is seeded with the previous targets and defaults flag. These are replaced
            // only after a confirmed run with at least one target, so a cancelled run keeps the
            // old selection.
            var viewModel = new ComparisonColumnPicker(_unityContainer, _compareTargets, _compareDefaults);
            if (!_viewModelBase.Show(viewModel) || !viewModel.Targets.Any())
            {
                Tracer.TraceExit();
                return null;
            }

            _compareTargets = new List<ISettingsContainer>(viewModel.Targets);
            _compareDefaults = viewModel.ShowDefaults;
            int count = _compareTargets.Count;
            Tracer.TraceInformation($"{_compareDefaults} {count}");

            // Rows come from the first target's settings only. A setting that exists only in a
            // later target has no row, and its value is dropped at the lookup below.
            var singleSettings = _compareTargets.First().Settings.OrderBy(s => s.Category).ThenBy(s => s.DisplayName);

            var rows = singleSettings.Select(s => new ComparisonRow()
                {
                    SettingName = s.DisplayName,
                    IsSetting = true,
                    Category = s.Category,
                    DefaultValue = s.DefaultValue,
                    Values = new string[count],
                    IsInUse = new bool[count],
                })
                .ToList();

            // index is the target's position. Values[index] and IsInUse[index] line up with the
            // target names in the report. A setting not configured in a target leaves a null value
            // and false there.
            int index = 0;
            foreach (var target in _compareTargets)
            {
                foreach (var singleSetting in target.Settings.Where(s => s.IsConfigured).ToList())
                {
                    // Rows are matched by display name. If two settings share a display name, both
                    // write into the first row.
                    var row = rows.FirstOrDefault(s => s.SettingName == singleSetting.DisplayName);
                    if (row != null)
                    {
                        row.IsInUse[index] = true;
                        row.Values[index] = singleSetting.CurrentValue;
                    }
                }
                index++;
            }

            // Distinct keeps first-seen order, so categories come out in the same sorted order as
            // singleSettings.
            var categories = singleSettings.Select(s => s.Category).Distinct().ToArray();
            var output = new List<IComparisonRow>();
            foreach (var cat in categories)
            {
                var categoryRows = rows.Where(s => s.Category == cat).OrderBy(s => s.SettingName);
                // A null entry counts as a value. So {"1", null} has two distinct values and marks
                // the category as different, while {"1", "1"} does not. Default values play no
                // part in this test.
                bool isDifferent = categoryRows.Any(s => s.Values.Distinct().Count() > 1);
                // Each category gets a header row that carries the difference flag, followed by
                // its setting rows sorted by name.
                output.Add(new ComparisonRow() { SettingName = cat, IsDifferent = isDifferent, IsSetting = false });
                output.AddRange(categoryRows);
            }

            var report = new ComparisonReport() { IncludeDefaults = _compareDefaults, Rows = output.ToArray() };
            var targets = _compareTargets.Select(t => t.DisplayName).ToList();
            if (_compareDefaults)
            {
                // With defaults included, the header list gets an extra first column. Targets then
                // has one more entry than each row's Values array.
                targets.Insert(0, ToStudioProperties.ComparisonView.DefaultsHeader);
            }
            report.Targets = targets.ToArray();
            return report;
        }
        #endregion
    }
}

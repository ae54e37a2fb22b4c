/*
 * Wizard page view model for choosing a policy's settings, either by editing them directly or by
 * taking those of the template chosen on the start page. Construction reads the policy and
 * template from StartPage in the shared container and builds an editable settings view. When a
 * template exists, it also builds a read-only view filled from that template's settings. The Next
 * button state is computed once during construction. It is recomputed whenever the editable view's
 * selection count text or the UseTemplate choice changes.
 */
using System.Linq;
using Obrotro.Console.CommonControls.LocalizationHelpers;
using Obrotro.Console.CommonControls.Wizard;
using Obrotro.GroupPolicy.ToStudioLib;
using Obrotro.GroupPolicy.ToStudioLib.Log;
using Obrotro.GroupPolicy.ToStudioUI.BasicData;
using Obrotro.GroupPolicy.ToStudioUI.Controls.ViewModels;
using Obrotro.GroupPolicy.ToStudioUI.Properties;
using SettingsView = Obrotro.GroupPolicy.ToStudioUI.Controls.ViewModels.SettingsView;
using Unity;

namespace Obrotro.GroupPolicy.ToStudioUI.Wizards.CreatePolicy.ViewModels
{
    public class SelectSettings : PageBaseViewModel
    {
        public SelectSettings(IUnityContainer container) : base(container)
        {
            Tracer.TraceInformation("Wizards.CreatePolicy.ViewModels.SelectSettings.cs-16");
            Container.RegisterInstance(this);

            var startPage = container.Resolve<StartPage>();
            var currentPolicy = startPage.CurrentPolicy;
            var currentTemplate = startPage.CurrentTemplate;
            // The option to switch between template and editable settings is shown only when a
            // template was supplied.
            ShowOptions = currentTemplate != null;

            EditableSettings = new SettingsView(container, true, true) { CurrentPolicy = currentPolicy };
            EditableSettings.SetEditable(true);

            if (currentTemplate != null)
            {
                Tracer.TraceInformation("Wizards.CreatePolicy.ViewModels.SelectSettings.cs-29");

                // This class sets TemplateSettings and UseTemplate to true only in this block.
                // UpdateDisabledStateOfNextButton reads TemplateSettings only while UseTemplate is
                // true.
                TemplateSettings = new SettingsView(container, false, false)
                {
                    ShowSelected = true,
                    CurrentTemplate = currentTemplate,
                    ShowHeader = true
                };

                // Each template setting is wrapped in a new SettingData bound to this container.
                // The query is deferred and runs when InitializeSettings enumerates it.
                var templateSettings = currentTemplate.Settings.Select(s => new SettingData(Container, s));
                
                TemplateSettings.InitializeSettings(templateSettings, currentTemplate.DisplayName);

                UseTemplate = true;
            }

            // Computed once here so the button matches the initial state before any watched
            // property changes.
            UpdateDisabledStateOfNextButton();
            // A change in the selection count text is the signal that the editable selection
            // changed and Next must be re-evaluated.
            RegisterOnPropertyChangedHandler(() => EditableSettings.SelectedCountText, UpdateDisabledStateOfNextButton);
            RegisterOnPropertyChangedHandler(() => UseTemplate, UpdateDisabledStateOfNextButton);            
        }

        private void UpdateDisabledStateOfNextButton()
        {
            // Next is enabled only when the active source, either template or editable, has at
            // least one configured setting.
            IsNextEnabled = UseTemplate ? TemplateSettings.IsAtLeastOneSettingConfigured() : EditableSettings.IsAtLeastOneSettingConfigured();
        }

        public override void LoadPageData()
        {
            Tracer.TraceInformation("Wizards.CreatePolicy.ViewModels.SelectSettings.cs-53");
            // These view options are reapplied on every load, so a ShowSelected value set on this
            // page after construction still reaches the editable view.
            EditableSettings.IsExpandable = true;
            EditableSettings.IsSearchable = true;
            EditableSettings.SetEditable(true);
            EditableSettings.ShowSelected = ShowSelected;
            EditableSettings.ShowHeader = true;

            base.LoadPageData();
        }

        public bool ShowSelected { get; set; }

        #region Properties

        public override string DisplayName { get { return NewPolicyWizard.SettingsPage_Title; } }

        public SettingsView TemplateSettings { get { return PropertyBag.Get(() => TemplateSettings); } set { PropertyBag.Set(() => TemplateSettings, value); } }

        public SettingsView EditableSettings { get { return PropertyBag.Get(() => EditableSettings); } set { PropertyBag.Set(() => EditableSettings, value); } }

        public bool ShowOptions { get { return PropertyBag.Get(() => ShowOptions); } set { PropertyBag.Set(() => ShowOptions, value); } }

        public bool UseTemplate { get { return PropertyBag.Get(() => UseTemplate); } set { PropertyBag.Set(() => UseTemplate, value); } }

        #endregion       
    }
}

/*
 * Wizard page view model where the user picks the settings of a template being created or edited.
 * It reads the current template from the StartPage registered under StartPageId in the container.
 * Next is enabled only while at least one setting is configured. That check runs on construction,
 * on each settings-change callback and on each change of the selection count text.
 */
using System.Linq;
using Obrotro.Console.CommonControls.LocalizationHelpers;
using Obrotro.Console.CommonControls.Wizard;
using Obrotro.GroupPolicy.ToStudioLib;
using Obrotro.GroupPolicy.ToStudioUI.Controls.ViewModels;
using Obrotro.GroupPolicy.ToStudioUI.Properties;
using SettingsView = Obrotro.GroupPolicy.ToStudioUI.Controls.ViewModels.SettingsView;
using Unity;

namespace Obrotro.GroupPolicy.ToStudioUI.Wizards.CreateTemplate.ViewModels
{
    public class SelectSettings : PageBaseViewModel
    {
        public SelectSettings(IUnityContainer container) : base(container)
        {
            SettingsModel = new SettingsView(container, true, true)
            {
                OnSettingsChanged = settings => IsNextEnabled = settings.Any(s => s.IsConfigured),
                CurrentTemplate = Container.Resolve<StartPage>(StartPage.StartPageId).CurrentTemplate
            };

            UpdateDisabledStateOfNextButton();
            RegisterOnPropertyChangedHandler(() => SettingsModel.SelectedCountText, UpdateDisabledStateOfNextButton);
        }

        private void UpdateDisabledStateOfNextButton()
        {
            IsNextEnabled = SettingsModel.IsAtLeastOneSettingConfigured();
        }

        #region Properties

        public override string DisplayName => NewTemplateWizard.SettingsPageTitle;

        public SettingsView SettingsModel
        {
            get => PropertyBag.Get(() => SettingsModel);
            set => PropertyBag.Set(() => SettingsModel, value);
        }

        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Obrotro.Console.CommonControls;
using Obrotro.Console.CommonControls.LocalizationHelpers;
using Obrotro.Console.CommonControls.Wizard;
using Obrotro.GroupPolicy.DataModel.Templates;
using Obrotro.GroupPolicy.ToStudioUI.BasicData;
using Obrotro.GroupPolicy.ToStudioUI.Controls.ViewModels;
using Obrotro.GroupPolicy.ToStudioUI.Properties;
using SettingsView = Obrotro.GroupPolicy.ToStudioUI.Controls.ViewModels.SettingsView;
using Unity;

namespace Obrotro.GroupPolicy.ToStudioUI.Wizards.CreatePolilate.ViewModels
{
    public class Summary : PageBaseViewModel
    {
        public Summary(IUnityContainer container) : base(container)
        {
            CurrentPolilate = Container.Resolve<StartPage>("StartPage").CurrentPolilate;

            SettingsModel = new SettingsView(Container, false, false)
            {
                ShowSelected = true,
                IsExpandable = false
            };

            UpdateDisabledStateOfNextButton();
            RegisterOnPropertyChangedHandler(() => CurrentPolilate.DisplayName, UpdateDisabledStateOfNextButton);

            RegisterPropertyErrorHandler(() => CurrentPolilate.DisplayName, NameErrors);
        }

        private void UpdateDisabledStateOfNextButton()
        {
            IsNextEnabled = !string.IsNullOrEmpty(CurrentPolilate.DisplayName);
        }

        #region Properties

        public override string DisplayName => NewPolilateWizard.SummaryPageTitle;

        public PolilateData CurrentPolilate
        {
            get => PropertyBag.Get(() => CurrentPolilate);
            set => PropertyBag.Set(() => CurrentPolilate, value);
        }

        public SettingsView SettingsModel
        {
            get => PropertyBag.Get(() => SettingsModel);
            set => PropertyBag.Set(() => SettingsModel, value);
        }

        #endregion

        #region Overrides

        public override void LoadPageData()
        {
            var settings = CurrentPolilate.Settings
                                            .Where(s => s.IsConfigured)
                                            .Select(s => new SettingData(Container, s));

            SettingsModel.InitializeSettings(settings, CurrentPolilate.DisplayName);

            base.LoadPageData();
        }

        protected override UIErrorCollection ValidatePage()
        {
            var s = new UIErrorCollection();

            EvaluateLocalErrors(s);

            return s;
        }

        private string NameErrors()
        {
            if (string.IsNullOrEmpty(CurrentPolilate.DisplayName) || string.IsNullOrEmpty(CurrentPolilate.DisplayName.Trim()))
            {
                return PolilatesView.ErrorNoPolilateName;
            }

            if (CurrentPolilate.DisplayName.IndexOfAny(Path.GetInvalidFileNameChars()) != -1)
            {
                string s = new string(Path.GetInvalidFileNameChars().Where(c => !char.IsControl(c)).ToArray());

                return PolilatesView.ErrorInvalidCharacters(s);
            }

            if (!string.Equals(CurrentPolilate.GpfData.LocalizedName, CurrentPolilate.DisplayName,
                    StringComparison.OrdinalIgnoreCase) && UsedTemplateNames().Contains(CurrentPolilate.DisplayName, StringComparer.OrdinalIgnoreCase))
            {
                return PolilatesView.ErrorDupName(CurrentPolilate.DisplayName);
            }

            return null;
        }

        public List<string> UsedTemplateNames()
        {
            return TemplateManager.LoadTemplates().Templates.Select(fs => fs.LocalizedName).ToList();
        }

        protected override void Commit()
        {
            CurrentPolilate.Commit();

            base.Commit();
        }

        #endregion
    }
}

/*
 * Final page of the template wizard, where the template name is checked and the template is
 * committed. It reads the current template from the named StartPage registration and shows its
 * configured settings in a read-only view that is rebuilt on each load. Next is enabled only while
 * the name is non-empty. Name validation runs through an error handler registered on DisplayName.
 * Commit commits the template before the base commit runs.
 */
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

namespace Obrotro.GroupPolicy.ToStudioUI.Wizards.CreateTemplate.ViewModels
{
    public class Summary : PageBaseViewModel
    {
        public Summary(IUnityContainer container) : base(container)
        {
            CurrentTemplate = Container.Resolve<StartPage>(StartPage.StartPageId).CurrentTemplate;

            SettingsModel = new SettingsView(Container, false, false)
            {
                ShowSelected = true,
                IsExpandable = false
            };

            // Next depends only on the name being non-empty, so a name made of spaces still
            // enables it. NameErrors reports that case instead.
            UpdateDisabledStateOfNextButton();
            RegisterOnPropertyChangedHandler(() => CurrentTemplate.DisplayName, UpdateDisabledStateOfNextButton);

            RegisterPropertyErrorHandler(() => CurrentTemplate.DisplayName, NameErrors);
        }

        private void UpdateDisabledStateOfNextButton()
        {
            IsNextEnabled = !string.IsNullOrEmpty(CurrentTemplate.DisplayName);
        }

        #region Properties

        public override string DisplayName => NewTemplateWizard.SummaryPageTitle;

        public TemplateData CurrentTemplate
        {
            get => PropertyBag.Get(() => CurrentTemplate);
            set => PropertyBag.Set(() => CurrentTemplate, value);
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
            // Only configured settings are shown, each wrapped in a new SettingData. The list is
            // rebuilt every time the page loads.
            var settings = CurrentTemplate.Settings
                                            .Where(s => s.IsConfigured)
                                            .Select(s => new SettingData(Container, s));

            SettingsModel.InitializeSettings(settings, CurrentTemplate.DisplayName);

            base.LoadPageData();
        }

        protected override UIErrorCollection ValidatePage()
        {
            var errors = new UIErrorCollection();

            EvaluateLocalErrors(errors);

            return errors;
        }

        private string NameErrors()
        {
            // The checks run in order and the first failure is returned; null means the name is
            // valid. The Trim check catches names made only of whitespace.
            if (string.IsNullOrEmpty(CurrentTemplate.DisplayName) || string.IsNullOrEmpty(CurrentTemplate.DisplayName.Trim()))
            {
                return TemplatesView.ErrorNoTemplateName;
            }

            if (CurrentTemplate.DisplayName.IndexOfAny(Path.GetInvalidFileNameChars()) != -1)
            {
                // Control characters are dropped from the list shown to the user, so only
                // printable invalid characters appear in the message.
                string invalidCharacters = new string(Path.GetInvalidFileNameChars().Where(c => !char.IsControl(c)).ToArray());

                return TemplatesView.ErrorInvalidCharacters(invalidCharacters);
            }

            // A name equal to the template's current localized name, ignoring case, is allowed.
            // Any other name that matches a loaded template name, ignoring case, is a duplicate.
            // For example, "Base" fails when a template named "BASE" exists and the current name
            // is something else.
            if (!string.Equals(CurrentTemplate.GpfData.LocalizedName, CurrentTemplate.DisplayName,
                    StringComparison.OrdinalIgnoreCase) && UsedTemplateNames().Contains(CurrentTemplate.DisplayName, StringComparer.OrdinalIgnoreCase))
            {
                return TemplatesView.ErrorDupName(CurrentTemplate.DisplayName);
            }

            return null;
        }

        public List<string> UsedTemplateNames()
        {
            // Templates are loaded afresh on every call. NameErrors reaches this call only after
            // the earlier checks pass and the name differs from the template's own.
            return TemplateManager.LoadTemplates().Templates.Select(fs => fs.LocalizedName).ToList();
        }

        protected override void Commit()
        {
            // The template is committed before the base commit runs.
            CurrentTemplate.Commit();

            base.Commit();
        }

        #endregion
    }
}

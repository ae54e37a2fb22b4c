/*
 * Backs the wizard's summary page, where the user names, describes and enables the policy before
 * it is saved. The constructor seeds these fields from the StartPage resolved from the Unity
 * container, and LoadPageData fills the settings and filter count texts. NameErrors is registered
 * as the validator for PolicyName, while Next is enabled only for a non-empty name. Commit copies
 * the edited values onto CurrentPolicy, clears filter instances when the filters page exists but
 * filtering is off, then commits the policy before the base page.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Obrotro.Console.CommonControls;
using Obrotro.Console.CommonControls.Wizard;
using Obrotro.GroupPolicy.ToStudioLib.Log;
using Obrotro.GroupPolicy.ToStudioUI.BasicData;
using Unity;

namespace Obrotro.GroupPolicy.ToStudioUI.Wizards.CreatePolicy.ViewModels
{
    public class Summary : PageBaseViewModel
    {
        private readonly StartPage _startPage;

        public Summary(IUnityContainer container) : base(container)
        {
            Tracer.TraceInformation();

            _startPage = Container.Resolve<StartPage>();
            CurrentPolicy = _startPage.CurrentPolicy;
            // Only a null start-page name falls back to the policy's DisplayName; an empty string
            // is kept and leaves Next disabled.
            PolicyName = _startPage.PolicyName ?? CurrentPolicy.DisplayName;
            Description = CurrentPolicy.Description;
            // A new policy starts enabled; an edited one keeps its current enabled flag.
            IsEnabled = !_startPage.IsPolicyEdit || CurrentPolicy.IsEnabled;

            // Sets the Next state for the initial name; the handler below keeps it in step as
            // PolicyName changes.
            UpdateDisabledStateOfNextButton();
            RegisterOnPropertyChangedHandler(() => PolicyName, UpdateDisabledStateOfNextButton);

            RegisterPropertyErrorHandler(() => PolicyName, NameErrors);
        }

        private void UpdateDisabledStateOfNextButton()
        {
            // A whitespace-only name such as "   " still enables Next; NameErrors reports it
            // instead.
            IsNextEnabled = !string.IsNullOrEmpty(PolicyName);
        }

        #region Properties

        public override string DisplayName => Properties.NewPolicyWizard.SummaryPage_Title;

        public PolicyData CurrentPolicy
        {
            get => PropertyBag.Get(() => CurrentPolicy);
            set => PropertyBag.Set(() => CurrentPolicy, value);
        }

        public string PolicyName
        {
            get => PropertyBag.Get(() => PolicyName);
            set => PropertyBag.Set(() => PolicyName, value);
        }

        public string Description
        {
            get => PropertyBag.Get(() => Description);
            set => PropertyBag.Set(() => Description, value);
        }

        public bool IsEnabled
        {
            get => PropertyBag.Get(() => IsEnabled);
            set => PropertyBag.Set(() => IsEnabled, value);
        }

        /// <summary>
        /// Gets the text with the number of configured settings.
        /// </summary>
        public string SettingsText
        {
            get => PropertyBag.Get(() => SettingsText);
            private set => PropertyBag.Set(() => SettingsText, value);
        }

        /// <summary>
        /// Gets the text with the number of assigned filters.
        /// </summary>
        public string FiltersText
        {
            get => PropertyBag.Get(() => FiltersText);
            private set => PropertyBag.Set(() => FiltersText, value);
        }

        #endregion

        #region Overrides

        public override void LoadPageData()
        {
            Tracer.TraceInformation();

            SettingsText = Properties.NewPolicyWizard.SummaryPage_SettingsLabel(CurrentPolicy.Settings.Count(s => s.IsConfigured));

            var selectFilters = GetSelectFilters();
            // Counts as zero when there is no filters page or UseFilters is off, so the no-filters
            // text shows even if the policy has configured filters.
            var filterCount = selectFilters != null && selectFilters.UseFilters ? CurrentPolicy.ConfiguredFilterCount : 0;
            FiltersText = filterCount == 0
                ? Properties.NewPolicyWizard.SummaryPage_NoFilters
                : Properties.NewPolicyWizard.SummaryPage_FiltersLabel(filterCount.ToString());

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
            // The Trim test catches whitespace-only names.
            if (string.IsNullOrEmpty(PolicyName) || string.IsNullOrEmpty(PolicyName.Trim()))
            {
                return Properties.PoliciesView.ErrorNoPolicyName;
            }

            // For example, "Sales/EU" is rejected because '/' is an invalid file name character.
            if (PolicyName.IndexOfAny(Path.GetInvalidFileNameChars()) != -1)
            {
                // Control characters are left out so the message lists only printable characters.
                string invalidCharacters = new string(Path.GetInvalidFileNameChars().Where(c => !char.IsControl(c)).ToArray());

                return Properties.PoliciesView.ErrorInvalidCharacters(invalidCharacters);
            }

            // The case-insensitive duplicate check is skipped when editing and the name matches
            // the start page's name, so renaming "Finance" to "finance" does not clash with the
            // policy itself.
            if (!(_startPage.IsPolicyEdit && string.Equals(_startPage.PolicyName, PolicyName, StringComparison.OrdinalIgnoreCase))
                && UsedPolicyNames().Contains(PolicyName, StringComparer.OrdinalIgnoreCase))
            {
                return Properties.PoliciesView.ErrorDupName(PolicyName);
            }

            return null;
        }

        public List<string> UsedPolicyNames()
        {
            // Queries all policies on each call, so every validation pass reloads the list.
            return PolicyData.GetPolicies(Container).Select(p => p.DisplayName).ToList();
        }

        protected override void Commit()
        {
            Tracer.TraceInformation(PolicyName);

            CurrentPolicy.DisplayName = PolicyName;
            CurrentPolicy.Description = Description;
            CurrentPolicy.IsEnabled = IsEnabled;

            var selectFilters = GetSelectFilters();
            // Runs only when the filters page exists and filtering is off; without that page the
            // filters stay untouched.
            if (selectFilters != null && !selectFilters.UseFilters)
            {
                foreach (var filter in CurrentPolicy.AllFilters.Values)
                {
                    filter.Instances.Clear();
                }
            }

            // PolicyData.Commit copies the filters back when they were loaded (by the filters page).
            CurrentPolicy.Commit();

            // Runs after the policy itself has been committed.
            base.Commit();
        }

        /// <summary>
        /// Gets the filters page, which the wizard has only for filtered policies.
        /// </summary>
        private SelectFilters GetSelectFilters()
        {
            // Without the IsRegistered check, Unity would build a new page for this concrete type
            // instead of returning null.
            return Container.IsRegistered<SelectFilters>() ? Container.Resolve<SelectFilters>() : null;
        }

        #endregion
    }
}

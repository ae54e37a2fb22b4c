/*
 * Wizard page view model where the user sets filters for the policy held by the wizard's start
 * page. The constructor resolves StartPage from the shared container, so StartPage must be
 * registered there first. The constructor also registers this page in that container. Each time
 * the page loads, LoadPageData copies the start page's current policy into the filters view and
 * then decides whether filters are in use.
 */
using System.Linq;
using Obrotro.Console.CommonControls.LocalizationHelpers;
using Obrotro.Console.CommonControls.Wizard;
using Obrotro.GroupPolicy.ToStudioLib;
using Obrotro.GroupPolicy.ToStudioLib.Log;
using Obrotro.GroupPolicy.ToStudioUI.BasicData;
using Obrotro.GroupPolicy.ToStudioUI.Controls.ViewModels;
using Obrotro.GroupPolicy.ToStudioUI.Properties;
using FiltersView = Obrotro.GroupPolicy.ToStudioUI.Controls.ViewModels.FiltersView;
using Unity;

namespace Obrotro.GroupPolicy.ToStudioUI.Wizards.CreatePolicy.ViewModels
{
    public class SelectFilters : PageBaseViewModel
    {
        private readonly StartPage _startPage;

        public SelectFilters(IUnityContainer container)
            : base(container)
        {
            Tracer.TraceInformation("Wizards.CreatePolicy.ViewModels.SelectFilters.cs-15");

            // Resolved once here, but CurrentPolicy and IsPolicyEdit are read only in
            // LoadPageData, so values set on the start page after construction are still seen.
            _startPage = Container.Resolve<StartPage>();

            Container.RegisterInstance(this);

            FiltersModel = new FiltersView(container);
            UseFilters = true;
        }

        #region Properties

        public override string DisplayName { get { return NewPolicyWizard.FiltersPage_Title; } }

        public bool ShowSelected { get; set; }

        public FiltersView FiltersModel { get { return PropertyBag.Get(() => FiltersModel); } set { PropertyBag.Set(() => FiltersModel, value); } }

        public bool UseFilters { get { return PropertyBag.Get(() => UseFilters); } set { PropertyBag.Set(() => UseFilters, value); } }
        #endregion

        #region Overrides

        public override void LoadPageData()
        {
            // With no current policy the filters view keeps its previous state and UseFilters
            // keeps its previous value, which is true from the constructor.
            if (_startPage.CurrentPolicy != null)
            {
                Tracer.TraceInformation("Wizards.CreatePolicy.ViewModels.SelectFilters.cs-40");
                FiltersModel.CurrentPolicy = _startPage.CurrentPolicy;
                FiltersModel.ShowHeader = true;
                FiltersModel.IsEditable = true;
                FiltersModel.ShowSelected = ShowSelected;
                // A new policy always starts with filters on. An edited policy turns them on only
                // when at least one visible filter is already configured, so editing a policy with
                // no configured filters gives false.
                UseFilters = !_startPage.IsPolicyEdit || FiltersModel.VisibleFilters.Any(f => f.IsConfigured);
            }

            base.LoadPageData();
        }
        #endregion
    }
}

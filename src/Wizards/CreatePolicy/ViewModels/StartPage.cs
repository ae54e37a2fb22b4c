/*
 * Root view model of the create-or-edit policy wizard; it holds the policy, the optional template
 * and the policy name that its pages read. Each instance works in a child of the given container
 * and registers itself there, so pages built with that container resolve this instance. One
 * constructor starts a new policy, optionally from a template, and another edits an existing
 * policy. CreatePages then builds the page list from the resulting policy.
 */
using System.Collections.Generic;
using Obrotro.Console.CommonControls.Wizard;
using Obrotro.GroupPolicy.ToStudioLib;
using Obrotro.GroupPolicy.ToStudioLib.Log;
using Obrotro.GroupPolicy.ToStudioUI.BasicData;
using Obrotro.GroupPolicy.ToStudioUI.Properties;
using PolicyData = Obrotro.GroupPolicy.ToStudioUI.BasicData.PolicyData;
using Unity;

namespace Obrotro.GroupPolicy.ToStudioUI.Wizards.CreatePolicy.ViewModels
{
    public class StartPage : WizardBaseViewModel
    {
        private readonly SuperScope _scope;

        [InjectionConstructor]
        public StartPage(IUnityContainer container) : base(container.CreateChildContainer())
        {
            Tracer.TraceInformation("Wizards.CreatePolicy.ViewModels.StartPage.cs-18");
            WindowTitle = NewPolicyWizard.DefaultWindowTitle;
            Container.RegisterInstance(this);
            _scope = container.Resolve<SuperScope>();
        }

        public StartPage(IUnityContainer container, TemplateData template )
            : this(container)
        {
            Tracer.TraceInformation("Wizards.CreatePolicy.ViewModels.StartPage.cs-31");
            CurrentTemplate = template;
            // The name is generated before CurrentPolicy is built because the template-based
            // PolicyData takes it as an argument.
            PolicyName = SuperScope.GetNewPolicyName(_scope);
            // Without a template an empty PolicyData is created, and it does not receive the
            // generated name.
            CurrentPolicy = template != null ? new PolicyData(Container, PolicyName, template )  : new PolicyData(Container);
        }

        public StartPage(IUnityContainer container, PolicyData policy)
            : this(container)
        {
            Tracer.TraceInformation("Wizards.CreatePolicy.ViewModels.StartPage.cs-44");
            CurrentPolicy = policy;
            PolicyName = policy.DisplayName;
            WindowTitle = NewPolicyWizard.WindowTitle_EditPolicy(PolicyName);
            // SelectFilters reads this flag to keep filters on only when some are already
            // configured.
            IsPolicyEdit = true;
        }

        protected override IEnumerable<PageBaseViewModel> CreatePages()
        {
            Tracer.TraceInformation("Wizards.CreatePolicy.ViewModels.StartPage.cs-53");

            IList<PageBaseViewModel> pages = new List<PageBaseViewModel>();
            // CurrentPolicy must be set before this runs, because the container-only constructor
            // leaves it unset. Pages are added in display order: settings, then filters, then
            // summary. An unfiltered policy gets no filters page.
            pages.Add(new SelectSettings(Container));

            if (!CurrentPolicy.IsUnfiltered)
  {
                pages.Add(new SelectFilters(Container));
            }

            pages.Add(new Summary(Container));

            return pages;
        }

        public TemplateData CurrentTemplate { get; set; }

        public PolicyData CurrentPolicy { get; set; }

        public string PolicyName { get; }

        public bool IsPolicyEdit { get; private set; }
    }
}

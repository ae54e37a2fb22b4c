/*
 * Root view model of the create-or-edit template wizard. It registers itself by name in a child
 * container so its pages can resolve it with StartPageId. It builds a preview TemplateData for the
 * pages to change. That preview comes either from an existing template, as a copy or for update,
 * or from a policy.
 */
using System.Collections.Generic;
using Obrotro.Console.CommonControls.Wizard;
using Obrotro.GroupPolicy.ToStudioUI.BasicData;
using Obrotro.GroupPolicy.ToStudioUI.Properties;
using PolicyData = Obrotro.GroupPolicy.ToStudioUI.BasicData.PolicyData;
using Unity;

namespace Obrotro.GroupPolicy.ToStudioUI.Wizards.CreateTemplate.ViewModels
{
    public class StartPage : WizardBaseViewModel
    {
        /// <summary>
        /// Only a named registration is made, so pages must resolve StartPage with this same name.
        /// </summary>
        public const string StartPageId = "StartPage";

        public StartPage(IUnityContainer container)
            : base(container.CreateChildContainer())
        {
            WindowTitle = NewTemplateWizard.DefaultWindowTitle;
            Container.RegisterInstance(StartPageId, this);
        }

        public StartPage(IUnityContainer container, TemplateData template, bool isUpdate) : this(container)
        {
            if (isUpdate)
            {
                WindowTitle = NewTemplateWizard.WindowTitle_EditTemplate;
            }

            SourceTemplate = template;
            // For an update, the preview wraps the result of BeginEdit on the source's GpfData.
            // Otherwise the preview is built from the source template itself. SourceTemplate keeps
            // the original in both cases.
            CurrentTemplate = isUpdate ?
                new TemplateData(Container, template.GpfData.BeginEdit(), isPreview: true) :
                new TemplateData(Container, template, isPreview: true);
        }

        public StartPage(IUnityContainer container, PolicyData policy)
            : this(container)
        {
            WindowTitle = NewTemplateWizard.WindowTitle_Policy(policy.DisplayName);
            SourcePolicy = policy;
            CurrentTemplate = new TemplateData(Container, policy);
        }

        protected override IEnumerable<PageBaseViewModel> CreatePages()
        {
            // Pages are resolved from the child container, so each one finds this StartPage there.
            // The order is settings, then summary.
            return new List<PageBaseViewModel>()
            {
                Container.Resolve<SelectSettings>(),
                Container.Resolve<Summary>(),
            };
        }

        public PolicyData SourcePolicy { get; private set; }

        public TemplateData SourceTemplate { get; private set; }

        public TemplateData CurrentTemplate { get; private set; }
    }
}

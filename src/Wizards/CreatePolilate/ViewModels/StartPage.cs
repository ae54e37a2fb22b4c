using System.Collections.Generic;
using Obrotro.Console.CommonControls.Wizard;
using Obrotro.GroupPolicy.ToStudioUI.BasicData;
using Obrotro.GroupPolicy.ToStudioUI.Properties;
using PolicyData = Obrotro.GroupPolicy.ToStudioUI.BasicData.PolicyData;
using Unity;

namespace Obrotro.GroupPolicy.ToStudioUI.Wizards.CreatePolilate.ViewModels
{
    public class StartPage : WizardBaseViewModel
    {
        public const string StartPageId = "StartPage";

        public StartPage(IUnityContainer container)
            : base(container.CreateChildContainer())
        {
            WindowTitle = NewPolilateWizard.DefaultWindowTitle;
            Container.RegisterInstance(StartPageId, this);
        }

        public StartPage(IUnityContainer container, PolilateData polilate, bool isUpdate) : this(container)
        {
            if (isUpdate)
            {
                WindowTitle = NewPolilateWizard.WindowTitle_EditPolilate;
            }

            SourcePolilate = polilate;
            CurrentPolilate = isUpdate ?
                new PolilateData(Container, polilate.GpfData.BeginEdit(), isPreview: true) :
                new PolilateData(Container, polilate, isPreview: true);
        }

        public StartPage(IUnityContainer container, PolicyData policy)
            : this(container)
        {
            WindowTitle = NewPolilateWizard.WindowTitle_Policy(policy.DisplayName);
            SourcePolicy = policy;
            CurrentPolilate = new PolilateData(Container, policy);
        }

        protected override IEnumerable<PageBaseViewModel> CreatePages()
        {
            return new List<PageBaseViewModel>()
            {
                Container.Resolve<SelectSettings>(),
                Container.Resolve<Summary>(),
            };
        }

        public PolicyData SourcePolicy { get; private set; }

        public PolilateData SourcePolilate { get; private set; }

        public PolilateData CurrentPolilate { get; private set; }
    }
}

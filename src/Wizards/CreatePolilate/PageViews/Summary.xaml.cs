using System.Windows.Controls;
using Obrotro.Console.CommonControls;
using Obrotro.GroupPolicy.ToStudioUI.Wizards.CreatePolilate.ViewModels;

namespace Obrotro.GroupPolicy.ToStudioUI.Wizards.CreatePolilate.PageViews
{
    [DataTemplated(typeof(ViewModels.Summary))]
    public partial class Summary : UserControl
    {
        public Summary()
        {
            InitializeComponent();
        }
    }
}

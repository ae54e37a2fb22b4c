using System.Windows.Controls;
using Obrotro.Console.CommonControls;
using Obrotro.GroupPolicy.ToStudioUI.TabViews.ViewModels;

namespace Obrotro.GroupPolicy.ToStudioUI.TabViews.Views
{
    /// <summary>
    /// Interaction logic for PolilatesView.xaml
    /// </summary>
    [DataTemplated(typeof(ViewModels.PolilatesView))]
    public partial class PolilatesView : UserControl
    {
        public PolilatesView()
        {
            InitializeComponent();
        }
    }
}

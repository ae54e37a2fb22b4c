using System.Windows.Controls;

namespace Obrotro.GroupPolicy.ToStudioUI.TabViews.Views
{
    /// <summary>
    /// Interaction logic for MainTabsPane.xaml (created by ViewModels.MainTabsPane.View, with the view model as DataContext)
    /// </summary>
    public partial class MainTabsPane : UserControl
    {
        public MainTabsPane()
        {
            InitializeComponent();
        }
    }
}

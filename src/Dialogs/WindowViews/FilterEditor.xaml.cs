using Obrotro.Console.CommonControls;
using Obrotro.GroupPolicy.ToStudioUI.Dialogs.ViewModels;
using System.Windows.Controls;

namespace Obrotro.GroupPolicy.ToStudioUI.Dialogs.WindowViews
{
    /// <summary>
    /// Interaction logic for FilterEditor.xaml
    /// </summary>
    [DataTemplated(typeof(ViewModels.FilterEditor))]
    public partial class FilterEditor : UserControl
    {
        public FilterEditor()
        {
            InitializeComponent();
        }
    }
}

/*
 * Code-behind for the filter list view, marked DataTemplated for the FiltersView view model; its
 * constructor only loads the XAML.
 */
using System.Windows.Controls;
using Obrotro.Console.CommonControls;
using Obrotro.GroupPolicy.ToStudioUI.Controls.ViewModels;

namespace Obrotro.GroupPolicy.ToStudioUI.Controls.Views
{
    /// <summary>
    /// Interaction logic for FiltersView.xaml
    /// </summary>
    [DataTemplated(typeof(ViewModels.FiltersView))]
    public partial class FiltersView : UserControl
    {
        public FiltersView()
        {
            InitializeComponent();
        }
    }
}

/*
 * Code-behind for the WPF user control tagged as the view for the SelectFilters wizard page; it
 * adds no logic of its own.
 */
using System.Windows.Controls;
using Obrotro.Console.CommonControls;
using Obrotro.GroupPolicy.ToStudioUI.Wizards.CreatePolicy.ViewModels;

namespace Obrotro.GroupPolicy.ToStudioUI.Wizards.CreatePolicy.PageViews
{
    /// <summary>
    /// Interaction logic for SelectFilters.xaml
    /// </summary>
    [DataTemplated(typeof(ViewModels.SelectFilters))]
    public partial class SelectFilters : UserControl
    {
        public SelectFilters()
        {
            // Builds the page's visual tree from its XAML markup.
            InitializeComponent();
        }
    }
}

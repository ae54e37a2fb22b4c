/*
 * Code-behind for the WPF user control tagged as the view for the Summary wizard page view model;
 * it adds no logic.
 */
using System.Windows.Controls;
using Obrotro.Console.CommonControls;
using Obrotro.GroupPolicy.ToStudioUI.Wizards.CreatePolicy.ViewModels;

namespace Obrotro.GroupPolicy.ToStudioUI.Wizards.CreatePolicy.PageViews
{
    /// <summary>
    /// Interaction logic for Summary.xaml
    /// </summary>
    [DataTemplated(typeof(ViewModels.Summary))]
    public partial class Summary : UserControl
    {
        public Summary()
        {
            // Builds the page's visual tree from its XAML markup.
            InitializeComponent();
        }
    }
}

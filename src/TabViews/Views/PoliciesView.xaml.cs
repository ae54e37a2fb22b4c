/*
 * Code-behind for the WPF user control tagged as the view for the PoliciesView view model; it adds
 * no logic of its own.
 */
using System.Windows.Controls;
using Obrotro.Console.CommonControls;
using Obrotro.GroupPolicy.ToStudioUI.TabViews.ViewModels;

namespace Obrotro.GroupPolicy.ToStudioUI.TabViews.Views
{
    /// <summary>
    /// Interaction logic for PoliciesView.xaml
    /// </summary>
    [DataTemplated(typeof(ViewModels.PoliciesView))]
    public partial class PoliciesView : UserControl
    {
        public PoliciesView()
        {
            // Builds the control's visual tree from its XAML markup.
            InitializeComponent();
        }
    }
}

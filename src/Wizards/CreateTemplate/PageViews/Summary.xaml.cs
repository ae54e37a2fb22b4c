/*
 * WPF code-behind for a user control tied by the DataTemplated attribute to the ViewModels.Summary
 * type.
 */
using System.Windows.Controls;
using Obrotro.Console.CommonControls;
using Obrotro.GroupPolicy.ToStudioUI.Wizards.CreateTemplate.ViewModels;

namespace Obrotro.GroupPolicy.ToStudioUI.Wizards.CreateTemplate.PageViews
{
    [DataTemplated(typeof(ViewModels.Summary))]
    public partial class Summary : UserControl
    {
        public Summary()
        {
            // Loads the paired XAML markup into this control.
            InitializeComponent();
        }
    }
}

/*
 * WPF code-behind for a user control tied by the DataTemplated attribute to the
 * ViewModels.SelectSettings type.
 */
using System.Windows.Controls;
using Obrotro.Console.CommonControls;
using Obrotro.GroupPolicy.ToStudioUI.Wizards.CreateTemplate.ViewModels;

namespace Obrotro.GroupPolicy.ToStudioUI.Wizards.CreateTemplate.PageViews
{
    [DataTemplated(typeof(ViewModels.SelectSettings))]
    public partial class SelectSettings : UserControl
    {
        public SelectSettings()
        {
            // Loads the paired XAML; its declared elements exist only after this call.
            InitializeComponent();
        }
    }
}

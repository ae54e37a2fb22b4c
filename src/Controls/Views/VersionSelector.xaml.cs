/*
 * Code-behind for the version selector view, marked DataTemplated for the VersionSelector view
 * model; its constructor only loads the XAML.
 */
using System.Windows.Controls;
using Obrotro.Console.CommonControls;
using Obrotro.GroupPolicy.ToStudioUI.Controls.ViewModels;

namespace Obrotro.GroupPolicy.ToStudioUI.Controls.Views
{
    /// <summary>
    /// Interaction logic for VersionSelector.xaml
    /// </summary>
    [DataTemplated(typeof(ViewModels.VersionSelector))]
    public partial class VersionSelector : UserControl
    {
        public VersionSelector()
        {
            InitializeComponent();
        }
    }
}

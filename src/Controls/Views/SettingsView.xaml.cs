/*
 * Code-behind for the settings view, marked DataTemplated for the SettingsView view model; its
 * constructor only loads the XAML.
 */
using System.Windows.Controls;
using Obrotro.Console.CommonControls;
using Obrotro.GroupPolicy.ToStudioUI.Controls.ViewModels;

namespace Obrotro.GroupPolicy.ToStudioUI.Controls.Views
{
    /// <summary>
    /// Interaction logic for SettingsView.xaml
    /// </summary>
    [DataTemplated(typeof(ViewModels.SettingsView))]
    public partial class SettingsView : UserControl
    {
        public SettingsView()
        {
            InitializeComponent();
        }
    }
}

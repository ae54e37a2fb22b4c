/*
 * Code-behind for a user control whose constructor only loads the layout defined in its XAML.
 */
using Obrotro.Console.CommonControls;
using Obrotro.GroupPolicy.ToStudioUI.Dialogs.ViewModels;
using System.Windows.Controls;

namespace Obrotro.GroupPolicy.ToStudioUI.Dialogs.WindowViews
{
    /// <summary>
    /// Interaction logic for SettingEditor.xaml
    /// </summary>
    [DataTemplated(typeof(ViewModels.SettingEditor))]
    public partial class SettingEditor : UserControl
    {
        public SettingEditor()
        {
            // No handlers are attached here.
            InitializeComponent();
        }
    }
}

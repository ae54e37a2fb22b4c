/*
 * Code-behind for a user control with no logic of its own; the constructor only loads the content
 * defined in its XAML markup.
 */
using Obrotro.Console.CommonControls;
using Obrotro.GroupPolicy.ToStudioUI.Dialogs.ViewModels;
using System.Windows.Controls;

namespace Obrotro.GroupPolicy.ToStudioUI.Dialogs.WindowViews
{
    /// <summary>
    /// Interaction logic for ComparisonColumnPicker.xaml
    /// </summary>
    [DataTemplated(typeof(ViewModels.ComparisonColumnPicker))]
    public partial class ComparisonColumnPicker : UserControl
    {
        public ComparisonColumnPicker()
        {
            // Builds the elements declared in the paired XAML file.
            InitializeComponent();
        }
    }
}

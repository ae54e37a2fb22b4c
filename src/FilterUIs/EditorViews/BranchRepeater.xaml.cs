/*
 * Code-behind for the BranchRepeater filter editor view; its constructor only loads the markup.
 */
using System.Windows.Controls;

namespace Obrotro.GroupPolicy.ToStudioUI.FilterUIs.EditorViews
{
    /// <summary>
    /// Interaction logic for BranchRepeater.xaml
    /// </summary>
    public partial class BranchRepeater : UserControl
    {
        public BranchRepeater()
        {
            InitializeComponent();
        }
    }
}

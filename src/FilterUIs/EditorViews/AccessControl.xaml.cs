/*
 * Code-behind for the AccessControl filter editor view; its constructor only loads the markup.
 */
using System.Windows.Controls;

namespace Obrotro.GroupPolicy.ToStudioUI.FilterUIs.EditorViews
{
    /// <summary>
    /// Interaction logic for AccessControl.xaml
    /// </summary>
    public partial class AccessControl : UserControl
    {
        public AccessControl()
        {
            InitializeComponent();
        }
    }
}

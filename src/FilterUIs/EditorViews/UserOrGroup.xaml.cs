using System.Windows.Controls;

namespace Obrotro.GroupPolicy.ToStudioUI.FilterUIs.EditorViews
{
    /// <summary>
    /// Interaction logic for UserOrGroup.xaml
    /// </summary>
    public partial class UserOrGroup : UserControl
    {
        public UserOrGroup()
        {
            InitializeComponent();
        }
    }
}

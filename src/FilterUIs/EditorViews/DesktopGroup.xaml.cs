using System.Windows.Controls;

namespace Obrotro.GroupPolicy.ToStudioUI.FilterUIs.EditorViews
{
    /// <summary>
    /// Interaction logic for DesktopGroup.xaml
    /// </summary>
    public partial class DesktopGroup : UserControl
    {
        public DesktopGroup()
        {
            InitializeComponent();
        }
    }
}

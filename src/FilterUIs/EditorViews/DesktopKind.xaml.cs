using System.Windows.Controls;

namespace Obrotro.GroupPolicy.ToStudioUI.FilterUIs.EditorViews
{
    /// <summary>
    /// Interaction logic for DesktopKind.xaml
    /// </summary>
    public partial class DesktopKind : UserControl
    {
        public DesktopKind()
        {
            InitializeComponent();
        }
    }
}

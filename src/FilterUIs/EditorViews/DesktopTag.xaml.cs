using System.Windows.Controls;

namespace Obrotro.GroupPolicy.ToStudioUI.FilterUIs.EditorViews
{
    /// <summary>
    /// Interaction logic for DesktopTag.xaml
    /// </summary>
    public partial class DesktopTag : UserControl
    {
        public DesktopTag()
        {
            InitializeComponent();
        }
    }
}

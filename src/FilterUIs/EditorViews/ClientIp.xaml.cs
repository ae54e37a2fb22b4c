using System.Windows.Controls;

namespace Obrotro.GroupPolicy.ToStudioUI.FilterUIs.EditorViews
{
    /// <summary>
    /// Interaction logic for ClientIp.xaml
    /// </summary>
    public partial class ClientIp : UserControl
    {
        public ClientIp()
        {
            InitializeComponent();
        }
    }
}

using System.Windows.Controls;

namespace Obrotro.GroupPolicy.ToStudioUI.FilterUIs.EditorViews
{
    /// <summary>
    /// Interaction logic for ClientName.xaml
    /// </summary>
    public partial class ClientName : UserControl
    {
        public ClientName()
        {
            InitializeComponent();
        }
    }
}

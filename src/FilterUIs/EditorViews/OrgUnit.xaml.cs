using System.Windows.Controls;

namespace Obrotro.GroupPolicy.ToStudioUI.FilterUIs.EditorViews
{
    /// <summary>
    /// Interaction logic for OrgUnit.xaml
    /// </summary>
    public partial class OrgUnit : UserControl
    {
        public OrgUnit()
        {
            InitializeComponent();
        }
    }
}

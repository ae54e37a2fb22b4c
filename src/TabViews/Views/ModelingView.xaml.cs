/*
 * Code-behind for the modeling view, marked DataTemplated for the ModelingView view model; its
 * constructor only loads the XAML.
 */
using System.Windows.Controls;
using Obrotro.Console.CommonControls;
using Obrotro.GroupPolicy.ToStudioUI.TabViews.ViewModels;

namespace Obrotro.GroupPolicy.ToStudioUI.TabViews.Views
{
    /// <summary>
    /// Interaction logic for ModelingView.xaml
    /// </summary>
    [DataTemplated(typeof(ViewModels.ModelingView))]
    public partial class ModelingView : UserControl
    {
        public ModelingView()
        {
            InitializeComponent();
        }
    }
}

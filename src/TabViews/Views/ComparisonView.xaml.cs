/*
 * Code-behind for the comparison grid. When a comparison view model becomes the DataContext, the
 * view hands it an update action and rebuilds the generated value columns, and it rebuilds them
 * again each time the view model calls that action.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Obrotro.Console.CommonControls;
using Obrotro.GroupPolicy.ToStudioUI.TabViews.ViewModels;

namespace Obrotro.GroupPolicy.ToStudioUI.TabViews.Views
{
    /// <summary>
    /// Interaction logic for ComparisonView.xaml
    /// </summary>
    [DataTemplated(typeof(ViewModels.ComparisonView))]
    public partial class ComparisonView : UserControl
    {
        public ComparisonView()
        {
            InitializeComponent();
            DataContextChanged += OnDataContextChanged;
        }

        // A GridView's columns cannot be bound: one value column per ComparisonColumn is built here,
        // each showing the row's Cells[i] through the ComparisonCell template of the resources.
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var viewModel = e.NewValue as ViewModels.ComparisonView;
            // Any other DataContext, null included, leaves the columns and any earlier action
            // unchanged.
            if (viewModel != null)
            {
                viewModel.UpdateViewAction = () => UpdateColumns(viewModel);
                UpdateColumns(viewModel);
            }
        }

        private void UpdateColumns(ViewModels.ComparisonView viewModel)
        {
            // Only the first column is kept, so repeated updates never duplicate the generated
            // ones.
            while (ComparisonGrid.Columns.Count > 1)
            {
                ComparisonGrid.Columns.RemoveAt(1);
            }

            // For example, three view model columns give three columns 150 wide, bound to
            // Cells[0], Cells[1] and Cells[2] of each row.
            for (var i = 0; i < viewModel.Columns.Count; i++)
            {
                var cell = new FrameworkElementFactory(typeof(ContentPresenter));
                cell.SetBinding(ContentPresenter.ContentProperty, new Binding($"Cells[{i}]"));
                ComparisonGrid.Columns.Add(new GridViewColumn
                {
                    Header = viewModel.Columns[i],
                    CellTemplate = new DataTemplate { VisualTree = cell },
                    Width = 150
                });
            }
        }
    }
}

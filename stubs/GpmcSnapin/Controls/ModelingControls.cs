// Stand-in for the maker's Obrotro.GroupPolicy.GpmcSnapin library: the snap-in's modeling views —
// the popup window showing one modeling report and the view of the modeling window's inputs. Built
// in code; the view is [DataTemplated] for its view model.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Obrotro.Console.CommonControls;
using Obrotro.GroupPolicy.GpmcSnapin.ViewModel;
using Unity;

namespace Obrotro.GroupPolicy.GpmcSnapin.Controls
{
    /// <summary>A plain window showing the fields of a modeling report.</summary>
    public class ModelingPopup : Window
    {
        public ModelingPopup(Modeling modeling, IUnityContainer container)
        {
            Title = "Modeling Report - " + modeling.Name;
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.CanResizeWithGrip;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            MinWidth = 360;

            var grid = new Grid { Margin = new Thickness(12) };
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            AddRow(grid, "Report name:", modeling.Name);
            AddRow(grid, "User:", modeling.User);
            AddRow(grid, "Computer:", modeling.Computer);
            AddRow(grid, "Delivery Controller:", modeling.ControllerAddress);
            AddRow(grid, "Run at:", modeling.RunTime.ToString(CultureInfo.CurrentUICulture));

            var close = new Button { Content = "Close", IsCancel = true, IsDefault = true, MinWidth = 80, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(0, 12, 0, 0) };
            close.Click += (s, e) => Close();
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            Grid.SetRow(close, grid.RowDefinitions.Count - 1);
            Grid.SetColumnSpan(close, 2);
            grid.Children.Add(close);

            Content = grid;
        }

        private static void AddRow(Grid grid, string label, string value)
        {
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            var row = grid.RowDefinitions.Count - 1;
            var labelBlock = new TextBlock { Text = label, FontWeight = FontWeights.SemiBold, Margin = new Thickness(0, 2, 12, 2) };
            var valueBlock = new TextBox { Text = value ?? string.Empty, IsReadOnly = true, BorderThickness = new Thickness(0), Margin = new Thickness(0, 2, 0, 2) };
            Grid.SetRow(labelBlock, row);
            Grid.SetRow(valueBlock, row);
            Grid.SetColumn(valueBlock, 1);
            grid.Children.Add(labelBlock);
            grid.Children.Add(valueBlock);
        }
    }

    /// <summary>The inputs of the modeling window: report name, user and computer.</summary>
    [DataTemplated(typeof(ModelingWizardViewModel))]
    public class ModelingWizardView : UserControl
    {
        public ModelingWizardView()
        {
            var grid = new Grid { MinWidth = 360 };
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            AddField(grid, "_Report name:", nameof(ModelingWizardViewModel.ReportName));
            AddField(grid, "_User (DOMAIN\\name):", nameof(ModelingWizardViewModel.User));
            AddField(grid, "_Computer:", nameof(ModelingWizardViewModel.Computer));
            Content = grid;
        }

        private static void AddField(Grid grid, string label, string path)
        {
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            var row = grid.RowDefinitions.Count - 1;
            var box = new TextBox { Margin = new Thickness(0, 3, 0, 3) };
            box.SetBinding(TextBox.TextProperty, new Binding(path) { UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            var labelControl = new Label { Content = label, Target = box, Padding = new Thickness(0, 3, 12, 3) };
            Grid.SetRow(labelControl, row);
            Grid.SetRow(box, row);
            Grid.SetColumn(box, 1);
            grid.Children.Add(labelControl);
            grid.Children.Add(box);
        }
    }
}

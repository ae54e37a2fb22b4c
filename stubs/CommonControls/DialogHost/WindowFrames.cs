// Stand-in for the maker's Obrotro.Console.CommonControls library, DialogHost part: the window
// frames in which view models are shown (a wizard frame, or content with its custom buttons).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using Obrotro.Console.CommonControls.Wizard;

namespace Obrotro.Console.CommonControls.DialogHost
{
    internal static class WindowFrames
    {
        /// <summary>A window showing the view model; it closes itself when the view model asks to close.</summary>
        public static Window Create(WindowBaseViewModel viewModel)
        {
            var window = new Window
            {
                DataContext = viewModel,
                SizeToContent = SizeToContent.WidthAndHeight,
                MinWidth = 420,
                MinHeight = 160,
                ShowInTaskbar = false,
                WindowStartupLocation = WindowStartupLocation.CenterScreen
            };
            window.SetBinding(Window.TitleProperty, new Binding(nameof(WindowBaseViewModel.WindowTitle)));
            window.Resources.MergedDictionaries.Add(AutoDataTemplateResourceDictionary.Instance);
            window.Content = viewModel is WizardBaseViewModel wizard
                ? BuildWizardFrame(wizard)
                : BuildContentFrame(viewModel);

            EventHandler onRequestClose = null;
            onRequestClose = (sender, e) =>
            {
                viewModel.RequestClose -= onRequestClose;
                try
                {
                    window.Close();
                }
                catch (InvalidOperationException)
                {
                    // already closing
                }
            };
            viewModel.RequestClose += onRequestClose;
            window.Closed += (sender, e) => viewModel.RequestClose -= onRequestClose;
            return window;
        }

        private static UIElement BuildContentFrame(WindowBaseViewModel viewModel)
        {
            var root = new DockPanel { Margin = new Thickness(10), LastChildFill = true };

            var property = viewModel.GetType().GetProperty("CustomButtons");
            if (property?.GetValue(viewModel, null) is IEnumerable<DialogContentControlCustomButton> customButtons)
            {
                var row = ButtonRow();
                foreach (var custom in customButtons.Where(b => b != null))
                {
                    row.Children.Add(new Button
                    {
                        Content = custom.Text,
                        Command = custom.Pressed,
                        IsDefault = custom.IsDefault,
                        IsCancel = custom.IsCancel,
                        MinWidth = 80,
                        Margin = new Thickness(6, 0, 0, 0)
                    });
                }
                DockPanel.SetDock(row, Dock.Bottom);
                root.Children.Add(row);
            }

            root.Children.Add(new ContentControl { Content = viewModel, Focusable = false });
            return root;
        }

        private static UIElement BuildWizardFrame(WizardBaseViewModel wizard)
        {
            var root = new DockPanel { Margin = new Thickness(10), LastChildFill = true };

            var header = new TextBlock { FontSize = 16, FontWeight = FontWeights.SemiBold, Margin = new Thickness(0, 0, 0, 10) };
            header.SetBinding(TextBlock.TextProperty, new Binding("CurrentPage.DisplayName"));
            DockPanel.SetDock(header, Dock.Top);
            root.Children.Add(header);

            var row = ButtonRow();
            row.Children.Add(CommandButton("< _Back", nameof(WizardBaseViewModel.BackCommand), false, false));
            row.Children.Add(CommandButton("_Next >", nameof(WizardBaseViewModel.NextCommand), true, false));
            row.Children.Add(CommandButton("_Finish", nameof(WizardBaseViewModel.FinishCommand), false, false));
            row.Children.Add(CommandButton("Cancel", nameof(WizardBaseViewModel.CancelWizardCommand), false, true));
            DockPanel.SetDock(row, Dock.Bottom);
            root.Children.Add(row);

            var errors = new ItemsControl { Foreground = Brushes.Firebrick, Margin = new Thickness(0, 6, 0, 0), Focusable = false };
            errors.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(nameof(WizardBaseViewModel.Errors)));
            DockPanel.SetDock(errors, Dock.Bottom);
            root.Children.Add(errors);

            var steps = new ListBox
            {
                DisplayMemberPath = nameof(PageBaseViewModel.DisplayName),
                IsHitTestVisible = false,
                Focusable = false,
                MinWidth = 140,
                Margin = new Thickness(0, 0, 10, 0)
            };
            steps.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(nameof(WizardBaseViewModel.Pages)) { Mode = BindingMode.OneWay });
            steps.SetBinding(Selector.SelectedIndexProperty, new Binding(nameof(WizardBaseViewModel.CurrentPageIndex)) { Mode = BindingMode.OneWay });
            DockPanel.SetDock(steps, Dock.Left);
            root.Children.Add(steps);

            var content = new ContentControl { MinWidth = 360, MinHeight = 240, Focusable = false };
            content.SetBinding(ContentControl.ContentProperty, new Binding(nameof(WizardBaseViewModel.CurrentPage)));
            root.Children.Add(content);
            return root;
        }

        private static StackPanel ButtonRow()
        {
            return new StackPanel
            {
                Orientation = Orientation.Horizontal,
                HorizontalAlignment = HorizontalAlignment.Right,
                Margin = new Thickness(0, 10, 0, 0)
            };
        }

        private static Button CommandButton(string text, string commandPath, bool isDefault, bool isCancel)
        {
            var button = new Button
            {
                Content = text,
                IsDefault = isDefault,
                IsCancel = isCancel,
                MinWidth = 80,
                Margin = new Thickness(6, 0, 0, 0)
            };
            button.SetBinding(ButtonBase.CommandProperty, new Binding(commandPath));
            return button;
        }
    }
}

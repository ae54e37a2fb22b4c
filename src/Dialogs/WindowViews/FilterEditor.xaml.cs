/*
 * Code-behind for a user control that rebuilds an inner editor each time its data context changes,
 * creating the editor type named by the filter view model.
 */
using System;
using System.Windows;
using Obrotro.Console.CommonControls;
using Obrotro.GroupPolicy.ToStudioUI.Dialogs.ViewModels;
using System.Windows.Controls;

namespace Obrotro.GroupPolicy.ToStudioUI.Dialogs.WindowViews
{
    /// <summary>
    /// Interaction logic for FilterEditor.xaml
    /// </summary>
    [DataTemplated(typeof(ViewModels.FilterEditor))]
    public partial class FilterEditor : UserControl
    {
        public FilterEditor()
        {
            InitializeComponent();
            // Subscribed after InitializeComponent so the named FilterEditControl host already
            // exists when the handler runs.
            DataContextChanged += OnDataContextChanged;
        }

        // The editor control of the filter kind, editing the view model's copy of the filter.
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var viewModel = e.NewValue as ViewModels.FilterEditor;
            // A non-FilterEditor context (the cast gives null) or a missing type clears the host,
            // leaving no stale editor.
            if (viewModel?.EditControlType == null)
            {
                FilterEditControl.Content = null;
                return;
            }

            // The type needs a public parameterless constructor and must derive from
            // FrameworkElement, or this line throws.
            var editControl = (FrameworkElement)Activator.CreateInstance(viewModel.EditControlType);
            editControl.DataContext = viewModel.Schema;
            FilterEditControl.Content = editControl;
        }
    }
}

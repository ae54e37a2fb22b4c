using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Obrotro.Console.CommonControls;
using Obrotro.Console.CommonControls.Commands;
using Obrotro.GroupPolicy.DataModel.Filter;
using Obrotro.GroupPolicy.ToStudioLib.Log;
using Obrotro.GroupPolicy.ToStudioUI.BasicData;
using Unity;

namespace Obrotro.GroupPolicy.ToStudioUI.Dialogs.ViewModels
{
    /// <summary>
    /// The view model of the dialog that edits the instances of a filter.
    /// </summary>
    public class FilterEditor : WindowBaseViewModel
    {
        #region Properties

        public ICommand OkCommand { get; }
        public ICommand CancelCommand { get; }
        public IEnumerable<DialogContentControlCustomButton> CustomButtons { get; private set; }

        /// <summary>
        /// Gets the copy of the filter that is edited; the filter takes it over on accept.
        /// </summary>
        public FilterSchema Schema { get; }

        /// <summary>
        /// Gets the type of the control that edits an instance of the filter.
        /// </summary>
        public Type EditControlType { get; }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="FilterEditor" /> class.
        /// </summary>
        /// <param name="container">The container.</param>
        /// <param name="schema">The filter to edit.</param>
        public FilterEditor(IUnityContainer container, FilterSchema schema)
            : base(container)
        {
            Tracer.TraceInformation(schema.DisplayName);

            WindowTitle = Properties.FilterEditor.WindowTitle;
            Schema = schema.BeginEdit();
            EditControlType = Schema.EditControlType;
            if (!Schema.Instances.Any())
            {
                Schema.AddInstanceCommand.Execute(null);
            }

            OkCommand = new SimpleCommand(OnAccept);
            CancelCommand = new SimpleCommand(OnCancel);
            CustomButtons = new[]
            {
                new DialogContentControlCustomButton() {
                    IsDefault = true,
                    Pressed = OkCommand,
                    Text = "OK"
                },
                new DialogContentControlCustomButton() {
                    IsCancel = true,
                    Pressed = CancelCommand,
                    Text = Properties.ComparisonView.ColumnPicker_CancelButton
                }
            };
        }

        #endregion

        private void OnAccept()
        {
            Tracer.TraceInformation();

            if (Schema.Instances.Any(i => !i.IsValid))
            {
                ShowErrorMessage(Properties.FilterEditor.ValidationError);
                return;
            }

            if (Schema.Instances.Any(i => i.Filter is ValueBasedFilter filter && string.IsNullOrEmpty(filter.FilterValue)
                || i.Filter is AccessControlFilter access && access.ConnectionType == AccessControlConnectionType.WithAccessGateway
                    && (string.IsNullOrEmpty(access.AccessGatewayFarm) || string.IsNullOrEmpty(access.AccessCondition))))
            {
                ShowErrorMessage(Properties.FilterEditor.EmptyTextboxError);
                return;
            }

            Schema.Commit();
            Close(false);
        }

        private void OnCancel()
        {
            Close(true);
        }
    }
}

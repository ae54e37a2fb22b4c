/*
 * Provides the shared base for the filter editors. It exposes the mode, enabled flag and synopsis
 * of whatever IFilter the subclass holds in Filter, and it wires the add and remove actions to the
 * shared IFilterCommands with the editor itself as parameter. It also tracks validation errors
 * reported from the editor's input boxes to drive IsValid and ValidationErrorMessage. Each
 * property here dereferences Filter, so a subclass must set its filter before any of them is read.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using Obrotro.Console.CommonControls;
using Obrotro.Console.CommonControls.Commands;
using Obrotro.GroupPolicy.DataModel.Filter;
using Obrotro.GroupPolicy.ToStudioUI.Properties;
using Unity;

namespace Obrotro.GroupPolicy.ToStudioUI.FilterUIs.ViewModels
{
    public abstract class FilterBase : ViewModelBase
    {
        /// <summary>
        /// The list is built once per process from the Mode enum by looking up "FilterMode_" plus
        /// each member name, e.g. FilterMode_Allow.
        /// </summary>
        private static readonly List<string> FilterModes = new List<string>(Enum.GetValues(typeof(Mode)).Cast<Mode>().Select(m => FilterEditor.ResourceManager.GetString($"FilterMode_{m}")));

        /// <summary>
        /// Holds the errors currently present, in arrival order; the last one supplies the
        /// displayed message.
        /// </summary>
        private readonly List<ValidationError> _validationErrors = new List<ValidationError>();

        public abstract IFilter Filter { get; set; }

        protected FilterBase(IUnityContainer container, IFilterCommands filterCommands)
            : base(container, true)
        {
            // Each editor gets its own collection copied from the shared list, so a subclass can
            // replace ModeNames without affecting other editors.
            ModeNames = new ObservableCollection<string>(FilterModes);

            IsValid = true;
            LinkDependentProperty(() => FilterMode, () => FilterModeIndex);  // base ViewModelBase class will fire necessary change events on it's own so this does not need to be done in the subclasses

            // Subclasses may overwrite AddCommand after this runs, as DesktopGroup and DesktopTag
            // do to disable adding.
            AddCommand = new RelayCommand(o => filterCommands.AddCommand.Execute(this), o => filterCommands.AddCommand.CanExecute(this));
            RemoveCommand = new RelayCommand(o => filterCommands.RemoveCommand.Execute(this), o => filterCommands.RemoveCommand.CanExecute(this));

            // the validation errors of the editor's boxes (ValidationErrorToCommand): invalid while any is present,
            // showing the message of the latest one still present
            ValidationErrorCommand = new RelayCommand(o =>
            {
                var e = (ValidationErrorEventArgs)o;
                if (e.Action == ValidationErrorEventAction.Added)
                {
                    _validationErrors.Add(e.Error);
                }
                else
                {
                    // Remove drops only the first equal entry, so an error reported twice needs
                    // two removals before the editor is valid again.
                    _validationErrors.Remove(e.Error);
                }

                IsValid = _validationErrors.Count == 0;
                // The message is null when no errors remain or when the newest error's content is
                // not a string.
                ValidationErrorMessage = _validationErrors.LastOrDefault()?.ErrorContent as string;
            });
        }

        public Mode FilterMode
        {
            get { return Filter.Mode; }
            set
            {
                Filter.Mode = value;
                OnPropertyChanged(() => FilterMode);
            }
        }

        /// <summary>
        /// The synopsis is read live from the filter on each access; nothing here raises a change
        /// event for it.
        /// </summary>
        public string Synopsis => Filter.Synopsis;

        public int FilterModeIndex
        {
            // Deny is 1 and every other mode is 0. Setting 0 gives Allow and any other number
            // gives Deny, so 1 and 3 both yield Deny.
            get { return FilterMode == Mode.Deny ? 1 : 0; }
            set { FilterMode = value == 0 ? Mode.Allow : Mode.Deny; }
        }

        public bool Enabled
        {
            get { return Filter.Enabled; }
            set
            {
                Filter.Enabled = value;
                OnPropertyChanged(() => Enabled);
            }
        }

        public bool IsValid
        {
            get { return PropertyBag.Get(() => IsValid); }
            set { PropertyBag.Set(() => IsValid, value); }
        }

        public string ValidationErrorMessage
        {
            get { return PropertyBag.Get(() => ValidationErrorMessage); }
            set { PropertyBag.Set(() => ValidationErrorMessage, value); }
        }

        public ObservableCollection<string> ModeNames
        {
            get { return PropertyBag.Get(() => ModeNames); }
            set { PropertyBag.Set(() => ModeNames, value); }
        }

        public ICommand AddCommand
        {
            get { return PropertyBag.Get(() => AddCommand); }
            set { PropertyBag.Set(() => AddCommand, value); }
        }

        public ICommand RemoveCommand
        {
            get { return PropertyBag.Get(() => RemoveCommand); }
            set { PropertyBag.Set(() => RemoveCommand, value); }
        }

        public ICommand ValidationErrorCommand
        {
            get { return PropertyBag.Get(() => ValidationErrorCommand); }
            set { PropertyBag.Set(() => ValidationErrorCommand, value); }
        }
    }
}

using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Obrotro.Console.CommonControls;
using Obrotro.Console.CommonControls.Commands;
using Obrotro.GroupPolicy.ToStudioLib.Log;
using Obrotro.GroupPolicy.ToStudioUI.BasicData;
using Obrotro.GroupPolicy.ToStudioUI.Commands;
using Unity;

namespace Obrotro.GroupPolicy.ToStudioUI.Controls.ViewModels
{
    /// <summary>
    /// The view model of the list of the filters of a policy.
    /// </summary>
    public class FiltersView : ViewModelBase
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="FiltersView" /> class.
        /// </summary>
        /// <param name="container">The container.</param>
        public FiltersView(IUnityContainer container)
            : base(container)
        {
            Tracer.TraceInformation();
            _filters = new List<FilterSchema>();
            VisibleFilters = new List<FilterSchema>();
            InitializeCommands();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the policy whose filters are listed.
        /// </summary>
        public PolicyData CurrentPolicy
        {
            get { return PropertyBag.Get(() => CurrentPolicy); }
            set
            {
                PropertyBag.Set(() => CurrentPolicy, value);
                SetFilters(value?.AllFilters.Values);
            }
        }

        /// <summary>
        /// Gets the filters that are shown: the assigned ones only when <see cref="ShowSelected" />.
        /// </summary>
        public IEnumerable<FilterSchema> VisibleFilters
        {
            get { return PropertyBag.Get(() => VisibleFilters); }
            private set { PropertyBag.Set(() => VisibleFilters, value); }
        }

        /// <summary>
        /// Gets or sets the filter selected in the list.
        /// </summary>
        public FilterSchema SelectedFilter
        {
            get { return PropertyBag.Get(() => SelectedFilter); }
            set
            {
                PropertyBag.Set(() => SelectedFilter, value);
                RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Gets or sets whether only the assigned filters are shown.
        /// </summary>
        public bool ShowSelected
        {
            get { return PropertyBag.Get(() => ShowSelected); }
            set
            {
                PropertyBag.Set(() => ShowSelected, value);
                UpdateVisibleFilters();
            }
        }

        /// <summary>
        /// Gets or sets whether the filters are edited as part of a policy being edited (not saved at once).
        /// </summary>
        public bool IsEditable
        {
            get { return PropertyBag.Get(() => IsEditable); }
            set
            {
                PropertyBag.Set(() => IsEditable, value);
                foreach (var filter in _filters)
                {
                    filter.IsEditable = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the header is shown.
        /// </summary>
        public bool ShowHeader
        {
            get { return PropertyBag.Get(() => ShowHeader); }
            set { PropertyBag.Set(() => ShowHeader, value); }
        }

        /// <summary>
        /// Gets the header with the number of assigned filters.
        /// </summary>
        public string Header => Properties.FiltersView.HeaderLabel(_filters.Count(f => f.IsConfigured));

        /// <summary>
        /// Gets the filter commands in the form the host takes them.
        /// </summary>
        public IEnumerable<IDictionary<string, object>> FilterCommands { get; private set; }

        public ICommand AssignFilterCommand { get; private set; }
        public ICommand UpdateFilterCommand { get; private set; }
        public ICommand RemoveFilterCommand { get; private set; }

        #endregion

        #region Private methods

        /// <summary>
        /// Create the commands; each takes the filter as parameter, else the selected filter.
        /// </summary>
        private void InitializeCommands()
        {
            var assignFilterCommand = new RelayCommand(
                o => GetFilter(o).AssignFilterCommand.Execute(o),
                o => GetFilter(o) != null && GetFilter(o).AssignFilterCommand.CanExecute(o));
            var updateFilterCommand = new RelayCommand(
                o => GetFilter(o).UpdateFilterCommand.Execute(o),
                o => GetFilter(o) != null && GetFilter(o).UpdateFilterCommand.CanExecute(o));
            var removeFilterCommand = new RelayCommand(
                o => GetFilter(o).RemoveFilterCommand.Execute(o),
                o => GetFilter(o) != null && GetFilter(o).RemoveFilterCommand.CanExecute(o));

            AssignFilterCommand = assignFilterCommand;
            UpdateFilterCommand = updateFilterCommand;
            RemoveFilterCommand = removeFilterCommand;
            _commands = new[] { assignFilterCommand, updateFilterCommand, removeFilterCommand };

            FilterCommands = new[]
            {
                new CommandProxy(AssignFilterCommand, CommandNames.FiltersAssignFilter).ToDictionary(),
                new CommandProxy(UpdateFilterCommand, CommandNames.FiltersUpdateFilter).ToDictionary(),
                new CommandProxy(RemoveFilterCommand, CommandNames.FiltersRemoveFilter).ToDictionary()
            };
        }

        private FilterSchema GetFilter(object parameter)
        {
            return parameter as FilterSchema ?? SelectedFilter;
        }

        private void RaiseCanExecuteChanged()
        {
            foreach (var command in _commands)
            {
                command.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Replaces the listed filters, following the changes of each.
        /// </summary>
        private void SetFilters(IEnumerable<FilterSchema> filters)
        {
            foreach (var filter in _filters)
            {
                filter.PropertyChanged -= OnFilterPropertyChanged;
            }

            _filters = filters?.ToList() ?? new List<FilterSchema>();

            foreach (var filter in _filters)
            {
                filter.IsEditable = IsEditable;
                filter.PropertyChanged += OnFilterPropertyChanged;
            }

            SelectedFilter = null;
            UpdateVisibleFilters();
        }

        private void OnFilterPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(FilterSchema.IsConfigured))
            {
                UpdateVisibleFilters();
                RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Recomputes the shown filters and the header.
        /// </summary>
        private void UpdateVisibleFilters()
        {
            VisibleFilters = _filters.Where(f => !ShowSelected || f.IsConfigured).ToList();
            OnPropertyChanged(() => Header);
        }

        #endregion

        #region Fields

        private List<FilterSchema> _filters;
        private IEnumerable<RelayCommand> _commands;

        #endregion
    }
}

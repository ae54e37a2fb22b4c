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
        /// <param name="canChange">Whether filters may be assigned, changed or removed.</param>
        public FiltersView(IUnityContainer container, bool canChange = true)
            : base(container)
        {
            Tracer.TraceInformation($"{canChange}");
            _canChange = canChange;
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
                ResetFilters();
            }
        }

        /// <summary>
        /// Gets the filters that are shown: the assigned ones only when <see cref="ShowSelected" />.
        /// </summary>
        public IEnumerable<FilterSchema> VisibleFilters => Filters.Where(f => !ShowSelected || f.IsConfigured).ToList();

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
                foreach (var filter in _filters ?? Enumerable.Empty<FilterSchema>())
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
        public string Header => Properties.FiltersView.HeaderLabel(Filters.Count(f => f.IsConfigured));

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
                o => _canChange && GetFilter(o) != null && GetFilter(o).AssignFilterCommand.CanExecute(o));
            var updateFilterCommand = new RelayCommand(
                o => GetFilter(o).UpdateFilterCommand.Execute(o),
                o => _canChange && GetFilter(o) != null && GetFilter(o).UpdateFilterCommand.CanExecute(o));
            var removeFilterCommand = new RelayCommand(
                o => GetFilter(o).RemoveFilterCommand.Execute(o),
                o => _canChange && GetFilter(o) != null && GetFilter(o).RemoveFilterCommand.CanExecute(o));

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
        /// Gets the filters of the current policy, built when first read, following the changes of each.
        /// </summary>
        private IList<FilterSchema> Filters
        {
            get
            {
                if (_filters == null)
                {
                    _filters = CurrentPolicy?.AllFilters.Values.ToList() ?? new List<FilterSchema>();
                    foreach (var filter in _filters)
                    {
                        filter.IsEditable = IsEditable;
                        filter.PropertyChanged += OnFilterPropertyChanged;
                    }
                }

                return _filters;
            }
        }

        /// <summary>
        /// Drops the listed filters: they are built from the current policy when next read.
        /// </summary>
        private void ResetFilters()
        {
            foreach (var filter in _filters ?? Enumerable.Empty<FilterSchema>())
            {
                filter.PropertyChanged -= OnFilterPropertyChanged;
            }

            _filters = null;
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
            OnPropertyChanged(() => VisibleFilters);
            OnPropertyChanged(() => Header);
        }

        #endregion

        #region Fields

        private readonly bool _canChange;
        private List<FilterSchema> _filters;
        private IEnumerable<RelayCommand> _commands;

        #endregion
    }
}

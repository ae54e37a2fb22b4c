/*
 * Builds a side-by-side grid of settings across a chosen set of settings containers, with an
 * optional leading column of default values, and sends the commands that fit the current column
 * selection to the main tab pane. UpdateItems turns Targets into Columns and into one
 * ComparisonGroup per setting display name, each holding one ComparisonCell per column in column
 * order. DetermineDifferences then flags groups whose values disagree, and Items shows the groups
 * sorted and grouped by category. The picker and the show-all and show-common commands rerun
 * UpdateItems and then UpdateSelection. The create and export commands act on the selected
 * column's target as a TemplateData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using System.Windows.Data;
using Obrotro.Console.CommonControls.Commands;
using Obrotro.Console.Common;
using Obrotro.Console.CommonControls;
using Obrotro.GroupPolicy.ToStudioUI.BasicData;
using Obrotro.GroupPolicy.ToStudioUI.Dialogs.ViewModels;
using Obrotro.GroupPolicy.Utilities;
using Obrotro.GroupPolicy.ToStudioLib;
using Obrotro.GroupPolicy.ToStudioUI.Commands;
using Obrotro.GroupPolicy.ToStudioUI.Wizards.CreatePolicy.ViewModels;
using Unity;
using Obrotro.GroupPolicy.GpmcSnapin.ViewModel;
using Obrotro.GroupPolicy.ToStudioUI.Properties;
using PolicyData = Obrotro.GroupPolicy.ToStudioUI.BasicData.PolicyData;
using CommandNames = Obrotro.GroupPolicy.ToStudioUI.Commands.CommandNames;
using Log = Obrotro.GroupPolicy.ToStudioLib.Log;

namespace Obrotro.GroupPolicy.ToStudioUI.TabViews.ViewModels
{
    public class ComparisonView : ViewModelBase
    {

        public ComparisonView(IUnityContainer container)
            : base(container)
        {
            // The tab pane is kept to read its refreshing, bad-data and export-visibility flags,
            // and to receive the command sets in UpdateSelection.
            _mainTabsPane = container.Resolve<MainTabsPane>();
            // The visible-versions token is taken once here; UpdateItems keeps only settings whose
            // Versions it matches.
            _visibleToken = container.Resolve<SuperScope>().VisibleVersionsToken;
            // Starting with an empty column list keeps Columns non-null, so the lookups in the
            // command predicates work before the first UpdateItems.
            Columns = new System.Collections.ObjectModel.ReadOnlyCollection<ComparisonColumn>(new ComparisonColumn[0]);
            Targets = new System.Collections.ObjectModel.ObservableCollection<ISettingsContainer>();
            Groups = new List<ComparisonGroup>();
            // IsFirstTime stays true until UpdateItems produces at least one group; while it is
            // true, UpdateSelection offers only the common commands.
            IsFirstTime = true;
            // The default view wraps the Groups list itself, and a List raises no change events,
            // so UpdateItems must call Items.Refresh after refilling it.
            Items = CollectionViewSource.GetDefaultView(Groups);
            Items.GroupDescriptions.Add(new PropertyGroupDescription("Category"));
            // Rows sort first by category, matching the grouping, then by setting name within each
            // category.
            Items.SortDescriptions.Add(new SortDescription("Category", ListSortDirection.Ascending));
            Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));

            InitializeCommands();
        }

        /// <summary>
        /// Create the commands and their common and selection command collections.
        /// </summary>
        private void InitializeCommands()
        {
            PickColumnsCommand = new RelayCommand(
                o =>
                {
                    // The picker starts from the current targets and defaults flag; nothing
                    // changes unless the dialog reports acceptance.
                    var viewModel = new ComparisonColumnPicker(Container, this.Targets, this.IsShowDefaultSettings);
                    if (Show(viewModel))
                    {
                        // The accepted targets are copied into a new list, so this view holds its
                        // own list separate from the picker's.
                        this.Targets = new List<ISettingsContainer>(viewModel.Targets);
                        this.IsShowDefaultSettings = viewModel.ShowDefaults;
                        UpdateItems();
                        //update screen when defaults column is shown/removed
                        IsShowAllSettings = !IsShowAllSettings;
                        // Running UpdateSelection after the rebuild sends the command sets again,
                        // based on the new Columns.
                        UpdateSelection();
                    }
                },
            o => !this._mainTabsPane.IsTabRefreshing);

            ShowAllSettingsCommand = new RelayCommand(
                o =>
                {
                    UpdateItems();
                    IsShowAllSettings = false;
                    UpdateSelection();
                    // Forces WPF to query CanExecute again, so the show-all and show-common
                    // commands swap their enabled state at once.
                    CommandManager.InvalidateRequerySuggested();
                },
                o => this.IsShowAllSettings);

            ShowCommonSettingsCommand = new RelayCommand(
                o =>
                {
                    UpdateItems();
                    IsShowAllSettings = true;
                    UpdateSelection();
                    CommandManager.InvalidateRequerySuggested();
                },
                o => !this.IsShowAllSettings);

            CreatePolicyCommand = new RelayCommand(
                o =>
                {
                    // Only the first selected column counts; the can-execute predicate has already
                    // required it to be a template column.
                    ComparisonColumn column = Columns.FirstOrDefault(c => c.IsSelected);
                    if (null != column)
                    {
                        TemplateData data = (TemplateData)column.Target;
                        Show(new StartPage(this.Container, data));
                    }
                },
            o => IsTemplateSelected() && !this._mainTabsPane.IsTabRefreshing);

            this.ExportTemplateCommand = new RelayCommand(
               o =>
               {
                   ComparisonColumn column = Columns.FirstOrDefault(c => c.IsSelected);
                   if (null != column)
                   {
                       TemplateData data = (TemplateData)column.Target;
                       // Export passes the template's GpfData to the TemplateTasks service
                       // resolved from the container.
                       Container.Resolve<TemplateTasks>().ExportTemplate(data.GpfData);
                   }
               },
            o => IsTemplateSelected() && _mainTabsPane.IsTemplateExportVisible);

            this._commonCommands = new[]
                {
                    new CommandProxy(PickColumnsCommand, CommandNames.CompareEditColumns).ToDictionary(),
                    new CommandProxy(ShowAllSettingsCommand, CommandNames.CompareShowSettings).ToDictionary(),
                    new CommandProxy(ShowCommonSettingsCommand, CommandNames.CompareShowCommon).ToDictionary()
                };
            // Common commands are sent on every UpdateSelection that gets past the bad-data check;
            // selection commands are added only when a column is selected and its target is not
            // PolicyData.
            this._selectCommands = new[]
                {
                    new CommandProxy(CreatePolicyCommand, CommandNames.CompareCreatePolicy).ToDictionary(),
                    new CommandProxy(ExportTemplateCommand, CommandNames.CompareExportPolilate).ToDictionary()
                };
        }

        /// <summary>
        /// check if selected column is template policy 
        /// </summary>
        /// <returns></returns>
        private bool IsTemplateSelected()
        {
            Log.Tracer.TraceInformation();
            ComparisonColumn column = Columns.FirstOrDefault(c => c.IsSelected);

            //Defensive workaround. It could find that the Columns is not initialized at all.
            //The root reason has not been found yet. 2015/12/9.
            if (null != column)
            {
                // Can-execute predicates call this method, so each command requery with a selected
                // column also sends a fresh command set to the tab pane through UpdateSelection.
                UpdateSelection();
            }

            // A selected column qualifies only when it is a target column whose container is a
            // TemplateData; the defaults column, which has no Target, never does.
            return null != column &&
                   false == column.IsDefault &&
                   column.Target is TemplateData;
        }

        /// <summary>
        /// Upate definitions of comparison's views prior to side selection change.
        /// </summary>
        private void UpdateItems()
        {
            Log.Tracer.TraceInformation();
            //add columns
            var defaultColumns = IsShowDefaultSettings ? new[] { new ComparisonColumn() { Header = Properties.ComparisonView.DefaultsHeader, IsDefault = true } }.AsEnumerable() : new ComparisonColumn[] { };
            // Column order is the optional defaults column first, then one column per target in
            // Targets order; each group's cells are built in this same order.
            var columns = defaultColumns.Concat(Targets.Select(x => new ComparisonColumn() { Header = x.DisplayName, IsDefault = false, Target = x }))
                                        .ToList();

            //add groups
            var groups = Targets
                        .SelectMany(x => x.Settings, (data, settingData) => new { Setting = settingData, Owner = data })
                        .Where(x => _visibleToken.Match(x.Setting.Versions))
                        .GroupBy(s => s.Setting.DisplayName)
                        .Select(g => new { g, cells = columns.Select(col => new ComparisonCell() { Setting = (col.IsDefault ? g.First() : g.First(x => x.Owner.Equals(col.Target))).Setting, IsDefaultColumn = col.IsDefault }).ToList() })
                        .Where(a => IsShowAllSettings || a.cells.Any(x => false == x.IsDefaultColumn && x.IsConfigured))
                        .Select(a => new ComparisonGroup
                        {
                            Category = a.g.First().Setting.Category,   
                            IsDifferent = false,
                            Name = a.g.Key,
                            Cells = a.cells.ToList()
                        });

            //send updates to view
            Columns = new System.Collections.ObjectModel.ReadOnlyCollection<ComparisonColumn>(columns.ToList());
            // Groups is cleared and refilled in place rather than replaced, because Items is the
            // default view over this same list instance.
            Groups.Clear();
            // The groups query is deferred and runs here. Settings from every target that match
            // the visible-versions token are grouped by display name. The defaults cell takes the
            // group's first setting, and each target cell takes the first setting owned by that
            // target. Unless IsShowAllSettings is set, a group is dropped when none of its target
            // cells is configured. For example, with targets A and B where only A configures a
            // setting, the group is kept; if neither does, it is hidden.
            Groups.AddRange(groups.ToList());
            // Differences are computed after refilling and before Refresh, so the view shows the
            // current IsDifferent flags.
            DetermineDifferences();
            Items.Refresh();
            IsFirstTime = !Groups.Any();

            // UpdateViewAction is called only after Columns, Groups and the differences are final.
            if (null != UpdateViewAction)
                UpdateViewAction();
        }

        /// <summary>
        /// Analyze current groups collection to see if any difference exist.
        /// </summary>
        private void DetermineDifferences()
        {
            Log.Tracer.TraceInformation();
            //set isDifferent for each group
            foreach (var g in Groups)
            {
                // Only the defaults cell and configured target cells take part; unconfigured
                // targets are left out rather than counted as a difference.
                var values = g.Cells
                            .Where(c => c.IsDefaultColumn || c.IsConfigured)
                            .Select(c => c.IsDefaultColumn ? c.Setting.DefaultValue : c.Setting.CurrentValue)
                            .ToList();
                if (values.Any())
                {
                    var first = values.First();
                    // The comparison ignores case and checks each value against the first.
                    // Defaults "Enabled" with one target "enabled" gives no difference, while a
                    // target "Disabled" marks the group different. With no values, the group keeps
                    // the false it was built with.
                    g.IsDifferent = values.Any(c => false == c.Equals(first, StringComparison.OrdinalIgnoreCase));
                }
            }
        }

        #region properties
        // ReSharper disable UnusedAutoPropertyAccessor.Local
        private bool IsShowAllSettings { get; set; }
        /// <summary>
        /// Set from the picker; it decides whether UpdateItems puts the defaults column first.
        /// </summary>
        private bool IsShowDefaultSettings { get; set; }
        // ReSharper restore UnusedAutoPropertyAccessor.Local

        private IList<ComparisonGroup> Groups
        {
            get { return PropertyBag.Get(() => Groups); }
            set { PropertyBag.Set(() => Groups, value); }
        }

        /// <summary>
        /// Assigning Targets alone does not rebuild the grid; UpdateItems reads it on the next
        /// rebuild.
        /// </summary>
        public IEnumerable<ISettingsContainer> Targets { get; set; }
        public Action UpdateViewAction { get; set; }

        public ICommand PickColumnsCommand { get; private set; }
        public ICommand ShowAllSettingsCommand { get; private set; }
        public ICommand ShowCommonSettingsCommand { get; private set; }
        public ICommand CreatePolicyCommand { get; private set; }
        public ICommand ExportTemplateCommand { get; private set; }

        /// <summary>
        /// Columns is replaced with a new read-only collection on each rebuild rather than edited
        /// in place.
        /// </summary>
        public System.Collections.ObjectModel.ReadOnlyCollection<ComparisonColumn> Columns
        {
            get { return PropertyBag.Get(() => Columns); }
            private set { PropertyBag.Set(() => Columns, value); }
        }

        public ICollectionView Items
        {
            get { return PropertyBag.Get(() => Items); }
            private set { PropertyBag.Set(() => Items, value); }
        }

        public bool IsFirstTime
        {
            get { return PropertyBag.Get(() => IsFirstTime); }
            private set { PropertyBag.Set(() => IsFirstTime, value); }
        }

        #endregion properties

        /// <summary>
        /// Collect information and update all the commands from current selected row's corresponding tasks when the tab is opening.
        /// This function will be called when opening a new tab or when switching from a different tab.
        /// </summary>
        /// <returns>Whether this update is successful or not.</returns>
        public bool UpdateSelection()
        {
            Log.Tracer.TraceInformation();

            // When the tab pane has bad data, nothing is sent and the call still reports success;
            // every path of this method returns true.
            if (this._mainTabsPane.IsBadData)
            {
                Log.Tracer.TraceExit();
                return true;
            }

            var args = new Dictionary<string, object>
            {
                {"CommonCommands", this._commonCommands}
            };

            // With no groups, no columns or no selected column, the pane gets only the common
            // commands and an empty header.
            if (IsFirstTime || null == Columns || !Columns.Any(c => c.IsSelected))
            {
                this._mainTabsPane.UpdateSelection(args, string.Empty, string.Empty, true);
                return true;
            }

            ComparisonColumn column = Columns.First(c => c.IsSelected);

            // Policy columns get only the common commands, with no header.
            if (column.Target is PolicyData)
            {//for policy
                this._mainTabsPane.UpdateSelection(args, string.Empty, string.Empty, true);
                return true;
            }

            // for template policy
            args.Add("SelectCommands", this._selectCommands);
            // Any other selected column, including the defaults column whose Target is null, adds
            // the selection commands and passes its header to the pane.
            this._mainTabsPane.UpdateSelection(args, column.Header, string.Empty, true);
            return true;
        }

        #region Fields
        private IEnumerable<IDictionary<string, object>> _commonCommands;
        private IEnumerable<IDictionary<string, object>> _selectCommands;
        private readonly VersionToken _visibleToken;
        private readonly MainTabsPane _mainTabsPane;
        #endregion
    }

    public class ComparisonColumn : ModelBase
    {
        public string Header { get; set; }
        public bool IsDefault { get; set; }
        public ISettingsContainer Target { get; set; }
        /// <summary>
        /// The commands find the selection by scanning Columns for the first column with IsSelected
        /// set.
        /// </summary>
        public bool IsSelected
        {
            get { return PropertyBag.Get(() => IsSelected); }
            set { PropertyBag.Set(() => IsSelected, value); }
        }

    }

    /// <summary>
    /// One row of the grid: a setting display name, its category taken from the first matching
    /// setting, and one cell per column.
    /// </summary>
    public class ComparisonGroup
    {
        public string Name { get; set; }
        public string Category { get; set; }
        public bool IsDifferent { get; set; }
        public IList<ComparisonCell> Cells { get; set; }
    }

    public class ComparisonCell
    {
        public bool IsDefaultColumn { get; set; }
        public bool IsDifferent { get; set; }
        /// <summary>
        /// A cell with no Setting counts as unconfigured.
        /// </summary>
        public bool IsConfigured { get { return null != Setting && Setting.IsConfigured; } }
        public SettingData Setting { get; set; }
        public string ValueString
        {
            get
            {
                // A target cell shows "-" when its setting is not configured and the current value
                // otherwise; the defaults cell always shows the setting's default value.
                if (false == IsDefaultColumn)
                {
                    return (false == Setting.IsConfigured)
                           ? "-"
                           : Setting.CurrentValue;
                }
                return Setting.DefaultValue;
            }
        }
    }
}

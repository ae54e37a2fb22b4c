using System;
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
    /// The view model of a list of settings: those of a policy, of a template, or given ones.
    /// </summary>
    public class SettingsView : ViewModelBase
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SettingsView" /> class.
        /// </summary>
        /// <param name="container">The container.</param>
        /// <param name="isEditable">Whether the values of configured settings may be changed or removed.</param>
        /// <param name="isSelectable">Whether unconfigured settings may be chosen (configured).</param>
        public SettingsView(IUnityContainer container, bool isEditable, bool isSelectable)
            : base(container)
        {
            Tracer.TraceInformation($"{isEditable} {isSelectable}");

            IsEditable = isEditable;
            IsSelectable = isSelectable;
            // These are set before VersionSelector, whose OnTokenChanged calls
            // UpdateVisibleSettings and reads _settings.
            _settings = new List<SettingData>();
            VisibleSettings = new List<SettingData>();

            VersionSelector = new VersionSelector(container) { OnTokenChanged = UpdateVisibleSettings };

            // Must run before anything raises CanExecuteChanged, such as the SelectedSetting
            // setter, since that walks _commands.
            InitializeCommands();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the policy whose settings are listed.
        /// </summary>
        public PolicyData CurrentPolicy
        {
            get { return PropertyBag.Get(() => CurrentPolicy); }
            set
            {
                PropertyBag.Set(() => CurrentPolicy, value);
                // Whichever of CurrentPolicy, CurrentTemplate or InitializeSettings ran last
                // decides the list. Assigning null empties it and clears the header.
                SetSettings(value?.Settings, value?.DisplayName);
            }
        }

        /// <summary>
        /// Gets or sets the template whose settings are listed.
        /// </summary>
        public TemplateData CurrentTemplate
        {
            get { return PropertyBag.Get(() => CurrentTemplate); }
            set
            {
                PropertyBag.Set(() => CurrentTemplate, value);
                SetSettings(value?.Settings, value?.DisplayName);
            }
        }

        /// <summary>
        /// Gets the settings that are shown: those of the selected versions, configured ones only when
        /// <see cref="ShowSelected" />, matching <see cref="SearchText" /> when searchable.
        /// </summary>
        public IList<SettingData> VisibleSettings
        {
            get { return PropertyBag.Get(() => VisibleSettings); }
            private set { PropertyBag.Set(() => VisibleSettings, value); }
        }

        /// <summary>
        /// Gets or sets the setting selected in the list.
        /// </summary>
        public SettingData SelectedSetting
        {
            get { return PropertyBag.Get(() => SelectedSetting); }
            set
            {
                PropertyBag.Set(() => SelectedSetting, value);
                // Without a parameter the commands act on the selected setting, so their
                // availability is reevaluated here.
                RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Gets the selector of the versions whose settings are shown.
        /// </summary>
        public VersionSelector VersionSelector { get; }

        /// <summary>
        /// Gets or sets whether only the configured settings are shown.
        /// </summary>
        public bool ShowSelected
        {
            get { return PropertyBag.Get(() => ShowSelected); }
            set
            {
                PropertyBag.Set(() => ShowSelected, value);
                UpdateVisibleSettings();
            }
        }

        /// <summary>
        /// Gets or sets whether the settings can be searched by <see cref="SearchText" />.
        /// </summary>
        public bool IsSearchable
        {
            get { return PropertyBag.Get(() => IsSearchable); }
            set
            {
                PropertyBag.Set(() => IsSearchable, value);
                // Turning search off ignores SearchText without clearing it. The text applies
                // again when search is turned back on.
                UpdateVisibleSettings();
            }
        }

        /// <summary>
        /// Gets or sets the text that the shown settings' names contain.
        /// </summary>
        public string SearchText
        {
            get { return PropertyBag.Get(() => SearchText); }
            set
            {
                PropertyBag.Set(() => SearchText, value);
                UpdateVisibleSettings();
            }
        }

        /// <summary>
        /// Gets or sets whether the settings' details can be expanded.
        /// </summary>
        public bool IsExpandable
        {
            get { return PropertyBag.Get(() => IsExpandable); }
            set { PropertyBag.Set(() => IsExpandable, value); }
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
        /// Gets the header: the name of the policy or template whose settings are listed.
        /// </summary>
        public string Header
        {
            get { return PropertyBag.Get(() => Header); }
            private set { PropertyBag.Set(() => Header, value); }
        }

        /// <summary>
        /// Gets whether the values of configured settings may be changed or removed.
        /// </summary>
        public bool IsEditable
        {
            get { return PropertyBag.Get(() => IsEditable); }
            private set { PropertyBag.Set(() => IsEditable, value); }
        }

        /// <summary>
        /// Gets whether unconfigured settings may be chosen.
        /// </summary>
        public bool IsSelectable
        {
            get { return PropertyBag.Get(() => IsSelectable); }
            private set { PropertyBag.Set(() => IsSelectable, value); }
        }

        /// <summary>
        /// Gets the text with the number of configured settings.
        /// </summary>
        public string SelectedCountText => Properties.SettingsView.SelectedCount(_settings.Count(s => s.IsConfigured));

        /// <summary>
        /// Gets or sets the action called with the settings after each change of a setting.
        /// </summary>
        public Action<IEnumerable<SettingData>> OnSettingsChanged { get; set; }

        /// <summary>
        /// Gets the setting commands in the form the host takes them.
        /// </summary>
        public IEnumerable<IDictionary<string, object>> SettingCommands { get; private set; }

        public ICommand SelectSettingCommand { get; private set; }
        public ICommand UpdateSettingCommand { get; private set; }
        public ICommand RemoveSettingCommand { get; private set; }

        #endregion

        #region Public methods

        /// <summary>
        /// Lists the given settings.
        /// </summary>
        /// <param name="settings">The settings.</param>
        /// <param name="name">The name of their policy or template.</param>
        public void InitializeSettings(IEnumerable<SettingData> settings, string name)
        {
            Tracer.TraceInformation(name);
            SetSettings(settings, name);
        }

        /// <summary>
        /// Gets whether at least one setting is configured.
        /// </summary>
        public bool IsAtLeastOneSettingConfigured()
        {
            return _settings.Any(s => s.IsConfigured);
        }

        /// <summary>
        /// Sets whether the values of configured settings may be changed or removed.
        /// </summary>
        public void SetEditable(bool editable)
        {
            Tracer.TraceInformation($"{editable}");
            IsEditable = editable;
            RaiseCanExecuteChanged();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Create the commands; each takes the setting as parameter, else the selected setting.
        /// </summary>
        private void InitializeCommands()
        {
            // Select is offered only for unconfigured settings while IsSelectable. Update and
            // remove are offered only for configured ones while IsEditable. Each predicate checks
            // for null first, since both the parameter and the selection may be absent.
            var selectSettingCommand = new RelayCommand(
                o => GetSetting(o).LaunchEditor(),
                o => IsSelectable && GetSetting(o) != null && !GetSetting(o).IsConfigured);
            var updateSettingCommand = new RelayCommand(
                o => GetSetting(o).LaunchEditor(),
                o => IsEditable && GetSetting(o) != null && GetSetting(o).IsConfigured);
            var removeSettingCommand = new RelayCommand(
                o => GetSetting(o).RemoveSetting(),
                o => IsEditable && GetSetting(o) != null && GetSetting(o).IsConfigured);

            SelectSettingCommand = selectSettingCommand;
            UpdateSettingCommand = updateSettingCommand;
            RemoveSettingCommand = removeSettingCommand;
            // The concrete RelayCommands are kept because ICommand itself cannot raise
            // CanExecuteChanged.
            _commands = new[] { selectSettingCommand, updateSettingCommand, removeSettingCommand };

            // The host receives the same command objects, wrapped with their names.
            SettingCommands = new[]
            {
                new CommandProxy(SelectSettingCommand, CommandNames.SettingsSelectSetting).ToDictionary(),
                new CommandProxy(UpdateSettingCommand, CommandNames.SettingsUpdateSetting).ToDictionary(),
                new CommandProxy(RemoveSettingCommand, CommandNames.SettingsRemoveSetting).ToDictionary()
            };
        }

        private SettingData GetSetting(object parameter)
        {
            // A SettingData parameter wins. Any other parameter, null included, falls back to the
            // selection.
            return parameter as SettingData ?? SelectedSetting;
        }

        private void RaiseCanExecuteChanged()
        {
            foreach (var command in _commands)
            {
                command.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Replaces the listed settings, following the changes of each.
        /// </summary>
        private void SetSettings(IEnumerable<SettingData> settings, string name)
        {
            // Unsubscribe from the previous settings first, so they no longer refresh this list or
            // keep this view referenced through their event.
            foreach (var setting in _settings)
            {
                setting.PropertyChanged -= OnSettingPropertyChanged;
            }

            // ToList takes a snapshot, so later changes to the source sequence are not seen.
            _settings = settings?.ToList() ?? new List<SettingData>();

            foreach (var setting in _settings)
            {
                setting.PropertyChanged += OnSettingPropertyChanged;
            }

            Header = name;
            // The old selection may not be in the new list. Clearing it also refreshes the
            // commands.
            SelectedSetting = null;
            UpdateVisibleSettings();
        }

        private void OnSettingPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only changes to IsConfigured or CurrentValue matter. The list is refreshed before
            // the commands and before the host is told. The host gets all settings, not only the
            // visible ones.
            if (e.PropertyName == nameof(SettingData.IsConfigured) || e.PropertyName == nameof(SettingData.CurrentValue))
            {
                UpdateVisibleSettings();
                RaiseCanExecuteChanged();
                OnSettingsChanged?.Invoke(_settings);
            }
        }

        /// <summary>
        /// Recomputes the shown settings and the count of the configured ones.
        /// </summary>
        private void UpdateVisibleSettings()
        {
            var token = VersionSelector.Token;
            // Search text counts only while IsSearchable. Empty or null text matches every
            // setting, and names match ignoring case.
            var searchText = IsSearchable ? SearchText : null;
            VisibleSettings = _settings
                .Where(s => token.Match(s.Versions))
                .Where(s => !ShowSelected || s.IsConfigured)
                .Where(s => string.IsNullOrEmpty(searchText) || s.DisplayName.IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0)
                .OrderBy(s => s.Category)
                .ThenBy(s => s.DisplayName)
                .ToList();
            // SelectedCountText has no setter, so its change is raised here. It counts configured
            // settings over the whole list, ignoring the filters.
            OnPropertyChanged(() => SelectedCountText);
        }

        #endregion

        #region Fields

        private List<SettingData> _settings;
        private IEnumerable<RelayCommand> _commands;

        #endregion
    }
}

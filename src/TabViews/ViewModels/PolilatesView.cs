using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Obrotro.Console.CommonControls;
using Obrotro.Console.CommonControls.Commands;
using Obrotro.GroupPolicy.DataModel.Templates;
using Obrotro.GroupPolicy.GpmcSnapin.ViewModel;
using Obrotro.GroupPolicy.ToStudioLib.Log;
using Obrotro.GroupPolicy.ToStudioUI.BasicData;
using Obrotro.GroupPolicy.ToStudioUI.Commands;
using Obrotro.GroupPolicy.ToStudioUI.Controls.ViewModels;
using Unity;

namespace Obrotro.GroupPolicy.ToStudioUI.TabViews.ViewModels
{
    /// <summary>
    /// The view model of the templates tab: the template list with the selected template's settings.
    /// </summary>
    public class PolilatesView : ViewModelBase
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="PolilatesView" /> class and loads the templates.
        /// </summary>
        /// <param name="container">The container of the desktop view.</param>
        public PolilatesView(IUnityContainer container)
            : base(container)
        {
            Tracer.TraceInformation();

            _mainTabsPane = container.Resolve<MainTabsPane>();
            _hasPolicyWritePrivilege = container.Resolve<bool>("HasPolicyWritePrivilege");

            SettingsModel = new SettingsView(container, false, false) { ShowSelected = true };

            InitializeCommands();
            Refresh();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the templates.
        /// </summary>
        public IList<PolilateData> Polilates
        {
            get { return PropertyBag.Get(() => Polilates); }
            private set { PropertyBag.Set(() => Polilates, value); }
        }

        /// <summary>
        /// Gets or sets the selected template, whose settings are shown.
        /// </summary>
        public PolilateData SelectedPolilate
        {
            get { return PropertyBag.Get(() => SelectedPolilate); }
            set
            {
                PropertyBag.Set(() => SelectedPolilate, value);
                SettingsModel.CurrentPolilate = value;
                SettingsModel.SetEditable(value != null && !value.IsReadOnly);
                UpdateSelection();
            }
        }

        /// <summary>
        /// Gets the configured settings of the selected template.
        /// </summary>
        public SettingsView SettingsModel
        {
            get { return PropertyBag.Get(() => SettingsModel); }
            private set { PropertyBag.Set(() => SettingsModel, value); }
        }

        public ICommand ImportPolilateCommand { get; private set; }
        public ICommand CreatePolicyCommand { get; private set; }
        public ICommand CreatePolilateCommand { get; private set; }
        public ICommand UpdatePolilateCommand { get; private set; }
        public ICommand ExportPolilateCommand { get; private set; }
        public ICommand DeletePolilateCommand { get; private set; }

        #endregion

        #region Public methods

        /// <summary>
        /// Reloads the templates, keeping the selected one selected.
        /// </summary>
        public void Refresh()
        {
            Tracer.TraceInformation();
            var selectedName = SelectedPolilate?.DisplayName;
            Polilates = PolilateData.GetPolilates(Container, Container.Resolve<SuperScope>(), false).ToList();
            SelectedPolilate = Polilates.FirstOrDefault(p => p.DisplayName == selectedName);
        }

        /// <summary>
        /// Hands the commands of the templates tab to the host.
        /// </summary>
        public void UpdateSelection()
        {
            Tracer.TraceInformation();

            foreach (var command in _commands)
            {
                command.RaiseCanExecuteChanged();
            }

            if (_mainTabsPane.IsBadData)
            {
                Tracer.TraceExit();
                return;
            }

            var args = new Dictionary<string, object>
            {
                {"CommonCommands", _commonCommands}
            };

            if (SelectedPolilate == null)
            {
                _mainTabsPane.UpdateSelection(args, string.Empty, string.Empty, true);
                return;
            }

            args.Add("SelectCommands", _selectCommands.Concat(SettingsModel.SettingCommands).ToArray());
            _mainTabsPane.UpdateSelection(args, SelectedPolilate.DisplayName, SelectedPolilate.Description, true);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Create the commands and their common and selection command collections.
        /// </summary>
        private void InitializeCommands()
        {
            var importPolilateCommand = new RelayCommand(
                o =>
                {
                    if (Container.Resolve<TemplateTasks>().ImportTemplate())
                    {
                        // Save the newly imported template file
                        TemplateManager.LoadTemplates().Save();
                        Refresh();
                    }
                });

            var createPolicyCommand = new RelayCommand(
                o =>
                {
                    if (Show(new Wizards.CreatePolicy.ViewModels.StartPage(Container, SelectedPolilate)))
                    {
                        Refresh();
                    }
                },
                o => _hasPolicyWritePrivilege && SelectedPolilate != null);

            var createPolilateCommand = new RelayCommand(
                o =>
                {
                    if (Show(new Wizards.CreatePolilate.ViewModels.StartPage(Container, SelectedPolilate, false)))
                    {
                        Refresh();
                    }
                },
                o => SelectedPolilate != null);

            var updatePolilateCommand = new RelayCommand(
                o =>
                {
                    if (Show(new Wizards.CreatePolilate.ViewModels.StartPage(Container, SelectedPolilate, true)))
                    {
                        Refresh();
                    }
                },
                o => SelectedPolilate != null && !SelectedPolilate.IsReadOnly);

            var exportPolilateCommand = new RelayCommand(
                o => Container.Resolve<TemplateTasks>().ExportTemplate(SelectedPolilate.GpfData),
                o => SelectedPolilate != null && _mainTabsPane.IsTemplateExportVisible);

            var deletePolilateCommand = new RelayCommand(
                o => DeletePolilate(SelectedPolilate),
                o => SelectedPolilate != null && !SelectedPolilate.IsReadOnly);

            ImportPolilateCommand = importPolilateCommand;
            CreatePolicyCommand = createPolicyCommand;
            CreatePolilateCommand = createPolilateCommand;
            UpdatePolilateCommand = updatePolilateCommand;
            ExportPolilateCommand = exportPolilateCommand;
            DeletePolilateCommand = deletePolilateCommand;

            _commands = new[]
            {
                importPolilateCommand, createPolicyCommand, createPolilateCommand, updatePolilateCommand,
                exportPolilateCommand, deletePolilateCommand
            };

            _commonCommands = new[]
            {
                new CommandProxy(ImportPolilateCommand, CommandNames.PolilatesImportPolilate).ToDictionary()
            };
            _selectCommands = new[]
            {
                new CommandProxy(CreatePolicyCommand, CommandNames.PolilatesCreatePolicy).ToDictionary(),
                new CommandProxy(CreatePolilateCommand, CommandNames.PolilatesCreatePolilate).ToDictionary(),
                new CommandProxy(UpdatePolilateCommand, CommandNames.PolilatesUpdatePolilate).ToDictionary(),
                new CommandProxy(ExportPolilateCommand, CommandNames.PolilatesExportPolilate).ToDictionary(),
                new CommandProxy(DeletePolilateCommand, CommandNames.PolilatesDeletePolilate).ToDictionary()
            };
        }

        /// <summary>
        /// Deletes a template after the question.
        /// </summary>
        private void DeletePolilate(PolilateData polilate)
        {
            Tracer.TraceInformation(polilate.DisplayName);

            if (!ShowQuestionMessage(Properties.PolilatesView.DeletePolilateQuestion(polilate.DisplayName)))
            {
                Tracer.TraceExit();
                return;
            }

            polilate.Delete();
            Refresh();
        }

        #endregion

        #region Fields

        private IEnumerable<IDictionary<string, object>> _commonCommands;
        private IEnumerable<IDictionary<string, object>> _selectCommands;
        private IEnumerable<RelayCommand> _commands;
        private readonly MainTabsPane _mainTabsPane;
        private readonly bool _hasPolicyWritePrivilege;

        #endregion
    }
}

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
    public class TemplatesView : ViewModelBase
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="TemplatesView" /> class and loads the templates.
        /// </summary>
        /// <param name="container">The container of the desktop view.</param>
        public TemplatesView(IUnityContainer container)
            : base(container)
        {
            Tracer.TraceInformation();

            // This resolves only after MainTabsPane has registered itself in its constructor.
            _mainTabsPane = container.Resolve<MainTabsPane>();
            _hasPolicyWritePrivilege = container.Resolve<bool>("HasPolicyWritePrivilege");

            // The model must exist before Refresh, because the SelectedTemplate setter writes to
            // it.
            SettingsModel = new SettingsView(container, false, false) { ShowSelected = true };

            // The commands must exist before Refresh, because the setter it triggers iterates
            // _commands.
            InitializeCommands();
            Refresh();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the templates.
        /// </summary>
        public IList<TemplateData> Templates
        {
            get { return PropertyBag.Get(() => Templates); }
            private set { PropertyBag.Set(() => Templates, value); }
        }

        /// <summary>
        /// Gets or sets the selected template, whose settings are shown.
        /// </summary>
        public TemplateData SelectedTemplate
        {
            get { return PropertyBag.Get(() => SelectedTemplate); }
            set
            {
                PropertyBag.Set(() => SelectedTemplate, value);
                SettingsModel.CurrentTemplate = value;
                // Editing is only allowed with a selected template that is not read-only. This is
                // set before the commands are handed on.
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

        public ICommand ImportTemplateCommand { get; private set; }
        public ICommand CreatePolicyCommand { get; private set; }
        public ICommand CreateTemplateCommand { get; private set; }
        public ICommand UpdateTemplateCommand { get; private set; }
        public ICommand ExportTemplateCommand { get; private set; }
        public ICommand DeleteTemplateCommand { get; private set; }

        #endregion

        #region Public methods

        /// <summary>
        /// Reloads the templates, keeping the selected one selected.
        /// </summary>
        public void Refresh()
        {
            Tracer.TraceInformation();
            var selectedName = SelectedTemplate?.DisplayName;
            // The template list is reloaded, and the selection is matched again by DisplayName
            // below. A template whose name changed or was deleted leaves nothing selected.
            Templates = TemplateData.GetTemplates(Container, Container.Resolve<SuperScope>(), false).ToList();
            SelectedTemplate = Templates.FirstOrDefault(p => p.DisplayName == selectedName);
        }

        /// <summary>
        /// Hands the commands of the templates tab to the host.
        /// </summary>
        public void UpdateSelection()
        {
            Tracer.TraceInformation();

            // CanExecute is re-evaluated even when bad data stops the host update below.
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

            if (SelectedTemplate == null)
            {
                _mainTabsPane.UpdateSelection(args, string.Empty, string.Empty, true);
                return;
            }

            // Setting commands are always added here; whether settings can be edited is governed
            // by SetEditable in the setter.
            args.Add("SelectCommands", _selectCommands.Concat(SettingsModel.SettingCommands).ToArray());
            _mainTabsPane.UpdateSelection(args, SelectedTemplate.DisplayName, SelectedTemplate.Description, true);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Create the commands and their common and selection command collections.
        /// </summary>
        private void InitializeCommands()
        {
            // With no CanExecute, import is always enabled. Nothing is saved or reloaded when the
            // import reports failure.
            var importTemplateCommand = new RelayCommand(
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
                    if (Show(new Wizards.CreatePolicy.ViewModels.StartPage(Container, SelectedTemplate)))
                    {
                        Refresh();
                    }
                },
                o => _hasPolicyWritePrivilege && SelectedTemplate != null);

            // Creating a template from the selected one requires only a selection, not the write
            // privilege.
            var createTemplateCommand = new RelayCommand(
                o =>
                {
                    if (Show(new Wizards.CreateTemplate.ViewModels.StartPage(Container, SelectedTemplate, false)))
                    {
                        Refresh();
                    }
                },
                o => SelectedTemplate != null);

            var updateTemplateCommand = new RelayCommand(
                o =>
                {
                    if (Show(new Wizards.CreateTemplate.ViewModels.StartPage(Container, SelectedTemplate, true)))
                    {
                        Refresh();
                    }
                },
                o => SelectedTemplate != null && !SelectedTemplate.IsReadOnly);

            var exportTemplateCommand = new RelayCommand(
                o => Container.Resolve<TemplateTasks>().ExportTemplate(SelectedTemplate.GpfData),
                o => SelectedTemplate != null && _mainTabsPane.IsTemplateExportVisible);

            // Read-only templates can be neither updated nor deleted.
            var deleteTemplateCommand = new RelayCommand(
                o => DeleteTemplate(SelectedTemplate),
                o => SelectedTemplate != null && !SelectedTemplate.IsReadOnly);

            ImportTemplateCommand = importTemplateCommand;
            CreatePolicyCommand = createPolicyCommand;
            CreateTemplateCommand = createTemplateCommand;
            UpdateTemplateCommand = updateTemplateCommand;
            ExportTemplateCommand = exportTemplateCommand;
            DeleteTemplateCommand = deleteTemplateCommand;

            _commands = new[]
            {
                importTemplateCommand, createPolicyCommand, createTemplateCommand, updateTemplateCommand,
                exportTemplateCommand, deleteTemplateCommand
            };

            _commonCommands = new[]
            {
                new CommandProxy(ImportTemplateCommand, CommandNames.PolilatesImportPolilate).ToDictionary()
            };
            _selectCommands = new[]
            {
                new CommandProxy(CreatePolicyCommand, CommandNames.PolilatesCreatePolicy).ToDictionary(),
                new CommandProxy(CreateTemplateCommand, CommandNames.PolilatesCreatePolilate).ToDictionary(),
                new CommandProxy(UpdateTemplateCommand, CommandNames.PolilatesUpdatePolilate).ToDictionary(),
                new CommandProxy(ExportTemplateCommand, CommandNames.PolilatesExportPolilate).ToDictionary(),
                new CommandProxy(DeleteTemplateCommand, CommandNames.PolilatesDeletePolilate).ToDictionary()
            };
        }

        /// <summary>
        /// Deletes a template after the question.
        /// </summary>
        private void DeleteTemplate(TemplateData template)
        {
            Tracer.TraceInformation(template.DisplayName);

            if (!ShowQuestionMessage(Properties.TemplatesView.DeleteTemplateQuestion(template.DisplayName)))
            {
                Tracer.TraceExit();
                return;
            }

            template.Delete();
            // After deletion no template matches the old name, so the selection is cleared.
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

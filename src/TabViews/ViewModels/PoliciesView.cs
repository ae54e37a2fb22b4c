/*
 * Drives the policies tab. It loads the policies through PolicyData.GetPolicies, keeps one of them
 * selected, and pushes that selection into the settings and filters child views. Each selection
 * change, and each refresh, hands a set of commands to MainTabsPane.UpdateSelection, which
 * forwards them to the host. All commands except save-as-template are gated on the write
 * privilege. The priority commands swap priorities with a neighbour and then save, and deletion
 * first moves the policies below the deleted one up one place.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Obrotro.Console.CommonControls;
using Obrotro.Console.CommonControls.Commands;
using Obrotro.GroupPolicy.ToStudioLib.Log;
using Obrotro.GroupPolicy.ToStudioUI.BasicData;
using Obrotro.GroupPolicy.ToStudioUI.Commands;
using Obrotro.GroupPolicy.ToStudioUI.Controls.ViewModels;
using Unity;

namespace Obrotro.GroupPolicy.ToStudioUI.TabViews.ViewModels
{
    /// <summary>
    /// The view model of the policies tab: the policy list with the selected policy's settings and filters.
    /// </summary>
    public class PoliciesView : ViewModelBase
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="PoliciesView" /> class and loads the policies.
        /// </summary>
        /// <param name="container">The container of the desktop view.</param>
        public PoliciesView(IUnityContainer container)
            : base(container)
        {
            Tracer.TraceInformation();

            // MainTabsPane registers itself in the container in its constructor, so this resolves
            // the instance that owns the tabs and forwards commands to the host.
            _mainTabsPane = container.Resolve<MainTabsPane>();
            // This named value is registered by MainTabsPane from the studio context and defaults
            // to false there.
            _hasPolicyWritePrivilege = container.Resolve<bool>("HasPolicyWritePrivilege");

            // The settings list is made editable only with write privilege. The filters view
            // receives the privilege through its constructor instead.
            SettingsModel = new SettingsView(container, false, false) { ShowSelected = true };
            SettingsModel.SetEditable(_hasPolicyWritePrivilege);
            FiltersModel = new FiltersView(container, _hasPolicyWritePrivilege) { ShowSelected = true };

            // This must run before Refresh. Refresh sets SelectedPolicy, whose setter calls
            // UpdateSelection, and UpdateSelection iterates _commands and reads _commonCommands.
            // If those were still null, the foreach would throw NullReferenceException.
            InitializeCommands();
            Refresh();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the policies in the order of their priorities.
        /// </summary>
        public IList<PolicyData> Policies
        {
            get { return PropertyBag.Get(() => Policies); }
            private set { PropertyBag.Set(() => Policies, value); }
        }

        /// <summary>
        /// Gets or sets the selected policy, whose settings and filters are shown.
        /// </summary>
        public PolicyData SelectedPolicy
        {
            get { return PropertyBag.Get(() => SelectedPolicy); }
            set
            {
                PropertyBag.Set(() => SelectedPolicy, value);
                // Both child views follow the selection, including null, before the host is
                // updated.
                SettingsModel.CurrentPolicy = value;
                FiltersModel.CurrentPolicy = value;
                UpdateSelection();
            }
        }

        /// <summary>
        /// Gets the configured settings of the selected policy.
        /// </summary>
        public SettingsView SettingsModel
        {
            get { return PropertyBag.Get(() => SettingsModel); }
            private set { PropertyBag.Set(() => SettingsModel, value); }
        }

        /// <summary>
        /// Gets the assigned filters of the selected policy.
        /// </summary>
        public FiltersView FiltersModel
        {
            get { return PropertyBag.Get(() => FiltersModel); }
            private set { PropertyBag.Set(() => FiltersModel, value); }
        }

        public ICommand CreatePolicyCommand { get; private set; }
        public ICommand UpdatePolicyCommand { get; private set; }
        public ICommand DeletePolicyCommand { get; private set; }
        public ICommand HigherPriorityCommand { get; private set; }
        public ICommand LowerPriorityCommand { get; private set; }
        public ICommand EnablePolicyCommand { get; private set; }
        public ICommand DisablePolicyCommand { get; private set; }
        public ICommand SaveAsTemplateCommand { get; private set; }

        #endregion

        #region Public methods

        /// <summary>
        /// Moves a policy one place up or down by swapping priorities with its neighbour. Nothing is saved.
        /// </summary>
        /// <param name="policies">All policies.</param>
        /// <param name="policy">The policy to move.</param>
        /// <param name="goHigher">Whether to raise its priority (else lower it).</param>
        /// <returns>Whether the policy was moved.</returns>
        public static bool ReprioritizePolicy(IList<PolicyData> policies, PolicyData policy, bool goHigher)
        {
            Tracer.TraceInformation($"{goHigher}");

            var ordered = policies.OrderBy(p => p.Priority).ToList();
            var index = ordered.IndexOf(policy);
            var otherIndex = goHigher ? index - 1 : index + 1;
            // A negative index means the policy is not in the list. An out-of-range otherIndex
            // means the policy is already first (when going higher) or last (when going lower).
            if (index < 0 || otherIndex < 0 || otherIndex >= ordered.Count)
            {
                Tracer.TraceExit();
                return false;
            }

            // Example: A=1, B=2, C=3. Moving B higher gives index 1 and otherIndex 0, so B takes
            // priority 1 and A takes 2. Moving A higher gives otherIndex -1, and the method
            // returns false without changing anything.
            var other = ordered[otherIndex];
            var priority = policy.Priority;
            policy.Prioritize(other.Priority);
            other.Prioritize(priority);
            return true;
        }

        /// <summary>
        /// Reloads the policies, keeping the selected one selected.
        /// </summary>
        public void Refresh()
        {
            Tracer.TraceInformation();
            // The selection is remembered by display name because the list is replaced on reload.
            // If no reloaded policy has that name, the selection becomes null.
            var selectedName = SelectedPolicy?.DisplayName;
            Policies = PolicyData.GetPolicies(Container);
            // Setting SelectedPolicy also updates the child views and calls UpdateSelection, so
            // each refresh hands the commands to the host again.
            SelectedPolicy = Policies.FirstOrDefault(p => p.DisplayName == selectedName);
        }

        /// <summary>
        /// Hands the commands of the policies tab to the host.
        /// </summary>
        public void UpdateSelection()
        {
            Tracer.TraceInformation();

            // This runs before the bad-data check, so the enabled states stay current even when
            // the host receives nothing.
            foreach (var command in _commands)
            {
                command.RaiseCanExecuteChanged();
            }

            // While the policy data are inconsistent, the host is not updated at all.
            if (_mainTabsPane.IsBadData)
            {
                Tracer.TraceExit();
                return;
            }

            var args = new Dictionary<string, object>
            {
                {"CommonCommands", _commonCommands}
            };

            if (SelectedPolicy == null)
            {
                // Without a selection, only the create command is offered.
                _mainTabsPane.UpdateSelection(args, string.Empty, string.Empty, true);
                return;
            }

            // Setting and filter commands are added only with write privilege. Without the
            // privilege, the policy commands are still listed, but their CanExecute keeps all of
            // them except save-as-template disabled.
            var selectCommands = _hasPolicyWritePrivilege
                ? _selectCommands.Concat(SettingsModel.SettingCommands).Concat(FiltersModel.FilterCommands)
                : _selectCommands;
            args.Add("SelectCommands", selectCommands.ToArray());
            _mainTabsPane.UpdateSelection(args, SelectedPolicy.DisplayName, SelectedPolicy.Description, true);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Create the commands and their common and selection command collections.
        /// </summary>
        private void InitializeCommands()
        {
            var createPolicyCommand = new RelayCommand(
                o =>
                {
                    // The cast to TemplateData selects the StartPage constructor that takes a
                    // template. Show returns whether the wizard was accepted, and only then is the
                    // list reloaded.
                    if (Show(new Wizards.CreatePolicy.ViewModels.StartPage(Container, (TemplateData)null)))
                    {
                        Refresh();
                    }
                },
                o => _hasPolicyWritePrivilege);

            var updatePolicyCommand = new RelayCommand(
                o =>
                {
                    // The wizard receives the result of SelectedPolicy.BeginEdit(), not the policy
                    // itself. Only an accepted wizard triggers a reload.
                    if (Show(new Wizards.CreatePolicy.ViewModels.StartPage(Container, SelectedPolicy.BeginEdit())))
                    {
                        Refresh();
                    }
                },
                o => _hasPolicyWritePrivilege && SelectedPolicy != null);

            var deletePolicyCommand = new RelayCommand(
                o => DeletePolicy(SelectedPolicy),
                o => _hasPolicyWritePrivilege && SelectedPolicy != null);

            var higherPriorityCommand = new RelayCommand(
                o => Reprioritize(true),
                o => _hasPolicyWritePrivilege && SelectedPolicy != null);

            var lowerPriorityCommand = new RelayCommand(
                o => Reprioritize(false),
                o => _hasPolicyWritePrivilege && SelectedPolicy != null);

            var enablePolicyCommand = new RelayCommand(
                o =>
                {
                    // Enable and disable have opposite IsEnabled conditions, so at most one of
                    // them can execute for a given policy.
                    SelectedPolicy.Enable(true);
                    Refresh();
                },
                o => _hasPolicyWritePrivilege && SelectedPolicy != null && !SelectedPolicy.IsEnabled);

            var disablePolicyCommand = new RelayCommand(
                o =>
                {
                    SelectedPolicy.Enable(false);
                    Refresh();
                },
                o => _hasPolicyWritePrivilege && SelectedPolicy != null && SelectedPolicy.IsEnabled);

            // This command needs only a selection, not write privilege.
            var saveAsTemplateCommand = new RelayCommand(
                o => Show(new Wizards.CreateTemplate.ViewModels.StartPage(Container, SelectedPolicy)),
                o => SelectedPolicy != null);

            // The properties are assigned before the proxies below are built from them. The locals
            // keep the RelayCommand type that UpdateSelection needs for RaiseCanExecuteChanged.
            CreatePolicyCommand = createPolicyCommand;
            UpdatePolicyCommand = updatePolicyCommand;
            DeletePolicyCommand = deletePolicyCommand;
            HigherPriorityCommand = higherPriorityCommand;
            LowerPriorityCommand = lowerPriorityCommand;
            EnablePolicyCommand = enablePolicyCommand;
            DisablePolicyCommand = disablePolicyCommand;
            SaveAsTemplateCommand = saveAsTemplateCommand;

            _commands = new[]
            {
                createPolicyCommand, updatePolicyCommand, deletePolicyCommand, higherPriorityCommand,
                lowerPriorityCommand, enablePolicyCommand, disablePolicyCommand, saveAsTemplateCommand
            };

            // UpdateSelection passes this set to the host under "CommonCommands" and the set below
            // under "SelectCommands".
            _commonCommands = new[]
            {
                new CommandProxy(CreatePolicyCommand, CommandNames.PoliciesCreatePolicy).ToDictionary()
            };
            _selectCommands = new[]
            {
                new CommandProxy(UpdatePolicyCommand, CommandNames.PoliciesUpdatePolicy).ToDictionary(),
                new CommandProxy(DeletePolicyCommand, CommandNames.PoliciesDeletePolicy).ToDictionary(),
                new CommandProxy(HigherPriorityCommand, CommandNames.PoliciesHigherPriority).ToDictionary(),
                new CommandProxy(LowerPriorityCommand, CommandNames.PoliciesLowerPriority).ToDictionary(),
                new CommandProxy(EnablePolicyCommand, CommandNames.PoliciesEnablePolicy).ToDictionary(),
                new CommandProxy(DisablePolicyCommand, CommandNames.PoliciesDisablePolicy).ToDictionary(),
                new CommandProxy(SaveAsTemplateCommand, CommandNames.PoliciesSaveAsPolilate).ToDictionary()
            };
        }

        /// <summary>
        /// Deletes a policy after the question, moving the policies below it up one place.
        /// </summary>
        private void DeletePolicy(PolicyData policy)
        {
            Tracer.TraceInformation(policy.DisplayName);

            if (!ShowQuestionMessage(Properties.PoliciesView.DeletePolicyQuestion(policy.DisplayName)))
            {
                Tracer.TraceExit();
                return;
            }

            var policies = Policies;
            // Walks from the last policy up to the one just below the deleted policy, and each one
            // takes the priority of the policy above it. Example: A=1, B=2, C=3, D=4; deleting B
            // gives D priority 3 and then C priority 2.
            for (int index = policies.Count - 1; index > policies.IndexOf(policy); index--)
            {
                policies[index].Prioritize(policies[index - 1].Priority);
            }

            policy.Delete();
            Refresh();
        }

        /// <summary>
        /// Raises or lowers the priority of the selected policy and saves.
        /// </summary>
        private void Reprioritize(bool goHigher)
        {
            Tracer.TraceInformation($"{goHigher}");

            // Only a move that actually happened is saved, through SaveAll, and then reloaded. At
            // the top or bottom of the list nothing is written.
            if (ReprioritizePolicy(Policies, SelectedPolicy, goHigher))
            {
                PolicyData.SaveAll(Container);
                Refresh();
            }
        }

        #endregion

        #region Fields

        private IEnumerable<IDictionary<string, object>> _commonCommands;
        private IEnumerable<IDictionary<string, object>> _selectCommands;
        /// <summary>
        /// Every command, kept so that UpdateSelection can refresh their enabled states.
        /// InitializeCommands sets this field.
        /// </summary>
        private IEnumerable<RelayCommand> _commands;
        private readonly MainTabsPane _mainTabsPane;
        private readonly bool _hasPolicyWritePrivilege;

        #endregion
    }
}

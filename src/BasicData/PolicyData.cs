#region Using
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Obrotro.Console.CommonControls;
using Obrotro.Console.CommonControls.DialogHost;
using Obrotro.GroupPolicy.DataModel;
using Obrotro.GroupPolicy.DataModel.Filter;
using Obrotro.GroupPolicy.GpTsSupport.Interfaces;
using Obrotro.GroupPolicy.ToStudioLib.Log;
using Obrotro.GroupPolicy.Utilities;
using Unity;
#endregion

namespace Obrotro.GroupPolicy.ToStudioUI.BasicData
{
    /// <summary>
    /// A policy: the pair of filter sets of one name in the machine scope (computer settings)
    /// and in the account scope (user settings) of the SuperScope. A policy may have one half only.
    /// </summary>
    public class PolicyData : ViewModelBase, ISettingsContainer
    {
        #region Constants

        /// <summary>
        /// The name of the default policy, which carries no filters.
        /// </summary>
        public const string UnfilteredPolicyName = "Unfiltered";

        #endregion Constants

        #region Fields

        /// <summary>
        /// The policy this one is an editable copy of (BeginEdit); null otherwise.
        /// </summary>
        private readonly PolicyData _original;

        private readonly LazyCollectionWrapper<ObservableCollection<SettingData>, SettingData> _settings;
        private readonly LazyLoad<IDictionary<string, FilterSchema>> _allFilters;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Constructor for a policy over its filter sets (either may be null, not both).
        /// </summary>
        private PolicyData(IUnityContainer container, FilterSet machineData, FilterSet accountData)
            : base(container)
        {
            MachineData = machineData;
            AccountData = accountData;

            // The account half is preferred for name, description, enabled state and merged
            // priority. With both halves null this throws.
            var primary = accountData ?? machineData;
            DisplayName = primary.Name;
            Description = primary.Description;
            IsEnabled = primary.Enabled;
            Priority = primary.MergedPriority;

            // Each SettingData is built only when first reached.
            _settings = LazyCollectionWrapper.Create<ObservableCollection<SettingData>, SettingData>(
                SettingDefinition.All.Select(definition => new LazyLoad<SettingData>(() => CreateSetting(definition))));
            _allFilters = new LazyLoad<IDictionary<string, FilterSchema>>(CreateAllFilters);
        }

        /// <summary>
        /// Constructor for an editable copy of a policy (BeginEdit): both halves are detached copies.
        /// </summary>
        private PolicyData(PolicyData original)
            : this(original.Container,
                CopyHalf(original.MachineData, original.AccountData, Phase.Computer),
                CopyHalf(original.AccountData, original.MachineData, Phase.User))
        {
            _original = original;
        }

        /// <summary>
        /// Constructor for a new, empty and enabled policy with a name no policy has yet.
        /// </summary>
        /// <param name="container">Unity container</param>
        public PolicyData(IUnityContainer container)
            : this(container, SuperScope.GetNewPolicyName(container.Resolve<SuperScope>()), null)
        {
        }

        /// <summary>
        /// Constructor for a new, enabled policy with the configured settings of a template.
        /// </summary>
        /// <param name="container">Unity container</param>
        /// <param name="name">The name of the policy</param>
        /// <param name="template">The template; null for an empty policy</param>
        public PolicyData(IUnityContainer container, string name, TemplateData template)
            : this(container, new FilterSet(name), new FilterSet(name))
        {
            Tracer.TraceInformation(name);

            IsNew = true;
            if (template != null)
            {
                foreach (var setting in template.Settings.Where(s => s.IsConfigured))
                {
                    // Both halves exist here, so no half is added to a scope before Commit.
                    GetHalf(setting.Phase, true).Settings[setting.Schema.Name] = setting.CurrentValue;
                }
            }
        }

        #endregion Constructors

        #region Public properties

        /// <summary>
        /// The policy's name.
        /// </summary>
        public string DisplayName
        {
            get { return PropertyBag.Get(() => DisplayName); }
            set { PropertyBag.Set(() => DisplayName, value); }
        }

        /// <summary>
        /// The policy's description.
        /// </summary>
        public string Description
        {
            get { return PropertyBag.Get(() => Description); }
            set { PropertyBag.Set(() => Description, value); }
        }

        /// <summary>
        /// Whether the policy is enabled.
        /// </summary>
        public bool IsEnabled
        {
            get { return PropertyBag.Get(() => IsEnabled); }
            set { PropertyBag.Set(() => IsEnabled, value); }
        }

        /// <summary>
        /// The merged priority of the policy (across both scopes), 1 = highest.
        /// </summary>
        public int Priority
        {
            get { return PropertyBag.Get(() => Priority); }
            private set { PropertyBag.Set(() => Priority, value); }
        }

        /// <summary>
        /// Whether this is the default policy, which carries no filters.
        /// </summary>
        public bool IsUnfiltered =>
            !IsNew && string.Equals((AccountData ?? MachineData).Name, UnfilteredPolicyName, StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// Whether this is a new policy, not yet in the scopes.
        /// </summary>
        public bool IsNew
        {
            get { return PropertyBag.Get(() => IsNew); }
            private set { PropertyBag.Set(() => IsNew, value); }
        }

        /// <summary>
        /// The half of the policy in the account scope (user settings, all filters); may be null.
        /// </summary>
        public FilterSet AccountData
        {
            get { return PropertyBag.Get(() => AccountData); }
            private set { PropertyBag.Set(() => AccountData, value); }
        }

        /// <summary>
        /// The half of the policy in the machine scope (computer settings, computer filters); may be null.
        /// </summary>
        public FilterSet MachineData
        {
            get { return PropertyBag.Get(() => MachineData); }
            private set { PropertyBag.Set(() => MachineData, value); }
        }

        /// <summary>
        /// A setting for each setting of the catalogue: the computer ones backed by the machine
        /// half, the user ones by the account half.
        /// </summary>
        public ObservableCollection<SettingData> Settings => _settings;

        /// <summary>
        /// A FilterSchema for each filter definition, by definition name.
        /// </summary>
        public IDictionary<string, FilterSchema> AllFilters => _allFilters.Value;

        /// <summary>
        /// The number of filters assigned to the policy: counted on its FilterSchemas once they are
        /// built, else on the filters of its account half.
        /// </summary>
        public int ConfiguredFilterCount => _allFilters.IsValueCreated
            ? AllFilters.Values.Count(f => f.IsConfigured)
            : AccountData?.Filters.Select(node => node.Definition).Distinct().Count() ?? 0;

        #endregion Public properties

        #region Internal properties

        /// <summary>
        /// Whether this is a new policy or an editable copy: its changes are saved by Commit only.
        /// </summary>
        internal bool IsWizardCopy => IsNew || _original != null;

        #endregion Internal properties

        #region Public static methods

        /// <summary>
        /// The policies of the SuperScope registered in the container, by merged priority (1 first).
        /// </summary>
        /// <param name="container">Unity container</param>
        public static IList<PolicyData> GetPolicies(IUnityContainer container)
        {
            Tracer.TraceInformation();

            return GetHalves(container.Resolve<SuperScope>())
                .Select(halves => new PolicyData(container, halves.Machine, halves.Account))
                .ToList();
        }

        /// <summary>
        /// Save both scopes, then have the host save the policy.
        /// </summary>
        /// <param name="container">Unity container</param>
        public static void SaveAll(IUnityContainer container)
        {
            Tracer.TraceInformation();

            // Both scopes are saved before the SuperScope. An exception stops the remaining saves.
            var scope = container.Resolve<SuperScope>();
            scope.MachineScope.Save();
            scope.AccountScope.Save();
            scope.Save();
        }

        /// <summary>
        /// Save both scopes, then have the host save the policy; a failure is shown to the user.
        /// </summary>
        /// <param name="container">Unity container</param>
        /// <param name="messageDialog">The dialog that shows the failure</param>
        /// <param name="dialogHost">The dialog host</param>
        public static void SaveAll(IUnityContainer container, IMessageDialog messageDialog, IDialogHost dialogHost)
        {
            Tracer.TraceInformation();

            // The failure is shown, not rethrown, so callers go on after a failed save.
            try
            {
                SaveAll(container);
            }
            catch (Exception ex)
            {
                Tracer.TraceInformation(ex.Message);
                messageDialog.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// The inconsistencies between the halves of the policies of the loaded scopes, as messages;
        /// empty when the data is sound.
        /// </summary>
        /// <param name="container">Unity container</param>
        public static IList<string> GetBadData(IUnityContainer container)
        {
            Tracer.TraceInformation();

            var messages = new List<string>();
            // Only policies with both halves are checked. The priority pairs below are compared in
            // merged order.
            var policies = GetHalves(container.Resolve<SuperScope>())
                .Where(halves => halves.Machine != null && halves.Account != null)
                .ToList();

            foreach (var halves in policies)
            {
                var name = halves.Account.Name;
                if (halves.Machine.Enabled != halves.Account.Enabled)
                {
                    messages.Add(Properties.SplashScreen.BadData_EnabledMismatch(name));
                }

                var isUnbalanced = false;
                // User-phase filters are kept in the account half only, so they are not compared.
                foreach (var definition in FilterDefinition.All.Where(d => d.Phase != Phase.User))
                {
                    var accountValues = GetFilterValues(halves.Account, definition);
                    var machineValues = GetFilterValues(halves.Machine, definition);
                    // A computer or both-phase filter that is present in one half only makes the
                    // policy unbalanced, which is reported once after the loop. If it is present
                    // in both halves but with different sorted synopses, e.g. "A, B" against "A",
                    // it is reported as a mismatch of that filter.
                    if (accountValues.Any() != machineValues.Any())
                    {
                        isUnbalanced = true;
                    }
                    else if (!accountValues.SequenceEqual(machineValues))
                    {
                        messages.Add(Properties.SplashScreen.BadData_FilterMismatch(name, definition.LocalizedName,
                            string.Join(", ", accountValues), string.Join(", ", machineValues)));
                    }
                }

                if (isUnbalanced)
                {
                    messages.Add(Properties.SplashScreen.BadData_FilterUnbalance(name));
                }
            }

            for (var i = 0; i < policies.Count; i++)
            {
                for (var j = i + 1; j < policies.Count; j++)
                {
                    // Two policies interfere when the scopes order them oppositely. For example,
                    // machine priorities 1 and 2 give sign -1 and account priorities 3 and 1 give
                    // +1; the product is negative, so a message is added. Equal priorities in
                    // either scope give 0 and are not reported.
                    var machineOrder = Math.Sign(policies[i].Machine.Priority - policies[j].Machine.Priority);
                    var accountOrder = Math.Sign(policies[i].Account.Priority - policies[j].Account.Priority);
                    if (machineOrder * accountOrder < 0)
                    {
                        messages.Add(Properties.SplashScreen.BadData_PriorityInterference(policies[i].Account.Name, policies[j].Account.Name));
                    }
                }
            }

            return messages;
        }

        #endregion Public static methods

        #region Public methods

        /// <summary>
        /// Set the merged priority of the policy and bring the priorities of each scope in step
        /// with the merged order. Nothing is saved.
        /// </summary>
        /// <param name="priority">The new merged priority</param>
        public void Prioritize(int priority)
        {
            Tracer.TraceInformation($"{DisplayName} {priority}");

            Priority = priority;
            if (MachineData != null)
            {
                MachineData.MergedPriority = priority;
            }

            if (AccountData != null)
            {
                AccountData.MergedPriority = priority;
            }

            // Only this policy's merged priority changes; the scoped priorities of all policies
            // are recomputed from merged order. Nothing is saved here, unlike in Enable and
            // Delete.
            UpdateScopedPriorities(Container.Resolve<SuperScope>());
        }

        /// <summary>
        /// Enable or disable the policy (both halves) and save.
        /// </summary>
        /// <param name="enable">Whether to enable the policy</param>
        public void Enable(bool enable)
        {
            Tracer.TraceInformation($"{DisplayName} {enable}");

            IsEnabled = enable;
            if (MachineData != null)
            {
                MachineData.Enabled = enable;
            }

            if (AccountData != null)
            {
                AccountData.Enabled = enable;
            }

            SaveAll(Container, MessageDialog, DialogHost);
        }

        /// <summary>
        /// Remove the policy (both halves) from the scopes and save.
        /// </summary>
        public void Delete()
        {
            Tracer.TraceInformation(DisplayName);

            var scope = Container.Resolve<SuperScope>();
            if (MachineData != null)
            {
                scope.MachineScope.FilterSets.Remove(MachineData);
            }

            if (AccountData != null)
            {
                scope.AccountScope.FilterSets.Remove(AccountData);
            }

            // The remaining policies keep their merged priorities; their scoped priorities are
            // recomputed without the removed halves.
            UpdateScopedPriorities(scope);
            SaveAll(Container, MessageDialog, DialogHost);
        }

        /// <summary>
        /// Write the instances of every FilterSchema back into the halves as FilterNodes:
        /// all of them into the account half, those of computer or both phase into the machine half too.
        /// </summary>
        public void CopyFiltersToFilterSet()
        {
            Tracer.TraceInformation(DisplayName);

            var nodes = AllFilters.Values
                .SelectMany(schema => schema.Instances.Select(instance => new FilterNode(schema.Schema, instance.Filter)))
                .ToList();
            var machineNodes = nodes.Where(node => node.Definition.Phase != Phase.User).ToList();

            // The account half takes every filter and is created if it is missing.
            var accountData = GetHalf(Phase.User, true);
            accountData.Filters.Clear();
            foreach (var node in nodes)
            {
                accountData.Filters.Add(node);
            }

            // A machine half is created only when there are computer or both-phase filters. An
            // existing machine half is cleared even when none remain.
            var machineData = GetHalf(Phase.Computer, machineNodes.Any());
            if (machineData != null)
            {
                machineData.Filters.Clear();
                foreach (var node in machineNodes)
                {
                    // The machine half gets clones, so it does not hold the Filter objects of the
                    // account half.
                    machineData.Filters.Add(new FilterNode(node.Definition, node.Filter.Clone()));
                }
            }
        }

        /// <summary>
        /// An editable copy of the policy (settings, filters, name, description, enabled):
        /// its changes reach this policy on Commit only.
        /// </summary>
        public PolicyData BeginEdit()
        {
            Tracer.TraceInformation(DisplayName);

            return new PolicyData(this);
        }

        /// <summary>
        /// Store the policy and save: a new policy is added to both scopes with the next merged
        /// priority; an editable copy is written back into its policy.
        /// </summary>
        public void Commit()
        {
            Tracer.TraceInformation(DisplayName);

            var scope = Container.Resolve<SuperScope>();
            // Filters are written back only when the FilterSchemas were built; otherwise the
            // halves keep their filters as they are. Running this before the loop below means a
            // machine half created by CopyFiltersToFilterSet also gets the name, description and
            // enabled state.
            if (_allFilters.IsValueCreated)
            {
                CopyFiltersToFilterSet();
            }

            foreach (var half in new[] { MachineData, AccountData }.Where(h => h != null))
            {
                half.Name = DisplayName;
                half.Description = Description;
                half.Enabled = IsEnabled;
            }

            // A new policy always has both halves, since its constructor creates them, so neither
            // is null here. Its merged priority is taken before the halves join the scopes.
            if (IsNew)
            {
                Priority = SuperScope.GetNextMergePriority(scope);
                MachineData.MergedPriority = Priority;
                AccountData.MergedPriority = Priority;
                scope.MachineScope.FilterSets.Add(MachineData);
                scope.AccountScope.FilterSets.Add(AccountData);
                IsNew = false;
            }
            else if (_original != null)
            {
                // With create set, GetHalf may add a half that the original lacked to its scope.
                // The merged and scoped priorities of the original's halves are not written; the
                // scoped ones are recomputed below.
                WriteHalf(MachineData, _original.GetHalf(Phase.Computer, true));
                WriteHalf(AccountData, _original.GetHalf(Phase.User, true));
                _original.DisplayName = DisplayName;
                _original.Description = Description;
                _original.IsEnabled = IsEnabled;
            }

            // This runs on every path, so the scoped priorities follow the halves added or renamed
            // above before the save.
            UpdateScopedPriorities(scope);
            SaveAll(Container, MessageDialog, DialogHost);
        }

        /// <summary>
        /// The form of the policy that the host gets.
        /// </summary>
        public IPolicy ToSerializable()
        {
            Tracer.TraceInformation(DisplayName);

            return new GpTsSupport.Serializables.Policy
            {
                PolicyName = DisplayName,
                Description = Description,
                IsEnabled = IsEnabled,
                Priority = Priority
            };
        }

        #endregion Public methods

        #region Private methods

        private SettingData CreateSetting(SettingDefinition definition)
        {
            // Reading passes false, so a missing half reads as null and the setting shows its
            // default. Writing passes true and creates the half.
            return new SettingData(Container, definition, this, forWriting => GetHalf(definition.Phase, forWriting)?.Settings);
        }

        private IDictionary<string, FilterSchema> CreateAllFilters()
        {
            return FilterDefinition.All.ToDictionary(definition => definition.Name, definition => new FilterSchema(Container, this, definition));
        }

        /// <summary>
        /// The half of the policy for a phase (User: account half, else machine half). A missing
        /// half is created when asked for, with the policy's name, description, enabled state and
        /// merged priority, and added to its scope.
        /// </summary>
        private FilterSet GetHalf(Phase phase, bool create)
        {
            // With create false, a missing half is returned as null. New policies and editable
            // copies always have both halves, so only a live policy ever creates one here.
            var half = phase == Phase.User ? AccountData : MachineData;
            if (half != null || !create)
            {
                return half;
            }

            // The new half starts with the policy's merged priority. It joins its scope at once
            // and scoped priorities are recomputed, but nothing is saved.
            half = new FilterSet(DisplayName) { Description = Description, Enabled = IsEnabled, MergedPriority = Priority };
            var scope = Container.Resolve<SuperScope>();
            if (phase == Phase.User)
            {
                AccountData = half;
                scope.AccountScope.FilterSets.Add(half);
            }
            else
            {
                MachineData = half;
                scope.MachineScope.FilterSets.Add(half);
            }

            UpdateScopedPriorities(scope);
            return half;
        }

        /// <summary>
        /// A detached copy of a half for an editable copy of a policy. A missing half is made from
        /// the other one, without its settings, with the filters that belong to its phase.
        /// </summary>
        private static FilterSet CopyHalf(FilterSet half, FilterSet otherHalf, Phase phase)
        {
            var source = half ?? otherHalf;
            var copy = new FilterSet(source.Name)
            {
                Description = source.Description,
                Enabled = source.Enabled,
                Priority = half?.Priority ?? 0,
                MergedPriority = source.MergedPriority
            };

            if (half != null)
            {
                foreach (var setting in half.Settings)
                {
                    copy.Settings[setting.Key] = setting.Value;
                }
            }

            // A half that exists is copied with all its filters. A missing account half takes all
            // the filters of the machine half. A missing machine half takes only the account
            // half's filters of computer or both phase.
            foreach (var node in source.Filters.Where(n => half != null || phase == Phase.User || n.Definition.Phase != Phase.User))
            {
                copy.Filters.Add(new FilterNode(node.Definition, node.Filter.Clone()));
            }

            return copy;
        }

        /// <summary>
        /// Write a half of an editable copy into the policy's half.
        /// </summary>
        private static void WriteHalf(FilterSet source, FilterSet target)
        {
            target.Name = source.Name;
            target.Description = source.Description;
            target.Enabled = source.Enabled;

            // Settings and filters are replaced, not merged. Filter nodes are added as they are,
            // without cloning.
            target.Settings.Clear();
            foreach (var setting in source.Settings)
            {
                target.Settings[setting.Key] = setting.Value;
            }

            target.Filters.Clear();
            foreach (var node in source.Filters)
            {
                target.Filters.Add(node);
            }
        }

        /// <summary>
        /// The halves of each policy of the scopes (paired by name), by merged priority.
        /// </summary>
        private static IList<(FilterSet Machine, FilterSet Account)> GetHalves(SuperScope scope)
        {
            var machineSets = scope.MachineScope.FilterSets;
            var accountSets = scope.AccountScope.FilterSets;

            // Account halves come first, each paired with the machine half of the same name
            // (ignoring case) or with null. The machine halves with no account partner follow.
            // OrderBy is stable, so equal merged priorities keep this order.
            return accountSets
                .Select(account => (Machine: machineSets.FirstOrDefault(machine => IsSameName(machine, account)), Account: account))
                .Concat(machineSets
                    .Where(machine => !accountSets.Any(account => IsSameName(machine, account)))
                    .Select(machine => (Machine: machine, Account: (FilterSet)null)))
                .OrderBy(halves => (halves.Account ?? halves.Machine).MergedPriority)
                .ToList();
        }

        private static bool IsSameName(FilterSet machine, FilterSet account)
        {
            // The comparison is ordinal and ignores case, so "Sales" and "SALES" are the two
            // halves of one policy.
            return string.Equals(machine.Name, account.Name, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Keep the priority of each scope in step with the merged order of the policies.
        /// </summary>
        private static void UpdateScopedPriorities(SuperScope scope)
        {
            var policies = GetHalves(scope);
            var map = new MergedPriorityMap();
            foreach (var halves in policies)
            {
                if (halves.Machine != null && halves.Account != null)
                {
                    map.IncrementBoth();
                }
                else if (halves.Account != null)
                {
                    map.IncrementUser();
                }
                else
                {
                    map.IncrementComputer();
                }
            }

            // mergedPosition is the 1-based place in merged order, not the MergedPriority value.
            // Lookups start only after every policy has been counted into the map.
            for (var index = 0; index < policies.Count; index++)
            {
                var mergedPosition = index + 1;
                if (policies[index].Account != null)
                {
                    policies[index].Account.Priority = map.GetUserPriority(mergedPosition);
                }

                if (policies[index].Machine != null)
                {
                    policies[index].Machine.Priority = map.GetComputerPriority(mergedPosition);
                }
            }
        }

        /// <summary>
        /// The synopses of a half's instances of a filter, sorted.
        /// </summary>
        private static IList<string> GetFilterValues(FilterSet half, FilterDefinition definition)
        {
            return half.Filters
                .Where(node => node.Definition.Equals(definition))
                .Select(node => node.Filter.Synopsis)
                .OrderBy(value => value, StringComparer.Ordinal)
                .ToList();
        }

        #endregion Private methods
    }
}

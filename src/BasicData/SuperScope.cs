/*
 * Loads the computer and user policy streams handed over by a bootstrapper dictionary from the
 * Unity container and wraps each stream in a Scope. It registers the streams, the scopes and two
 * ScopeContext objects back into that container under fixed names so other code can resolve them.
 * The constructor reads its settings, calls Reload and then builds the contexts, and Reload can
 * run again later to replace the streams and scopes. MergedPriorityMap turns a priority in a list
 * merged from both sides into the per-side priority, and the static helpers derive the next merged
 * priority and a free default policy name.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using Obrotro.GroupPolicy.DataModel;
using Obrotro.GroupPolicy.ToStudioLib.Log;
using Obrotro.GroupPolicy.ToStudioUI.Services;
using Obrotro.GroupPolicy.Utilities;
using Unity;
using Unity.Lifetime;

namespace Obrotro.GroupPolicy.ToStudioUI.BasicData
{
    /// <summary>
    /// Each Increment call appends one merged position, and for that position the two lists record
    /// the priority within user and within computer settings. Example: IncrementComputer,
    /// IncrementUser, IncrementBoth give session [1,1,2,3] and machine [1,2,2,3], so merged
    /// priority 3 maps to user 2 and computer 2.
    /// </summary>
    public class MergedPriorityMap
    {
        readonly List<int> _priorityMapSession; // includes map for user settings
        readonly List<int> _priorityMapMachine; // includes map for computer settings

        public MergedPriorityMap()
        {
            // Seeding both lists with 1 maps merged priority 1 to priority 1 on both sides and
            // keeps Last() from failing on an empty list.
            _priorityMapSession = new List<int> { 1 }; // mark where are user settings in merged settings of sessions
            _priorityMapMachine = new List<int> { 1 }; // mark where are computer settings in merged settings of machines
        }

        public void IncrementComputer()
        {
            _priorityMapSession.Add(_priorityMapSession.Last());
            _priorityMapMachine.Add(_priorityMapMachine.Last() + 1);
        }
        public void IncrementUser()
        {
            _priorityMapSession.Add(_priorityMapSession.Last() + 1);
            _priorityMapMachine.Add(_priorityMapMachine.Last());
        }
        public void IncrementBoth()
        {
            _priorityMapSession.Add(_priorityMapSession.Last() + 1);
            _priorityMapMachine.Add(_priorityMapMachine.Last() + 1);
        }
        public int GetUserPriority(int mergedPriority)
        {
            // Merged priorities are 1-based indexes; zero, negatives or values past the end of the
            // list come back unchanged instead of throwing.
            if (mergedPriority > _priorityMapSession.Count || mergedPriority <= 0)
            {
                return mergedPriority;
            }
            return _priorityMapSession[mergedPriority - 1];
        }
        public int GetComputerPriority(int mergedPriority)
        {
            if (mergedPriority > _priorityMapMachine.Count || mergedPriority <= 0)
            {
                return mergedPriority;
            }
            return _priorityMapMachine[mergedPriority - 1];
        }
    }

    public class SuperScope
    {
        public Scope MachineScope { get; private set; }
        public Scope AccountScope { get; private set; }

        public ScopeContext MachineContext { get; }
        public ScopeContext AccountContext { get; }

        public Stream MachinePolicy { get; private set; }
        public Stream AccountPolicy { get; private set; }
        public string VisibleVersions { get; }
        public VersionToken VisibleVersionsToken { get; private set; }

        readonly IUnityContainer _container;
        readonly bool _useXmlDocument;
        readonly Action _policySaveAction;
        readonly Func<IDictionary<string, object>> _refreshPolicy;

        public SuperScope(IUnityContainer container)
        {
            Tracer.TraceInformation("SuperScope.cs-29");
            _container = container;
            var bootstrapper = container.Resolve<IDictionary<string, object>>();
            _useXmlDocument = bootstrapper.GetValue("UseXmlDocument", true);
            _policySaveAction = bootstrapper.GetValue<Action>("PolicySaveAction", null);
            _refreshPolicy = bootstrapper.GetValue<Func<IDictionary<string, object>>>("RefreshPolicy", null);
            // Reload needs the container, the XML flag and the refresh delegate, so it runs only
            // after those fields are set.
            Reload();
            VisibleVersions = bootstrapper.GetValue<string>("VisibleVersions", "P=XD;S=XD"); // "P=XD;S=XD"
            VisibleVersionsToken = VersionTokenDecoder.CreateFromString(VisibleVersions);
            // Both contexts are writable only when a save delegate was supplied, and the user
            // context copies its flags from the machine context so the two agree.
            MachineContext = new ScopeContext
            {
                Phase = Phase.Computer,
                IsWritable = (_policySaveAction != null),
                IsRunningInGpedit = bootstrapper.GetValue("IsRunningInGPEdit", false),
                IsSummaryView = bootstrapper.GetValue("IsSummaryView", true),
                ShowTemplateFunctionality = bootstrapper.GetValue("ShowTemplateFunctionality", true),
                VisibleVersions = VisibleVersions
            };
            container.RegisterInstance<IScopeContext>("machineContext", MachineContext);
            AccountContext = new ScopeContext
            {
                Phase = Phase.User,
                IsWritable = (_policySaveAction != null),
                IsRunningInGpedit = MachineContext.IsRunningInGpedit,
                IsSummaryView = MachineContext.IsSummaryView,
                ShowTemplateFunctionality = MachineContext.ShowTemplateFunctionality,
                VisibleVersions = MachineContext.VisibleVersions
            };
            container.RegisterInstance<IScopeContext>("accountContext", AccountContext);
            // Also registered without a name, so an unnamed IScopeContext resolves to the computer
            // context.
            container.RegisterInstance<IScopeContext>(MachineContext);
        }

        public void Reload()
        {
            Tracer.TraceInformation("SuperScope.cs-74");
            // Load the policy
            if (_refreshPolicy == null)
            {
                // Without a refresh delegate the streams and scopes keep their current values,
                // which are null on the first load.
                Tracer.TraceExit("SuperScope.cs-77");
                return;
            }
            var policy = _refreshPolicy();

            // A missing key yields an empty MemoryStream, so the scope below is built over an
            // empty policy.
            MachinePolicy = policy.GetValue<Stream>("MachinePolicy", new MemoryStream());
            // The container does not own these instances, and each Reload registers again under
            // the same names so later resolutions get the new ones.
            _container.RegisterInstance("computerDocument", MachinePolicy, new ExternallyControlledLifetimeManager());

            AccountPolicy = policy.GetValue<Stream>("AccountPolicy", new MemoryStream());
            _container.RegisterInstance("userDocument", AccountPolicy, new ExternallyControlledLifetimeManager());

            MachineScope = new Scope(new StreamLocation(MachinePolicy)
            {
                UseXml = _useXmlDocument
            }, Phase.Computer, false);
            _container.RegisterInstance("computerScope", MachineScope, new ExternallyControlledLifetimeManager());

            AccountScope = new Scope(new StreamLocation(AccountPolicy) { UseXml = _useXmlDocument }, Phase.User, false);
            _container.RegisterInstance("userScope", AccountScope, new ExternallyControlledLifetimeManager());
        }

        public void Save()
        {
            Tracer.TraceInformation("SuperScope.cs-98");
            // Saving runs the bootstrapper's PolicySaveAction delegate; the scopes are not written
            // here.
            _policySaveAction();
        }

        // Static Helpers...

        public static int GetNextMergePriority(SuperScope scope)
        {
            var computerFilters = scope.MachineScope.FilterSets;
            var userFilters = scope.AccountScope.FilterSets;
            var allFilters = computerFilters.Concat(userFilters).ToList();
            // Highest MergedPriority across both scopes plus one: with no filter sets the result
            // is 1, and with priorities 1, 3 and 2 it is 4.
            var nextPriority = allFilters.Any() ? allFilters.Max(fs => fs.MergedPriority) : 0;
            Tracer.TraceInformation(string.Format("SuperScope.cs-118 {0}", nextPriority));
            return (nextPriority + 1);
        }

        public static string GetNewPolicyName(SuperScope scope)
        {
            // With n existing filter sets, n+1 candidates with suffixes 0 to n are tried, so at
            // least one name is always free.
            var numPolicies = scope.MachineScope.FilterSets.Count + scope.AccountScope.FilterSets.Count + 1;
            var names =
                Enumerable.Range(0, numPolicies).Select(i => string.Format("{0}{1}", Properties.NewPolicyWizard.DefaultPolicyName, i))
                    .Where(a => scope.MachineScope.FilterSets.All(x => !string.Equals(x.Name, a, StringComparison.OrdinalIgnoreCase)))
                    .Where(a => scope.AccountScope.FilterSets.All(x => !string.Equals(x.Name, a, StringComparison.OrdinalIgnoreCase)))
                    .Select(a => a);
            Tracer.TraceInformation("SuperScope.cs-130");
            // Names are compared ignoring case and the lowest free suffix wins: if suffixes 0 and
            // 1 are taken, the result ends in 2.
            return names.First();
        }
    }

    /// <summary>
    /// Exposes a display name and an ObservableCollection of SettingData, whose change
    /// notifications let bound views follow additions and removals.
    /// </summary>
    public interface ISettingsContainer
    {
        string DisplayName { get; }
        
        System.Collections.ObjectModel.ObservableCollection<SettingData> Settings { get; }
    }
}

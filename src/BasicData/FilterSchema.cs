#region Using
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Obrotro.Console.CommonControls;
using Obrotro.Console.CommonControls.Commands;
using Obrotro.GroupPolicy.DataModel.Filter;
using Obrotro.GroupPolicy.GpTsSupport.Interfaces;
using Obrotro.GroupPolicy.GpTsSupport.Serializables;
using Obrotro.GroupPolicy.ToStudioLib;
using Obrotro.GroupPolicy.ToStudioLib.Log;
using Obrotro.GroupPolicy.ToStudioUI.Dialogs.ViewModels;
using Obrotro.GroupPolicy.ToStudioUI.FilterUIs.ViewModels;
using Unity;
using Phase = Obrotro.GroupPolicy.Utilities.Phase;
using FilterBase = Obrotro.GroupPolicy.ToStudioUI.FilterUIs.ViewModels.FilterBase;
using IFilter = Obrotro.GroupPolicy.DataModel.Filter.IFilter;
using FilterEditor = Obrotro.GroupPolicy.ToStudioUI.Dialogs.ViewModels.FilterEditor;
using Obrotro.GroupPolicy.DataModel;
using Obrotro.GroupPolicy.ToStudioUI.Properties;
using Obrotro.GroupPolicy.Utilities;
#endregion

namespace Obrotro.GroupPolicy.ToStudioUI.BasicData
{
    // Contains a collection of Filter instances (if any are in use)
    // for a single filter definition.
    public class FilterSchema : ViewModelBase
    {
        #region Fields

        /// <summary>
        /// This is the instance a clone commits back to; it is null except on clones made by
        /// BeginEdit.
        /// </summary>
        private FilterSchema _base;
        /// <summary>
        /// This is null for clones and for the schema-only constructor, which keeps RemoveFilter
        /// and ShowEditor from saving.
        /// </summary>
        private readonly PolicyData _policy;
        private readonly IFilterCommands _filterCommands;

        #endregion Fields


        #region Constructors

        /// <summary>
        /// Constructor for a FilterSchema - also called when
        /// cloning an instance for editing
        /// </summary>
        public FilterSchema(IUnityContainer container, FilterDefinition schema)
            : base(container.CreateChildContainer(), true)
        {
            Tracer.TraceInformation("FilterSchema.cs-57");

            // Copy in the choice of important attributes - DisplayName etc
            VersionToken visibleVToken = container.Resolve<SuperScope>().VisibleVersionsToken;
            Schema = schema;
            DisplayName = Schema.LocalizedName;
            Explanation = Schema.ShortExplanation;
            AppliesToVersion = VersionTokenDecoder.AppliesToStringFromTokens(Schema.SupportedVersions, visibleVToken);
            AppliesTo = Schema.AppliesToHeader;
            IsSingleton = Schema.IsSingletonFilter;
            Phase = Schema.Phase;
            // Any phase other than User or Both displays as an empty string.
            DisplayPhase = Phase == Phase.User ? FiltersView.UserPhaseFilter : (Phase == Phase.Both ? FiltersView.BothPhaseFilter : "");

            // The handler is attached before any Load or CopyFrom, so IsConfigured tracks every
            // change to the collection.
            Instances = new ObservableCollection<FilterBase>();
            Instances.CollectionChanged += OnInstancesCollectionChanged;

            // Create the commands
            InitializeCommands();

            // This must follow InitializeCommands, because it captures the command references,
            // which are null before then. Every view model built by CreateFilter receives this
            // same object.
            _filterCommands = new FilterCommands { AddCommand = AddInstanceCommand, RemoveCommand = RemoveInstanceCommand };
        }


        /// <summary>
        /// Constructor for a FilterSchema used by PolicyData.
        /// This constructor populates a set of Filters in a "live" policy.
        /// </summary>
        /// <remarks>This version is used for policy data.</remarks>
        /// <param name="container">Unity container</param>
        /// <param name="policy">Policy, possibly containing filters that can be used to prepopulate this FilterSchema</param>
        /// <param name="schema">Filter definition</param>
        public FilterSchema(IUnityContainer container, PolicyData policy, FilterDefinition schema)
            : this(container, schema)
        {
            Tracer.TraceInformation("FilterSchema.cs-92");
            _policy = policy;

            // Without account data, Instances stays empty and IsConfigured stays false.
            if (policy.AccountData != null)
            {
                // Assuming the account data has filters, identify the sub-set of the filters
                // which belong to this filter schema, and load them into this FilterSchema
                var validFilters = policy.AccountData.Filters.Where(fn => fn.Definition.Equals(Schema));

                // Load the filter definition - this may be an empty list if the filter was not
                // found, in which case the FilterDefinition will remain initialized to its default state.
                if (Instances != null)
                    Load(validFilters.Select(fn => fn.Filter));
            }
        }

        #endregion Constructors

        #region Public methods

        /// <summary>
        /// The mode is stored as its enum name string.
        /// </summary>
        public IFilterInstance ToSerializable(ValueBasedFilter filter)
        {
            return new FilterInstance
            {
                InstanceName = filter.Name,
                FilterMode = filter.Mode.ToString(),
                IsEnabled = filter.Enabled,
                FilterValue = filter.FilterValue,
                Synopsis = filter.Synopsis
            };
        }

        /// <summary>
        /// A branch repeater instance carries no FilterValue, unlike the value-based overload.
        /// </summary>
        public IFilterInstance ToSerializable(BranchRepeaterFilter filter)
        {
            return new FilterInstance
            {
                InstanceName = filter.Name, FilterMode = filter.Mode.ToString(), IsEnabled = filter.Enabled, Synopsis = filter.Synopsis
            };
        }

        /// <summary>
        /// Singleton schemas must hold BranchRepeaterFilter instances, and the others
        /// ValueBasedFilter instances; a mismatch throws InvalidCastException. IsUserFilter is true
        /// only for Phase.User, so Phase.Both reports false.
        /// </summary>
        public GpTsSupport.Interfaces.IFilter ToSerializable()
        {
            return new GpTsSupport.Serializables.Filter
            {
                FilterName = Schema.Name,
                DisplayName = Schema.LocalizedName,
                IsSingleton = IsSingleton,
                IsUserFilter = Schema.Phase == Phase.User,
                // CTX140309 - UI needs to display the ShortExplanation rather than the long Description
                Explanation = Schema.ShortExplanation,
                // Convert our instances into GPPrefs Filter instances.
                Instances =
                    IsSingleton
                        ? Instances.Select(f => ToSerializable((BranchRepeaterFilter) f.Filter)).ToArray()
                        : Instances.Select(f => ToSerializable((ValueBasedFilter) f.Filter)).ToArray()
            };
        }

        /// <summary>
        /// Handle collection changed event
        /// </summary>
        /// <param name="sender">The source object</param>
        /// <param name="e">The change event arguments</param>
        private void OnInstancesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // We are considered configured if any instances exist, since that means
            // the user has created child Filters.
            IsConfigured = Instances.Count > 0;
        }


        /// <summary>
        /// Remove this Filter from the policy.
        /// </summary>
        public void RemoveFilter()
        {
            Tracer.TraceInformation("FilterSchema.cs-151");

            // Disassociate it
            Instances.Clear();

            // Copy the filters back into the policy and save
            if (!IsEditable && _policy != null)
            {
                // Copy out FilterNodes
                _policy.CopyFiltersToFilterSet();
                PolicyData.SaveAll(Container, MessageDialog, DialogHost);
            }
        }

        #endregion Public methods

        #region Private methods

        private void InitializeCommands()
        {
            // Assign and Update run the same editor but are mutually exclusive on IsConfigured, so
            // only one is enabled at a time.
            AssignFilterCommand = new RelayCommand(o => ShowEditor(),
                                                   o => !IsConfigured);
            UpdateFilterCommand = new RelayCommand(o => ShowEditor(),
                                                   o => IsConfigured);
            RemoveFilterCommand = new RelayCommand(o => RemoveFilter(),
                                                   o => IsConfigured);
            AddInstanceCommand = new RelayCommand(o =>
                                                      {
                                                          var fb = CreateFilter();
                                                          // The name is chosen before the instance is added,
                                                          // so GetNextName compares only against existing
                                                          // instances and the new filter cannot collide with
                                                          // its own default name.
                                                          fb.Filter.Name = GetNextName(fb);
                                                          // Adding raises CollectionChanged, which sets
                                                          // IsConfigured and so flips which of Assign and
                                                          // Update can execute.
                                                          Instances.Add(fb);
                                                      },
                                                  o => true);
            // The parameter must be a FilterBase, or the cast throws. Removal is disabled at one
            // instance, so this command never empties the list; emptying it goes through
            // RemoveFilter.
            RemoveInstanceCommand = new RelayCommand(o => Instances.Remove((FilterBase) o),
                                                     o => Instances.Count > 1);
        }

        /// <summary>
        /// Show the editor for this filter, which is a tailored UI
        /// </summary>
        public void ShowEditor()
        {
            // Because of short-circuiting, nothing is copied or saved when Show returns false.
            if (Show(new FilterEditor(Container, this)) && !IsEditable && _policy != null)
            {
                // Copy out FilterNodes
                _policy.CopyFiltersToFilterSet();
                PolicyData.SaveAll(Container, MessageDialog, DialogHost);
            }
        }

        private string GetNextName(FilterBase instance)
        {
            // Candidates run from 0 to Count inclusive, which is Count+1 names against at most
            // Count taken ones, so at least one is always free. For example, with instances named
            // "ClientIp0" and "ClientIp2", the candidates are ClientIp0..ClientIp2 and the result
            // is "ClientIp1". The match ignores case, and the prefix is the runtime type name of
            // the new instance's Filter.
            var names = from i in Enumerable.Range(0, Instances.Count + 1)
                        select new {i, proposedName = instance.Filter.GetType().Name + i}
                            into a
                            where Instances.All(x => string.Compare(x.Filter.Name, a.proposedName, StringComparison.OrdinalIgnoreCase) != 0)
                            select a.proposedName;
            var name = names.First(); // We know this can't fail since enumerated list is longer than the count of instances.
            Tracer.TraceInformation("FilterSchema.cs-191 " + name);
            return name;
        }

        /// <summary>
        /// Load an Instance collection from an existing set of Filters (extracted from a policy).
        /// </summary>
        /// <param name="fromFilters">An enumerable of IFilter instances.</param>
        private void Load(IEnumerable<IFilter> fromFilters)
        {
            // Load clears first, so repeated loads replace the instances rather than append to
            // them.
            Tracer.TraceInformation("FilterSchema.cs-197");

            // Clear existing instances
            Instances.Clear();

            // Loaded filters are assigned directly, not cloned, so these instances hold the
            // policy's own filter objects.
            foreach (var f in fromFilters)
            {
                var fi = CreateFilter();
                fi.Filter = f;
                Instances.Add(fi);
            }
        }

        private FilterBase CreateFilter()
        {
            // The lookup uses the exact runtime type of Schema. A definition type missing from
            // ModelLookup, including a subclass of a listed type, throws KeyNotFoundException. The
            // view model type needs a constructor taking the container and IFilterCommands, or
            // Activator throws.
            return (FilterBase)Activator.CreateInstance(ModelLookup[Schema.GetType()], Container, _filterCommands);
        }

        #endregion Private methods

        #region Public properties

        /// <summary>
        /// The filter definition of this FilterSchema.
        /// </summary>
        public FilterDefinition Schema { get; }

        /// <summary>
        /// The filter's display name
        /// </summary>
        public string DisplayName
        {
            get { return PropertyBag.Get(() => DisplayName); }
            set { PropertyBag.Set(() => DisplayName, value); }
        }

        /// <summary>
        /// The filter's display value.
        /// </summary>
        public string DisplayValue
        {
            get { return PropertyBag.Get(() => DisplayValue); }
            set { PropertyBag.Set(() => DisplayValue, value); }
        }

        /// <summary>
        /// The filter's applies to value.
        /// </summary>
        public string AppliesTo
        {
            get { return PropertyBag.Get(() => AppliesTo); }
            set { PropertyBag.Set(() => AppliesTo, value); }
        }

        /// <summary>
        /// The filter's supported versions
        /// </summary>
        public string AppliesToVersion
        {
            get { return PropertyBag.Get(() => AppliesToVersion); }
            set { PropertyBag.Set(() => AppliesToVersion, value); }
        }

        /// <summary>
        /// The filter's explanation.
        /// </summary>
        public string Explanation
        {
            get { return PropertyBag.Get(() => Explanation); }
            set { PropertyBag.Set(() => Explanation, value); }
        }

        /// <summary>
        /// Whether this filter has been configured (i.e. any instances).
        /// </summary>
        public bool IsConfigured
        {
            get { return PropertyBag.Get(() => IsConfigured); }
            set { PropertyBag.Set(() => IsConfigured, value); }
        }

        /// <summary>
        /// Whether this filter is a Singleton filter.
        /// </summary>
        public bool IsSingleton
        {
            get { return PropertyBag.Get(() => IsSingleton); }
            set { PropertyBag.Set(() => IsSingleton, value); }
        }

        /// <summary>
        /// Whether this filter is to be an Editable filter.
        /// </summary>
        public bool IsEditable
        {
            get { return PropertyBag.Get(() => IsEditable); }
            set { PropertyBag.Set(() => IsEditable, value); }
        }

        /// <summary>
        /// The nominal phase for this filter - user/computer. 
        /// </summary>
        public Phase Phase
        {
            get { return PropertyBag.Get(() => Phase); }
            set { PropertyBag.Set(() => Phase, value); }
        }

        /// <summary>
        /// Display form of phase
        /// </summary>
        public string DisplayPhase
        {
            get { return PropertyBag.Get(() => DisplayPhase); }
            set { PropertyBag.Set(() => DisplayPhase, value); }
        }

        /// <summary>
        /// The type of the filter edit control that should be used for this instance of FilterSchema,
        /// if any.
        /// </summary>
        public Type EditControlType => EditorLookup.ContainsKey(Schema.GetType()) ? EditorLookup[Schema.GetType()] : null;

        /// <summary>
        /// The instances of this class if any.
        /// </summary>
        public ObservableCollection<FilterBase> Instances
        {
            get { return PropertyBag.Get(() => Instances); }
            set { PropertyBag.Set(() => Instances, value); }
        }

        public ICommand AssignFilterCommand
        {
            get { return PropertyBag.Get(() => AssignFilterCommand); }
            set { PropertyBag.Set(() => AssignFilterCommand, value); }
        }

        public ICommand UpdateFilterCommand
        {
            get { return PropertyBag.Get(() => UpdateFilterCommand); }
            set { PropertyBag.Set(() => UpdateFilterCommand, value); }
        }

        public ICommand RemoveFilterCommand
        {
            get { return PropertyBag.Get(() => RemoveFilterCommand); }
            set { PropertyBag.Set(() => RemoveFilterCommand, value); }
        }

        public ICommand AddInstanceCommand
        {
            get { return PropertyBag.Get(() => AddInstanceCommand); }
            set { PropertyBag.Set(() => AddInstanceCommand, value); }
        }

        public ICommand RemoveInstanceCommand
        {
            get { return PropertyBag.Get(() => RemoveInstanceCommand); }
            set { PropertyBag.Set(() => RemoveInstanceCommand, value); }
        }

        #endregion Public properties

        #region Edit methods

        /// <summary>
        /// Create a new instance of the FilterSchema for editing.
        /// </summary>
        /// <remarks>Copies the values and clones each Filter instance.</remarks>
        public FilterSchema BeginEdit()
        {
            // Container.Parent is passed because the constructor creates its own child container;
            // passing Container would nest the clone one level deeper. The clone has no policy, so
            // it never saves on its own.
            var clone = new FilterSchema(Container.Parent, Schema);
            clone.CopyFrom(this);
            // _base is set only here, so Commit is valid only on an instance returned by
            // BeginEdit.
            clone._base = this;
            return clone;
        }

        /// <summary>
        /// Copy the cloned instance back to the original (base) instance.
        /// </summary>
        public void Commit()
        {
            // CopyFrom clones each filter again, so after the commit the original and the edited
            // copy do not share filter objects.
            _base.CopyFrom(this);
        }

        /// <summary>
        /// A generalized copy routine
        /// </summary>
        /// <param name="other">The other FilterSchema instance from which to perform the copy.</param>
        private void CopyFrom(FilterSchema other)
        {
            // Schema, Phase and DisplayPhase are not copied; they come from the definition passed
            // to the constructor.
            Explanation = other.Explanation;
            AppliesTo = other.AppliesTo;
            AppliesToVersion = other.AppliesToVersion;
            DisplayName = other.DisplayName;
            DisplayValue = other.DisplayValue;
            IsSingleton = other.IsSingleton;
            // This value is overwritten by the CollectionChanged handler during Clear and Add, so
            // the final IsConfigured always reflects the copied instance count.
            IsConfigured = other.IsConfigured;
            IsEditable = other.IsEditable;
            Instances.Clear();
            foreach (var fb in other.Instances)
            {
                var newFb = CreateFilter();
                // Filters are cloned so that edits made in the copy leave the source's filters
                // untouched until Commit.
                newFb.Filter = fb.Filter.Clone();
                Instances.Add(newFb);
            }
        }

        /// <summary>
        /// Mapping of built-in filter classes to editor
        /// </summary>
        private static readonly Dictionary<Type, Type> EditorLookup = new Dictionary<Type, Type>
                                                                  {
                                                                      {typeof(AccessControlFilterDefinition), typeof(FilterUIs.EditorViews.AccessControl)},
                                                                      {typeof(BranchRepeaterFilterDefinition), typeof(FilterUIs.EditorViews.BranchRepeater)},
                                                                      {typeof(ClientIpFilterDefinition), typeof(FilterUIs.EditorViews.ClientIp)},
                                                                      {typeof(ClientNameFilterDefinition), typeof(FilterUIs.EditorViews.ClientName)},
                                                                      {typeof(DesktopGroupFilterDefinition), typeof(FilterUIs.EditorViews.DesktopGroup)},
                                                                      {typeof(DesktopKindFilterDefinition), typeof(FilterUIs.EditorViews.DesktopKind)},
                                                                      {typeof(DesktopTagFilterDefinition), typeof(FilterUIs.EditorViews.DesktopTag)},
                                                                      {typeof(OrgUnitFilterDefinition), typeof(FilterUIs.EditorViews.OrgUnit)},
                                                                      {typeof(UserFilterDefinition), typeof(FilterUIs.EditorViews.UserOrGroup)}
                                                                   };

        /// <summary>
        /// Mapping of built-in filter classes to view models.
        /// </summary>
        private static readonly Dictionary<Type, Type> ModelLookup = new Dictionary<Type, Type>
                                                                         {
                                                                             {typeof(AccessControlFilterDefinition), typeof(FilterUIs.ViewModels.AccessControl)},
                                                                             {typeof(BranchRepeaterFilterDefinition), typeof(FilterUIs.ViewModels.BranchRepeater)},
                                                                             {typeof(ClientIpFilterDefinition), typeof(FilterUIs.ViewModels.ClientIp)},
                                                                             {typeof(ClientNameFilterDefinition), typeof(FilterUIs.ViewModels.ClientName)},
                                                                             {typeof(DesktopGroupFilterDefinition), typeof(FilterUIs.ViewModels.DesktopGroup)},
                                                                             {typeof(DesktopKindFilterDefinition), typeof(FilterUIs.ViewModels.DesktopKind)},
                                                                             {typeof(DesktopTagFilterDefinition), typeof(FilterUIs.ViewModels.DesktopTag)},
                                                                             {typeof(OrgUnitFilterDefinition), typeof(FilterUIs.ViewModels.OrgUnit)},
                                                                             {typeof(UserFilterDefinition), typeof(FilterUIs.ViewModels.UserOrGroup)}
                                                                         };

        #endregion Edit methods
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Obrotro.Console.CommonControls;
using Obrotro.Console.CommonControls.Commands;
using Obrotro.GroupPolicy.DataModel.Container;
using Obrotro.GroupPolicy.ToStudioLib.Log;
using Obrotro.GroupPolicy.ToStudioUI.BasicData;
using Obrotro.GroupPolicy.ToStudioUI.Services;
using Obrotro.GroupPolicy.Utilities;
using Unity;
using Unity.Lifetime;

namespace Obrotro.GroupPolicy.ToStudioUI.TabViews.ViewModels
{
    /// <summary>
    /// The view model of the desktop view: the tabs for policies, templates, comparison and modeling.
    /// </summary>
    public class MainTabsPane : ViewModelBase
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="MainTabsPane" /> class and registers it, and what its tabs
        /// resolve, in the container.
        /// </summary>
        /// <param name="container">The container that holds the studio context.</param>
        public MainTabsPane(IUnityContainer container)
            : base(container)
        {
            Tracer.TraceInformation();

            // Registered before the first tab is selected below, because the tab view models
            // resolve MainTabsPane from the container in their constructors.
            container.RegisterInstance(this);

            _studioContext = container.Resolve<IDictionary<string, object>>();
            // The proxies factory captures this local, not the field, so the lambda does not
            // reference this instance.
            var studioContext = _studioContext;

            // The proxies name WPF types; they are created when first resolved.
            container.RegisterFactory<IAdProxies>(c => CreateAdProxies(studioContext), new ContainerControlledLifetimeManager());
            // Registered before it is resolved below and in Refresh, so every resolve returns this
            // one SuperScope.
            container.RegisterInstance(new SuperScope(container));
            // Named registrations that the tabs resolve by key; a missing context entry yields
            // false or an empty string.
            container.RegisterInstance("HasPolicyWritePrivilege", _studioContext.GetValue("HasPolicyWritePrivilege", false));
            container.RegisterInstance("HasDesktopGroupReadPrivilege", _studioContext.GetValue("HasDesktopGroupReadPrivilege", false));
            container.RegisterInstance("ControllerAddress", _studioContext.GetValue("ControllerAddress", string.Empty));

            var scopeContext = container.Resolve<SuperScope>().MachineContext;
            IsModelingVisible = !scopeContext.IsRunningInGpedit;
            IsTemplateExportVisible = scopeContext.ShowTemplateFunctionality && !scopeContext.IsRunningInGpedit;

            // The refresh cannot run again while a refresh is in progress.
            _refreshCommand = new RelayCommand(o => Refresh(), o => !IsTabRefreshing);

            // This must run before the tabs are created. Selecting the first tab builds its view
            // model, whose Refresh reads IsBadData through UpdateSelection.
            EvaluateBadData();

            Tabs = CreateTabs(scopeContext.ShowTemplateFunctionality);
            // The policies tab is always added first, so First never throws. This selection also
            // creates its view model immediately.
            SelectedTab = Tabs.First();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the object that the reloads of the policy data are synchronized with.
        /// </summary>
        public static object RefreshSyncRoot { get; } = new object();

        /// <summary>
        /// Gets the view of the desktop, created on first use.
        /// </summary>
        public object View
        {
            get
            {
                // Built only once. The auto data templates are loaded into the shared dictionary
                // before it is merged into the view's resources.
                if (_view == null)
                {
                    Tracer.TraceInformation();
                    AutoDataTemplateResourceDictionary.LoadAutoDataTemplates(typeof(MainTabsPane).Assembly);
                    var view = new Views.MainTabsPane { DataContext = this };
                    view.Resources.MergedDictionaries.Add(AutoDataTemplateResourceDictionary.Instance);
                    _view = view;
                }

                return _view;
            }
        }

        /// <summary>
        /// Gets the tabs of the desktop view.
        /// </summary>
        public IList<MainTab> Tabs
        {
            get { return PropertyBag.Get(() => Tabs); }
            private set { PropertyBag.Set(() => Tabs, value); }
        }

        /// <summary>
        /// Gets or sets the selected tab; its view model is created when it is first selected.
        /// </summary>
        public MainTab SelectedTab
        {
            get { return PropertyBag.Get(() => SelectedTab); }
            set
            {
                PropertyBag.Set(() => SelectedTab, value);
                // Null is accepted and ignored. Reselecting a tab reloads its data, because
                // Activate refreshes content that already exists.
                if (value != null)
                {
                    value.Activate();
                    value.UpdateSelection();
                }
            }
        }

        /// <summary>
        /// Gets whether the policy data are inconsistent, so that the tabs are not shown.
        /// </summary>
        public bool IsBadData
        {
            get { return PropertyBag.Get(() => IsBadData); }
            private set { PropertyBag.Set(() => IsBadData, value); }
        }

        /// <summary>
        /// Gets the messages that describe the inconsistencies of the policy data.
        /// </summary>
        public IList<string> BadDataMessages
        {
            get { return PropertyBag.Get(() => BadDataMessages); }
            private set { PropertyBag.Set(() => BadDataMessages, value); }
        }

        /// <summary>
        /// Gets whether the tabs are being refreshed.
        /// </summary>
        public bool IsTabRefreshing
        {
            get { return PropertyBag.Get(() => IsTabRefreshing); }
            private set { PropertyBag.Set(() => IsTabRefreshing, value); }
        }

        /// <summary>
        /// Gets whether the modeling tab is shown (not when running in GPEdit).
        /// </summary>
        public bool IsModelingVisible { get; }

        /// <summary>
        /// Gets whether templates can be exported (templates shown and not running in GPEdit).
        /// </summary>
        public bool IsTemplateExportVisible { get; }

        #endregion

        #region Public methods

        /// <summary>
        /// Gets the command that reloads the policy data and the tabs.
        /// </summary>
        /// <returns>The refresh command.</returns>
        public ICommand GetRefreshCommand()
        {
            Tracer.TraceInformation();
            return _refreshCommand;
        }

        /// <summary>
        /// Called by the host when a popup has closed: hands the current tab's commands to the host again.
        /// </summary>
        public void OnPopupClosed()
        {
            Tracer.TraceInformation();
            SelectedTab?.UpdateSelection();
        }

        /// <summary>
        /// Called by the host when the view is shown: hands the current tab's commands to the host.
        /// </summary>
        public void OnShown()
        {
            Tracer.TraceInformation();
            SelectedTab?.UpdateSelection();
        }

        /// <summary>
        /// Hands the commands and the name of the current selection to the host.
        /// </summary>
        /// <param name="args">The "CommonCommands" and "SelectCommands" of the selection.</param>
        /// <param name="name">The name of the selected item.</param>
        /// <param name="description">The description of the selected item.</param>
        /// <param name="flag">Passed on to the host.</param>
        public void UpdateSelection(IDictionary<string, object> args, string name, string description, bool flag)
        {
            Tracer.TraceInformation(name);
            // When the host did not supply the callback, the selection is simply not handed on.
            var updateSelection = _studioContext.GetValue<Action<IDictionary<string, object>, string, string, bool>>("UpdateSelection", null);
            updateSelection?.Invoke(args, name, description, flag);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Creates the Active Directory proxies of the host, or the local ones.
        /// </summary>
        private static IAdProxies CreateAdProxies(IDictionary<string, object> studioContext)
        {
            Tracer.TraceInformation();
            // The host entry must be a Dictionary<string, object>; any other type makes the cast
            // throw.
            IAdProxies adProxies = studioContext.ContainsKey("ActiveDirectoryProxies")
                ? new StudioProxies((Dictionary<string, object>)studioContext["ActiveDirectoryProxies"])
                : new LocalProxies();
            // The model container gets the same proxies the factory returns. The
            // container-controlled lifetime makes this run only once.
            GpoModelContainer.InitializeAdProxies(adProxies);
            return adProxies;
        }

        /// <summary>
        /// Creates the tabs; their view models are created when they are first selected.
        /// </summary>
        private IList<MainTab> CreateTabs(bool showTemplates)
        {
            Tracer.TraceInformation();
            // Tab order is Policies, optionally Templates, then Comparison and optionally
            // Modeling. Comparison and Modeling pass no refresh, so reselecting them does not
            // reload.
            var tabs = new List<MainTab>
            {
                new MainTab(Properties.CommonWords.Policies, () => new PoliciesView(Container),
                    o => ((PoliciesView)o).Refresh(), o => ((PoliciesView)o).UpdateSelection())
            };

            if (showTemplates)
            {
                tabs.Add(new MainTab(Properties.CommonWords.Templates, () => new TemplatesView(Container),
                    o => ((TemplatesView)o).Refresh(), o => ((TemplatesView)o).UpdateSelection()));
            }

            tabs.Add(new MainTab(Properties.CommonWords.Comparison, () => new ComparisonView(Container),
                null, o => ((ComparisonView)o).UpdateSelection()));

            if (IsModelingVisible)
            {
                tabs.Add(new MainTab(Properties.CommonWords.Modeling, () => new ModelingView(Container),
                    null, o => ((ModelingView)o).UpdateSelection()));
            }

            return tabs;
        }

        /// <summary>
        /// Reloads the policy data and the data of the tabs.
        /// </summary>
        private void Refresh()
        {
            Tracer.TraceInformation();
            // Set before taking the lock. The finally clears it even when Reload or a tab refresh
            // throws.
            IsTabRefreshing = true;
            try
            {
                // Reload must precede the tab refreshes so the tabs read the reloaded data. Other
                // users of RefreshSyncRoot are kept out meanwhile.
                lock (RefreshSyncRoot)
                {
                    Container.Resolve<SuperScope>().Reload();
                    // Only tabs whose content has been created actually reload; see
                    // MainTab.Refresh.
                    foreach (var tab in Tabs)
                    {
                        tab.Refresh();
                    }
                }
            }
            finally
            {
                IsTabRefreshing = false;
            }

            EvaluateBadData();
            // The tab refreshes above handed commands to the host using the previous IsBadData, so
            // they are handed again now that it is updated.
            SelectedTab?.UpdateSelection();
        }

        /// <summary>
        /// Checks the policy data for inconsistencies.
        /// </summary>
        private void EvaluateBadData()
        {
            Tracer.TraceInformation();
            // An empty list means consistent data and IsBadData becomes false.
            BadDataMessages = PolicyData.GetBadData(Container);
            IsBadData = BadDataMessages.Any();
        }

        #endregion

        #region Fields

        private readonly IDictionary<string, object> _studioContext;
        private readonly ICommand _refreshCommand;
        private object _view;

        #endregion
    }

    /// <summary>
    /// A tab of the desktop view; its view model is created when the tab is first selected.
    /// </summary>
    public class MainTab : ModelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MainTab" /> class.
        /// </summary>
        /// <param name="header">The header text of the tab.</param>
        /// <param name="createContent">Creates the view model of the tab.</param>
        /// <param name="refresh">Reloads the data of the view model; null when it has none to reload.</param>
        /// <param name="updateSelection">Hands the commands of the view model to the host.</param>
        public MainTab(string header, Func<object> createContent, Action<object> refresh, Action<object> updateSelection)
        {
            Header = header;
            _createContent = createContent;
            _refresh = refresh;
            _updateSelection = updateSelection;
        }

        /// <summary>
        /// Gets the header text of the tab.
        /// </summary>
        public string Header { get; }

        /// <summary>
        /// Gets the view model of the tab; null until the tab is first selected.
        /// </summary>
        public object Content
        {
            get { return PropertyBag.Get(() => Content); }
            private set { PropertyBag.Set(() => Content, value); }
        }

        /// <summary>
        /// Creates the view model on first selection; reloads its data on later selections.
        /// </summary>
        public void Activate()
        {
            // The first call creates the content. Later calls reload it instead of creating it
            // again.
            if (Content == null)
            {
                Content = _createContent();
            }
            else
            {
                Refresh();
            }
        }

        /// <summary>
        /// Reloads the data of the view model, if it exists and has data to reload.
        /// </summary>
        public void Refresh()
        {
            if (Content != null && _refresh != null)
            {
                _refresh(Content);
            }
        }

        /// <summary>
        /// Hands the commands of the view model to the host.
        /// </summary>
        public void UpdateSelection()
        {
            // Every tab built in CreateTabs supplies this delegate, so it is not null-checked.
            if (Content != null)
            {
                _updateSelection(Content);
            }
        }

        private readonly Func<object> _createContent;
        private readonly Action<object> _refresh;
        private readonly Action<object> _updateSelection;
    }
}

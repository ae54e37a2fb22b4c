/*
 * Edits a desktop-group filter whose choices are fetched from a controller address. The address
 * comes from the container's "ControllerAddress" registration when it is set, which fixes the
 * address and greys out the field; otherwise it comes from the assigned filter's AdminAddress.
 * Setting Controller marks the group list stale, and the next time the dropdown opens,
 * InitializeDesktopGroups reads all groups from that controller once. Until then, a single-entry
 * dictionary holding the current selection fills the list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Threading;
using Obrotro.Console.CommonControls.Commands;
using Obrotro.GroupPolicy.DataModel.Filter;
using Obrotro.GroupPolicy.ToStudioUI.Properties;
using Obrotro.GroupPolicy.Utilities;
using Unity;

namespace Obrotro.GroupPolicy.ToStudioUI.FilterUIs.ViewModels
{
    public class DesktopGroup : FilterBase
    {
        private DesktopGroupFilter _filter;
        /// <summary>
        /// This is true when the container supplied an address; Filter assignments then push that
        /// address into the filter instead of adopting the filter's own.
        /// </summary>
        private readonly bool _usingHostContextControllerAddress;
        /// <summary>
        /// Every Controller set raises this flag and each read attempt clears it, so the dropdown
        /// reloads at most once per address change.
        /// </summary>
        private bool _updateDesktopGroups;
        private bool _desktopGroupsDropDownOpen;
        private string _controllerAddress;

        public DesktopGroup(IUnityContainer container, IFilterCommands filterCommands)
            : base(container, filterCommands)
        {
            // The filter must exist before Controller is set below, because the Controller setter
            // writes into _filter.AdminAddress.
            _filter = new DesktopGroupFilter(new PlainPropertyBag());

            var controllerAddress = container.Resolve<string>("ControllerAddress");
            if (!string.IsNullOrEmpty(controllerAddress))
            {
                _usingHostContextControllerAddress = true;  // this will prevent the Controller from resetting _filter
                Controller = controllerAddress;
            }

            // With no registered address, Controller is still null here, so the field stays
            // editable.
            ControllerEnabled = string.IsNullOrEmpty(Controller);  // only enable Controller if _usingHostContextControllerAddress is false

            DesktopGroupDropDownEnabled = Container.Resolve<bool>("HasDesktopGroupReadPrivilege");
            if (!DesktopGroupDropDownEnabled)
            {
                // Without read privilege, the add action is swapped for a command that can never
                // execute, replacing the one FilterBase wired to filterCommands.
                AddCommand = new RelayCommand(o => { }, o => false);
            }
        }

        public override IFilter Filter
        {
            get { return _filter; }
            set
            {
                _filter = (DesktopGroupFilter)value;

                if (_usingHostContextControllerAddress)
                {
                    _filter.AdminAddress = Controller;  // make sure _filter is aligned with what's on VM
                }
                else
                {
                    Controller = _filter.AdminAddress;
                }

                // The list is seeded only once. For example, a filter with Uuid G and name N
                // yields {G: N}, so the combo box can show the stored choice without contacting
                // the controller.
                if (DesktopGroups == null)
                {
                    DesktopGroups = new Dictionary<Guid, string> { { _filter.Uuid, _filter.FilterValue } };  // a fake dropdown menu with a preselected selection
                }
            }
        }

        public Guid FilterValue
        {
            get { return _filter.Uuid; }
            set
            {
                _filter.Uuid = value;
                OnPropertyChanged(() => FilterValue);
            }
        }

        public bool DesktopGroupsFilterDropDownOpen
        {
            get { return _desktopGroupsDropDownOpen; }
            set
            {
                _desktopGroupsDropDownOpen = value;
                OnPropertyChanged(() => DesktopGroupsFilterDropDownOpen);

                // Closing the dropdown (false) never triggers a read.
                if (value)
                {
                    InitializeDesktopGroups();
                }
            }
        }

        public string Controller
        {
            get { return _controllerAddress; }
            set
            {
                _controllerAddress = value;
                _updateDesktopGroups = true;
                _filter.AdminAddress = value;
                OnPropertyChanged(() => Controller);
            }
        }

        public bool DesktopGroupDropDownEnabled
        {
            get { return PropertyBag.Get(() => DesktopGroupDropDownEnabled); }
            set { PropertyBag.Set(() => DesktopGroupDropDownEnabled, value); }
        }

        // grey out the Controller when _container.Resolve<string>("ControllerAddress") is not empty
        public bool ControllerEnabled
        {
            get { return PropertyBag.Get(() => ControllerEnabled); }
            set { PropertyBag.Set(() => ControllerEnabled, value); }
        }

        public IDictionary<Guid, string> DesktopGroups
        {
            get { return PropertyBag.Get(() => DesktopGroups); }
            set { PropertyBag.Set(() => DesktopGroups, value); }
        }

        /// <summary>
        /// A read happens only after a Controller change. The flag is cleared in finally, so a
        /// failed read is not retried on later opens until Controller is set again.
        /// </summary>
        private void InitializeDesktopGroups()
        {
            if (!_updateDesktopGroups)
            {
                return;
            }
            try
            {
                DesktopGroups = DesktopGroupFilter.ReadAllGroups(Controller);
            }
            catch (Exception ex)
            {
                // Closing the dropdown and showing the message are queued at Send, the highest
                // dispatcher priority; setting the dropdown to false does not re-enter this
                // method.
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    DesktopGroupsFilterDropDownOpen = false;
                    ShowErrorMessage(ex.Message);  // call into event handlers must be in WPF Dispatcher's thread
                }), DispatcherPriority.Send);
            }
            finally
            {
                _updateDesktopGroups = false;
            }
        }
    }
}

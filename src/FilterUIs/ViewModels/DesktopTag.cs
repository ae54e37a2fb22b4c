/*
 * Edits a desktop-tag filter chosen from tags read from a controller. The controller address is
 * fixed by the container's "ControllerAddress" registration when present, and is otherwise taken
 * from each assigned filter's AdminAddress. Each Controller change marks the tag list stale, and
 * opening the dropdown then triggers a single ReadAllTags call. Before that call, a one-entry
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
    public class DesktopTag : FilterBase
    {
        private DesktopTagFilter _filter;
        /// <summary>
        /// Every Controller set raises this flag, and each read attempt clears it, whether the read
        /// succeeds or fails.
        /// </summary>
        private bool _updateDesktopTags;
        /// <summary>
        /// When this is true, assigning Filter overwrites the new filter's AdminAddress with the
        /// registered address rather than adopting it.
        /// </summary>
        private readonly bool _usingHostContextControllerAddress;
        private bool _desktopTagsDropDownOpen;
        private string _controllerAddress;

        public DesktopTag(IUnityContainer container, IFilterCommands filterCommands)
            : base(container, filterCommands)
        {
            // The filter is created first because setting Controller in the constructor writes to
            // _filter.
            _filter = new DesktopTagFilter(new PlainPropertyBag());

            var controllerAddress = container.Resolve<string>("ControllerAddress");
            if (!string.IsNullOrEmpty(controllerAddress))
            {
                _usingHostContextControllerAddress = true;  // this will prevent the Controller from resetting _filter
                Controller = controllerAddress;
            }

            ControllerEnabled = string.IsNullOrEmpty(Controller);  // only enable Controller if _usingHostContextControllerAddress is false

            // The tag dropdown is gated by the same "HasDesktopGroupReadPrivilege" registration;
            // without it, AddCommand becomes a command whose CanExecute is always false.
            DesktopTagDropDownEnabled = Container.Resolve<bool>("HasDesktopGroupReadPrivilege");
            if (!DesktopTagDropDownEnabled)
            {
                AddCommand = new RelayCommand(o => { }, o => false);
            }
        }

        public override IFilter Filter
        {
            get { return _filter; }
            set
            {
                _filter = (DesktopTagFilter)value;

                if (_usingHostContextControllerAddress)
                {
                    _filter.AdminAddress = Controller;  // make sure _filter is aligned with what's on VM
                }
                else
                {
                    // Going through the setter also flags the tag list for reloading, since the
                    // new filter may point at another controller.
                    Controller = _filter.AdminAddress;
                }

                if (DesktopTags == null)
                {
                    // This runs only when no list exists yet: the stored tag's Uuid and name form
                    // the single entry, so the saved selection displays before any read.
                    DesktopTags = new Dictionary<Guid, string> { { _filter.Uuid, _filter.FilterValue } };  // a fake dropdown menu with a preselected selection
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

        public bool DesktopTagsFilterDropDownOpen
        {
            get { return _desktopTagsDropDownOpen; }
            set
            {
                _desktopTagsDropDownOpen = value;
                OnPropertyChanged(() => DesktopTagsFilterDropDownOpen);

                if (value)
                {
                    InitializeDesktopTags();
                }
            }
        }

        public string Controller
        {
            get { return _controllerAddress; }
            set
            {
                _controllerAddress = value;
                _updateDesktopTags = true;
                _filter.AdminAddress = value;
                // Unlike the other setters here, this one stores the value through PropertyBag.Set
                // rather than OnPropertyChanged, while the getter still reads _controllerAddress.
                PropertyBag.Set(() => Controller, value);
            }
        }

        public bool DesktopTagDropDownEnabled
        {
            get { return PropertyBag.Get(() => DesktopTagDropDownEnabled); }
            set { PropertyBag.Set(() => DesktopTagDropDownEnabled, value); }
        }

        // grey out the Controller when _container.Resolve<string>("ControllerAddress") is not empty
        public bool ControllerEnabled
        {
            get { return PropertyBag.Get(() => ControllerEnabled); }
            set { PropertyBag.Set(() => ControllerEnabled, value); }
        }

        public IDictionary<Guid, string> DesktopTags
        {
            get { return PropertyBag.Get(() => DesktopTags); }
            set { PropertyBag.Set(() => DesktopTags, value); }
        }

        /// <summary>
        /// The read is skipped unless Controller changed since the last attempt, so reopening the
        /// dropdown reuses the loaded tags.
        /// </summary>
        private void InitializeDesktopTags()
        {
            if (!_updateDesktopTags)
            {
                return;
            }
            try
            {
                DesktopTags = DesktopTagFilter.ReadAllTags(Controller);
            }
            catch (Exception ex)
            {
                // On failure, the dropdown is closed and the message shown from a queued
                // Send-priority dispatcher call; closing with false does not start another read.
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    DesktopTagsFilterDropDownOpen = false;
                    ShowErrorMessage(ex.Message);  // call into event handlers must be in WPF Dispatcher's thread
                }), DispatcherPriority.Send);
            }
            finally
            {
                _updateDesktopTags = false;
            }
        }
    }
}

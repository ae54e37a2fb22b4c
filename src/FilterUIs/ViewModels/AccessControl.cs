/*
 * Edits an access-control filter. The view binds to gateway farm, condition and connection mode,
 * and each setter writes straight into the wrapped AccessControlFilter and raises change
 * notifications. Connection mode is exposed both as the enum and as a combo-box index, and the two
 * are linked so that a change to one refreshes the other. The selectable names come from a static
 * list of localized strings that is built once per process.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Obrotro.Console.CommonControls.Commands;
using Obrotro.GroupPolicy.DataModel.Filter;
using Obrotro.GroupPolicy.ToStudioUI.Properties;
using Obrotro.GroupPolicy.Utilities;
using Unity;

namespace Obrotro.GroupPolicy.ToStudioUI.FilterUIs.ViewModels
{
    public class AccessControl : FilterBase
    {
        private AccessControlFilter _filter;

        public AccessControl(IUnityContainer container, IFilterCommands filterCommands)
            : base(container, filterCommands)
        {
            // A blank filter lets the properties work before a stored filter is assigned through
            // Filter; that setter replaces it by cast, so passing any other IFilter type throws
            // InvalidCastException.
            _filter = new AccessControlFilter(new PlainPropertyBag(), new AccessControlParameters());
            ConnectionModeNames = new ObservableCollection<string>(AllConnectionModes);

            LinkDependentProperty(() => ConnectionMode, () => ConnectionModeIndex);
        }

        public override IFilter Filter
        {
            get { return _filter; }
            set { _filter = (AccessControlFilter)value; }
        }

        public string GatewayFarm
        {
            get { return _filter.AccessGatewayFarm; }
            set
            {
                if (value != _filter.AccessGatewayFarm)
                {
                    _filter.AccessGatewayFarm = value;
                    OnPropertyChanged(() => GatewayFarm);
                }
            }
        }

        public string Condition
        {
            get { return _filter.AccessCondition; }
            set
            {
                if (value != _filter.AccessCondition)
                {
                    _filter.AccessCondition = value;
                    OnPropertyChanged(() => Condition);
                }
            }
        }

        public AccessControlConnectionType ConnectionMode
        {
            get { return _filter.ConnectionType; }
            set
            {
                // Changing the mode also refreshes GatewayFarm, Condition and IsWithAccessGateway,
                // whose bindings depend on it; setting an equal value raises nothing.
                if (value != _filter.ConnectionType)
                {
                    _filter.ConnectionType = value;
                    OnPropertyChanged(() => ConnectionMode);
                    OnPropertyChanged(() => GatewayFarm);
                    OnPropertyChanged(() => Condition);
                    OnPropertyChanged(() => IsWithAccessGateway);
                }
            }
        }

        public int ConnectionModeIndex
        {
            // The mapping is fixed: WithAccessGateway is 0 and any other value is 1. Setting 0
            // picks WithAccessGateway and any other number picks WithoutAccessGateway, so 5 also
            // selects WithoutAccessGateway.
            get { return ConnectionMode != AccessControlConnectionType.WithAccessGateway ? 1 : 0; }
            set { ConnectionMode = value == 0 ? AccessControlConnectionType.WithAccessGateway : AccessControlConnectionType.WithoutAccessGateway; }
        }

        public bool IsWithAccessGateway => ConnectionMode == AccessControlConnectionType.WithAccessGateway;

        public ObservableCollection<string> ConnectionModeNames
        {
            get { return PropertyBag.Get(() => ConnectionModeNames); }
            set { PropertyBag.Set(() => ConnectionModeNames, value); }
        }

        /// <summary>
        /// Each name is looked up as "AccessControl_" plus the enum member name, e.g.
        /// WithAccessGateway gives AccessControl_WithAccessGateway. Names are listed in
        /// Enum.GetValues order, which sorts by underlying value, and a missing resource puts null
        /// in the list.
        /// </summary>
        private static readonly List<string> AllConnectionModes =
            new List<string>(Enum.GetValues(typeof(AccessControlConnectionType)).Cast<AccessControlConnectionType>().Select(t => FilterEditor.ResourceManager.GetString("AccessControl_" + t)));
    }
}

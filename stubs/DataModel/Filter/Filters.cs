// Stand-in for the maker's Obrotro.GroupPolicy.DataModel library (Filter part): the filter classes.
// Every filter keeps all its values as text in a PlainPropertyBag: the common ones under the names
// "Name", "Mode", "Enabled" and its own ones (e.g. "FilterValue", "AccessGatewayFarm"); the policy
// document stores that bag (see the README). DesktopGroupFilter/DesktopTagFilter read the groups
// and tags of a Delivery Controller from a plain stand-in (DeliveryControllerStandIn below).
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Net;
using Obrotro.GroupPolicy.DataModel.Container;
using Obrotro.GroupPolicy.Utilities;

namespace Obrotro.GroupPolicy.DataModel.Filter
{
    /// <summary>Base of the filters: the common values, kept in the bag.</summary>
    public abstract class BagBasedFilter : IFilter
    {
        internal const string NameKey = "Name";
        internal const string ModeKey = "Mode";
        internal const string EnabledKey = "Enabled";

        protected BagBasedFilter(PlainPropertyBag bag)
        {
            Bag = bag ?? new PlainPropertyBag();
            if (!Bag.Contains(ModeKey))
            {
                Mode = Mode.Allow;
            }

            if (!Bag.Contains(EnabledKey))
            {
                Enabled = true;
            }
        }

        /// <summary>Gets the bag holding every value of the filter.</summary>
        internal PlainPropertyBag Bag { get; }

        public string Name
        {
            get => Bag[NameKey] ?? string.Empty;
            set => Bag[NameKey] = value;
        }

        public Mode Mode
        {
            get => Enum.TryParse(Bag[ModeKey], true, out Mode mode) ? mode : Mode.Allow;
            set => Bag[ModeKey] = value.ToString();
        }

        public bool Enabled
        {
            get => !bool.TryParse(Bag[EnabledKey], out var enabled) || enabled;
            set => Bag[EnabledKey] = value ? "true" : "false";
        }

        public string Synopsis => (Mode == Mode.Allow ? "Allow: " : "Deny: ") + Describe() + (Enabled ? string.Empty : " (disabled)");

        public IFilter Clone() => CreateCopy(Bag.Clone());

        /// <summary>Describes what the filter matches.</summary>
        protected abstract string Describe();

        /// <summary>Creates a filter of the same class over the given bag.</summary>
        protected abstract BagBasedFilter CreateCopy(PlainPropertyBag bag);

        protected static string Shown(string value) => string.IsNullOrWhiteSpace(value) ? "(none)" : value;
    }

    /// <summary>A filter whose match is described by one text value.</summary>
    public abstract class ValueBasedFilter : BagBasedFilter
    {
        internal const string ValueKey = "FilterValue";

        protected ValueBasedFilter(PlainPropertyBag bag)
            : base(bag)
        {
        }

        /// <summary>A filter over the bag, whose value comes from the parameters when the bag has none.</summary>
        protected ValueBasedFilter(PlainPropertyBag bag, OptionalStringParameters parameters)
            : base(bag)
        {
            if (!Bag.Contains(ValueKey))
            {
                FilterValue = parameters?.FilterValue;
            }
        }

        /// <summary>Gets or sets the value the filter matches.</summary>
        public virtual string FilterValue
        {
            get => Bag[ValueKey] ?? string.Empty;
            set => Bag[ValueKey] = value ?? string.Empty;
        }
    }

    /// <summary>Matches connections by the client's IP address.</summary>
    public class ClientIpFilter : ValueBasedFilter
    {
        public ClientIpFilter(PlainPropertyBag bag)
            : base(bag)
        {
        }

        public ClientIpFilter(PlainPropertyBag bag, OptionalStringParameters parameters)
            : base(bag, parameters)
        {
        }

        /// <summary>Gets or sets the IP address; a value that is not one is refused.</summary>
        public override string FilterValue
        {
            get => base.FilterValue;
            set => base.FilterValue = string.IsNullOrEmpty(value) || IPAddress.TryParse(value, out _)
                ? value
                : throw new FormatException($"'{value}' is not an IP address.");
        }

        protected override string Describe() => "client IP address " + Shown(FilterValue);

        protected override BagBasedFilter CreateCopy(PlainPropertyBag bag) => new ClientIpFilter(bag);
    }

    /// <summary>Matches connections by the client's name.</summary>
    public class ClientNameFilter : ValueBasedFilter
    {
        public ClientNameFilter(PlainPropertyBag bag)
            : base(bag)
        {
        }

        public ClientNameFilter(PlainPropertyBag bag, OptionalStringParameters parameters)
            : base(bag, parameters)
        {
        }

        protected override string Describe() => "client name " + Shown(FilterValue);

        protected override BagBasedFilter CreateCopy(PlainPropertyBag bag) => new ClientNameFilter(bag);
    }

    /// <summary>Matches machines by their organizational unit; the value is the OU path.</summary>
    public class OrgUnitFilter : ValueBasedFilter
    {
        public OrgUnitFilter(PlainPropertyBag bag)
            : base(bag)
        {
        }

        public OrgUnitFilter(PlainPropertyBag bag, OptionalStringParameters parameters)
            : base(bag, parameters)
        {
        }

        protected override string Describe()
        {
            var path = FilterValue;
            var known = string.IsNullOrWhiteSpace(path) ? null : GpoModelContainer.LookupOrgUnit(path);
            return "organizational unit " + Shown(known ?? path);
        }

        protected override BagBasedFilter CreateCopy(PlainPropertyBag bag) => new OrgUnitFilter(bag);
    }

    /// <summary>Matches sessions by user or group; the value is the account (name or SID).</summary>
    public class UserFilter : ValueBasedFilter
    {
        public UserFilter(PlainPropertyBag bag)
            : base(bag)
        {
        }

        public UserFilter(PlainPropertyBag bag, OptionalStringParameters parameters)
            : base(bag, parameters)
        {
        }

        protected override string Describe()
        {
            var account = FilterValue;
            if (account.StartsWith("S-1-", StringComparison.OrdinalIgnoreCase))
            {
                account = GpoModelContainer.LookupAccountName(account) ?? account;
            }

            return "user or group " + Shown(account);
        }

        protected override BagBasedFilter CreateCopy(PlainPropertyBag bag) => new UserFilter(bag);
    }

    /// <summary>
    /// Matches connections by the way they come in: through an Access Gateway farm with an access
    /// condition ("*" = any), or not through an Access Gateway. FilterValue is the text form of
    /// these values: "Farm=&lt;farm&gt;;Condition=&lt;condition&gt;" or "WithoutAccessGateway".
    /// </summary>
    public class AccessControlFilter : ValueBasedFilter
    {
        private const string ConnectionTypeKey = "ConnectionType";
        private const string FarmKey = "AccessGatewayFarm";
        private const string ConditionKey = "AccessCondition";

        public AccessControlFilter(PlainPropertyBag bag)
            : base(bag)
        {
        }

        public AccessControlFilter(PlainPropertyBag bag, AccessControlParameters parameters)
            : base(bag)
        {
            parameters = parameters ?? new AccessControlParameters();
            if (!Bag.Contains(ConnectionTypeKey))
            {
                ConnectionType = parameters.ConnectionType;
            }

            if (!Bag.Contains(FarmKey))
            {
                AccessGatewayFarm = parameters.AccessGatewayFarm;
            }

            if (!Bag.Contains(ConditionKey))
            {
                AccessCondition = parameters.AccessCondition;
            }
        }

        public AccessControlConnectionType ConnectionType
        {
            get => Enum.TryParse(Bag[ConnectionTypeKey], true, out AccessControlConnectionType type) ? type : AccessControlConnectionType.WithAccessGateway;
            set => Bag[ConnectionTypeKey] = value.ToString();
        }

        public string AccessGatewayFarm
        {
            get => Bag[FarmKey] ?? string.Empty;
            set => Bag[FarmKey] = value ?? string.Empty;
        }

        public string AccessCondition
        {
            get => Bag[ConditionKey] ?? string.Empty;
            set => Bag[ConditionKey] = value ?? string.Empty;
        }

        public override string FilterValue =>
            ConnectionType == AccessControlConnectionType.WithoutAccessGateway
                ? AccessControlConnectionType.WithoutAccessGateway.ToString()
                : "Farm=" + AccessGatewayFarm + ";Condition=" + AccessCondition;

        protected override string Describe() =>
            ConnectionType == AccessControlConnectionType.WithoutAccessGateway
                ? "connections not made through an Access Gateway"
                : "connections through Access Gateway farm " + Shown(AccessGatewayFarm) + " with access condition " + Shown(AccessCondition);

        protected override BagBasedFilter CreateCopy(PlainPropertyBag bag) => new AccessControlFilter(bag);
    }

    /// <summary>The singleton filter on connections through a Branch Repeater: Allow = through one, Deny = not through one.</summary>
    public class BranchRepeaterFilter : BagBasedFilter
    {
        public BranchRepeaterFilter(PlainPropertyBag bag)
            : base(bag)
        {
        }

        public BranchRepeaterFilter(PlainPropertyBag bag, OptionalBooleanParameters parameters)
            : base(bag != null && bag.Contains(ModeKey) ? bag : WithMode(bag, parameters))
        {
        }

        protected override string Describe() => "connections through a Branch Repeater";

        protected override BagBasedFilter CreateCopy(PlainPropertyBag bag) => new BranchRepeaterFilter(bag);

        private static PlainPropertyBag WithMode(PlainPropertyBag bag, OptionalBooleanParameters parameters)
        {
            bag = bag ?? new PlainPropertyBag();
            bag[ModeKey] = (parameters?.FilterValue ?? true) ? Mode.Allow.ToString() : Mode.Deny.ToString();
            return bag;
        }
    }

    /// <summary>Matches desktops by their kind; FilterValue is the name of the DesktopKind value.</summary>
    public class DesktopKindFilter : ValueBasedFilter
    {
        public DesktopKindFilter(PlainPropertyBag bag)
            : base(bag)
        {
        }

        public DesktopKindFilter(PlainPropertyBag bag, DesktopKindParameters parameters)
            : base(bag)
        {
            if (!Bag.Contains(ValueKey))
            {
                Kind = parameters?.FilterValue ?? DesktopKind.None;
            }
        }

        public DesktopKind Kind
        {
            get => Enum.TryParse(Bag[ValueKey], true, out DesktopKind kind) && Enum.IsDefined(typeof(DesktopKind), kind) ? kind : DesktopKind.None;
            set => Bag[ValueKey] = value.ToString();
        }

        public override string FilterValue => Kind.ToString();

        protected override string Describe() => "desktop kind " + Kind;

        protected override BagBasedFilter CreateCopy(PlainPropertyBag bag) => new DesktopKindFilter(bag);
    }

    /// <summary>Matches desktops of a delivery group of a Delivery Controller: Uuid is the group, FilterValue its name.</summary>
    public class DesktopGroupFilter : ControllerItemFilter
    {
        public DesktopGroupFilter(PlainPropertyBag bag)
            : base(bag)
        {
        }

        /// <summary>Reads the delivery groups (id -> name) of the Delivery Controller at <paramref name="controller"/>.</summary>
        /// <exception cref="InvalidOperationException">The controller can't be reached.</exception>
        public static IDictionary<Guid, string> ReadAllGroups(string controller) => DeliveryControllerStandIn.ReadGroups(controller);

        protected override IDictionary<Guid, string> ReadItems(string controller) => ReadAllGroups(controller);

        protected override string Describe() => "delivery group " + Shown(FilterValue);

        protected override BagBasedFilter CreateCopy(PlainPropertyBag bag) => new DesktopGroupFilter(bag);
    }

    /// <summary>Matches desktops carrying a tag of a Delivery Controller: Uuid is the tag, FilterValue its name.</summary>
    public class DesktopTagFilter : ControllerItemFilter
    {
        public DesktopTagFilter(PlainPropertyBag bag)
            : base(bag)
        {
        }

        /// <summary>Reads the tags (id -> name) of the Delivery Controller at <paramref name="controller"/>.</summary>
        /// <exception cref="InvalidOperationException">The controller can't be reached.</exception>
        public static IDictionary<Guid, string> ReadAllTags(string controller) => DeliveryControllerStandIn.ReadTags(controller);

        protected override IDictionary<Guid, string> ReadItems(string controller) => ReadAllTags(controller);

        protected override string Describe() => "desktop tag " + Shown(FilterValue);

        protected override BagBasedFilter CreateCopy(PlainPropertyBag bag) => new DesktopTagFilter(bag);
    }

    /// <summary>Base of the filters on an item (group, tag) of a Delivery Controller.</summary>
    public abstract class ControllerItemFilter : ValueBasedFilter
    {
        private const string AdminAddressKey = "AdminAddress";
        private const string UuidKey = "Uuid";

        protected ControllerItemFilter(PlainPropertyBag bag)
            : base(bag)
        {
        }

        /// <summary>Gets or sets the address of the Delivery Controller.</summary>
        public string AdminAddress
        {
            get => Bag[AdminAddressKey];
            set => Bag[AdminAddressKey] = value;
        }

        /// <summary>Gets or sets the id of the item; setting it looks up the item's name at the controller
        /// (when the controller can't be reached or doesn't know the id, the name is the id's text).</summary>
        public Guid Uuid
        {
            get => Guid.TryParse(Bag[UuidKey], out var id) ? id : Guid.Empty;
            set
            {
                Bag[UuidKey] = value.ToString("D", CultureInfo.InvariantCulture);
                string name = null;
                try
                {
                    ReadItems(string.IsNullOrEmpty(AdminAddress) ? DeliveryControllerStandIn.ConfiguredAddress : AdminAddress)
                        .TryGetValue(value, out name);
                }
                catch (InvalidOperationException)
                {
                    name = null;
                }

                FilterValue = value == Guid.Empty ? string.Empty : name ?? value.ToString("D", CultureInfo.InvariantCulture);
            }
        }

        protected abstract IDictionary<Guid, string> ReadItems(string controller);
    }

    /// <summary>
    /// A plain stand-in for the Delivery Controller that only lets the code run: a small fixed set of
    /// delivery groups and tags, served only for the address in the appSettings entry
    /// "ControllerAddress" (default "localhost"); any other address can't be reached.
    /// </summary>
    internal static class DeliveryControllerStandIn
    {
        private static readonly IReadOnlyDictionary<Guid, string> Groups = new Dictionary<Guid, string>
        {
            { new Guid("6f1c2a40-1d7e-4c55-9a51-2b8e0d6a0001"), "Office Desktops" },
            { new Guid("6f1c2a40-1d7e-4c55-9a51-2b8e0d6a0002"), "Call Center" },
            { new Guid("6f1c2a40-1d7e-4c55-9a51-2b8e0d6a0003"), "Engineering Workstations" },
            { new Guid("6f1c2a40-1d7e-4c55-9a51-2b8e0d6a0004"), "Published Applications" }
        };

        private static readonly IReadOnlyDictionary<Guid, string> Tags = new Dictionary<Guid, string>
        {
            { new Guid("9b3d7e10-5a2c-4f08-8c6e-41d2f7b30001"), "Finance" },
            { new Guid("9b3d7e10-5a2c-4f08-8c6e-41d2f7b30002"), "Training" },
            { new Guid("9b3d7e10-5a2c-4f08-8c6e-41d2f7b30003"), "Remote Office" },
            { new Guid("9b3d7e10-5a2c-4f08-8c6e-41d2f7b30004"), "Kiosk" }
        };

        /// <summary>Gets the address of the one controller the stand-in serves.</summary>
        public static string ConfiguredAddress
        {
            get
            {
                var configured = ConfigurationManager.AppSettings["ControllerAddress"];
                return string.IsNullOrWhiteSpace(configured) ? "localhost" : configured.Trim();
            }
        }

        public static IDictionary<Guid, string> ReadGroups(string controller)
        {
            Connect(controller);
            return Groups.ToDictionary(p => p.Key, p => p.Value);
        }

        public static IDictionary<Guid, string> ReadTags(string controller)
        {
            Connect(controller);
            return Tags.ToDictionary(p => p.Key, p => p.Value);
        }

        private static void Connect(string controller)
        {
            if (string.IsNullOrWhiteSpace(controller))
            {
                throw new InvalidOperationException("No Delivery Controller address was given.");
            }

            if (!string.Equals(controller.Trim(), ConfiguredAddress, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException($"The Delivery Controller at '{controller.Trim()}' could not be reached.");
            }
        }
    }
}

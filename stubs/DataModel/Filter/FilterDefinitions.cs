// Stand-in for the maker's Obrotro.GroupPolicy.DataModel library (Filter part): the filter
// definitions, i.e. the nine kinds of filter a policy can have. Two definitions are equal when they
// are of the same class. Name is the key used in the policy document and by the host.
using System;
using System.Collections.Generic;
using System.Linq;
using Obrotro.GroupPolicy.Utilities;

namespace Obrotro.GroupPolicy.DataModel.Filter
{
    /// <summary>A kind of filter.</summary>
    public abstract class FilterDefinition
    {
        private static readonly Lazy<IReadOnlyList<FilterDefinition>> AllDefinitions = new Lazy<IReadOnlyList<FilterDefinition>>(() => new FilterDefinition[]
        {
            new AccessControlFilterDefinition(),
            new BranchRepeaterFilterDefinition(),
            new ClientIpFilterDefinition(),
            new ClientNameFilterDefinition(),
            new DesktopGroupFilterDefinition(),
            new DesktopKindFilterDefinition(),
            new DesktopTagFilterDefinition(),
            new OrgUnitFilterDefinition(),
            new UserFilterDefinition()
        });

        protected FilterDefinition(string name, string localizedName, string shortExplanation, string appliesToHeader, bool isSingleton, Phase phase, string supportedVersions)
        {
            Name = name;
            LocalizedName = localizedName;
            ShortExplanation = shortExplanation;
            AppliesToHeader = appliesToHeader;
            IsSingletonFilter = isSingleton;
            Phase = phase;
            SupportedVersions = VersionTokenDecoder.CreateFromString(supportedVersions);
        }

        /// <summary>Gets the nine definitions, one instance each.</summary>
        public static IReadOnlyList<FilterDefinition> All => AllDefinitions.Value;

        /// <summary>Gets the key of the definition (policy document, host).</summary>
        public string Name { get; }

        public string LocalizedName { get; }

        public string ShortExplanation { get; }

        /// <summary>Gets what the filter's value applies to.</summary>
        public string AppliesToHeader { get; }

        /// <summary>Gets whether a policy holds at most one filter of this kind.</summary>
        public bool IsSingletonFilter { get; }

        public Phase Phase { get; }

        public VersionToken SupportedVersions { get; }

        /// <summary>Finds a definition by its Name (case-insensitive); null when unknown.</summary>
        public static FilterDefinition Find(string name) =>
            All.FirstOrDefault(d => string.Equals(d.Name, name, StringComparison.OrdinalIgnoreCase));

        /// <summary>Creates a filter of this kind over the values of a bag (policy document).</summary>
        internal abstract IFilter CreateFilter(PlainPropertyBag bag);

        public override bool Equals(object obj) => obj != null && obj.GetType() == GetType();

        public override int GetHashCode() => GetType().GetHashCode();
    }

    public class AccessControlFilterDefinition : FilterDefinition
    {
        public AccessControlFilterDefinition()
            : base("AccessControl", "Access Control", "Applies the policy to connections made (or not made) through an Access Gateway farm with an access condition.",
                   "Connections through Access Gateway", false, Phase.User, "P=XD;S=XD")
        {
        }

        internal override IFilter CreateFilter(PlainPropertyBag bag) => new AccessControlFilter(bag);
    }

    public class BranchRepeaterFilterDefinition : FilterDefinition
    {
        public BranchRepeaterFilterDefinition()
            : base("BranchRepeater", "Branch Repeater", "Applies the policy to connections made (or not made) through a Branch Repeater.",
                   "Connections through Branch Repeater", true, Phase.User, "P=XD;S=XD")
        {
        }

        internal override IFilter CreateFilter(PlainPropertyBag bag) => new BranchRepeaterFilter(bag);
    }

    public class ClientIpFilterDefinition : FilterDefinition
    {
        public ClientIpFilterDefinition()
            : base("ClientIp", "Client IP Address", "Applies the policy to sessions from client devices with the given IP address.",
                   "Client IP address", false, Phase.User, "P=XD;S=XD")
        {
        }

        internal override IFilter CreateFilter(PlainPropertyBag bag) => new ClientIpFilter(bag);
    }

    public class ClientNameFilterDefinition : FilterDefinition
    {
        public ClientNameFilterDefinition()
            : base("ClientName", "Client Name", "Applies the policy to sessions from client devices with the given name.",
                   "Client name", false, Phase.User, "P=XD;S=XD")
        {
        }

        internal override IFilter CreateFilter(PlainPropertyBag bag) => new ClientNameFilter(bag);
    }

    public class DesktopGroupFilterDefinition : FilterDefinition
    {
        public DesktopGroupFilterDefinition()
            : base("DesktopGroup", "Delivery Group", "Applies the policy to the machines of a delivery group of the Delivery Controller.",
                   "Delivery group", false, Phase.Computer, "P=XD;S=XD:5.5+")
        {
        }

        internal override IFilter CreateFilter(PlainPropertyBag bag) => new DesktopGroupFilter(bag);
    }

    public class DesktopKindFilterDefinition : FilterDefinition
    {
        public DesktopKindFilterDefinition()
            : base("DesktopKind", "Desktop Kind", "Applies the policy to machines of a kind: private or shared desktops, or published applications.",
                   "Desktop kind", false, Phase.Computer, "P=XD;S=XD")
        {
        }

        internal override IFilter CreateFilter(PlainPropertyBag bag) => new DesktopKindFilter(bag);
    }

    public class DesktopTagFilterDefinition : FilterDefinition
    {
        public DesktopTagFilterDefinition()
            : base("DesktopTag", "Desktop Tag", "Applies the policy to the machines that carry a tag of the Delivery Controller.",
                   "Desktop tag", false, Phase.Computer, "P=XD;S=XD:7.0+")
        {
        }

        internal override IFilter CreateFilter(PlainPropertyBag bag) => new DesktopTagFilter(bag);
    }

    public class OrgUnitFilterDefinition : FilterDefinition
    {
        public OrgUnitFilterDefinition()
            : base("OrgUnit", "Organizational Unit", "Applies the policy to the machines in an organizational unit (OU) of the directory.",
                   "Organizational unit", false, Phase.Computer, "P=XD;S=XD")
        {
        }

        internal override IFilter CreateFilter(PlainPropertyBag bag) => new OrgUnitFilter(bag);
    }

    public class UserFilterDefinition : FilterDefinition
    {
        public UserFilterDefinition()
            : base("User", "User or Group", "Applies the policy to the sessions of a user or of the members of a group.",
                   "User or group", false, Phase.User, "P=XD;S=XD")
        {
        }

        internal override IFilter CreateFilter(PlainPropertyBag bag) => new UserFilter(bag);
    }
}

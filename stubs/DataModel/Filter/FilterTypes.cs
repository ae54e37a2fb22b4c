// Stand-in for the maker's Obrotro.GroupPolicy.DataModel library (Filter part): the filter interface,
// the filter mode, the enums and the parameter objects that give a new filter its first values.
namespace Obrotro.GroupPolicy.DataModel.Filter
{
    /// <summary>A filter instance of a policy.</summary>
    public interface IFilter
    {
        /// <summary>Gets or sets the instance name.</summary>
        string Name { get; set; }

        /// <summary>Gets or sets whether the filter allows or denies the policy.</summary>
        Mode Mode { get; set; }

        /// <summary>Gets or sets whether the filter is in force.</summary>
        bool Enabled { get; set; }

        /// <summary>Gets a one-line description of the filter.</summary>
        string Synopsis { get; }

        /// <summary>Returns an independent copy.</summary>
        IFilter Clone();
    }

    /// <summary>Whether a matching filter applies (Allow) or keeps out (Deny) the policy.</summary>
    public enum Mode
    {
        Allow,
        Deny
    }

    /// <summary>How a connection reaches the desktop for the access control filter.</summary>
    public enum AccessControlConnectionType
    {
        WithAccessGateway,
        WithoutAccessGateway
    }

    /// <summary>The kinds of desktop the desktop kind filter tells apart (values 0..5 in this order).</summary>
    public enum DesktopKind
    {
        None,
        Private,
        PrivateApp,
        Shared,
        SharedApp,
        PublishedApplications
    }

    /// <summary>First values of a new access control filter.</summary>
    public class AccessControlParameters
    {
        public AccessControlConnectionType ConnectionType { get; set; } = AccessControlConnectionType.WithAccessGateway;

        /// <summary>Gets or sets the Access Gateway farm; "*" = any farm.</summary>
        public string AccessGatewayFarm { get; set; } = "*";

        /// <summary>Gets or sets the access condition; "*" = any condition.</summary>
        public string AccessCondition { get; set; } = "*";
    }

    /// <summary>First value of a new filter with an optional text value.</summary>
    public class OptionalStringParameters
    {
        /// <summary>Gets or sets the first value; null = empty.</summary>
        public string FilterValue { get; set; }
    }

    /// <summary>First value of a new filter with an optional yes/no value.</summary>
    public class OptionalBooleanParameters
    {
        /// <summary>Gets or sets the first value; for the branch repeater filter true (or null) = Allow, false = Deny.</summary>
        public bool? FilterValue { get; set; }
    }

    /// <summary>First value of a new desktop kind filter.</summary>
    public class DesktopKindParameters
    {
        public DesktopKind FilterValue { get; set; } = DesktopKind.None;
    }

    /// <summary>A filter of a filter set together with its definition.</summary>
    public class FilterNode
    {
        public FilterNode(FilterDefinition definition, IFilter filter)
        {
            Definition = definition;
            Filter = filter;
        }

        public FilterDefinition Definition { get; }

        public IFilter Filter { get; }
    }
}

// Stand-in for the maker's Obrotro.GroupPolicy.DataModel library: StreamLocation (where a scope's
// policy document lives) and the scope context (IScopeContext/ScopeContext) the host's settings fill.
using System.IO;
using Obrotro.GroupPolicy.Utilities;

namespace Obrotro.GroupPolicy.DataModel
{
    /// <summary>The stream holding the policy document of one scope.</summary>
    public class StreamLocation
    {
        public StreamLocation(Stream stream)
        {
            Stream = stream;
        }

        public Stream Stream { get; }

        /// <summary>Gets or sets whether the host asked for the XML document form. The stand-in
        /// reads and writes its plain XML document (the README) either way.</summary>
        public bool UseXml { get; set; }
    }

    /// <summary>What the view models need to know about the scope they show.</summary>
    public interface IScopeContext
    {
        /// <summary>Gets the versions shown (version token text, see VersionToken).</summary>
        string VisibleVersions { get; }
    }

    /// <summary>The settings of a scope as given by the host.</summary>
    public class ScopeContext : IScopeContext
    {
        public Phase Phase { get; set; }

        public bool IsWritable { get; set; }

        public bool IsRunningInGpedit { get; set; }

        public bool IsSummaryView { get; set; }

        public bool ShowTemplateFunctionality { get; set; }

        public string VisibleVersions { get; set; }
    }
}

// Stand-in for the maker's Obrotro.GroupPolicy.Utilities library: the phase (computer or user side)
// a setting or a filter belongs to.
namespace Obrotro.GroupPolicy.Utilities
{
    /// <summary>The side of a policy a setting or filter applies to.</summary>
    public enum Phase
    {
        /// <summary>Machine (computer) settings and filters.</summary>
        Computer,

        /// <summary>Session (user) settings and filters.</summary>
        User,

        /// <summary>Both sides.</summary>
        Both
    }
}

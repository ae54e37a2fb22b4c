// Stand-in for the maker's Obrotro.GroupPolicy.GpmcSnapin library (the Group Policy snap-in of
// the console): the program only imports this namespace; its parts live in .ViewModel and .Controls.
namespace Obrotro.GroupPolicy.GpmcSnapin
{
    internal static class SnapinInfo
    {
        public const string HostContextKey = "hostContext";
        public const string UpdateSelectionKey = "UpdateSelection";
        public const string ControllerAddressKey = "ControllerAddress";
    }
}

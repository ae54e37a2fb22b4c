// Stand-in for the maker's Obrotro.GroupPolicy.Utilities library: the Active Directory proxies
// (IAdProxies, NonUiProxies, UserIdentity). The lookups of NonUiProxies are a plain stand-in for
// Active Directory that only lets the code run: a name maps to itself.
// IAdProxies/NonUiProxies name System.Windows.Window because the program's StudioProxies and
// LocalProxies implement/override these members with that parameter type.
using System.Collections.Generic;
using System.Windows;

namespace Obrotro.GroupPolicy.Utilities
{
    /// <summary>An account chosen in a user picker.</summary>
    public class UserIdentity
    {
        /// <summary>Gets or sets the account name (e.g. DOMAIN\user).</summary>
        public string Name { get; set; }

        /// <summary>Gets or sets the name shown to people.</summary>
        public string DisplayName { get; set; }
    }

    /// <summary>Access to the directory: pickers and lookups.</summary>
    public interface IAdProxies
    {
        IList<UserIdentity> ShowUserPicker(Window parent, bool allowMultiple);

        string ShowOuPicker(Window parent);

        /// <summary>Returns the account name of a SID.</summary>
        string LookupAccountName(string sid);

        /// <summary>Returns the SID of an account name.</summary>
        string LookupAccountSid(string name);

        /// <summary>Returns the organizational units (paths) that match a name.</summary>
        IList<string> LookupOrgUnit(string name);
    }

    /// <summary>
    /// Proxies whose lookups need no user interface. Stand-in behaviour: no directory is asked;
    /// a name or SID maps to itself and an organizational unit to its own path.
    /// </summary>
    public abstract class NonUiProxies : IAdProxies
    {
        public abstract IList<UserIdentity> ShowUserPicker(Window parent, bool allowMultiple);

        public abstract string ShowOuPicker(Window parent);

        public virtual string LookupAccountName(string sid) => sid;

        public virtual string LookupAccountSid(string name) => name;

        public virtual IList<string> LookupOrgUnit(string name)
        {
            var result = new List<string>();
            if (!string.IsNullOrWhiteSpace(name))
            {
                result.Add(name.Trim());
            }

            return result;
        }
    }
}

/*
 * Implements IAdProxies by looking up host-supplied delegates by fixed key in the dictionary
 * passed to the constructor, casting each to its expected signature and invoking it. A missing key
 * throws KeyNotFoundException and a delegate of another type throws InvalidCastException. The
 * parent Window arguments are not passed on.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Obrotro.GroupPolicy.ToStudioLib.Log;
using Obrotro.GroupPolicy.Utilities;

namespace Obrotro.GroupPolicy.ToStudioUI.Services
{
    internal class StudioProxies: IAdProxies
    {
        private readonly Dictionary<string, object> _proxies;

        public StudioProxies(Dictionary<string, object> dictionary)
        {
            _proxies = dictionary;
        }

        public IList<UserIdentity> ShowUserPicker(Window parent, bool allowMultiple)
        {
            Tracer.TraceInformation("StudioProxies.cs-23");
            var proxy = (System.Func<bool, IEnumerable<KeyValuePair<string,string>>>)_proxies["ShowUserPicker"];
            var selection = proxy(allowMultiple);
            // A null selection becomes an empty array; otherwise each pair's Key becomes Name and
            // Value becomes DisplayName, materialized into a list.
            return selection == null ? new UserIdentity[0] : selection.Select(p => new UserIdentity{Name=p.Key,DisplayName=p.Value}).ToList();
        }

        public string LookupAccountName(string sid)
        {
            Tracer.TraceInformation("StudioProxies.cs-35 " + sid);
            var proxy = (System.Func<string, string>)_proxies["LookupAccountName"];
            return proxy(sid);
        }

        public string LookupAccountSid(string name)
        {
            Tracer.TraceInformation("StudioProxies.cs-42 " + name);
            var proxy = (System.Func<string, string>)_proxies["LookupAccountSid"];
            return proxy(name);
        }

        public string ShowOuPicker(Window parent)
        {
            var proxy = (System.Func<string>)_proxies["ShowOUPicker"];
            return proxy();
        }

        public IList<string> LookupOrgUnit(string name)
        {
            Tracer.TraceInformation("StudioProxies.cs-55 " + name);
            var proxy = (System.Func<string, IEnumerable<string>>)_proxies["LookupOrgUnit"];
            // ToList copies the returned sequence; a null result from the host throws
            // ArgumentNullException.
            return proxy(name).ToList();
        }
    }
}

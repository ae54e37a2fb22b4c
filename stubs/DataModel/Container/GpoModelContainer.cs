// Stand-in for the maker's Obrotro.GroupPolicy.DataModel library (Container part): GpoModelContainer
// keeps the directory proxies the data model uses for its lookups (the filters' synopses).
using System;
using System.Linq;
using Obrotro.GroupPolicy.Utilities;

namespace Obrotro.GroupPolicy.DataModel.Container
{
    /// <summary>Services of the data model given by the host.</summary>
    public static class GpoModelContainer
    {
        /// <summary>Gets the directory proxies; null until InitializeAdProxies.</summary>
        public static IAdProxies AdProxies { get; private set; }

        /// <summary>Keeps the directory proxies for the lookups of the data model (null clears them).</summary>
        public static void InitializeAdProxies(IAdProxies proxies)
        {
            AdProxies = proxies;
        }

        /// <summary>The account name of a SID through the proxies; null without proxies or on failure.</summary>
        internal static string LookupAccountName(string sid)
        {
            var proxies = AdProxies;
            if (proxies == null)
            {
                return null;
            }

            try
            {
                var name = proxies.LookupAccountName(sid);
                return string.IsNullOrEmpty(name) ? null : name;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>The path the directory gives for an organizational unit; null without proxies or on failure.</summary>
        internal static string LookupOrgUnit(string name)
        {
            var proxies = AdProxies;
            if (proxies == null)
            {
                return null;
            }

            try
            {
                return proxies.LookupOrgUnit(name)?.FirstOrDefault();
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}

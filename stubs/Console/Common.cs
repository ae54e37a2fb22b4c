// Stand-in for the maker's Obrotro.Console.Common library: the console's start-up call (it registers
// nothing this plug-in resolves), the log that discards everything, and a collection helper.
using System.Collections.Generic;
using Unity;

namespace Obrotro.Console.Common
{
    /// <summary>A log that writes nothing (the console's "no logging" choice).</summary>
    public class NullLog
    {
    }

    /// <summary>The console's start-up registration of its common services, none of which this plug-in resolves.</summary>
    public static class CommonInitialization
    {
        public static void Initialize(IUnityContainer container, string productName, string productVersion, string productCode, NullLog log)
        {
        }
    }

    public static class CollectionExtensions
    {
        /// <summary>Adds every item, in order, to the end of the list.</summary>
        public static void AddRange<T>(this IList<T> list, IEnumerable<T> items)
        {
            if (items == null) return;
            foreach (var item in items)
            {
                list.Add(item);
            }
        }
    }
}

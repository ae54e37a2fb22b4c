// Stand-in for the maker's Obrotro.Console.Common library: the start-up registration of the
// console's common services, the log that discards everything, and a collection helper.
using System;
using System.Collections.Generic;
using Unity;

namespace Obrotro.Console.Common
{
    /// <summary>A log that writes nothing (the console's "no logging" choice).</summary>
    public class NullLog
    {
        public void Write(string message)
        {
        }
    }

    /// <summary>Registers the product identity and the log in the container of a plug-in.</summary>
    public static class CommonInitialization
    {
        public const string ProductNameKey = "ProductName";
        public const string ProductVersionKey = "ProductVersion";
        public const string ProductCodeKey = "ProductCode";

        public static void Initialize(IUnityContainer container, string productName, string productVersion, string productCode, NullLog log)
        {
            container.RegisterInstance(ProductNameKey, productName ?? string.Empty);
            container.RegisterInstance(ProductVersionKey, productVersion ?? string.Empty);
            container.RegisterInstance(ProductCodeKey, productCode ?? string.Empty);
            container.RegisterInstance(log ?? new NullLog());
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

// Stand-in for the maker's Obrotro.Console.CommonControls library: the start-up registration of
// the services its view-model bases resolve, and the holder of the host's resources.
using System;
using System.Collections.Generic;
using Unity;

namespace Obrotro.Console.CommonControls
{
    public static class CommonControlsInitialization
    {
        public const string ProductNameKey = "CommonControls.ProductName";

        /// <summary>Registers the UI dispatcher, the product name and the MessageBox-based message dialog.</summary>
        public static void Initialize(IUnityContainer container, System.Windows.Threading.Dispatcher dispatcher, string productName)
        {
            if (dispatcher != null)
            {
                container.RegisterInstance(dispatcher);
            }
            container.RegisterInstance(ProductNameKey, productName ?? string.Empty);
            container.RegisterInstance<IMessageDialog>(new MessageBoxDialog(productName));
        }
    }

    /// <summary>The resources the hosting studio hands to the plug-in (its studio context).</summary>
    public class HostResources
    {
        public HostResources(IDictionary<string, object> studioContext)
        {
            StudioContext = studioContext ?? new Dictionary<string, object>();
        }

        public IDictionary<string, object> StudioContext { get; }

        /// <summary>The host's value for the key, or <paramref name="defaultValue"/> when it has none of that type.</summary>
        public T GetValue<T>(string key, T defaultValue)
        {
            return StudioContext.TryGetValue(key, out var value) && value is T typed ? typed : defaultValue;
        }
    }
}

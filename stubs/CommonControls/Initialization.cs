// Stand-in for the maker's Obrotro.Console.CommonControls library: the start-up registration of
// the services its view-model bases resolve, and HostResources, which the plug-in registers and
// nothing reads.
using System.Collections.Generic;
using Unity;

namespace Obrotro.Console.CommonControls
{
    public static class CommonControlsInitialization
    {
        /// <summary>Registers the UI dispatcher and the MessageBox-based message dialog.</summary>
        public static void Initialize(IUnityContainer container, System.Windows.Threading.Dispatcher dispatcher, string productName)
        {
            if (dispatcher != null)
            {
                container.RegisterInstance(dispatcher);
            }
            container.RegisterInstance<IMessageDialog>(new MessageBoxDialog(productName));
        }
    }

    /// <summary>The resources the hosting studio hands to the plug-in (its studio context).</summary>
    public class HostResources
    {
        public HostResources(IDictionary<string, object> studioContext)
        {
        }
    }
}

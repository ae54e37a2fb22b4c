/*
 * Builds a Unity dependency container for a hosting studio and hands entry points back through
 * dictionaries the caller passes in. CreateDesktopStudioView runs the shared console initializers,
 * registers the studio context, resolves the main tabs view model and writes its view and
 * callbacks into parameters. InitializeWebStudioContext builds a separate container with directory
 * proxies, privilege flags, host resources, optional dialog-host proxies and a controller address,
 * then publishes policy, template, modeling and comparison operations as delegates in
 * policyContext. Each call creates its own container.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Obrotro.Console.Common;
using Obrotro.Console.CommonControls;
using Obrotro.Console.CommonControls.DialogHost;
using Obrotro.Console.CommonControls.Mmc;
using Obrotro.GroupPolicy.DataModel.Container;
using Obrotro.GroupPolicy.GpmcSnapin;
using Obrotro.GroupPolicy.ToStudioUI.BasicData;
using Obrotro.GroupPolicy.ToStudioUI.Properties;
using Obrotro.GroupPolicy.ToStudioUI.TabViews;
using Obrotro.GroupPolicy.ToStudioUI.TabViews.ViewModels;
using Unity;
using Obrotro.GroupPolicy.Utilities;
using Dispatcher = System.Windows.Threading.Dispatcher;

namespace Obrotro.GroupPolicy.ToStudioUI.Services
{
    public static class ContextExtension
    {
        /// <summary>
        /// Returns the stored value when the key exists, else defaultValue; a null dictionary also
        /// yields the default. The cast throws InvalidCastException if the stored object is not a
        /// T, and a stored null with a value-type T throws on unboxing. For example,
        /// GetValue("HasPolicyWritePrivilege", false) with no such key returns false.
        /// </summary>
        public static T GetValue<T>(this IDictionary<string, object> dictionary, string key, T defaultValue)
        {
            if (dictionary != null && dictionary.ContainsKey(key))
            {
                return (T)dictionary[key];
            }
            return defaultValue;
        }
    }

    public class StudioEntrance 
    {
        /// <summary>
        /// Resolves the main tabs view model and publishes its view and its refresh, popup-closed
        /// and shown handlers under fixed keys in parameters for the host to call.
        /// </summary>
        public void CreateDesktopStudioView(IDictionary<string, object> studioContext, IDictionary<string, object> parameters)
        {
            IUnityContainer container = new UnityContainer();

            // The three initializers run before Resolve so that the services they register are in
            // the container when MainTabsPane and its dependencies are constructed.
            CommonInitialization.Initialize(container, "GroupPolicy", GetType().Assembly.GetName().Version.ToString(), "XDGP", new NullLog());
            CommonControlsInitialization.Initialize(container, Dispatcher.CurrentDispatcher, CommonWords.GroupPolicy);
            CommonControlsMmcInitialization.Initialize(container);

            // The generic type is inferred from the static type, so the context is registered as
            // IDictionary<string, object> and is injected wherever that type is requested.
            container.RegisterInstance(studioContext);

            var viewmodel = container.Resolve<MainTabsPane>();

            // A null parameters argument is replaced by a fresh dictionary so the key assignments
            // below do not throw.
            if (parameters == null)
            {
                parameters = new Dictionary<string, object>();
            }
            parameters["View"] = viewmodel.View;
            parameters["OnRefresh"] = viewmodel.GetRefreshCommand();
            // Method groups are wrapped in Action delegates so the host can invoke them without
            // referencing the view model type.
            parameters["OnPopupClosed"] = new Action(viewmodel.OnPopupClosed);
            parameters["OnShown"] = new Action(viewmodel.OnShown);
        }

        /// <summary>
        /// Populates a container for the web studio, then fills policyContext with delegates that
        /// forward every policy, setting, filter, template and report operation to one WebProxies
        /// instance.
        /// </summary>
        public void InitializeWebStudioContext(IDictionary<string, object> studioContext, IDictionary<string, object> policyContext)
        {
            IUnityContainer container = new UnityContainer();

            // Unlike the desktop path, the context is registered before the initializers run.
            container.RegisterInstance(studioContext);

            CommonInitialization.Initialize(container, "Policies", GetType().Assembly.GetName().Version.ToString(), "XDGP", new NullLog());
            CommonControlsInitialization.Initialize(container, Dispatcher.CurrentDispatcher, CommonWords.GroupPolicy);
            CommonControlsMmcInitialization.Initialize(container);

            // A host-supplied "ActiveDirectoryProxies" entry selects StudioProxies, which forwards
            // directory lookups to host delegates; without it LocalProxies is used. The cast
            // requires the entry to be a concrete Dictionary<string, object>, not just any
            // IDictionary.
            IAdProxies adProxies = studioContext.ContainsKey("ActiveDirectoryProxies")
                ? new Services.StudioProxies((Dictionary<string, object>) studioContext["ActiveDirectoryProxies"])
                : new LocalProxies();

            // The same proxy object is both registered for injection and handed to
            // GpoModelContainer, so both reach the directory through one implementation.
            container.RegisterInstance(adProxies);
            GpoModelContainer.InitializeAdProxies(adProxies);

            container.RegisterInstance(new SuperScope(container));

            // Loads the automatic data templates declared in this assembly.
            AutoDataTemplateResourceDictionary.LoadAutoDataTemplates(Assembly.GetExecutingAssembly());

            // Named bool registrations default to false when the host omits the key, so both
            // privileges are off unless explicitly granted.
            container.RegisterInstance("HasPolicyWritePrivilege", studioContext.GetValue("HasPolicyWritePrivilege", false));
            container.RegisterInstance("HasDesktopGroupReadPrivilege", studioContext.GetValue("HasDesktopGroupReadPrivilege", false));

            container.RegisterInstance("HostResources", new HostResources(studioContext));


            // Dialog hosting is redirected to the host only when all six delegates are present; if
            // any one is missing, this method registers neither IDialogHost nor IDialogHostStack.
            // Each cast below throws if the host supplied a delegate of a different signature.
            if (studioContext.ContainsKey("DialogProxies"))
            {
                var proxies = (IDictionary<string, object>)studioContext["DialogProxies"];
                if(proxies.ContainsKey("ShowWindow") && proxies.ContainsKey("ShowForm") && 
                    proxies.ContainsKey("ShowDialog") && proxies.ContainsKey("ShowComponent")&& 
                    proxies.ContainsKey("PushWindow")&& proxies.ContainsKey("PopDialog"))
                {
                    container.RegisterInstance<IDialogHost>(new DialogHostProxy(
                        (Func<System.Windows.Window, bool>)proxies["ShowWindow"], 
                        (Func< System.Windows.Forms.Form, bool>)proxies["ShowForm"], 
                        (Func< System.Windows.Forms.CommonDialog, bool>)proxies["ShowDialog"],
                        (Func< Func< IntPtr, bool>, bool>)proxies["ShowComponent"]));

                    container.RegisterInstance<IDialogHostStack>(new DialogHostStackProxy(
                        (Action<System.Windows.Window>)proxies["PushWindow"],
                        (Action)proxies["PopDialog"]));        
                }
            }
            // Registered as a named string only when supplied, so nothing is registered under this
            // name otherwise.
            if (studioContext.ContainsKey("ControllerAddress"))
            {
                container.RegisterInstance("ControllerAddress", (string)studioContext["ControllerAddress"]);
            }
            

            // Created after every registration above so the container WebProxies receives is fully
            // populated.
            var callbacks = new WebProxies(container, studioContext);

            // A null policyContext is replaced locally so the assignments below do not throw.
            if (policyContext == null)
            {
                policyContext = new Dictionary<string, object>();
            }

            // Each lambda captures the single callbacks instance, so every host call forwards to
            // the same WebProxies object and container.
            policyContext["ReadPolicies"] = new Func<IEnumerable<GpTsSupport.Interfaces.IPolicy>>(() => callbacks.ReadPolicies());
            policyContext["ReadSettings"] = new Func<GpTsSupport.Interfaces.IPolicyId, IEnumerable<GpTsSupport.Interfaces.ISetting>>((id) => callbacks.ReadSettings(id));
            policyContext["ReadFilters"] = new Func<GpTsSupport.Interfaces.IPolicyId, IEnumerable<GpTsSupport.Interfaces.IFilter>>((id) => callbacks.ReadFilters(id));

            policyContext["CreatePolicy"] = new Func<bool>(() => callbacks.CreatePolicy());
            policyContext["UpdatePolicy"] = new Func<GpTsSupport.Interfaces.IPolicyId, bool>((id) => callbacks.UpdatePolicy(id));
            policyContext["DeletePolicy"] = new Func<GpTsSupport.Interfaces.IPolicyId, bool>((id) => callbacks.DeletePolicy(id));

            policyContext["EnablePolicy"] = new Func<GpTsSupport.Interfaces.IPolicyId, bool>((id) => callbacks.EnablePolicy(id));
            policyContext["DisablePolicy"] = new Func<GpTsSupport.Interfaces.IPolicyId, bool>((id) => callbacks.DisablePolicy(id));
            policyContext["RaisePriority"] = new Func<GpTsSupport.Interfaces.IPolicyId, bool>((id) => callbacks.RaisePriority(id));
            policyContext["LowerPriority"] = new Func<GpTsSupport.Interfaces.IPolicyId, bool>((id) => callbacks.LowerPriority(id));

            policyContext["SaveAsTemplate"] = new Func<GpTsSupport.Interfaces.IPolicyId, bool>((id) => callbacks.SaveAsTemplate(id));

            // The trailing true marks these as policy settings; the template-setting entries below
            // pass false to the same WebProxies methods.
            policyContext["UpdateSetting"] = new Func<GpTsSupport.Interfaces.ISettingId, bool>((id) => callbacks.UpdateSetting(id, true));
            policyContext["DeleteSetting"] = new Func<GpTsSupport.Interfaces.ISettingId, bool>((id) => callbacks.DeleteSetting(id, true));

            policyContext["UpdateFilter"] = new Func<GpTsSupport.Interfaces.IFilterId, bool>((id) => callbacks.UpdateFilter(id));
            policyContext["RemoveFilter"] = new Func<GpTsSupport.Interfaces.IFilterId, bool>((id) => callbacks.RemoveFilter(id));



            // The "Polilate" keys map to WebProxies template methods: read, create a policy or a
            // template from one, delete, export, import and update.
            policyContext["ReadPolilates"] = new Func<IEnumerable<GpTsSupport.Interfaces.IPolilate>>(() => callbacks.ReadTemplates());
            policyContext["CreatePolicyByPolilate"] = new Func<GpTsSupport.Interfaces.IPolilateId, bool>((id) => callbacks.CreatePolicy(id));
            policyContext["CreatePolilateByPolilate"] = new Func<GpTsSupport.Interfaces.IPolilateId, bool>((id) => callbacks.CreateTemplate(id));
            policyContext["DeletePolilate"] = new Func<GpTsSupport.Interfaces.IPolilateId, bool>((id) => callbacks.DeleteTemplate(id));
            policyContext["ExportPolilate"] = new Func<GpTsSupport.Interfaces.IPolilateId, bool>((id) => callbacks.ExportTemplate(id));
            policyContext["ImportPolilate"] = new Func<bool>(() => callbacks.ImportTemplate());

            policyContext["UpdatePolilate"] = new Func<GpTsSupport.Interfaces.IPolilateId, bool>((id) => callbacks.UpdateTemplate(id));
            // Uses the ReadSettings overload taking an IPolilateId, so template settings are read
            // through the same method name as policy settings.
            policyContext["ReadPolilateSettings"] = new Func<GpTsSupport.Interfaces.IPolilateId, IEnumerable<GpTsSupport.Interfaces.ISetting>>((id) => callbacks.ReadSettings(id));
            policyContext["UpdateTemplateSetting"] = new Func<GpTsSupport.Interfaces.ISettingId, bool>((id) => callbacks.UpdateSetting(id, false));
            policyContext["DeleteTemplateSetting"] = new Func<GpTsSupport.Interfaces.ISettingId, bool>((id) => callbacks.DeleteSetting(id, false));

            // Modeling and comparison start with no arguments and return report objects; the
            // display and delete entries take a modeling report back.
            policyContext["StartModeling"] = new Func<GpTsSupport.Interfaces.IModelingReport>(() => callbacks.StartModeling());
            
            policyContext["DisplayModelingReport"] = new Func<GpTsSupport.Interfaces.IModelingReport, bool>((r) => callbacks.DisplayModelingReport(r));
            policyContext["DeleteModelingReport"] = new Func<GpTsSupport.Interfaces.IModelingReport, bool>((r) => callbacks.DeleteModelingReport(r));
            policyContext["StartComparison"] = new Func<GpTsSupport.Interfaces.IComparisonReport>(() => callbacks.StartComparison());
        }
    }
}

// An example host of the Group Policy plug-in. Usage:
//   ExampleHost <machine policy file> <user policy file> <entry> [arguments]
// <entry> is a policyContext entry of StudioEntrance.InitializeWebStudioContext (ReadPolicies,
// ReadSettings <policy>, EnablePolicy <policy>, UpdateSetting <policy or template> <setting>,
// UpdateFilter <policy> <filter>, ReadPolilateSettings <template>, CreatePolicy, ...), or
// "desktop" for the view of StudioEntrance.CreateDesktopStudioView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Threading;
using Obrotro.Console.CommonControls;
using Obrotro.Console.CommonControls.Mmc;
using Obrotro.GroupPolicy.GpTsSupport.Interfaces;
using Obrotro.GroupPolicy.GpTsSupport.Serializables;
using Obrotro.GroupPolicy.ToStudioUI.Services;
using Unity;
using Forms = System.Windows.Forms;

namespace ExampleHost
{
    /// <summary>
    /// Runs one plug-in entry against two policy files. It builds the host's studio context, then
    /// either shows the desktop view in a window or calls a named delegate from the web-style
    /// policy context and prints its result.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// WPF windows, and the dialogs shown through the dialog proxies, need the main thread to
        /// be a single-threaded apartment.
        /// </summary>
        [STAThread]
        private static int Main(string[] args)
        {
            // Exit codes: 2 means bad usage (too few arguments or an unknown entry), 1 means the
            // entry threw, and 0 means success.
            if (args.Length < 3)
            {
                Console.Error.WriteLine("usage: ExampleHost <machine policy file> <user policy file> <entry>|desktop [arguments]");
                return 2;
            }
            // Arguments after the third go to CreateArgument by position; for example,
            // "UpdateFilter P F" gives the arguments ["P", "F"].
            string machineFile = args[0], userFile = args[1], entry = args[2];
            var arguments = args.Skip(3).ToArray();

            // Templates and data templates go into the resources of this application.
            new Application { ShutdownMode = ShutdownMode.OnExplicitShutdown };
            // CreateStudioContext uses Dispatcher.CurrentDispatcher, so it must run on this STA
            // thread after the Application exists.
            var studioContext = CreateStudioContext(machineFile, userFile);

            try
            {
                // "desktop" is checked before the policy context is built, so it is never looked
                // up there.
                if (entry == "desktop")
                {
                    // CreateDesktopStudioView fills this dictionary; "View" becomes the window
                    // content, and if that key is missing, KeyNotFoundException ends the run with
                    // exit code 1.
                    var parameters = new Dictionary<string, object>();
                    new StudioEntrance().CreateDesktopStudioView(studioContext, parameters);
                    var window = new Window { Title = "Group Policy", Width = 1000, Height = 700, Content = parameters["View"] };
                    // OnShown is called only after the window has loaded, and is skipped when it
                    // is absent or not an Action.
                    window.Loaded += (s, e) => (parameters["OnShown"] as Action)?.Invoke();
                    // With ShutdownMode.OnExplicitShutdown, closing this modal window does not
                    // shut the application down, so Main goes on and returns 0.
                    window.ShowDialog();
                    return 0;
                }

                var policyContext = new Dictionary<string, object>();
                // InitializeWebStudioContext fills policyContext with named delegates, and the
                // entry must match one of the keys exactly.
                new StudioEntrance().InitializeWebStudioContext(studioContext, policyContext);
                if (!policyContext.TryGetValue(entry, out var value))
                {
                    Console.Error.WriteLine("unknown entry " + entry + "; known: desktop, " + string.Join(", ", policyContext.Keys));
                    return 2;
                }
                // A value that is not a delegate throws InvalidCastException here, which the catch
                // below turns into exit code 1.
                var function = (Delegate)value;
                // The parameter types come from the delegate type's Invoke method, so there is one
                // argument per parameter; a delegate without parameters gets an empty array.
                var parameterTypes = function.GetType().GetMethod("Invoke").GetParameters().Select(p => p.ParameterType);
                // Every parameter is built from the same argument list starting at index 0, and
                // the result is printed starting with no indent.
                Print(function.DynamicInvoke(parameterTypes.Select(t => CreateArgument(t, arguments, policyContext)).ToArray()), "");
                return 0;
            }
            catch (Exception e)
            {
                // DynamicInvoke wraps what the entry throws in TargetInvocationException, so the
                // inner exception is printed to show the real error.
                Console.Error.WriteLine((e is TargetInvocationException && e.InnerException != null ? e.InnerException : e).ToString());
                return 1;
            }
        }

        /// <summary>The studio context a host hands to the plug-in.</summary>
        private static IDictionary<string, object> CreateStudioContext(string machineFile, string userFile)
        {
            // One stream per scope; each refresh reads the files into them again, each save writes them back.
            var machine = new MemoryStream();
            // The same two stream instances are handed out on every refresh and rewritten in
            // place, and the save action writes them back.
            var user = new MemoryStream();

            // This container gets the common controls registered, and the ViewModelBase placed in
            // the context below uses it.
            var hostContainer = new UnityContainer();
            CommonControlsInitialization.Initialize(hostContainer, Dispatcher.CurrentDispatcher, "Example host");
            CommonControlsMmcInitialization.Initialize(hostContainer);

            // ShowComponent parents on the handle of the most recently pushed window, or on
            // IntPtr.Zero when the stack is empty; PopDialog on an empty stack does nothing.
            var windows = new Stack<Window>();
            var dialogProxies = new Dictionary<string, object>
            {
                ["ShowWindow"] = new Func<Window, bool>(window => window.ShowDialog() == true),
                ["ShowForm"] = new Func<Forms.Form, bool>(form => form.ShowDialog() == Forms.DialogResult.OK),
                ["ShowDialog"] = new Func<Forms.CommonDialog, bool>(dialog => dialog.ShowDialog() == Forms.DialogResult.OK),
                ["ShowComponent"] = new Func<Func<IntPtr, bool>, bool>(show => show(windows.Count > 0 ? new WindowInteropHelper(windows.Peek()).Handle : IntPtr.Zero)),
                ["PushWindow"] = new Action<Window>(window => windows.Push(window)),
                ["PopDialog"] = new Action(() => { if (windows.Count > 0) windows.Pop(); }),
            };

            // The plug-in looks up these keys in the studio context.
            return new Dictionary<string, object>
            {
                ["RefreshPolicy"] = new Func<IDictionary<string, object>>(() =>
                {
                    // Each refresh reloads both files, so unsaved changes held in the streams are
                    // discarded.
                    Read(machineFile, machine);
                    Read(userFile, user);
                    return new Dictionary<string, object> { ["MachinePolicy"] = machine, ["AccountPolicy"] = user };
                }),
                ["PolicySaveAction"] = new Action(() =>
                {
                    // ToArray writes the whole stream whatever its position, and overwrites each
                    // file.
                    File.WriteAllBytes(machineFile, machine.ToArray());
                    File.WriteAllBytes(userFile, user.ToArray());
                }),
                ["ViewModelBase"] = new ViewModelBase(hostContainer),
                ["ControllerAddress"] = ConfigurationManager.AppSettings["ControllerAddress"] ?? "localhost",
                ["HasPolicyWritePrivilege"] = true,
                ["HasDesktopGroupReadPrivilege"] = true,
                ["DialogProxies"] = dialogProxies,
                ["UpdateSelection"] = new Action<IDictionary<string, object>, string, string, bool>(
                    (commands, name, description, flag) => Console.WriteLine("selected: " + name)),
            };
        }

        /// <summary>
        /// A missing file gives an empty stream instead of an error.
        /// </summary>
        private static void Read(string path, MemoryStream stream)
        {
            var bytes = File.Exists(path) ? File.ReadAllBytes(path) : new byte[0];
            // Truncating first makes sure a shorter file leaves no bytes behind from an earlier,
            // longer read.
            stream.SetLength(0);
            stream.Write(bytes, 0, bytes.Length);
            // Rewinding lets readers start at the beginning of the new contents.
            stream.Position = 0;
        }

        /// <summary>The argument of an entry point, from the command line.</summary>
        private static object CreateArgument(Type type, string[] arguments, IDictionary<string, object> policyContext)
        {
            // Throws ArgumentException naming the missing piece; for example, ReadSettings with no
            // arguments gives "missing argument: policy name".
            string Argument(int index, string what) =>
                index < arguments.Length ? arguments[index] : throw new ArgumentException("missing argument: " + what);

            // Policy and template ids take argument 0, while setting and filter ids take arguments
            // 0 and 1.
            if (type == typeof(IPolicyId)) return new PolicyId { PolicyName = Argument(0, "policy name") };
            if (type == typeof(IPolilateId)) return new PolilateId { TemplateName = Argument(0, "template name") };
            if (type == typeof(ISettingId)) return new SettingId { PolicyOrTemplateName = Argument(0, "policy or template name"), SettingName = Argument(1, "setting name") };
            if (type == typeof(IFilterId)) return new FilterId { PolicyName = Argument(0, "policy name"), FilterName = Argument(1, "filter name") };
            if (type == typeof(IModelingReport))
            {
                // A modeling report lives as long as the plug-in: make one first.
                return ((Func<IModelingReport>)policyContext["StartModeling"])();
            }
            // Any other parameter type makes Main exit with code 1.
            throw new NotSupportedException("no command-line argument for " + type);
        }

        /// <summary>Prints a result: a value, or each item of a list with its public properties.</summary>
        private static void Print(object value, string indent)
        {
            // Strings are tested before IEnumerable so they print as one line; null prints as
            // "(none)".
            if (value == null || value is string || value.GetType().IsPrimitive || value is Enum)
            {
                Console.WriteLine(indent + (value ?? "(none)"));
                return;
            }
            // Each item prints its type name, then the item one level deeper, then a count; for
            // example, two items end with "2 item(s)".
            if (value is IEnumerable items)
            {
                var count = 0;
                foreach (var item in items)
                {
                    Console.WriteLine(indent + "- " + item.GetType().Name);
                    Print(item, indent + "  ");
                    count++;
                }
                Console.WriteLine(indent + count + " item(s)");
                return;
            }
            // Indexers are skipped because GetValue would need index arguments for them.
            foreach (var property in value.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.GetIndexParameters().Length == 0))
            {
                var propertyValue = property.GetValue(value);
                // Enumerable values other than strings go on their own "Name:" line and recurse;
                // any other value prints through its ToString.
                if (propertyValue is IEnumerable && !(propertyValue is string))
                {
                    Console.WriteLine(indent + property.Name + ":");
                    Print(propertyValue, indent + "  ");
                }
                else
                {
                    Console.WriteLine(indent + property.Name + " = " + propertyValue);
                }
            }
        }
    }
}

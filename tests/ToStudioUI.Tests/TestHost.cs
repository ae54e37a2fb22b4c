/*
 * Builds the host side that the proxies and view models run against: two UTF-8 memory streams with
 * the machine and account policy documents, a temporary template folder and a Unity container set
 * up with the shared initializers and the scripted fakes. The studio context dictionary is
 * registered in the container and also handed to WebProxies; its RefreshPolicy delegate returns
 * the same two streams on each call and PolicySaveAction records their contents. The static
 * helpers build the scope, filter set and setting XML the tests feed in. The two fakes record
 * every question, error and window and answer from properties that tests set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Obrotro.Console.Common;
using Obrotro.Console.CommonControls;
using Obrotro.Console.CommonControls.DialogHost;
using Obrotro.Console.CommonControls.Mmc;
using Obrotro.GroupPolicy.DataModel.Templates;
using Obrotro.GroupPolicy.ToStudioUI.BasicData;
using Obrotro.GroupPolicy.ToStudioUI.TabViews;
using Unity;
using Xunit;

// The tests share the static template folder setting of the stand-in TemplateManager.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Obrotro.GroupPolicy.ToStudioUI.Tests
{
    /// <summary>
    /// The host's side: a container set up as StudioEntrance.InitializeWebStudioContext sets it up
    /// (that method itself needs WPF), over policy streams made by the test, with a message dialog
    /// and a dialog host that the test answers.
    /// </summary>
    internal sealed class TestHost : IDisposable
    {
        /// <summary>
        /// TemplateManager.TemplateFolder is set before the container and proxies are built, and
        /// the two fakes are registered after the initializers so they are what resolves for
        /// IMessageDialog and IDialogHost.
        /// </summary>
        public TestHost(string machinePolicy, string accountPolicy, bool hasWritePrivilege = true)
        {
            MachineStream = Stream(machinePolicy);
            AccountStream = Stream(accountPolicy);
            // A GUID-named folder keeps each host's template files apart; the static template
            // folder setting is still shared, which is why parallel runs are turned off above.
            TemplateFolder = Path.Combine(Path.GetTempPath(), "gp-templates-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(TemplateFolder);
            TemplateManager.TemplateFolder = TemplateFolder;

            // RefreshPolicy hands back the same two stream objects on every call rather than new
            // ones.
            StudioContext = new Dictionary<string, object>
            {
                { "RefreshPolicy", new Func<IDictionary<string, object>>(() => new Dictionary<string, object>
                    {
                        { "MachinePolicy", MachineStream },
                        { "AccountPolicy", AccountStream },
                    }) },
                { "PolicySaveAction", new Action(OnSave) },
                { "HasPolicyWritePrivilege", hasWritePrivilege },
                { "HasDesktopGroupReadPrivilege", true },
                { "ControllerAddress", "localhost" },
            };

            Container = new UnityContainer();
            Container.RegisterInstance<IDictionary<string, object>>(StudioContext);
            CommonInitialization.Initialize(Container, "Policies", "1.0", "XDGP", new NullLog());
            CommonControlsInitialization.Initialize(Container, System.Windows.Threading.Dispatcher.CurrentDispatcher, "Group Policy");
            CommonControlsMmcInitialization.Initialize(Container);
            Container.RegisterInstance<IMessageDialog>(Messages);
            Container.RegisterInstance<IDialogHost>(Dialogs);
            // The named registrations repeat the context's privilege and address values for code
            // that resolves them by name.
            Container.RegisterInstance(new SuperScope(Container));
            Container.RegisterInstance("HasPolicyWritePrivilege", hasWritePrivilege);
            Container.RegisterInstance("HasDesktopGroupReadPrivilege", true);
            Container.RegisterInstance("ControllerAddress", "localhost");

            // ViewModelBase goes into the context after the container is complete and before the
            // proxies, which get the same context dictionary.
            StudioContext["ViewModelBase"] = new ViewModelBase(Container);
            Proxies = new WebProxies(Container, StudioContext);
        }

        public MemoryStream MachineStream { get; }
        public MemoryStream AccountStream { get; }
        public string TemplateFolder { get; }
        public Dictionary<string, object> StudioContext { get; }
        public IUnityContainer Container { get; }
        public WebProxies Proxies { get; }
        public FakeMessageDialog Messages { get; } = new FakeMessageDialog();
        public FakeDialogHost Dialogs { get; } = new FakeDialogHost();

        /// <summary>How often the host was asked to save the policy.</summary>
        public int SaveCount { get; private set; }

        /// <summary>The documents handed to the host at its last save.</summary>
        public string SavedMachinePolicy { get; private set; }
        public string SavedAccountPolicy { get; private set; }

        /// <summary>
        /// ToArray copies the whole stream regardless of its position, so the saved text is
        /// everything in the stream at save time.
        /// </summary>
        private void OnSave()
        {
            SaveCount++;
            SavedMachinePolicy = Encoding.UTF8.GetString(MachineStream.ToArray());
            SavedAccountPolicy = Encoding.UTF8.GetString(AccountStream.ToArray());
        }

        private static MemoryStream Stream(string document)
        {
            var stream = new MemoryStream();
            var bytes = Encoding.UTF8.GetBytes(document);
            stream.Write(bytes, 0, bytes.Length);
            // Rewound so the first reader starts at the beginning of the document.
            stream.Position = 0;
            return stream;
        }

        public void Dispose()
        {
            // Recursive, so the "out" subfolder used by export and import tests goes too.
            Directory.Delete(TemplateFolder, true);
        }

        /// <summary>A scope document with the given filter sets.</summary>
        public static string Scope(string phase, params string[] filterSets)
        {
            return $"<scope phase=\"{phase}\">{string.Concat(filterSets)}</scope>";
        }

        /// <summary>A filter set of a scope document.</summary>
        public static string FilterSet(string name, int priority, int mergedPriority, string content = "", bool enabled = true)
        {
            // The enabled flag is written as lowercase true or false, and the description is
            // derived from the name.
            return $"<filterSet name=\"{name}\" enabled=\"{(enabled ? "true" : "false")}\" priority=\"{priority}\" mergedPriority=\"{mergedPriority}\"><description>{name} policy</description>{content}</filterSet>";
        }

        /// <summary>A configured setting of a filter set or a template.</summary>
        public static string Setting(string name, string value)
        {
            return $"<setting name=\"{name}\">{value}</setting>";
        }
    }

    internal sealed class FakeMessageDialog : IMessageDialog
    {
        /// <summary>
        /// Questions are answered yes unless a test sets otherwise.
        /// </summary>
        public bool Answer { get; set; } = true;
        public List<string> Questions { get; } = new List<string>();
        public List<string> Errors { get; } = new List<string>();

        public bool ShowQuestion(string message)
        {
            Questions.Add(message);
            return Answer;
        }

        public void ShowError(string message)
        {
            Errors.Add(message);
        }
    }

    internal sealed class FakeDialogHost : IDialogHost
    {
        /// <summary>Answers a window: what the user does in it, and whether it is accepted.</summary>
        public Func<WindowBaseViewModel, bool> OnShow { get; set; } = vm => false;

        /// <summary>Answers a file dialog: the file chosen, null for cancel.</summary>
        public string FileName { get; set; }

        /// <summary>
        /// Every window is recorded before it is answered, so a test can prove no window was shown.
        /// </summary>
        public List<WindowBaseViewModel> Shown { get; } = new List<WindowBaseViewModel>();

        /// <summary>
        /// With the default OnShow an unscripted window returns false, as if cancelled.
        /// </summary>
        public bool Show(WindowBaseViewModel viewModel)
        {
            Shown.Add(viewModel);
            return OnShow(viewModel);
        }

        /// <summary>
        /// A null FileName stands for cancel; otherwise the dialog gets the file name and reports
        /// OK. The cast means only FileDialog types can be answered here.
        /// </summary>
        public bool ShowDialog(CommonDialog dialog)
        {
            if (FileName == null)
            {
                return false;
            }

            ((FileDialog)dialog).FileName = FileName;
            return true;
        }
    }
}

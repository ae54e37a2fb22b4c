/*
 * Tests the policy and template wizards, policy reprioritizing, the settings view's count and
 * filters, and the desktop main tabs pane, each against a fresh container. Most tests use a
 * TestHost over the SalesAndUnfiltered documents and dispose it, deleting its template folder.
 * Expected messages are read from the assembly's resource files through Text, so they follow
 * whatever those resources hold. The nested DesktopHost holds its policy documents in fields that
 * each refresh reads again, so a test can change the data and then refresh.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Resources;
using System.Xml.Linq;
using Obrotro.Console.Common;
using Obrotro.Console.CommonControls;
using Obrotro.Console.CommonControls.Mmc;
using Obrotro.GroupPolicy.ToStudioUI.BasicData;
using Obrotro.GroupPolicy.ToStudioUI.Controls.ViewModels;
using Obrotro.GroupPolicy.ToStudioUI.TabViews.ViewModels;
using Obrotro.GroupPolicy.Utilities;
using Unity;
using Xunit;
using static Obrotro.GroupPolicy.ToStudioUI.Tests.TestHost;
using PolicyWizard = Obrotro.GroupPolicy.ToStudioUI.Wizards.CreatePolicy.ViewModels;
using TemplateWizard = Obrotro.GroupPolicy.ToStudioUI.Wizards.CreateTemplate.ViewModels;

namespace Obrotro.GroupPolicy.ToStudioUI.Tests
{
    public class ViewModelTests
    {
        /// <summary>
        /// The error for an invalid name lists the printable characters not allowed in a file name,
        /// so control characters are left out here too.
        /// </summary>
        private static readonly string PrintableInvalidChars = new string(Path.GetInvalidFileNameChars().Where(c => !char.IsControl(c)).ToArray());

        /// <summary>
        /// Reads a resource string from the assembly of PolicyData and formats it; a missing key
        /// gives null and string.Format then throws, so a renamed key fails the test instead of
        /// comparing against nothing.
        /// </summary>
        private static string Text(string resource, string key, params object[] args) =>
            string.Format(new ResourceManager("Obrotro.GroupPolicy.ToStudioUI.Properties." + resource, typeof(PolicyData).Assembly).GetString(key), args);

        /// <summary>Sales: both halves, priority 1; Unfiltered: account half only, with a user setting.</summary>
        private static TestHost SalesAndUnfiltered() => new TestHost(
            Scope("Computer", FilterSet("Sales", 1, 1, Setting("CpuUsage", "80"))),
            Scope("User", FilterSet("Sales", 1, 1, Setting("ClipboardRedirection", "Prohibited")),
                FilterSet(PolicyData.UnfilteredPolicyName, 2, 2, Setting("AudioQuality", "Low"))));

        /// <summary>
        /// Single throws unless exactly one policy has that display name.
        /// </summary>
        private static PolicyData Policy(TestHost host, string name) =>
            PolicyData.GetPolicies(host.Container).Single(p => p.DisplayName == name);

        private static PolicyWizard.StartPage EditUnfiltered(TestHost host) =>
            new PolicyWizard.StartPage(host.Container, Policy(host, PolicyData.UnfilteredPolicyName).BeginEdit());

        /// <summary>
        /// Looks only among visible settings, so the setting must pass the view's current filters.
        /// </summary>
        private static SettingData SettingOf(SettingsView view, string name) =>
            view.VisibleSettings.Single(s => s.Schema.Name == name);

        [Fact]
        public void CreatePolicyWizard_HasNoFiltersPageForTheUnfilteredPolicy()
        {
            using (var host = SalesAndUnfiltered())
            {
                var pageTypes = new[] { typeof(PolicyWizard.SelectSettings), typeof(PolicyWizard.SelectFilters), typeof(PolicyWizard.Summary) };

                // A null template starts a new policy, which gets all three pages, as does editing
                // Sales.
                Assert.Equal(pageTypes, new PolicyWizard.StartPage(host.Container, (TemplateData)null).Pages.Select(p => p.GetType()));
                Assert.Equal(pageTypes, new PolicyWizard.StartPage(host.Container, Policy(host, "Sales").BeginEdit()).Pages.Select(p => p.GetType()));
                // Editing the Unfiltered policy leaves out the filters page.
                Assert.Equal(new[] { pageTypes[0], pageTypes[2] }, EditUnfiltered(host).Pages.Select(p => p.GetType()));
            }
        }

        [Fact]
        public void CreatePolicyWizard_NextNeedsAConfiguredSettingUnlessTheTemplateIsUsed()
        {
            using (var host = SalesAndUnfiltered())
            {
                var wizard = new PolicyWizard.StartPage(host.Container, (TemplateData)null);
                var settings = ((PolicyWizard.SelectSettings)wizard.CurrentPage).EditableSettings;
                // A blank wizard with nothing configured can't go on.
                Assert.False(wizard.CanGoNext);

                SettingOf(settings, "CpuUsage").IsConfigured = true;
                Assert.True(wizard.CanGoNext);

                SettingOf(settings, "CpuUsage").IsConfigured = false;
                Assert.False(wizard.CanGoNext);

                var template = TemplateData.GetTemplates(host.Container, null, false).Single(t => t.DisplayName == "Low Bandwidth");
                wizard = new PolicyWizard.StartPage(host.Container, template);
                var page = (PolicyWizard.SelectSettings)wizard.CurrentPage;
                foreach (var setting in page.EditableSettings.VisibleSettings)
                {
                    setting.IsConfigured = false;
                }

                // Started from a template, the wizard can go on with every setting unconfigured
                // while UseTemplate is on; turning it off brings back the need for a configured
                // setting.
                Assert.True(wizard.CanGoNext);
                page.UseTemplate = false;
                Assert.False(wizard.CanGoNext);
            }
        }

        /// <summary>
        /// Each row gives a name and the only error expected: whitespace-only counts as no name,
        /// and "SALES" clashes with Sales, so the duplicate check ignores case.
        /// </summary>
        public static IEnumerable<object[]> PolicyNameErrors() => new[]
        {
            new object[] { "  ", Text("PoliciesView", "ErrorNoPolicyName") },
            new object[] { "Sales/East", Text("PoliciesView", "ErrorInvalidCharacters", PrintableInvalidChars) },
            new object[] { "SALES", Text("PoliciesView", "ErrorDupName", "SALES") },
        };

        [Theory]
        [MemberData(nameof(PolicyNameErrors))]
        public void CreatePolicyWizard_SummaryRejectsABadName(string name, string error)
        {
            using (var host = SalesAndUnfiltered())
            {
                var wizard = EditUnfiltered(host);
                // Editing Unfiltered has no filters page, so Next goes straight to the Summary.
                wizard.Next();
                ((PolicyWizard.Summary)wizard.CurrentPage).PolicyName = name;

                Assert.False(wizard.Finish());
                Assert.Equal(new[] { error }, wizard.Errors);
                // A refused Finish never asks the host to save.
                Assert.Equal(0, host.SaveCount);
            }
        }

        public static IEnumerable<object[]> TemplateNameErrors() => new[]
        {
            new object[] { " ", Text("TemplatesView", "ErrorNoTemplateName") },
            new object[] { "Sales/East", Text("TemplatesView", "ErrorInvalidCharacters", PrintableInvalidChars) },
            new object[] { "secure desktop", Text("TemplatesView", "ErrorDupName", "secure desktop") },
        };

        [Theory]
        [MemberData(nameof(TemplateNameErrors))]
        public void CreateTemplateWizard_SummaryRejectsABadName(string name, string error)
        {
            using (var host = SalesAndUnfiltered())
            {
                // The template wizard is started from the Sales policy and Finish is called on its
                // first page.
                var wizard = new TemplateWizard.StartPage(host.Container, Policy(host, "Sales"));
                wizard.CurrentTemplate.DisplayName = name;

                Assert.False(wizard.Finish());
                Assert.Equal(new[] { error }, wizard.Errors);
                // The folder stays empty, so no template file was written.
                Assert.Empty(Directory.GetFiles(host.TemplateFolder));
            }
        }

        [Theory]
        [InlineData("A", true, "A,B,Unfiltered")]
        [InlineData("Unfiltered", false, "A,B,Unfiltered")]
        [InlineData("A", false, "B,A,Unfiltered")]
        [InlineData("Unfiltered", true, "A,Unfiltered,B")]
        public void ReprioritizePolicy_SwapsWithTheNeighbour_AndStopsOnlyAtTheTopAndTheBottom(string name, bool goHigher, string order)
        {
            // Machine half has A and B, account half A and Unfiltered with merged priority 3; the
            // unmoved rows read back A,B,Unfiltered with priorities 1 to 3, so Unfiltered ends up
            // at 3, not its own 2. Traced: A higher stays; Unfiltered lower stays; A lower swaps
            // with B; Unfiltered higher swaps with B.
            using (var host = new TestHost(
                Scope("Computer", FilterSet("A", 1, 1), FilterSet("B", 2, 2)),
                Scope("User", FilterSet("A", 1, 1), FilterSet("Unfiltered", 2, 3))))
            {
                var policies = PolicyData.GetPolicies(host.Container);

                var moved = PoliciesView.ReprioritizePolicy(policies, policies.Single(p => p.DisplayName == name), goHigher);

                // The result is false only when the order did not change.
                Assert.Equal(order != "A,B,Unfiltered", moved);
                Assert.Equal(order, string.Join(",", policies.OrderBy(p => p.Priority).Select(p => p.DisplayName)));
                // Priorities stay the set 1, 2, 3 after a move, so a move swaps values rather than
                // leaving gaps or repeats.
                Assert.Equal(new[] { 1, 2, 3 }, policies.Select(p => p.Priority).OrderBy(p => p));
            }
        }

        [Fact]
        public void SettingsView_CountsTheConfiguredSettingsAsTheyChange()
        {
            using (var host = SalesAndUnfiltered())
            {
                var view = new SettingsView(host.Container, true, true) { CurrentPolicy = Policy(host, "Sales") };
                var changes = new List<string>();
                view.PropertyChanged += (s, e) => changes.Add(e.PropertyName);
                // Sales starts with two configured settings, CpuUsage from the machine half and
                // ClipboardRedirection from the account half.
                Assert.Equal(Text("SettingsView", "SelectedCount", 2), view.SelectedCountText);

                SettingOf(view, "CpuUsage").IsConfigured = false;
                Assert.Equal(Text("SettingsView", "SelectedCount", 1), view.SelectedCountText);
                // Changing a setting's IsConfigured raises PropertyChanged for the count text on
                // the view.
                Assert.Contains(nameof(SettingsView.SelectedCountText), changes);
                Assert.True(view.IsAtLeastOneSettingConfigured());

                SettingOf(view, "ClipboardRedirection").IsConfigured = false;
                Assert.False(view.IsAtLeastOneSettingConfigured());
            }
        }

        [Fact]
        public void SettingsView_FiltersBySelectionSearchTextAndVersions()
        {
            using (var host = SalesAndUnfiltered())
            {
                var view = new SettingsView(host.Container, false, false) { CurrentPolicy = Policy(host, "Sales") };
                Func<string> visible = () => string.Join(",", view.VisibleSettings.Select(s => s.Schema.Name));
                // With no filter all eight settings are visible.
                Assert.Equal(8, view.VisibleSettings.Count);

                view.ShowSelected = true;
                // ShowSelected keeps only the configured settings, in the order shown.
                Assert.Equal("CpuUsage,ClipboardRedirection", visible());

                view.ShowSelected = false;
                view.SearchText = "CLIENT";
                // Search text has no effect until IsSearchable is on; matching ignores case and is
                // not limited to the setting name, since ClipboardRedirection is kept for
                // "CLIENT".
                Assert.Equal(8, view.VisibleSettings.Count);
                view.IsSearchable = true;
                Assert.Equal("ClientMicrophoneRedirection,ClipboardRedirection,ClientDriveRedirection", visible());

                // Search is cleared first so only the version filter narrows the list.
                view.SearchText = null;
                view.VersionSelector.Token = VersionTokenDecoder.CreateFromString("P=XD;S=XD:5.5");
                Assert.Equal("AudioQuality,ClipboardRedirection,ClientDriveRedirection,SessionIdleTimer,SessionReliabilityTimeout", visible());
            }
        }

        /// <summary>A container set up as StudioEntrance.CreateDesktopStudioView sets it up, over mutable policy documents.</summary>
        private sealed class DesktopHost
        {
            /// <summary>
            /// Machine and Account are read again on every refresh, each time into a new stream.
            /// </summary>
            public string Machine;
            public string Account;
            /// <summary>
            /// Records each UpdateSelection call the pane makes to the host, with its four
            /// arguments.
            /// </summary>
            public readonly List<(IDictionary<string, object> Args, string Name, string Description, bool Flag)> Selections = new List<(IDictionary<string, object>, string, string, bool)>();
            public readonly IUnityContainer Container = new UnityContainer();

            public DesktopHost(string machine, string account)
            {
                Machine = machine;
                Account = account;
                var studioContext = new Dictionary<string, object>
                {
                    { "RefreshPolicy", new Func<IDictionary<string, object>>(() => new Dictionary<string, object>
                        {
                            { "MachinePolicy", new MemoryStream(System.Text.Encoding.UTF8.GetBytes(Machine)) },
                            { "AccountPolicy", new MemoryStream(System.Text.Encoding.UTF8.GetBytes(Account)) },
                        }) },
                    { "PolicySaveAction", new Action(() => { }) },
                    { "HasPolicyWritePrivilege", true },
                    { "UpdateSelection", new Action<IDictionary<string, object>, string, string, bool>((a, n, d, f) => Selections.Add((a, n, d, f))) },
                };

                CommonInitialization.Initialize(Container, "GroupPolicy", "1.0", "XDGP", new NullLog());
                CommonControlsInitialization.Initialize(Container, System.Windows.Threading.Dispatcher.CurrentDispatcher, "Group Policy");
                CommonControlsMmcInitialization.Initialize(Container);
                Container.RegisterInstance<IDictionary<string, object>>(studioContext);
            }

            /// <summary>
            /// Each call resolves a new pane from this container.
            /// </summary>
            public MainTabsPane Pane() => Container.Resolve<MainTabsPane>();
        }

        [Fact]
        public void MainTabsPane_RefreshCommandReloadsThePolicies()
        {
            var host = new DesktopHost(Scope("Computer", FilterSet("A", 1, 1)), Scope("User", FilterSet("A", 1, 1)));
            var pane = host.Pane();
            var policies = (PoliciesView)pane.Tabs[0].Content;
            // Selections made while the pane was being built are cleared, so the check below sees
            // only those from the refresh.
            host.Selections.Clear();

            host.Machine = Scope("Computer", FilterSet("A", 1, 1), FilterSet("B", 2, 2));
            host.Account = Scope("User", FilterSet("A", 1, 1), FilterSet("B", 2, 2));
            pane.GetRefreshCommand().Execute(null);

            // The same policies view shows B after the refresh, so the view is reloaded in place.
            Assert.Equal(new[] { "A", "B" }, policies.Policies.Select(p => p.DisplayName));
            Assert.NotEmpty(host.Selections);
        }

        [Fact]
        public void MainTabsPane_IsBadDataFollowsTheDataAndWithholdsTheCommands()
        {
            // A is disabled in the machine half but enabled in the account half, which the pane
            // reports as bad data.
            var host = new DesktopHost(Scope("Computer", FilterSet("A", 1, 1, enabled: false)), Scope("User", FilterSet("A", 1, 1)));
            var pane = host.Pane();

            Assert.True(pane.IsBadData);
            Assert.Equal(new[] { Text("SplashScreen", "BadData_EnabledMismatch", "A") }, pane.BadDataMessages);
            // While the data is bad no selection is handed to the host.
            Assert.Empty(host.Selections);

            host.Machine = Scope("Computer", FilterSet("A", 1, 1));
            // Fixing the document and refreshing clears the bad state and hands a selection to the
            // host.
            pane.GetRefreshCommand().Execute(null);

            Assert.False(pane.IsBadData);
            Assert.NotEmpty(host.Selections);
        }

        [Fact]
        public void MainTabsPane_UpdateSelectionHandsThePoliciesTabsCommandsToTheHost()
        {
            var host = new DesktopHost(Scope("Computer"), Scope("User", FilterSet("A", 1, 1)));
            var pane = host.Pane();
            var policies = (PoliciesView)pane.Tabs[0].Content;
            host.Selections.Clear();

            // Showing the pane hands exactly one selection to the host.
            pane.OnShown();

            var (args, name, description, flag) = Assert.Single(host.Selections);
            // The selection carries only the common commands: one entry whose model command is the
            // policies view's create command, with empty name and description and the flag set.
            Assert.Equal(new[] { "CommonCommands" }, args.Keys);
            var common = (IEnumerable<IDictionary<string, object>>)args["CommonCommands"];
            Assert.Same(policies.CreatePolicyCommand, common.Single()["ModelCommand"]);
            Assert.Equal(new[] { string.Empty, string.Empty }, new[] { name, description });
            Assert.True(flag);
        }
    }
}

/*
 * Drives the WebProxies policy jobs end to end against a TestHost built from a computer and a user
 * scope document. A test scripts any dialog through host.Dialogs.OnShow, calls one job on
 * host.Proxies, then parses the saved machine and account documents to check names, enabled flags,
 * settings and each filter set's pair of merged and scoped priorities. A policy is matched by name
 * across the two scopes, its filter sets being its two halves, so most checks read both documents.
 * SaveCount and the recorded questions show whether a job saved, or asked before changing
 * anything.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Obrotro.GroupPolicy.GpTsSupport.Serializables;
using Obrotro.GroupPolicy.ToStudioUI.Dialogs.ViewModels;
using Xunit;
using PolicyWizard = Obrotro.GroupPolicy.ToStudioUI.Wizards.CreatePolicy.ViewModels;
using TemplateWizard = Obrotro.GroupPolicy.ToStudioUI.Wizards.CreateTemplate.ViewModels;
using static Obrotro.GroupPolicy.ToStudioUI.Tests.TestHost;

namespace Obrotro.GroupPolicy.ToStudioUI.Tests
{
    /// <summary>The policy jobs of WebProxies, as the host calls them.</summary>
    public class PolicyJobsTests
    {
        /// <summary>
        /// Merged order Alpha (both halves), Beta (both, disabled), Gamma (user half only),
        /// Delta (computer half only); the documents list them out of that order.
        /// </summary>
        private static TestHost Host() => new TestHost(
            Scope("Computer",
                FilterSet("Delta", 3, 4),
                FilterSet("Beta", 2, 2, Setting("SessionIdleTimer", "30"), enabled: false),
                FilterSet("Alpha", 1, 1, Setting("CpuUsage", "80"))),
            Scope("User",
                FilterSet("Gamma", 3, 3),
                FilterSet("Alpha", 1, 1, Setting("AudioQuality", "Low")),
                FilterSet("Beta", 2, 2, Setting("ClipboardRedirection", "Prohibited"), enabled: false)));

        /// <summary>
        /// Gives null when no filter set has that name, which is what lets a test see a half that
        /// is absent; two sets with the same name make SingleOrDefault throw.
        /// </summary>
        private static XElement Policy(string savedScope, string name) =>
            XDocument.Parse(savedScope).Root.Elements("filterSet").SingleOrDefault(f => (string)f.Attribute("name") == name);

        /// <summary>
        /// Sorted alphabetically, so assertions compare the set of names and not the order in which
        /// the saved document lists them.
        /// </summary>
        private static string[] Names(string savedScope) =>
            XDocument.Parse(savedScope).Root.Elements("filterSet").Select(f => (string)f.Attribute("name")).OrderBy(n => n).ToArray();

        /// <summary>
        /// Expects the named set to exist: a null from Policy fails when its attributes are read,
        /// and the int casts fail on a missing attribute.
        /// </summary>
        private static (int Merged, int Scoped) Priorities(string savedScope, string name)
        {
            var set = Policy(savedScope, name);
            return ((int)set.Attribute("mergedPriority"), (int)set.Attribute("priority"));
        }

        /// <summary>
        /// Casting an XElement to string gives its text value, and a missing setting gives null,
        /// which the delete test relies on.
        /// </summary>
        private static string SettingValue(XElement owner, string setting) =>
            (string)owner.Elements("setting").SingleOrDefault(s => (string)s.Attribute("name") == setting);

        [Fact]
        public void CreatePolicy_WizardFinished_AddsBothHalvesWithTheNextMergedPriority()
        {
            using var host = Host();
            // The handler receives the wizard's view model and returns the dialog result, so the
            // job goes on as if the user had finished the wizard.
            host.Dialogs.OnShow = vm =>
            {
                var wizard = (PolicyWizard.StartPage)vm;
                var settings = ((PolicyWizard.SelectSettings)wizard.CurrentPage).EditableSettings;
                settings.VisibleSettings.Single(s => s.Schema.Name == "ClipboardRedirection").CurrentValue = "Prohibited";
                ((PolicyWizard.Summary)wizard.Pages.Last()).PolicyName = "Epsilon";
                return wizard.Finish();
            };

            // The job returns true only once the wizard is finished and the result saved; the
            // documents read below are the saved ones.
            Assert.True(host.Proxies.CreatePolicy());

            var machine = Policy(host.SavedMachinePolicy, "Epsilon");
            var account = Policy(host.SavedAccountPolicy, "Epsilon");
            // Worked numbers: four policies exist, so the new one gets merged priority 5, and each
            // scope already holds three filter sets, so its scoped priority is 4 in both halves.
            Assert.Equal((5, 4), Priorities(host.SavedMachinePolicy, "Epsilon"));
            Assert.Equal((5, 4), Priorities(host.SavedAccountPolicy, "Epsilon"));
            Assert.True((bool)account.Attribute("enabled"));
            Assert.Equal("Prohibited", SettingValue(account, "ClipboardRedirection"));
            // Only a user setting was changed, yet the machine half is still written; it carries
            // no settings, only the shared name and priorities.
            Assert.Empty(machine.Elements("setting"));
        }

        [Fact]
        public void CreatePolicyByPolilate_TakesTheTemplateSettings()
        {
            using var host = Host();
            host.Dialogs.OnShow = vm =>
            {
                var wizard = (PolicyWizard.StartPage)vm;
                ((PolicyWizard.Summary)wizard.Pages.Last()).PolicyName = "Slow Links";
                return wizard.Finish();
            };

            // The values checked below are taken from the template the host holds under this name,
            // not from anything the wizard handler sets.
            Assert.True(host.Proxies.CreatePolicy(new PolilateId("Low Bandwidth")));

            Assert.Equal("Low", SettingValue(Policy(host.SavedAccountPolicy, "Slow Links"), "AudioQuality"));
            Assert.Equal("300", SettingValue(Policy(host.SavedMachinePolicy, "Slow Links"), "SessionReliabilityTimeout"));
        }

        /// <summary>The unfiltered policy: its wizard has no filters page, which needs WPF here.</summary>
        [Fact]
        public void UpdatePolicy_WritesTheEditBackIntoBothHalves()
        {
            // The computer scope starts empty, so the machine half checked below must be created
            // by the update.
            using var host = new TestHost(Scope("Computer"), Scope("User", FilterSet("Unfiltered", 1, 1, Setting("AudioQuality", "Low"))));
            host.Dialogs.OnShow = vm =>
            {
                var wizard = (PolicyWizard.StartPage)vm;
                var settings = ((PolicyWizard.SelectSettings)wizard.CurrentPage).EditableSettings;
                settings.VisibleSettings.Single(s => s.Schema.Name == "SessionIdleTimer").CurrentValue = "30";
                ((PolicyWizard.Summary)wizard.Pages.Last()).Description = "Everyone";
                return wizard.Finish();
            };

            Assert.True(host.Proxies.UpdatePolicy(new PolicyId("Unfiltered")));

            var machine = Policy(host.SavedMachinePolicy, "Unfiltered");
            var account = Policy(host.SavedAccountPolicy, "Unfiltered");
            // The description edited on the summary page reaches both halves, while each setting
            // lands only in the half that owns it.
            Assert.Equal("Everyone", (string)machine.Element("description"));
            Assert.Equal("Everyone", (string)account.Element("description"));
            Assert.Equal("30", SettingValue(machine, "SessionIdleTimer"));
            Assert.Equal("Low", SettingValue(account, "AudioQuality"));
        }

        [Fact]
        public void ReadPolicies_ListsPoliciesByMergedPriority()
        {
            using var host = Host();

            // Expected order is the merged priority 1 to 4, not the document order, and Beta's
            // disabled state shows through as IsEnabled false.
            var policies = host.Proxies.ReadPolicies().ToList();

            Assert.Equal(new[] { "Alpha", "Beta", "Gamma", "Delta" }, policies.Select(p => p.PolicyName));
            Assert.Equal(new[] { true, false, true, true }, policies.Select(p => p.IsEnabled));
            Assert.Equal(new[] { 1, 2, 3, 4 }, policies.Select(p => p.Priority));
        }

        [Fact]
        public void ReadSettings_GivesTheConfiguredSettingsOfBothHalves()
        {
            using var host = Host();

            // Ordering by name makes the user setting AudioQuality come first, so the flags below
            // read user, then machine.
            var settings = host.Proxies.ReadSettings(new PolicyId("Alpha")).OrderBy(s => s.SettingName).ToList();

            Assert.Equal(new[] { "AudioQuality", "CpuUsage" }, settings.Select(s => s.SettingName));
            Assert.Equal(new[] { "Low", "80" }, settings.Select(s => s.Value));
            Assert.Equal(new[] { true, false }, settings.Select(s => s.IsUserSetting));
        }

        [Theory]
        [InlineData("Beta", true)]
        [InlineData("Alpha", false)]
        public void EnableOrDisablePolicy_SavesBothHalves(string name, bool enable)
        {
            using var host = Host();
            var id = new PolicyId(name);

            // Beta starts disabled and Alpha enabled, so each case flips the state of a policy
            // that has both halves.
            Assert.True(enable ? host.Proxies.EnablePolicy(id) : host.Proxies.DisablePolicy(id));

            // Both halves change but are written in a single save.
            Assert.Equal(1, host.SaveCount);
            Assert.Equal(enable, (bool)Policy(host.SavedMachinePolicy, name).Attribute("enabled"));
            Assert.Equal(enable, (bool)Policy(host.SavedAccountPolicy, name).Attribute("enabled"));
        }

        [Fact]
        public void RaisePriority_SwapsWithThePolicyAbove_AndIsRefusedAtTheTop()
        {
            using var host = Host();

            // Alpha already has priority 1, so raising it is refused and nothing is saved.
            Assert.False(host.Proxies.RaisePriority(new PolicyId("Alpha")));
            Assert.Equal(0, host.SaveCount);

            // Beta and Alpha are both two-half policies, so they swap both priorities in both
            // scopes: Beta becomes (1, 1) and Alpha (2, 2).
            Assert.True(host.Proxies.RaisePriority(new PolicyId("Beta")));

            Assert.Equal(1, host.SaveCount);
            Assert.Equal((1, 1), Priorities(host.SavedMachinePolicy, "Beta"));
            Assert.Equal((1, 1), Priorities(host.SavedAccountPolicy, "Beta"));
            Assert.Equal((2, 2), Priorities(host.SavedMachinePolicy, "Alpha"));
            Assert.Equal((2, 2), Priorities(host.SavedAccountPolicy, "Alpha"));
        }

        /// <summary>Beta passes the user-only Gamma: only the user scope's priorities change.</summary>
        [Fact]
        public void LowerPriority_SwapsWithThePolicyBelow_KeepingScopedPrioritiesInStep()
        {
            using var host = Host();

            // Worked numbers: Beta at merged 2 swaps with the user-only Gamma at merged 3, so in
            // the user scope they swap both numbers.
            Assert.True(host.Proxies.LowerPriority(new PolicyId("Beta")));

            Assert.Equal(1, host.SaveCount);
            Assert.Equal((3, 3), Priorities(host.SavedAccountPolicy, "Beta"));
            Assert.Equal((2, 2), Priorities(host.SavedAccountPolicy, "Gamma"));
            // In the computer scope Beta's merged priority moves to 3 but its scoped priority
            // stays 2, because Gamma is not in that scope; Delta keeps merged 4 and scoped 3.
            Assert.Equal((3, 2), Priorities(host.SavedMachinePolicy, "Beta"));
            Assert.Equal((4, 3), Priorities(host.SavedMachinePolicy, "Delta"));
        }

        [Fact]
        public void DeletePolicy_AnsweredYes_RemovesBothHalvesAndMovesTheOthersUp()
        {
            using var host = Host();

            // Deleting Alpha (merged 1) moves every other policy up one merged step, and each
            // scope renumbers its own sets.
            Assert.True(host.Proxies.DeletePolicy(new PolicyId("Alpha")));

            Assert.Contains("Alpha", Assert.Single(host.Messages.Questions));
            // Beta appears in both lists, Delta only in the machine list and Gamma only in the
            // account list, as before the delete.
            Assert.Equal(new[] { "Beta", "Delta" }, Names(host.SavedMachinePolicy));
            Assert.Equal(new[] { "Beta", "Gamma" }, Names(host.SavedAccountPolicy));
            Assert.Equal((1, 1), Priorities(host.SavedMachinePolicy, "Beta"));
            Assert.Equal((1, 1), Priorities(host.SavedAccountPolicy, "Beta"));
            Assert.Equal((2, 2), Priorities(host.SavedAccountPolicy, "Gamma"));
            // Delta drops to merged 3 but is second in the computer scope once Alpha is gone,
            // hence (3, 2).
            Assert.Equal((3, 2), Priorities(host.SavedMachinePolicy, "Delta"));
        }

        [Fact]
        public void DeletePolicy_AnsweredNo_SavesNothing()
        {
            using var host = Host();
            // Answering no to the confirmation makes the job return false and leave both documents
            // unsaved.
            host.Messages.Answer = false;

            Assert.False(host.Proxies.DeletePolicy(new PolicyId("Alpha")));

            Assert.Single(host.Messages.Questions);
            Assert.Equal(0, host.SaveCount);
        }

        [Fact]
        public void DeleteSetting_RemovesItFromItsHalf()
        {
            using var host = Host();

            // CpuUsage lives in Alpha's machine half; the account half's AudioQuality is checked
            // to stay untouched.
            Assert.True(host.Proxies.DeleteSetting(new SettingId("Alpha", "CpuUsage"), true));

            Assert.Equal(1, host.SaveCount);
            Assert.Null(SettingValue(Policy(host.SavedMachinePolicy, "Alpha"), "CpuUsage"));
            Assert.Equal("Low", SettingValue(Policy(host.SavedAccountPolicy, "Alpha"), "AudioQuality"));
        }

        [Fact]
        public void UpdateSetting_SavesTheValueAcceptedInTheEditor()
        {
            using var host = Host();
            host.Dialogs.OnShow = vm =>
            {
                var editor = (SettingEditor)vm;
                // The value is set on the editor and accepted through OkCommand, and IsAccepted
                // becomes the dialog result returned to the job.
                editor.Value = "70";
                editor.OkCommand.Execute(null);
                return editor.IsAccepted;
            };

            Assert.True(host.Proxies.UpdateSetting(new SettingId("Alpha", "CpuUsage"), true));

            Assert.Equal(1, host.SaveCount);
            Assert.Equal("70", SettingValue(Policy(host.SavedMachinePolicy, "Alpha"), "CpuUsage"));
        }

        [Fact]
        public void SaveAsTemplate_WritesTheConfiguredSettingsToATemplateFile()
        {
            using var host = Host();
            // Finishing the template wizard unchanged lets the job use its defaults, among them
            // the policy's name.
            host.Dialogs.OnShow = vm => ((TemplateWizard.StartPage)vm).Finish();

            Assert.True(host.Proxies.SaveAsTemplate(new PolicyId("Alpha")));

            // Exactly one .gpf file must be written; its settings join both halves, machine
            // CpuUsage and user AudioQuality.
            var template = XDocument.Load(Assert.Single(Directory.GetFiles(host.TemplateFolder, "*.gpf"))).Root;
            Assert.Equal("Alpha", (string)template.Attribute("name"));
            Assert.Equal(
                new[] { "AudioQuality=Low", "CpuUsage=80" },
                template.Elements("setting").Select(s => $"{s.Attribute("name").Value}={s.Value}").OrderBy(s => s));
        }
    }
}

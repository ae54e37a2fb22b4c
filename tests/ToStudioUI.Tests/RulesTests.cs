/*
 * Checks the rules behind the policy data against TestHost scope documents: how PolicyData
 * renumbers both scopes when policies are reordered, which inconsistencies between a policy's
 * machine and account filter sets GetBadData reports, how SuperScope picks a free policy name, and
 * that LazyCollectionWrapper adds nothing when one of its loads fails. The expected messages are
 * built from the SplashScreen resources, so they follow those resource strings and not fixed text.
 */
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Xml.Linq;
using Obrotro.GroupPolicy.ToStudioUI.BasicData;
using Obrotro.GroupPolicy.GpTsSupport.Serializables;
using Unity;
using Xunit;
using static Obrotro.GroupPolicy.ToStudioUI.Tests.TestHost;

namespace Obrotro.GroupPolicy.ToStudioUI.Tests
{
    public class RulesTests
    {
        /// <summary>A, D: both halves; B: machine half only; C: account half only.</summary>
        private static TestHost MixedHalves() => new TestHost(
            Scope("Computer", FilterSet("A", 1, 1), FilterSet("B", 2, 2), FilterSet("D", 3, 4)),
            Scope("User", FilterSet("A", 1, 1), FilterSet("C", 2, 3), FilterSet("D", 3, 4)));

        /// <summary>Name -> (priority, mergedPriority) of each filter set of a saved scope document.</summary>
        private static Dictionary<string, (int Priority, int Merged)> Priorities(string document) =>
            XDocument.Parse(document).Root.Elements("filterSet").ToDictionary(
                e => (string)e.Attribute("name"), e => ((int)e.Attribute("priority"), (int)e.Attribute("mergedPriority")));

        /// <summary>
        /// Reads the format string from the SplashScreen resources in PolicyData's assembly and
        /// fills in the arguments, in the same order as the message they are compared with.
        /// </summary>
        private static string SplashText(string key, params object[] args) =>
            string.Format(new ResourceManager("Obrotro.GroupPolicy.ToStudioUI.Properties.SplashScreen", typeof(PolicyData).Assembly).GetString(key), args);

        [Fact]
        public void Prioritize_KeepsEachScopeContiguousAroundOneHalfPolicies()
        {
            using (var host = MixedHalves())
            {
                var policies = PolicyData.GetPolicies(host.Container);
                // Worked numbers: B moves to 1, then A to 2, so the merged order becomes B, A, C,
                // D. The machine scope then reads B, A, D and the account scope reads A, C, D,
                // each numbered from 1 with no gaps.
                policies.Single(p => p.DisplayName == "B").Prioritize(1);
                policies.Single(p => p.DisplayName == "A").Prioritize(2);
                PolicyData.SaveAll(host.Container);

                var machine = Priorities(host.SavedMachinePolicy);
                var account = Priorities(host.SavedAccountPolicy);
                Assert.Equal((1, 1), machine["B"]);
                Assert.Equal((2, 2), machine["A"]);
                Assert.Equal((3, 4), machine["D"]);
                // A is first among the account sets but second in the merged order, hence (1, 2).
                Assert.Equal((1, 2), account["A"]);
                Assert.Equal((2, 3), account["C"]);
                Assert.Equal((3, 4), account["D"]);
            }
        }

        public static IEnumerable<object[]> BadDataCases()
        {
            const string ou = "<filter type=\"OrgUnit\" name=\"OrgUnit0\" mode=\"Allow\"><value name=\"FilterValue\">OU=Sales</value></filter>";
            string Kind(string kind) => $"<filter type=\"DesktopKind\" name=\"DesktopKind0\" mode=\"Allow\"><value name=\"FilterValue\">{kind}</value></filter>";
            const string ip = "<filter type=\"ClientIp\" name=\"ClientIp0\" mode=\"Allow\"><value name=\"FilterValue\">10.0.0.1</value></filter>";

            // No message is expected here: besides the ClientIp filter present only in A's account
            // half, the account-only X sits between A and B, so B's scoped priority differs
            // between the scopes while both keep the same merged order.
            yield return new object[] { FilterSet("A", 1, 1, ou) + FilterSet("B", 2, 3), FilterSet("A", 1, 1, ou + ip) + FilterSet("X", 2, 2) + FilterSet("B", 3, 3), null };
            yield return new object[] { FilterSet("A", 1, 1, enabled: false), FilterSet("A", 1, 1), SplashText("BadData_EnabledMismatch", "A") };
            // The message names the account half's value (Shared) before the machine half's value
            // (Private).
            yield return new object[] { FilterSet("A", 1, 1, Kind("Private")), FilterSet("A", 1, 1, Kind("Shared")),
                SplashText("BadData_FilterMismatch", "A", "Desktop Kind", "Allow: desktop kind Shared", "Allow: desktop kind Private") };
            yield return new object[] { FilterSet("A", 1, 1), FilterSet("A", 1, 1, ou), SplashText("BadData_FilterUnbalance", "A") };
            // Each scope is numbered by itself, but A comes first in the machine scope while B
            // comes first in the account scope, so the two orders cannot form one merged order.
            yield return new object[] { FilterSet("A", 1, 1) + FilterSet("B", 2, 2), FilterSet("B", 1, 2) + FilterSet("A", 2, 1),
                SplashText("BadData_PriorityInterference", "A", "B") };
        }

        [Theory]
        [MemberData(nameof(BadDataCases))]
        public void GetBadData_ReportsEachInconsistencyBetweenTheHalves(string machineSets, string accountSets, string expected)
        {
            using (var host = new TestHost(Scope("Computer", machineSets), Scope("User", accountSets)))
            {
                var messages = PolicyData.GetBadData(host.Container);

                // A null case means no message at all; every other case must produce exactly one
                // message.
                Assert.Equal(expected == null ? new string[0] : new[] { expected }, messages);
            }
        }

        [Fact]
        public void GetNewPolicyName_SkipsNamesTakenInEitherScopeIgnoringCase()
        {
            using (var host = new TestHost(Scope("Computer", FilterSet("policy0", 1, 1)), Scope("User", FilterSet("POLICY1", 1, 2), FilterSet("Policy3", 2, 3))))
            {
                // Policy0, Policy1 and Policy3 count as taken even though they differ in case or
                // sit in only one scope, so the lowest free number is 2.
                Assert.Equal("Policy2", SuperScope.GetNewPolicyName(host.Container.Resolve<SuperScope>()));
            }
        }

        [Fact]
        public void LazyCollectionWrapper_AFailingLazyAddsNothing_HoweverOftenItIsRead()
        {
            var collection = new List<string>();
            var wrapper = LazyCollectionWrapper.Create(collection, new[]
            {
                new LazyLoad<string>(() => "first"),
                new LazyLoad<string>(() => throw new System.InvalidOperationException("not created"))
            });

            // Reading Evaluated rethrows the failure every time, and even the value of the first,
            // working load never reaches the collection.
            Assert.Throws<System.InvalidOperationException>(() => wrapper.Evaluated);
            Assert.Throws<System.InvalidOperationException>(() => wrapper.Evaluated);
            Assert.Empty(collection);
        }
    }
}

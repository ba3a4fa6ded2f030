using System;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using ValteMex.Discovery.Statements;
using ValteMex.NPM.Common.Models.Discovery;
using ValteMex.NPM.DiscoveryPlugin;
using ValteMex.Orion.Core.Common;
using ValteMex.Orion.Core.Discovery.BL;
using ValteMex.Orion.Core.Discovery.PolledEntities;
using ValteMex.Orion.Core.Models.DiscoveredObjects;
using ValteMex.Orion.Core.Models.OldDiscoveryModels;
using ValteMex.Orion.Core.Models.Discovery;
using ValteMex.Orion.Discovery.Contract;
using ValteMex.Orion.Discovery.Contract.DiscoveryPlugin;
using ValteMex.Orion.Discovery.Framework.Pluggability;
using Xunit;

namespace ValteMex.Discovery.Tests
{
    [Collection("discovery")]
    public class DiscoveryJobTests
    {
        private readonly DiscoveryFixture fixture;

        public DiscoveryJobTests(DiscoveryFixture fixture)
        {
            this.fixture = fixture;
        }

        private string Range
        {
            get { return "127.0.0.0/30:" + Orion.Core.Pollers.Tests.Agents.SnmpdPort; }
        }

        private static int ProfileOf(string output)
        {
            return int.Parse(Regex.Match(output, @"Profile (\d+) ").Groups[1].Value);
        }

        [Fact]
        public void Discover_FindsTheRangeByIcmpSnmpV3AndWmi_AndStoresTheResult()
        {
            var run = fixture.Host("discover", "v3", Range, "--snmp", "wrong", "--snmp3", "v3sha:SHA1:authpass123:AES128:privpass123", "--wmi", "nobody:x", "--wmi", "admin:secret");
            int profile = ProfileOf(run.Item2);

            Assert.Equal(0, run.Item1);
            Assert.Contains("outcome success, 4 endpoint(s)", run.Item2);
            Assert.Contains("127.0.0.1:" + Orion.Core.Pollers.Tests.Agents.SnmpdPort + " SNMP3", run.Item2);
            Assert.Contains("credential : v3sha", run.Item2);
            Assert.Contains("credential : admin", run.Item2);
            Assert.Contains("0x800706BA) (2);", Regex.Match(run.Item2, @"name : 127\.0\.0\.3[\s\S]*?-----").Value);
            Assert.Equal(4, DiscoveryFixture.Count("SELECT COUNT(*) FROM DiscoveredNodes WHERE ProfileID = @ProfileID", profile));
            Assert.True(DiscoveryFixture.Count("SELECT COUNT(*) FROM DiscoveredInterfaces WHERE ProfileID = @ProfileID AND DiscoveredNodeID = 2", profile) > 0);
            fixture.Host("delete", profile.ToString());
        }

        [Fact]
        public void ListImportDelete_OfAStoredResult()
        {
            int profile = ProfileOf(fixture.Host("discover", "v2", Range, "--snmp", "public").Item2);

            var list = fixture.Host("list", profile.ToString()).Item2;
            Assert.Contains("4 node(s)", list);
            Assert.Matches(@"node 2 \S+ \[127\.0\.0\.1\] [\d.]+ managed as -1, interfaces [1-9]", list);
            Assert.Contains("interface 1 lo 24 (Software Loopback)", list);

            var import = fixture.Host("import", profile.ToString());
            Assert.Equal(0, import.Item1);
            Assert.Contains("(127.0.0.1) is node", import.Item2);
            Assert.Contains("not added: NPMLIBCODE_ZB0_11", import.Item2);
            Assert.DoesNotContain("managed as -1", fixture.Host("list", profile.ToString()).Item2);

            Assert.Equal(0, fixture.Host("delete", profile.ToString()).Item1);
            Assert.Equal(0, DiscoveryFixture.Count("SELECT COUNT(*) FROM DiscoveryProfiles WHERE ProfileID = @ProfileID", profile));
            Assert.Equal(0, DiscoveryFixture.Count("SELECT COUNT(*) FROM DiscoveredInterfaces WHERE ProfileID = @ProfileID", profile));
            Assert.Equal(0, DiscoveryFixture.Count("SELECT COUNT(*) FROM DiscoveredNodes WHERE ProfileID = @ProfileID", profile));
        }

        [Fact]
        public void Discover_ARangeEndingBeforeItStarts_EndsInInternalErrorWithoutEndpoints()
        {
            var run = fixture.Host("discover", "bad", "127.0.0.3-127.0.0.0", "--snmp", "public");

            Assert.Equal(1, run.Item1);
            Assert.Contains("outcome InternalError, 0 endpoint(s)", run.Item2);
            fixture.Host("delete", ProfileOf(run.Item2).ToString());
        }

        [Fact]
        public void PluginFactory_RejectsADescriptionWithoutProcessingOrder_AndOrdersPlugins()
        {
            var infos = DiscoveryPluginFactory.GetDiscoveryPluginInfos();
            var bad = new[] { new DiscoveryPluginInfo { PluginAssemblyName = "x", PluginTypeName = "y", ProcessingOrder = 0 } };

            Assert.Throws<ArgumentException>(() => new DiscoveryPluginFactory().GetPlugins(bad, AppDomain.CurrentDomain.BaseDirectory));
            var plugins = DiscoveryPluginHelper.GetOrderedPluginList(DiscoveryPluginHelper.GetOrderedPlugins(new DiscoveryPluginFactory().GetPlugins(infos), infos));
            Assert.Equal(new[] { "CoreDiscoveryPlugin", "NPMDiscoveryPlugin" }, plugins.Select(p => p.GetType().Name));
        }

        [Fact]
        public void ScheduledResults_GetThePluginsPartWithTheirProfile()
        {
            var old = new DiscoveryResult(7);
            var node = new DiscoveryNode(1, 7, 3, "n", "10.0.0.1");
            node.Interfaces.Add(new DiscoveryInterface(5, 6, "eth0", 1, 1, "eth0", "00AA", "up"));
            old.DiscoveryNodes.Add(node);

            var converted = new ScheduledDiscoveryResultConvertor().ConvertScheduledDiscoveryResults(new[] { old }.ToList()).Single();

            var npm = converted.GetPluginResultOfType<NPMDiscoveryPluginResult>();
            Assert.Equal(7, npm.ProfileId);
            Assert.Equal(typeof(NPMDiscoveryPlugin).FullName, npm.PluginTypeName);
            Assert.Equal(new[] { 5 }, npm.DiscoveredInterfaces.Select(i => i.InterfaceIndex));
        }

        [Fact]
        public void SelectionTree_DefaultStateKeepsUpInterfaces_AndTheLicenceRefusesNewOnes()
        {
            var up = new DiscoveredInterface { InterfaceIndex = 1, OperStatus = 1, IsSelected = true };
            var down = new DiscoveredInterface { InterfaceIndex = 2, OperStatus = 2, IsSelected = true, Children = new[] { (DiscoveredObjectBase)new DiscoveredAvailabilityPoller { IsSelected = true } }.ToList() };
            var tree = new DiscoveredObjectTree(new DiscoveredObjectBase[] { up, down });
            var plugin = new NPMDiscoveryPlugin();

            plugin.SetTreeDefaultState(tree);
            var refused = plugin.UpdateDiscoveredResourcesManagedStatus(tree, 999999);

            Assert.True(up.IsSelected);
            Assert.False(down.IsSelected || down.Children[0].IsSelected);
            Assert.Equal(1, refused["NPMLIBCODE_ZB0_11"]);
            plugin.GetDiscoveredResourcesManagedStatus(tree, 999999);
            Assert.False(up.IsSelected);
        }

        [Fact]
        public void Statements_IfRunsTheBranchOfAParsedPredicate()
        {
            var property = TypeDescriptor.GetProperties(typeof(If))["Predicate"];
            var predicate = (ExpressionWrapper<bool>)property.Converter.ConvertFrom(new PropertyContext { PropertyDescriptor = property }, null, "[e => e.HopLeftCount > 0]");
            var then = new Marker();
            var otherwise = new Marker();
            var statement = new If { Predicate = predicate }.Then(then).Else(otherwise);

            var context = new ActivityContext(null, null, new DiscoveryProcessFlags(), null, null);
            statement.Invoke(context, new DiscoveredEndpoint("a") { HopLeftCount = 0 });
            statement.Invoke(context, new DiscoveredEndpoint("b") { HopLeftCount = 2 });

            Assert.Equal(new[] { "b" }, then.Names);
            Assert.Equal(new[] { "a" }, otherwise.Names);
        }

        private class PropertyContext : ITypeDescriptorContext
        {
            public PropertyDescriptor PropertyDescriptor { get; set; }
            public IContainer Container { get { return null; } }
            public object Instance { get { return null; } }
            public void OnComponentChanged() { }
            public bool OnComponentChanging() { return true; }
            public object GetService(Type serviceType) { return null; }
        }

        private class Marker : Activity
        {
            public readonly System.Collections.Generic.List<string> Names = new System.Collections.Generic.List<string>();

            protected override void Execute(ActivityContext activityContext, DiscoveredEndpoint endpoint)
            {
                Names.Add(endpoint.Name);
            }
        }

        private class Failing : Activity
        {
            protected override void Execute(ActivityContext activityContext, DiscoveredEndpoint endpoint)
            {
                throw new InvalidOperationException("probe failed");
            }
        }

        [Fact]
        public void Phase_AnEndpointWhoseActivityThrowsIsNotMarkedSuccessful()
        {
            var endpoint = new DiscoveredEndpoint("a") { IPAddress = System.Net.IPAddress.Loopback, DiscoveryStatus = Orion.Discovery.Contract.Enums.DiscoveryOutcome.InProgress };

            new Inventory.IdentificationAndInventoryPhase(new Orion.Discovery.Contract.Inventory.InventoryStep[0])
                .AnalyzeEndpoint(null, new DiscoveryProcessFlags(), null, null, endpoint, new Failing(), null);

            Assert.Equal(Orion.Discovery.Contract.Enums.DiscoveryOutcome.InProgress, endpoint.DiscoveryStatus);
        }

        [Fact]
        public void PolledEntities_MatchTheirPollerTypes()
        {
            Assert.True(new PolledSnmpVolume().IsPolledBy("V.Details.SNMP.Generic"));
            Assert.False(new PolledSnmpVolume().IsPolledBy("N.Details.SNMP.Generic"));
            Assert.True(new PolledNodeStatus().IsPolledBy("N.Status.ICMP.Native"));
        }

        [Fact]
        public void SqlText_IsTranslatedToTheDatabasesDialect()
        {
            Assert.Equal("SELECT * FROM v WHERE Active = 1 LIMIT 1000", SqlHelper.Translate("SELECT TOP 1000 * FROM v WHERE [Active] = 1"));
            Assert.Equal("INSERT INTO t (a) VALUES (@a)\r\n;SELECT lastval() AS NewID", SqlHelper.Translate("INSERT INTO t ([a]) VALUES (@a)\r\nSELECT NewID = SCOPE_IDENTITY()"));
            Assert.Equal("CAST(DATEDIFF('ss', '1970-01-01', x) AS bigint), CAST(COUNT(*) AS int), CAST(0 AS boolean)",
                SqlHelper.Translate("CAST(DATEDIFF(ss, '1970-01-01', x) AS bigint), COUNT(*), CAST(0 AS bit)"));
        }
    }
}

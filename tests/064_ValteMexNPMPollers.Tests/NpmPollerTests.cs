using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using ValteMex.NPM.Common.Enums;
using ValteMex.NPM.Common.Models;
using ValteMex.NPM.DiscoveryPlugin.Activities;
using ValteMex.NPM.DiscoveryPlugin.Features;
using ValteMex.NPM.Pollers.Interface.Discovery;
using ValteMex.NPM.Pollers.NodeRemap;
using ValteMex.NPM.Pollers.Technology.EnergyWise.Models;
using ValteMex.NPM.Pollers.Technology.FibreChannel.Models;
using ValteMex.Orion.Core.DiscoveryPlugin.Features;
using ValteMex.Orion.Core.Models.Credentials;
using ValteMex.Orion.Core.Models.DiscoveredObjects;
using ValteMex.Orion.Core.Pollers.Tests;
using ValteMex.Orion.Discovery.Contract;
using ValteMex.Orion.Discovery.Contract.Enums;
using ValteMex.Orion.Discovery.Contract.Protocols;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;
using Xunit;

namespace ValteMex.NPM.Pollers.Tests
{
    /// <summary>The network pollers, created by their type strings, on snmpd (IF-MIB) and the snmpsim devices.</summary>
    [Collection("npm-agents")]
    public class NpmPollerTests
    {
        private static readonly int Snmpd = Agents.SnmpdPort;
        private static readonly int Sim = Agents.SnmpsimPort;

        private static InterfacesSnmpInventoryResult Inventory(IInventory inventory, int port, string community)
        {
            return (InterfacesSnmpInventoryResult)inventory.DoInventory(new SnmpGlobalSettings(), Agents.Node(port), new InterfacesInventorySettings(string.Empty), new SnmpCredentialsV2 { Community = community });
        }

        [Fact]
        public void InterfaceCountersIn32And64Bit()
        {
            var errors = (NPMPollerStatisticsResult)Agents.Poll("I.StatisticsErrors32.SNMP.IfTable", Snmpd, "public", new NPMPollerSetting { InterfaceIndex = 1 });
            var traffic32 = (NPMPollerStatisticsResult)Agents.Poll("I.StatisticsTraffic.SNMP.Universal", Snmpd, "public", new NPMPollerSetting { InterfaceIndex = 1 });
            var traffic64 = (NPMPollerStatisticsResult)Agents.Poll("I.StatisticsTraffic.SNMP.Universal", Snmpd, "public", new NPMPollerSetting { InterfaceIndex = 1, Allow64BitCounters = true });
            var noHighCapacity = (NPMPollerStatisticsResult)Agents.Poll("I.StatisticsTraffic.SNMP.Universal", Sim, "firewall", new NPMPollerSetting { InterfaceIndex = 1, Allow64BitCounters = true });

            Assert.True(errors.ExistsProperty("InErrors"));
            Assert.False(traffic32.Counter64);
            Assert.True(traffic32.GetPropertyValue("InTotalBytes", 0UL) > 0);
            Assert.True(traffic64.Counter64);
            Assert.True(traffic64.GetPropertyValue("InTotalBytes", 0UL) > 0);
            Assert.False(noHighCapacity.Counter64);
        }

        [Fact]
        public void InterfaceInventoryGivesPollersThatRunOnEachInterface()
        {
            var loopback = Inventory(new Interface.CiscoCatalyst.InterfacesSnmpInventory(), Snmpd, "public").Interfaces.Single(i => i.InterfaceName == "lo");

            Assert.Equal(4, loopback.Pollers.Count);
            foreach (var pollerType in loopback.Pollers)
                Agents.AssertSuccess(Agents.Poll(pollerType, Snmpd, "public", new NPMPollerSetting { InterfaceIndex = loopback.InterfaceIndex }));
        }

        [Fact]
        public void VendorInterfaceTableInventoryStatusAndRediscovery()
        {
            var inventory = Inventory(new Netscreen.Discovery.InterfacesSnmpInventory(), Sim, "firewall");
            var interfaces = inventory.Interfaces.OrderBy(i => i.InterfaceIndex).ToList();
            var down = (NPMPollerResult)Agents.Poll("I.Status.SNMP.nsIfTable", Sim, "firewall", new NPMPollerSetting { InterfaceIndex = 2 });
            var again = (NPMPollerResult)Agents.Poll("I.Rediscovery.SNMP.nsIfTable", Sim, "firewall", new NPMPollerSetting { InterfaceIndex = 2 });

            Assert.Equal(ResultState.Success, inventory.Outcome);
            Assert.Equal(new[] { "ethernet0/1", "ethernet0/2" }, interfaces.Select(i => i.InterfaceName));
            Assert.Contains("I.StatisticsTraffic.SNMP.Universal", interfaces[0].Pollers);
            Assert.DoesNotContain("I.StatisticsTraffic.SNMP.Universal", interfaces[1].Pollers);
            Assert.Equal((int)IfOperStatus.Up, interfaces[0].OperStatus);
            Assert.Equal((int)IfOperStatus.Down, down.GetPropertyValue("OperStatus", 0));
            Assert.Equal("0010DB000002", again.GetPropertyValue("PhysicalAddress", string.Empty));
            Assert.Equal("outside", again.GetPropertyValue("InterfaceAlias", string.Empty));
        }

        [Fact]
        public void VendorInterfaceStepOfDiscovery()
        {
            var endpoint = new DiscoveredEndpoint("fw1");
            endpoint.Protocols.Add(new DiscoveredSnmpContext { GlobalSettings = new SnmpGlobalSettings(), Settings = Agents.Node(Sim), Credentials = new SnmpCredentialsV2 { Community = "firewall" } });
            endpoint.AddFeature(new DiscoveredSnmpNodeDetails { Node = new DiscoveredNode { SysObjectID = "1.3.6.1.4.1.3224.1.50" } });

            new NetscreenInterfacesSnmpInventoryStep().Invoke(null, endpoint);

            Assert.Equal(DiscoveryOutcome.Success, endpoint.ActivityResults.Single().Outcome);
            Assert.Equal(2, endpoint.GetFirstFeatureOfType<DiscoveredSnmpInterfaces>().Interfaces.Count);
        }

        [Fact]
        public void RemapReadsTheInterfacesOfTheStandardAndTheVendorTable()
        {
            var standard = (RemapPollerResult)Agents.Poll("N.Remap.SNMP", Snmpd, "public");
            var vendor = (RemapPollerResult)Agents.Poll("N.Remap.SNMP.NetScreen", Sim, "firewall");

            Assert.Equal("lo", standard.Interfaces["1:0"]["IfDescr"]);
            Assert.Equal(new[] { "1:1", "2:1" }, vendor.Interfaces.Keys.OrderBy(e => e));
            Assert.Equal("0010DB000001", vendor.Interfaces["1:1"]["IfPhysAddress"]);
        }

        [Fact]
        public void TechnologyInventoryThroughTheHost()
        {
            var device = Agents.Host("ValteMex.NPM.Pollers.Technology.TechnologySnmpInventory", "127.0.0.1:" + Sim, "switch");
            var none = Agents.Host("ValteMex.NPM.Pollers.Technology.TechnologySnmpInventory", "127.0.0.1:" + Snmpd, "public");

            Assert.Contains("  - N.EnergyWise.SNMP.Cisco", device);
            Assert.Contains("  - N.FibreChannel.SNMP.CiscoMDS", device);
            Assert.Contains("PollerTypes: 0 item(s)", none);
        }

        [Fact]
        public void EnergyManagedDeviceWithItsPortEntityEventAndNeighbour()
        {
            var result = (EnergyWisePollerResult)Agents.Poll("N.EnergyWise.SNMP.Cisco", Sim, "switch", new EnergyWisePollerSettings(new Dictionary<int, int> { { 10101, 7 } }, true));

            Agents.AssertSuccess(result);
            Assert.True(result.Enable);
            Assert.Equal("campus", result.Device.DomainName);
            Assert.Equal(new long[] { 1, 1001 }, result.Entities.Keys.OrderBy(k => k));
            Assert.Equal(7, result.Entities[1001].InterfaceID);
            Assert.Equal(0.1, result.Entities[1001].EnergyUnits, 6);
            Assert.Equal(1001, result.Events[1].ParentID);
            Assert.Equal("dynamic", result.Neighbors[1].Type);
        }

        [Fact]
        public void FibreChannelSwitchWithItsVirtualFabric()
        {
            var mds = (FibreChannelPollerResult)Agents.Poll("N.FibreChannel.SNMP.CiscoMDS", Sim, "switch");
            var management = (FibreChannelPollerResult)Agents.Poll("N.FibreChannel.SNMP.Management", Sim, "switch");

            Agents.AssertSuccess(mds);
            Assert.Equal("10:00:00:05:30:00:00:01", mds.Units["1"].ConnUnitID);
            Assert.Equal(FCUnitStatus.Ok, mds.Units["1"].Status);
            Assert.Equal(10, mds.Ports["1.1"].VsanID);
            Assert.Equal(3, mds.Ports["1.1"].PhysicalNumber);
            Assert.Equal(FCPortHWState.LinkDown, mds.Ports["1.2"].HWState);
            Assert.Equal(VsanOperationalState.Up, mds.VSANs["10"].OperationalState);
            Agents.AssertSuccess(management);
            Assert.Equal(FCSensorType.Fan, management.Sensors["1.1"].Type);
            Assert.Equal("5.2(1)", management.Revisions["1.1"].RevisionID);
        }

        [Fact]
        public void FibreChannelUnitIdsAndPortWwnsAreReadAsHex()
        {
            var alliance = (FibreChannelPollerResult)Agents.Poll("N.FibreChannel.SNMP.Alliance", Sim, "switch");
            var management = (FibreChannelPollerResult)Agents.Poll("N.FibreChannel.SNMP.Management", Sim, "switch");

            Assert.Equal("10:00:00:05:30:00:00:02", alliance.Units["1"].ConnUnitID);
            Assert.Equal("20:01:00:05:30:00:00:02", alliance.Ports["1.1"].WWN);
            Assert.Equal("10:00:00:05:30:00:00:01", management.Units["1"].ConnUnitID);
            Assert.Equal("20:01:00:05:30:00:00:01", management.Ports["1.1"].WWN);
        }
    }

    /// <summary>The blade-chassis poller on the manager stand-in.</summary>
    public class BladeChassisTests
    {
        [Fact]
        public void BladeChassisInventoryFromItsManager()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var server = new BladeChassisManager.BladeChassisManager(port, Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "example.xml"));
            server.Start();
            try
            {
                var output = Agents.Host("N.UCS.XML.Cisco", "127.0.0.1", "Port=" + port, "Login=admin", "Password=secret");
                var refused = Agents.Host("N.UCS.XML.Cisco", "127.0.0.1", "Port=" + port, "Login=admin", "Password=wrong");

                Assert.Contains("Blades: 3 item(s)", output);
                Assert.Contains("Events: 2 item(s)", output);
                Assert.Contains("Outcome: Timeout", refused);
                Assert.Contains("ErrorMessage: login refused: 401", refused);
            }
            finally
            {
                server.Stop();
            }
        }
    }
}

using System.Linq;
using System.Net;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Core.Models.Credentials;
using ValteMex.Orion.Core.Pollers.Cpu;
using ValteMex.Orion.Core.Pollers.Cpu.Settings;
using ValteMex.Orion.Core.Pollers.Node.Settings;
using ValteMex.Orion.Core.Pollers.Memory;
using ValteMex.Orion.Core.Pollers.Node.IPAddresses.Settings;
using ValteMex.Orion.Core.Pollers.Node.ResponseTime;
using ValteMex.Orion.Core.Pollers.Node.ResponseTime.Results;
using ValteMex.Orion.Core.Pollers.Node.ResponseTime.Settings;
using ValteMex.Orion.Core.Pollers.Node.Results;
using ValteMex.Orion.Core.Pollers.Topology.Results;
using ValteMex.Orion.Core.Pollers.Topology.Settings;
using ValteMex.Orion.Core.Pollers.Volumes;
using ValteMex.Orion.Core.Pollers.Volumes.Results;
using ValteMex.Orion.Core.Pollers.Volumes.Settings;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.ICMP;
using ValteMex.Orion.Pollers.Framework.SNMP;
using Xunit;

namespace ValteMex.Orion.Core.Pollers.Tests
{
    /// <summary>The generic pollers against snmpd, created by their type strings.</summary>
    [Collection("agents")]
    public class SnmpPollerTests
    {
        private static readonly int Port = Agents.SnmpdPort;

        [Fact]
        public void CpuRawCountersFromUcdSystemStats()
        {
            var result = (RawCountersCpuResult)Agents.Poll("N.Cpu.SNMP.NetSnmpSystemStats", Port, "public", new CpuPollerSetting());

            // A freshly started snmpd reports zero counters until its first sample, so only the read is checked.
            Agents.AssertSuccess(result);
            Assert.True(result.CpuRawUser >= 0 && result.CpuRawIdle >= 0);
        }

        [Fact]
        public void MemoryFromHostResourcesStorage()
        {
            var result = (BasicMemoryResult)Agents.Poll("N.Memory.SNMP.HrStorage", Port, "public");

            Agents.AssertSuccess(result);
            Assert.True(result.TotalMemory > 0 && result.UsedMemory > 0 && result.UsedMemory <= result.TotalMemory);
        }

        [Fact]
        public void NodeDetailsAndUptimeOverSnmpV3()
        {
            var sha = new SnmpCredentialsV3 { UserName = "v3sha", AuthenticationType = SNMPv3AuthType.SHA1, AuthenticationPassword = "authpass123", PrivacyType = SNMPv3PrivacyType.AES128, PrivacyPassword = "privpass123" };
            var md5 = new SnmpCredentialsV3 { UserName = "v3md5", AuthenticationType = SNMPv3AuthType.MD5, AuthenticationPassword = "authpass123", PrivacyType = SNMPv3PrivacyType.DES56, PrivacyPassword = "privpass123" };

            var details = (NodeDetailsResult)Agents.Poll("N.Details.SNMP.Generic", Port, sha, new NodeDetailsPollerSettings(false));
            var uptime = (NodeUptimeResult)Agents.Poll("N.Uptime.SNMP.Generic", Port, md5);

            Agents.AssertSuccess(details);
            Assert.Equal("test rack", details.Location);
            Assert.StartsWith("1.3.6.1.4.1.8072.3.2", details.VendorOID);
            Agents.AssertSuccess(uptime);
            Assert.True(uptime.SysUptime > 0);
        }

        [Fact]
        public void WrongCommunityIsReportedAsTimeout()
        {
            var result = Agents.Poll("N.Uptime.SNMP.Generic", Port, "wrong-community");

            Assert.Equal(ResultState.Failed, result.Outcome);
            Assert.Equal(SnmpErrorCodes.Timeout, result.Error.ErrorNumber);
        }

        [Fact]
        public void WrongV3PasswordIsReportedAsWrongDigest()
        {
            var creds = new SnmpCredentialsV3 { UserName = "v3sha", AuthenticationType = SNMPv3AuthType.SHA1, AuthenticationPassword = "not-the-password", PrivacyType = SNMPv3PrivacyType.AES128, PrivacyPassword = "privpass123" };

            var result = Agents.Poll("N.Uptime.SNMP.Generic", Port, creds);

            Assert.Equal(ResultState.Failed, result.Outcome);
            Assert.Contains("wrong digest", result.Error.ErrorMessage);
        }

        [Fact]
        public void StatusAndResponseTimeBySnmpAndIcmp()
        {
            var settings = new NodeResponseTimePollerSettings { PolledData = PolledDataFlags.Status | PolledDataFlags.ResponseTime, PollingSettings = new NodeResponseTimePollingSettings() };
            var snmp = (NodeStatusAndResponseTimeResult)Agents.Poll("N.StatusAndResponseTime.SNMP.sysObjectID", Port, "public", settings);

            var icmpPoller = PollerFactory.GetInstance().CreatePoller("N.StatusAndResponseTime.ICMP.SendEcho");
            var icmp = (NodeStatusAndResponseTimeResult)icmpPoller.DoPoll(new IcmpGlobalSettings(), new IcmpSettings { TargetIP = IPAddress.Loopback }, settings, null);

            Assert.Equal(NodePolledStatusEnum.Up, snmp.Status.PolledStatus);
            Assert.Equal(NodePolledStatusEnum.Up, icmp.Status.PolledStatus);
            Assert.True(icmp.ResponseTime.ResponseTimeMilliseconds >= 0);
        }

        [Fact]
        public void IPAddressesOfTheNode()
        {
            var result = (IPAddressesResults)Agents.Poll("N.IPAddress.SNMP.Generic", Port, "public", new IPAddressesPollerSettings { IpAddress = "127.0.0.1" });

            Agents.AssertSuccess(result);
            Assert.Contains(result.NodeIPAddresses, a => a.IPAddress == "127.0.0.1");
            Assert.Contains(result.NodeIPAddresses, a => a.InterfaceIndex > 0);
        }

        [Fact]
        public void Layer3TopologyRunsItsSubPollersByType()
        {
            var settings = new Layer3TopologyPollerSettings { Layer3IpRoutePollerType = "N.Topology_Layer3_IpRouting.SNMP.rolesRouter" };

            var result = (Layer3TopologyResults)Agents.Poll("N.Topology.SNMP.Layer3Wrapper", Port, "public", settings);

            Agents.AssertSuccess(result);
            Agents.AssertSuccess(result.Layer3RouteResult);
            Assert.NotEmpty(result.Layer3RouteResult.RoutingData);
        }

        [Fact]
        public void VolumeInventoryThenStatistics()
        {
            var inventory = (VolumesSnmpInventoryResult)new VolumesSnmpInventory().DoInventory(new SnmpGlobalSettings(), Agents.Node(Port), new SnmpInventorySettings("1.3.6.1.4.1.8072.3.2.10"), new SnmpCredentialsV2 { Community = "public" });
            var root = inventory.Volumes.Single(v => v.VolumeDescription == "/");

            var stats = (SnmpVolumeStatisticResult)Agents.Poll("V.Statistics.SNMP.Generic", Port, "public", new SnmpVolumePollerSetting { VolumeIndex = root.VolumeIndex, VolumeDescription = "/" });

            Agents.AssertSuccess(stats);
            Assert.True(stats.VolumeSize > 0 && stats.VolumeUsed > 0);
        }
    }

    /// <summary>Vendor pollers against the snmpsim records.</summary>
    [Collection("agents")]
    public class VendorPollerTests
    {
        [Fact]
        public void VendorCpuAndMemoryPools()
        {
            var cpu = (MultiCoreCpuLoadResult)Agents.Poll("N.Cpu.SNMP.CiscoGen3", Agents.SnmpsimPort, "vendor", new CpuPollerSetting());
            var memory = (CiscoMemoryResult)Agents.Poll("N.Memory.SNMP.CiscoGen3", Agents.SnmpsimPort, "vendor");

            Assert.Equal(new[] { 15, 25 }, cpu.CpuLoad.ToArray());
            Assert.Equal(2000000, memory.TotalMemory);
            Assert.Equal(400000, memory.UsedMemory);
            Assert.Equal(7, memory.Buffers.BufferBgMiss);
        }

        [Fact]
        public void CpuInventoryFindsTheVendorPoller()
        {
            var result = (InventoryPollersResult)new Cpu.SNMP.CpuSnmpInventory().DoInventory(new SnmpGlobalSettings(), Agents.Node(Agents.SnmpsimPort), new SnmpInventorySettings("1.3.6.1.4.1.9.1.1208"), new SnmpCredentialsV2 { Community = "vendor" });

            Assert.Equal(new[] { "N.Cpu.SNMP.CiscoGen3" }, result.PollerTypes);
        }

        [Fact]
        public void VendorVlansWithoutANameOrPortStatus()
        {
            var result = (NodeVlansResult)Agents.Poll("N.Topology_Vlans.SNMP.JuniperExVlan", Agents.SnmpsimPort, "vendor", new VlanPollerSettings { CollectAll = true });

            Agents.AssertSuccess(result);
            Assert.Equal(new[] { 10, 20 }, result.Vlans.Select(v => v.VlanID));
            Assert.Equal(513, result.Vlans[1].VlanIfIndex);
        }

        [Fact]
        public void Layer2TopologyRunsItsSubPollersByType()
        {
            var settings = new Layer2TopologyPollerSettings
            {
                ItemsPollerType = "N.Topology_Layer2.SNMP.Dot1dTpFdbNoVLANs",
                PortsPollerType = "N.Topology_PortsMap.SNMP.Dot1dBaseNoVLANs",
                LldpPollerType = "N.Topology_LLDP.SNMP.lldpRemoteSystemsData",
                CdpPollerType = "N.Topology_CDP.SNMP.cdpCacheTable"
            };

            var result = (Layer2TopologyResults)Agents.Poll("N.Topology.SNMP.Layer2Wrapper", Agents.SnmpsimPort, "vendor", settings);

            Agents.AssertSuccess(result);
            var fdb = Assert.Single(result.Layer2Connections);
            Assert.Equal("001A2B3C4D5E", fdb.MacAddress);
            Assert.Equal(3, fdb.Port);
            var port = Assert.Single(result.NodePortInterfaceMap);
            Assert.Equal(10, port.IfIndex);
            var lldp = Assert.Single(result.LldpEntries);
            Assert.Equal("switch3", lldp.RemoteSystemName);
            Assert.Equal("10.0.0.3", lldp.RemoteIpAddress);
            var cdp = Assert.Single(result.CdpConnections);
            Assert.Equal("10.0.0.2", cdp.IpAddress);
            Assert.Equal("router2", cdp.DeviceId);
        }
    }

    /// <summary>The poller host: it gives each poller and inventory its settings type and the node's facts.</summary>
    [Collection("agents")]
    public class HostTests
    {
        [Fact]
        public void InventoriesRunWithTheSettingsTypeAndSysObjectIDTheHostGives()
        {
            var cpu = Agents.Host("CpuSnmpInventory", "127.0.0.1:" + Agents.SnmpsimPort, "vendor");
            var node = Agents.Host("NodeSnmpInventory", "127.0.0.1:" + Agents.SnmpdPort, "public");

            Assert.Contains("  - N.Cpu.SNMP.CiscoGen3", cpu);
            Assert.StartsWith("NodeInventoryResult", node);
            Assert.Contains("  - N.Uptime.SNMP.Generic", node);
        }

        [Fact]
        public void StaleVolumeIndexIsFoundAgainOverV2c()
        {
            var output = Agents.Host("V.Statistics.SNMP.Generic", "127.0.0.1:" + Agents.SnmpdPort, "public", "VolumeIndex=999", "VolumeDescription=/");

            Assert.Contains("Outcome: Success", output);
            Assert.DoesNotContain("VolumeIndex: 999", output);
        }

        [Fact]
        public void NodeFactThatCannotBeReadEndsInFailed()
        {
            var output = Agents.Host("CpuSnmpInventory", "127.0.0.1:" + Agents.SnmpdPort, "wrong-community");

            Assert.Contains("Error: " + SnmpErrorCodes.Timeout, output);
        }
    }
}

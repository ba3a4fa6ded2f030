using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using ValteMex.MSP.Topology.Adapter;
using ValteMex.MSP.Topology.Models.Models;
using Xunit;

namespace dradaria.agent.TopologyModule.Tests
{
    /// <summary>
    /// Two switches (snmpsimd on 127.0.0.2 and 127.0.0.3, one free port, community "public", the same records): each
    /// learned on its bridge port 3 (interface 10) the MAC address of interface 10, which the other one has too.
    /// </summary>
    public class BridgeTests : IDisposable
    {
        private const string Records =
            "1.3.6.1.2.1.1.1.0|4|test switch\n" +
            "1.3.6.1.2.1.1.2.0|6|1.3.6.1.4.1.99999.1\n" +
            "1.3.6.1.2.1.1.5.0|4|switch\n" +
            "1.3.6.1.2.1.1.7.0|2|2\n" +
            "1.3.6.1.2.1.2.2.1.2.10|4|port10\n" +
            "1.3.6.1.2.1.2.2.1.3.10|2|6\n" +
            "1.3.6.1.2.1.2.2.1.5.10|66|1000000000\n" +
            "1.3.6.1.2.1.2.2.1.6.10|4x|001a2b3c4d5e\n" +
            "1.3.6.1.2.1.2.2.1.8.10|2|1\n" +
            "1.3.6.1.2.1.17.1.4.1.2.3|2|10\n" +
            "1.3.6.1.2.1.17.4.3.1.1.0.26.43.60.77.94|4x|001a2b3c4d5e\n" +
            "1.3.6.1.2.1.17.4.3.1.2.0.26.43.60.77.94|2|3\n";

        private readonly string folder = Path.Combine(Path.GetTempPath(), "topology-bridges-" + Guid.NewGuid().ToString("N"));
        private readonly int port;
        private readonly Process snmpsim;

        public BridgeTests()
        {
            using (UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                port = ((IPEndPoint)udp.Client.LocalEndPoint).Port;
            Directory.CreateDirectory(Path.Combine(folder, "data"));
            Directory.CreateDirectory(Path.Combine(folder, "cache"));
            File.WriteAllText(Path.Combine(folder, "data", "public.snmprec"), Records);
            Process.Start("chmod", "-R a+rwX " + folder).WaitForExit();
            string user = Environment.UserName == "root" ? " --process-user=nobody --process-group=nogroup" : "";
            snmpsim = Process.Start(new ProcessStartInfo("snmpsimd", string.Format(
                "--data-dir={0}/data --cache-dir={0}/cache --agent-udpv4-endpoint=127.0.0.2:{1} --agent-udpv4-endpoint=127.0.0.3:{1} --logging-method=null{2}",
                folder, port, user)) { UseShellExecute = false });
        }

        public void Dispose()
        {
            if (!snmpsim.HasExited)
                snmpsim.Kill();
            snmpsim.WaitForExit(5000);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void MacLearnedOnASwitchPortLinksItToTheNodeWithThatAddress()
        {
            TopologyJob job = new TopologyJob
            {
                Ranges = new List<IpRange> { new IpRange { Start = "127.0.0.2", End = "127.0.0.3" } },
                Credentials = new List<Credential> { new SnmpCommunity { Community = "public" } }
            };
            TopologyScanner scanner = new TopologyScanner { SnmpPort = port };
            TopologyResult result = null;
            for (int i = 0; i < 60 && (result == null || result.Nodes.Any(n => !n.Protocols.Contains("SNMP"))); i++)
            {
                System.Threading.Thread.Sleep(i == 0 ? 0 : 500);
                result = scanner.Execute(job);
            }

            Assert.All(result.Nodes, n => Assert.Equal(DiscoveredNodeSubType.NetworkDevice, n.SubType));
            DiscoveredConnection link = Assert.Single(result.Connections, c => c.SourceIp == "127.0.0.2");
            Assert.Equal(new object[] { 10, "127.0.0.3", 10, "00:1A:2B:3C:4D:5E" }, new object[] { link.SourceIfIndex, link.TargetIp, link.TargetIfIndex, link.MacAddress });

            job.IgnoreBridgeTable = true;
            Assert.Empty(scanner.Execute(job).Connections);
        }
    }
}

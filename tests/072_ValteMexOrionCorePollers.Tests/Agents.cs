using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Core.Models.Credentials;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;
using Xunit;

namespace ValteMex.Orion.Core.Pollers.Tests
{
    /// <summary>
    /// The SNMP agents of the tests on 127.0.0.1, on free ports, each with its own files in a temporary folder: snmpd
    /// (community "public", v3 users "v3sha" SHA/AES and "v3md5" MD5/DES) and snmpsimd replaying records, one
    /// community each (here the vendor records of community "vendor"; lines in any order, '#' lines are comments).
    /// </summary>
    public class Agents : IDisposable
    {
        public static readonly int SnmpdPort = FreePort();
        public static readonly int SnmpsimPort = FreePort();

        private readonly string folder = Path.Combine(Path.GetTempPath(), "pollers072-" + Guid.NewGuid().ToString("N"));
        private readonly Process snmpd;
        private readonly Process snmpsim;

        public Agents() : this(new Dictionary<string, string> { { "vendor", VendorRecords } })
        {
        }

        /// <summary>snmpsimd serves each record set under its community.</summary>
        protected Agents(IDictionary<string, string> records)
        {
            Directory.CreateDirectory(folder);
            File.WriteAllLines(Path.Combine(folder, "snmpd.conf"), new[]
            {
                "agentAddress udp:127.0.0.1:" + SnmpdPort,
                "rocommunity public 127.0.0.1",
                "createUser v3sha SHA \"authpass123\" AES \"privpass123\"",
                "createUser v3md5 MD5 \"authpass123\" DES \"privpass123\"",
                "rouser v3sha priv",
                "rouser v3md5 priv",
                "sysLocation test rack",
                "sysContact tester",
            });
            var start = new ProcessStartInfo("/usr/sbin/snmpd", string.Format("-f -C -c {0}/snmpd.conf -Lf {0}/snmpd.log", folder)) { UseShellExecute = false };
            start.EnvironmentVariables["SNMP_PERSISTENT_DIR"] = Path.Combine(folder, "persist");
            snmpd = Process.Start(start);

            var data = Path.Combine(folder, "data");
            Directory.CreateDirectory(data);
            Directory.CreateDirectory(Path.Combine(folder, "cache"));
            foreach (var community in records)
                File.WriteAllLines(Path.Combine(data, community.Key + ".snmprec"), SortedByOid(community.Value));
            var user = Environment.UserName == "root" ? " --process-user=nobody --process-group=nogroup" : string.Empty;
            Process.Start("chmod", "-R a+rwX " + folder).WaitForExit();
            snmpsim = Process.Start(new ProcessStartInfo("snmpsimd", string.Format("--data-dir={0}/data --cache-dir={0}/cache --agent-udpv4-endpoint=127.0.0.1:{1} --logging-method=null{2}", folder, SnmpsimPort, user)) { UseShellExecute = false });

            WaitFor(SnmpdPort, "public");
            WaitFor(SnmpsimPort, records.Keys.First());
        }

        /// <summary>The record lines in OID order, as snmpsim needs them; lines starting with '#' are left out.</summary>
        private static IEnumerable<string> SortedByOid(string records)
        {
            return records.Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries).Where(l => !l.StartsWith("#"))
                .OrderBy(l => string.Concat(l.Substring(0, l.IndexOf('|')).Split('.').Select(n => uint.Parse(n).ToString("D10") + ".")), StringComparer.Ordinal);
        }

        private static int FreePort()
        {
            using (var udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                return ((IPEndPoint)udp.Client.LocalEndPoint).Port;
        }

        /// <summary>Vendor records (sorted by OID, as snmpsim needs): CPU load, memory pools and buffers, CDP cache, bridge forwarding table, LLDP neighbours and VLANs of a switch.</summary>
        private const string VendorRecords =
            "1.0.8802.1.1.2.1.4.1.1.5.0.3.1|4|switch3\n" +
            "1.0.8802.1.1.2.1.4.1.1.7.0.3.1|4|Gi0/24\n" +
            "1.0.8802.1.1.2.1.4.1.1.8.0.3.1|4|uplink\n" +
            "1.0.8802.1.1.2.1.4.1.1.9.0.3.1|4|switch3\n" +
            "1.0.8802.1.1.2.1.4.2.1.3.0.3.1.1.4.10.0.0.3|2|2\n" +
            "1.0.8802.1.1.2.1.4.2.1.4.0.3.1.1.4.10.0.0.3|2|24\n" +
            "1.3.6.1.2.1.1.1.0|4|test switch\n" +
            "1.3.6.1.2.1.1.2.0|6|1.3.6.1.4.1.9.1.1208\n" +
            "1.3.6.1.2.1.1.3.0|67|123456\n" +
            "1.3.6.1.2.1.1.5.0|4|switch1\n" +
            "1.3.6.1.2.1.17.1.4.1.1.3|2|3\n" +
            "1.3.6.1.2.1.17.1.4.1.2.3|2|10\n" +
            "1.3.6.1.2.1.17.4.3.1.1.0.26.43.60.77.94|4x|001a2b3c4d5e\n" +
            "1.3.6.1.2.1.17.4.3.1.2.0.26.43.60.77.94|2|3\n" +
            "1.3.6.1.2.1.17.4.3.1.3.0.26.43.60.77.94|2|3\n" +
            "1.3.6.1.4.1.9.2.1.19.0|65|5\n" +
            "1.3.6.1.4.1.9.2.1.27.0|65|6\n" +
            "1.3.6.1.4.1.9.2.1.35.0|65|7\n" +
            "1.3.6.1.4.1.9.2.1.43.0|65|8\n" +
            "1.3.6.1.4.1.9.2.1.47.0|65|9\n" +
            "1.3.6.1.4.1.9.2.1.67.0|65|10\n" +
            "1.3.6.1.4.1.9.9.23.1.2.1.1.3.10.1|2|1\n" +
            "1.3.6.1.4.1.9.9.23.1.2.1.1.4.10.1|4x|0a000002\n" +
            "1.3.6.1.4.1.9.9.23.1.2.1.1.6.10.1|4|router2\n" +
            "1.3.6.1.4.1.9.9.23.1.2.1.1.7.10.1|4|Gi0/1\n" +
            "1.3.6.1.4.1.9.9.48.1.1.1.2.1|4|Processor\n" +
            "1.3.6.1.4.1.9.9.48.1.1.1.2.2|4|I/O\n" +
            "1.3.6.1.4.1.9.9.48.1.1.1.5.1|66|300000\n" +
            "1.3.6.1.4.1.9.9.48.1.1.1.5.2|66|100000\n" +
            "1.3.6.1.4.1.9.9.48.1.1.1.6.1|66|700000\n" +
            "1.3.6.1.4.1.9.9.48.1.1.1.6.2|66|900000\n" +
            "1.3.6.1.4.1.9.9.109.1.1.1.1.7.1|66|12\n" +
            "1.3.6.1.4.1.9.9.109.1.1.1.1.7.2|66|20\n" +
            "1.3.6.1.4.1.9.9.109.1.1.1.1.8.1|66|15\n" +
            "1.3.6.1.4.1.9.9.109.1.1.1.1.8.2|66|25\n" +
            "1.3.6.1.4.1.2636.3.40.1.5.1.5.1.2.5|4|users\n" +
            "1.3.6.1.4.1.2636.3.40.1.5.1.5.1.5.5|2|10\n" +
            "1.3.6.1.4.1.2636.3.40.1.5.1.5.1.5.6|2|20\n" +
            "1.3.6.1.4.1.2636.3.40.1.5.1.6.1.8.6|2|513\n";

        private static void WaitFor(int port, string community)
        {
            var request = new SNMPRequest { TargetIP = "127.0.0.1", TargetPort = port, Community = community, SNMPVersion = SNMPVersion.SNMP2c, Timeout = TimeSpan.FromMilliseconds(500), Retries = 0 };
            request.OIDs.Add("1.3.6.1.2.1.1.3.0");
            for (int i = 0; i < 60; i++)
            {
                try
                {
                    new SNMPManager().Query(request);
                    return;
                }
                catch (SnmpException)
                {
                    Thread.Sleep(500);
                }
            }
            throw new InvalidOperationException("SNMP agent on port " + port + " did not start");
        }

        public virtual void Dispose()
        {
            foreach (var process in new[] { snmpd, snmpsim })
            {
                try
                {
                    if (!process.HasExited)
                        process.Kill();
                    process.WaitForExit(5000);
                }
                catch (InvalidOperationException)
                {
                }
            }
            try
            {
                Directory.Delete(folder, true);
            }
            catch (IOException)
            {
            }
        }

        /// <summary>Runs a poller created by its type string, as the host does.</summary>
        public static PollerResultBase Poll(string pollerType, int port, string community, PollerSettingsBase settings = null)
        {
            return Poll(pollerType, port, new SnmpCredentialsV2 { Community = community }, settings);
        }

        public static PollerResultBase Poll(string pollerType, int port, SnmpCredentials credentials, PollerSettingsBase settings = null)
        {
            LoadPlugins();
            var poller = PollerFactory.GetInstance().CreatePoller(pollerType);
            return poller.DoPoll(new SnmpGlobalSettings(), Node(port, credentials is SnmpCredentialsV3), settings ?? new PollerSettingsBase(), credentials);
        }

        /// <summary>The plug-ins that the tests reference, loaded before the poller factory looks for them.</summary>
        public static void LoadPlugins()
        {
            foreach (var name in Assembly.GetExecutingAssembly().GetReferencedAssemblies())
                Assembly.Load(name);
        }

        /// <summary>Runs the poller host with the arguments; its printed result.</summary>
        public static string Host(params string[] args)
        {
            LoadPlugins();
            var output = new StringWriter();
            var previous = Console.Out;
            Console.SetOut(output);
            try
            {
                Program.Main(args);
            }
            finally
            {
                Console.SetOut(previous);
            }
            return output.ToString();
        }

        public static void AssertSuccess(PollerResultBase result)
        {
            Assert.True(result.Outcome == ResultState.Success, string.Format("{0} {1}", result.Outcome, result.Error));
        }

        public static SnmpSettings Node(int port, bool v3 = false)
        {
            return new SnmpSettings { TargetIP = IPAddress.Loopback, AgentPort = port, ProtocolVersion = v3 ? SNMPVersion.SNMP3 : SNMPVersion.SNMP2c };
        }
    }

    [CollectionDefinition("agents")]
    public class AgentsCollection : ICollectionFixture<Agents>
    {
    }
}

using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml;
using dradaria.agent.framework.logger;
using dradaria.agent.framework.util;
using Newtonsoft.Json;
using ValteMex.MSP.Topology.Models.Models;
using Xunit;

namespace dradaria.agent.TopologyModule.Tests
{
    /// <summary>
    /// An installed agent in the test's output folder pointed at a central server stand-in, an SNMP agent (snmpd,
    /// community "public") on a free port of 127.0.0.1 that the topology scanner is pointed at
    /// (TOPOLOGY_SNMP_PORT), and the WMI repository stubs/Wmi/topology-node.xml (this machine is a Windows node with
    /// the asset tag AssetTag).
    /// </summary>
    public class TopologyFixture : IDisposable
    {
        public const string AssetTag = "AT-0123456789-ABCDEFGHIJ-0123456789-ABCDEFGHIJ-01234";

        public readonly string Data = Path.Combine(Path.GetTempPath(), "topology-tests-" + Guid.NewGuid().ToString("N"));
        public readonly int SnmpPort = FreeUdpPort();
        private readonly CentralServer.CentralServer server;
        private readonly Process snmpd;

        public TopologyFixture()
        {
            Directory.CreateDirectory(Path.Combine(Data, "config"));
            int port;
            server = CentralServer.CentralServer.StartOnFreePort(Data, out port);
            LogSetup.Configure(Path.Combine(Utility.GetLogFolder(), "agent.log"));
            File.WriteAllText(Path.Combine(Utility.GetConfigFolder(), "ApplianceConfig.xml"),
                "<ApplianceConfig><ApplianceID>7</ApplianceID><ApplianceVersion>1.0.0.0</ApplianceVersion><DeployType>N_ABLE_AGENT</DeployType>"
                + "<ServerIP>127.0.0.1</ServerIP><Port>" + port + "</Port><Protocol>http</Protocol></ApplianceConfig>");

            File.WriteAllLines(Path.Combine(Data, "snmpd.conf"), new[] { "agentAddress udp:127.0.0.1:" + SnmpPort, "rocommunity public 127.0.0.1" });
            ProcessStartInfo start = new ProcessStartInfo("/usr/sbin/snmpd", string.Format("-f -C -c {0}/snmpd.conf -Lf {0}/snmpd.log", Data)) { UseShellExecute = false };
            start.EnvironmentVariables["SNMP_PERSISTENT_DIR"] = Path.Combine(Data, "persist");
            snmpd = Process.Start(start);
            Environment.SetEnvironmentVariable("TOPOLOGY_SNMP_PORT", SnmpPort.ToString());

            Environment.SetEnvironmentVariable("WMI_REPOSITORY", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "topology-node.xml"));

            dradaria.agent.framework.rpc.ServerProxy.Instance.SessionHello();
            WaitForSnmpd();
        }

        private static int FreeUdpPort()
        {
            using (UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                return ((IPEndPoint)udp.Client.LocalEndPoint).Port;
        }

        private void WaitForSnmpd()
        {
            for (int i = 0; i < 60; i++)
            {
                ValteMex.Net.SNMP.SNMPRequest request = new ValteMex.Net.SNMP.SNMPRequest { TargetIP = "127.0.0.1", TargetPort = SnmpPort, Timeout = TimeSpan.FromMilliseconds(500), Retries = 0 };
                request.OIDs.Add("1.3.6.1.2.1.1.3.0");
                try
                {
                    new ValteMex.Net.SNMP.SNMPManager().Query(request);
                    return;
                }
                catch (ValteMex.Net.SNMP.SnmpException)
                {
                    Thread.Sleep(500);
                }
            }
            throw new InvalidOperationException("snmpd did not start");
        }

        /// <summary>
        /// The server's topology configuration: one entry per job (task id, signature, the job's JSON and, when
        /// given, "ScanNow").
        /// </summary>
        public void PutTopologyConfig(params Tuple<int, long, TopologyJob, bool>[] jobs)
        {
            StringBuilder xml = new StringBuilder("<return><Itemtype>Topology</Itemtype>");
            foreach (Tuple<int, long, TopologyJob, bool> job in jobs)
            {
                xml.Append("<ComplexValues><Itemtype>MultiValue</Itemtype><Key1>" + job.Item1 + "</Key1><Key2>" + job.Item2 + "</Key2><Values>"
                    + SecurityElement.Escape(JsonConvert.SerializeObject(job.Item3)) + "</Values><Values>" + (job.Item4 ? "ScanNow" : "") + "</Values></ComplexValues>");
            }
            File.WriteAllText(Path.Combine(Data, "config", "Topology.xml"), xml.Append("</return>").ToString());
        }

        public static TopologyJob Job(string pattern, bool oneTime, params string[] ips)
        {
            return new TopologyJob
            {
                TopologyJobId = 9, Name = "office", Schedule = new Schedule { Pattern = pattern, IsOneTimeJob = oneTime }, Ips = ips.ToList(),
                Credentials = new System.Collections.Generic.List<Credential>
                {
                    new SnmpCommunity { Id = 1, Community = "public" },
                    new VimCredential { Id = 2, UserName = "root", Password = "x" },
                    new WmiCredential { Id = 3, UserName = "admin", Password = "secret" }
                }
            };
        }

        public string[] Results(string prefix)
        {
            return Directory.GetFiles(Path.Combine(Data, "results"), prefix + "-*.xml")
                .OrderBy(f => int.Parse(Path.GetFileNameWithoutExtension(f).Split('-').Last())).Select(File.ReadAllText).ToArray();
        }

        /// <summary>The payload of the job's latest result, and its discovered models.</summary>
        public TopologyJobPayload Payload(int taskId, out TopologyResult models)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(Results("task-" + taskId).Last());
            TopologyJobPayload payload = JsonConvert.DeserializeObject<TopologyJobPayload>(doc.SelectSingleNode("//*[local-name()='CookedData']").InnerText);
            models = null;
            if (payload.EncodedModels != null)
            {
                using (GZipStream gzip = new GZipStream(new MemoryStream(Convert.FromBase64String(payload.EncodedModels)), CompressionMode.Decompress))
                using (StreamReader reader = new StreamReader(gzip))
                    models = JsonConvert.DeserializeObject<TopologyResult>(reader.ReadToEnd());
            }
            return payload;
        }

        public void Dispose()
        {
            server.Stop();
            try
            {
                if (!snmpd.HasExited)
                    snmpd.Kill();
                snmpd.WaitForExit(5000);
            }
            catch (InvalidOperationException)
            {
            }
            Directory.Delete(Data, true);
        }
    }

    [CollectionDefinition("topology")]
    public class TopologyCollection : ICollectionFixture<TopologyFixture>
    {
    }
}

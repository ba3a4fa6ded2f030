using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using dradaria.agent.framework.logger;
using dradaria.agent.framework.util;
using Xunit;

namespace dradaria.agent.module.EvteToServiceModule.Tests
{
    /// <summary>
    /// The agent in the test's output folder pointed at a central server stand-in, and the vim25 stand-in with the
    /// EvteTo inventory (two hosts, five VMs) on free ports of 127.0.0.1: its https endpoint and the two hosts' CIM
    /// servers. The process trusts the stand-in's own certificate (the test's call).
    /// </summary>
    public class EvteToFixture : IDisposable
    {
        public const string User = "root";
        public const string Password = "secret";
        public const string Host1 = "4c4c4544-0031-3010-8031-b4c04f4d3032";
        public const string Host2 = "4c4c4544-0032-3010-8031-b4c04f4d3032";

        public readonly string Data = Path.Combine(Path.GetTempPath(), "evteto-tests-" + Guid.NewGuid().ToString("N"));
        public readonly int WebPort = FreePort();
        public readonly int CimPort1 = FreePort();
        public readonly int CimPort2 = FreePort();
        private readonly CentralServer.CentralServer central;
        private readonly Vim25Server.Vim25Server vim;

        public EvteToFixture()
        {
            int centralPort;
            central = CentralServer.CentralServer.StartOnFreePort(Data, out centralPort);
            LogSetup.Configure(Path.Combine(Utility.GetLogFolder(), "agent.log"));
            File.WriteAllText(Path.Combine(Utility.GetConfigFolder(), "ApplianceConfig.xml"),
                "<ApplianceConfig><ApplianceID>7</ApplianceID><ApplianceVersion>1.0.0.0</ApplianceVersion><DeployType>N_ABLE_AGENT</DeployType>"
                + "<ServerIP>127.0.0.1</ServerIP><Port>" + centralPort + "</Port><Protocol>http</Protocol></ApplianceConfig>");
            dradaria.agent.framework.rpc.ServerProxy.Instance.SessionHello();

            string folder = Path.GetDirectoryName(typeof(EvteToFixture).Assembly.Location);
            X509Certificate2 certificate = new X509Certificate2(Path.Combine(folder, "tls.pfx"), "");
            ServicePointManager.ServerCertificateValidationCallback = (sender, cert, chain, errors) => new X509Certificate2(cert).Thumbprint == certificate.Thumbprint;
            string inventory = Path.Combine(Data, "evteto-inventory.xml");
            File.WriteAllText(inventory, File.ReadAllText(Path.Combine(folder, "evteto-inventory.xml"))
                .Replace("securePort=\"18444\"", "securePort=\"" + WebPort + "\"")
                .Replace("cimPort=\"15989\"", "cimPort=\"" + CimPort1 + "\"")
                .Replace("cimPort=\"15990\"", "cimPort=\"" + CimPort2 + "\""));
            vim = new Vim25Server.Vim25Server(FreePort(), inventory, User, Password);
            vim.Start();
        }

        public static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public List<string> Actions
        {
            get { return vim.Actions; }
        }

        /// <summary>
        /// Puts an EvteTo task (service id, the host's CIM port, the account, "Key=Value" parameters) on the
        /// server, lets the agent take and run it, and gives the task's result.
        /// </summary>
        public string Run(int taskId, int serviceId, int cimPort, string password, params string[] parameters)
        {
            File.WriteAllLines(Path.Combine(Data, "tasks", "t" + taskId + ".task"), new[]
            {
                "TaskID=" + taskId, "ServiceID=" + serviceId, "ImplementationClass=dradaria.agent.module.EvteToServiceModule.EvteToServiceModule",
                "ModuleFile=EvteToServiceModule.dll", "ScanInterval=1", "EvteTo_URI=127.0.0.1", "EvteTo_CIM_Port=" + cimPort, "EvteTo_Web_Port=" + WebPort,
                "EvteTo_Username=" + User, "EvteTo_Password=" + password, "EvteTo_Cache_Timeout=10"
            }.Concat(parameters));
            new host.Agent().Poll();
            return Result(taskId);
        }

        /// <summary>
        /// The cooked data of the task's latest result, "ScanDetail=CookedData" a line, or its status message.
        /// </summary>
        public string Result(int taskId)
        {
            string file = Directory.GetFiles(Path.Combine(Data, "results"), "task-" + taskId + "-*.xml")
                .OrderBy(f => int.Parse(Path.GetFileNameWithoutExtension(f).Split('-').Last())).LastOrDefault();
            Assert.NotNull(file);
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            string text = "";
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {
                text += node.LocalName == "Cooked" ? node["ScanDetail"].InnerText + "=" + node["CookedData"].InnerText + "\n"
                    : node.LocalName == "StatusMessage" ? node.InnerText : "";
            }
            return text;
        }

        public void Dispose()
        {
            vim.Stop();
            central.Stop();
            Directory.Delete(Data, true);
        }
    }

    [CollectionDefinition("evteto")]
    public class EvteToCollection : ICollectionFixture<EvteToFixture>
    {
    }
}

using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using dradaria.agent.framework.logger;
using dradaria.agent.framework.util;
using Xunit;

namespace dradaria.agent.Tests
{
    /// <summary>
    /// An installed agent in the test's output folder (its Config beside the bin folder) pointed at a
    /// central server stand-in on a free port of 127.0.0.1. The agent's settings are read once per
    /// process, so every test shares this one.
    /// </summary>
    public class AgentFixture : IDisposable
    {
        public readonly string Data = Path.Combine(Path.GetTempPath(), "agent-tests-" + Guid.NewGuid().ToString("N"));
        public readonly int Port;
        private readonly CentralServer.CentralServer server;

        public AgentFixture()
        {
            server = CentralServer.CentralServer.StartOnFreePort(Data, out Port);
            LogSetup.Configure(Path.Combine(Utility.GetLogFolder(), "agent.log"));
            File.WriteAllText(Path.Combine(Utility.GetConfigFolder(), "ApplianceConfig.xml"),
                "<ApplianceConfig><ApplianceID>7</ApplianceID><ApplianceVersion>1.0.0.0</ApplianceVersion><DeployType>N_ABLE_AGENT</DeployType>"
                + "<ServerIP>127.0.0.1</ServerIP><Port>" + Port + "</Port><Protocol>http</Protocol><CountNewUpdate>2</CountNewUpdate></ApplianceConfig>");
            host.Agent.ServeRemotingObject();
            dradaria.agent.framework.rpc.ServerProxy.Instance.SessionHello();
        }

        public void PutTask(string name, params string[] lines)
        {
            File.WriteAllLines(Path.Combine(Data, "tasks", name + ".task"), lines);
        }

        /// <summary>
        /// The cooked data of the task's latest result, "ScanDetail=CookedData" a line, or its status message.
        /// </summary>
        public string Result(int taskId)
        {
            string file = Directory.GetFiles(Path.Combine(Data, "results"), "task-" + taskId + "-*.xml")
                .OrderBy(f => int.Parse(Path.GetFileNameWithoutExtension(f).Split('-').Last())).LastOrDefault();
            Assert.NotNull(file);
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.Load(file);
            string text = "";
            foreach (System.Xml.XmlNode node in doc.DocumentElement.ChildNodes)
            {
                if (node.LocalName == "Cooked")
                {
                    text += node["ScanDetail"].InnerText + "=" + node["CookedData"].InnerText + "\n";
                }
                else if (node.LocalName == "StatusMessage")
                {
                    text += node.InnerText;
                }
            }
            return text;
        }

        public string Calls()
        {
            return File.ReadAllText(Path.Combine(Data, "results", "calls.log"));
        }

        public void Dispose()
        {
            server.Stop();
            Directory.Delete(Data, true);
        }
    }

    [CollectionDefinition("agent")]
    public class AgentCollection : ICollectionFixture<AgentFixture>
    {
    }
}

using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Xml;
using dradaria.agent.framework.logger;
using dradaria.agent.framework.util;
using Xunit;

namespace dradaria.agent.module.Tests
{
    /// <summary>
    /// An installed agent in the test's output folder (its Config beside the bin folder: appliance version 12, the
    /// account admin/secret) pointed at a central server stand-in on a free port of 127.0.0.1, with a copy of the WMI
    /// repository stubs/Wmi/nodes.xml, a registry and an event log store of its own in a temp folder.
    /// </summary>
    public class AgentFixture : IDisposable
    {
        public readonly string Data = Path.Combine(Path.GetTempPath(), "wmi-module-tests-" + Guid.NewGuid().ToString("N"));
        public readonly string Repository;
        public readonly int Port;
        private readonly CentralServer.CentralServer server;

        public AgentFixture()
        {
            Directory.CreateDirectory(Data);
            Repository = Path.Combine(Data, "nodes.xml");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "nodes.xml"), Repository);
            Environment.SetEnvironmentVariable("WMI_REPOSITORY", Repository);
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Data, "registry"));
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + Path.Combine(Data, "eventlog"));
            server = CentralServer.CentralServer.StartOnFreePort(Data, out Port);
            LogSetup.Configure(Path.Combine(Utility.GetLogFolder(), "agent.log"));
            File.WriteAllText(Path.Combine(Utility.GetConfigFolder(), "ApplianceConfig.xml"),
                "<ApplianceConfig><ApplianceID>7</ApplianceID><ApplianceVersion>12.0.0.0</ApplianceVersion><DeployType>N_ABLE_AGENT</DeployType>"
                + "<ServerIP>127.0.0.1</ServerIP><Port>" + Port + "</Port><Protocol>http</Protocol></ApplianceConfig>");
            File.WriteAllText(Path.Combine(Utility.GetConfigFolder(), "CredentialsConfig.xml"),
                "<CredentialsConfig><AgentUserName>admin</AgentUserName><AgentPassword>secret</AgentPassword></CredentialsConfig>");
            dradaria.agent.framework.rpc.ServerProxy.Instance.SessionHello();
        }

        public void PutTask(string name, params string[] lines)
        {
            File.WriteAllLines(Path.Combine(Data, "tasks", name + ".task"), lines);
        }

        /// <summary>
        /// The cooked data of the task's results after the first <paramref name="skip"/>, "ScanDetail=CookedData" a
        /// line (each result a block ending in an empty line), or its status message.
        /// </summary>
        public string Result(int taskId, int skip = 0)
        {
            string[] files = Directory.GetFiles(Path.Combine(Data, "results"), "task-" + taskId + "-*.xml")
                .OrderBy(f => int.Parse(Path.GetFileNameWithoutExtension(f).Split('-').Last())).ToArray();
            Assert.NotEmpty(files);
            string text = "";
            foreach (string file in files.Skip(skip))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(file);
                foreach (XmlNode node in doc.DocumentElement.ChildNodes)
                {
                    if (node.LocalName == "Cooked")
                        text += node["ScanDetail"].InnerText + "=" + node["CookedData"].InnerText + "\n";
                    else if (node.LocalName == "StatusMessage")
                        text += node.InnerText;
                }
                text += "\n";
            }
            return text;
        }

        /// <summary>
        /// The latest remediation action report of the task: its status, then its result lines.
        /// </summary>
        public string Action(int taskId)
        {
            string file = Directory.GetFiles(Path.Combine(Data, "results"), "action-" + taskId + "-*.xml")
                .OrderBy(f => int.Parse(Path.GetFileNameWithoutExtension(f).Split('-').Last())).LastOrDefault();
            Assert.NotNull(file);
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            return string.Join("\n", doc.DocumentElement.ChildNodes.Cast<XmlNode>().Where(n => n.LocalName != "ActionID").Select(n => n.InnerText));
        }

        /// <summary>
        /// How many results the task has sent so far.
        /// </summary>
        public int Results(int taskId)
        {
            return Directory.GetFiles(Path.Combine(Data, "results"), "task-" + taskId + "-*.xml").Length;
        }

        /// <summary>
        /// Changes an attribute of the first element of that name in the repository copy.
        /// </summary>
        public void SetRepositoryValue(string element, string attribute, string value)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Repository);
            ((XmlElement)doc.GetElementsByTagName(element)[0]).SetAttribute(attribute, value);
            doc.Save(Repository);
            File.SetLastWriteTimeUtc(Repository, DateTime.UtcNow.AddSeconds(5));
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

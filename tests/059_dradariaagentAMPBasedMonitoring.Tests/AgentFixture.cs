using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceProcess;
using System.Xml;
using dradaria.agent.framework.logger;
using dradaria.agent.framework.util;
using Microsoft.Win32;
using Xunit;

namespace AutomationManager.Tests
{
    /// <summary>
    /// An installed agent in the test's output folder (Config beside the bin folder, a registry of its own)
    /// pointed at a central server stand-in on a free port that serves the policies of the tests, with the
    /// automation manager service stand-in installed and started. The agent reads its settings once per
    /// process, so every test shares this one.
    /// </summary>
    public class AgentFixture : IDisposable
    {
        public const string AgentKey = @"SOFTWARE\Branovik Technologies\Windows Agent";
        public const string PowerShellKey = @"SOFTWARE\Microsoft\PowerShell\1\PowerShellEngine";
        public const string ProbeKey = "probe-7";

        public readonly string Data = Path.Combine(Path.GetTempPath(), "am-tests-" + Guid.NewGuid().ToString("N"));
        public readonly string Accounts;
        private readonly CentralServer.CentralServer server;

        public AgentFixture()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Data, "registry"));
            Accounts = Path.Combine(Data, "accounts.txt");
            Environment.SetEnvironmentVariable("WINAPI_ACCOUNTS", Accounts);
            int port;
            server = CentralServer.CentralServer.StartOnFreePort(Data, out port);
            Directory.CreateDirectory(Path.Combine(Data, "download", "amp"));
            LogSetup.Configure(Path.Combine(Utility.GetLogFolder(), "agent.log"));
            File.WriteAllText(Path.Combine(Utility.GetConfigFolder(), "ApplianceConfig.xml"),
                "<ApplianceConfig><ApplianceID>7</ApplianceID><ApplianceVersion>1.0.0.0</ApplianceVersion><DeployType>N_ABLE_AGENT</DeployType>"
                + "<ServerIP>127.0.0.1</ServerIP><Port>" + port + "</Port><Protocol>http</Protocol>"
                + "<ProbeVersions><Probe><Host>127.0.0.1</Host><Version>1.0.0.0</Version><Priority>1</Priority></Probe></ProbeVersions>"
                + "<ProbeRepositoryEndpoints><ProbeRepositoryEndpoint><Host>127.0.0.1</Host><AuthenticationKey>" + ProbeKey + "</AuthenticationKey></ProbeRepositoryEndpoint></ProbeRepositoryEndpoints>"
                + "</ApplianceConfig>");
            SetValue(PowerShellKey, "PowerShellVersion", "5.1");
            dradaria.agent.framework.rpc.ServerProxy.Instance.SessionHello();

            System.Configuration.Install.ManagedInstallerClass.InstallHelper(new[] { typeof(AutomationManagerService.AutomationManagerService).Assembly.Location });
            using (ServiceController service = new ServiceController(AutomationManagerService.AutomationManagerService.Name))
            {
                service.Start();
                service.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
            }
        }

        /// <summary>
        /// The update-cache stand-in on the port, with its data in a new folder; its first line has been read.
        /// </summary>
        public static System.Diagnostics.Process StartUpdateCache(int port, string data)
        {
            System.Diagnostics.ProcessStartInfo start = new System.Diagnostics.ProcessStartInfo("mono", "UpdateCacheService.exe " + port + " \"" + data + "\" " + ProbeKey)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory
            };
            System.Diagnostics.Process service = System.Diagnostics.Process.Start(start);
            service.StandardOutput.ReadLine();
            return service;
        }

        public static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public static void SetValue(string key, string name, string value)
        {
            using (RegistryKey k = Registry.LocalMachine.CreateSubKey(key))
            {
                if (value == null)
                    k.DeleteValue(name, false);
                else
                    k.SetValue(name, value);
            }
        }

        /// <summary>
        /// Serves a policy script under the id; answers its SHA1 digest and length.
        /// </summary>
        public Tuple<string, int> PutPolicy(string policyId, string script)
        {
            string file = Path.Combine(Data, "download", "amp", policyId + ".amp");
            File.WriteAllText(file, script);
            using (var sha1 = System.Security.Cryptography.SHA1.Create())
                return Tuple.Create(BitConverter.ToString(sha1.ComputeHash(File.ReadAllBytes(file))).Replace("-", "").ToLowerInvariant(), (int)new FileInfo(file).Length);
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
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            string text = "";
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {
                if (node.LocalName == "Cooked")
                    text += node["ScanDetail"].InnerText + "=" + node["CookedData"].InnerText + "\n";
                else if (node.LocalName == "StatusMessage")
                    text += node.InnerText;
            }
            return text;
        }

        public void Dispose()
        {
            using (ServiceController service = new ServiceController(AutomationManagerService.AutomationManagerService.Name))
            {
                service.Stop();
                service.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(30));
            }
            server.Stop();
            Directory.Delete(Data, true);
        }
    }

    [CollectionDefinition("automation manager")]
    public class AgentCollection : ICollectionFixture<AgentFixture>
    {
    }
}

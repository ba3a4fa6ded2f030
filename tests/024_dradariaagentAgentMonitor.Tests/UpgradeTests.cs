using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.ServiceProcess;
using dradaria.agent.framework.util;
using dradaria.agent.host;
using Xunit;

namespace dradaria.agent.Tests
{
    [Collection("agent")]
    public class UpgradeTests
    {
        private readonly AgentFixture agent;

        public UpgradeTests(AgentFixture agent)
        {
            this.agent = agent;
            string dir = Utility.GetBinFolder();
            while (!Directory.Exists(Path.Combine(dir, "stubs", "WinTrust")))
            {
                dir = Path.GetDirectoryName(dir);
            }
            Environment.SetEnvironmentVariable("LD_LIBRARY_PATH", Path.Combine(dir, "stubs", "WinTrust", "bin", "Debug", "net48"));
            // The updater runs from the agent's Temp folder: it finds the service control stand-in through MONO_PATH.
            Environment.SetEnvironmentVariable("MONO_PATH", Path.Combine(dir, "stubs", "ServiceControl", "bin", "Debug", "net48"));
            Environment.SetEnvironmentVariable("MONO_IOMAP", "all");
            File.WriteAllText(Path.Combine(Utility.GetBinFolder(), "agentAssetImageMap.txt"), "meta:assetimagelabel:agent-1.0.0\n");
        }

        private static string Sha1(string file)
        {
            using (SHA1 sha1 = SHA1.Create())
            {
                return BitConverter.ToString(sha1.ComputeHash(File.ReadAllBytes(file))).Replace("-", "");
            }
        }

        /// <summary>
        /// Puts an asset image (one file) with its map, and the map's catalog when asked, on the server.
        /// </summary>
        private void PutImage(string label, bool catalog)
        {
            string dir = Path.Combine(agent.Data, "download", label);
            Directory.CreateDirectory(Path.Combine(dir, "net48"));
            File.WriteAllText(Path.Combine(dir, "net48", "UpgradeNotes.txt"), "notes of " + label);
            string map = Path.Combine(dir, "agentAssetImageMap.txt");
            File.WriteAllText(map, "meta:assetimagelabel:" + label + "\nfile:net48\\UpgradeNotes.txt:" + Sha1(Path.Combine(dir, "net48", "UpgradeNotes.txt")) + "\n");
            if (catalog)
            {
                File.WriteAllText(Path.ChangeExtension(map, ".cat"), "agentAssetImageMap.txt 1.3.14.3.2.26 " + Sha1(map) + "\n");
            }
        }

        private void PutUpgradeTask(int id, string label, string upgradeTaskId)
        {
            agent.PutTask("upgrade" + id, "TaskID=" + id, "ImplementationClass=dradaria.agent.module.upgrade.UpgradeModule",
                "ModuleFile=041_dradariaagentmoduleupgrade.dll", "UpgradeTaskId=" + upgradeTaskId, "AgentInstallName=setup",
                "AgentInstallURL=http://127.0.0.1/setup", "AgentInstallSHA1=00", "AssetImageLabel=" + label);
        }

        [Fact]
        public void NewAssetImageIsInstalledByTheUpdaterOnce()
        {
            PutImage("agent-2.0.0", true);
            PutUpgradeTask(201, "agent-2.0.0", "0");
            new Agent().Poll();

            Assert.Equal("200 Upgraded to agent-2.0.0", agent.Result(201));
            Assert.Equal("notes of agent-2.0.0", File.ReadAllText(Path.Combine(Utility.GetBinFolder(), "UpgradeNotes.txt")));
            Assert.StartsWith("meta:assetimagelabel:agent-2.0.0", File.ReadAllText(Path.Combine(Utility.GetBinFolder(), "agentAssetImageMap.txt")));
            Assert.Contains("<CountNewUpdate>0</CountNewUpdate>", File.ReadAllText(Path.Combine(Utility.GetConfigFolder(), "ApplianceConfig.xml")));
            string connection = Path.Combine(Path.GetDirectoryName(Utility.ApplianceBaseDirectory), "ConnectionString_Agent.xml");
            Assert.Contains("<Port>" + agent.Port + "</Port>", File.ReadAllText(connection));

            PutUpgradeTask(201, "agent-2.0.0", "0");
            new Agent().Poll();
            Assert.Equal("200 Upgrade not required: agent-2.0.0", agent.Result(201));
        }

        [Fact]
        public void UpdaterReportsAFailedUpgradeToTheServer()
        {
            PutImage("agent-3.0.0", false);
            PutUpgradeTask(202, "agent-3.0.0", "0");
            new Agent().Poll();

            Assert.Equal("201 Upgrade failed: agent-3.0.0", agent.Result(202));
            Assert.Contains("ApplianceUpgradeStatusSend", agent.Calls());
            Assert.False(File.Exists(Path.Combine(Utility.GetBinFolder(), "agent-3.0.0")));
            Assert.StartsWith("meta:assetimagelabel:agent-1.0.0", File.ReadAllText(Path.Combine(Utility.GetBinFolder(), "agentAssetImageMap.txt")));
        }

        [Fact]
        public void IncompleteUpgradeTaskIsRefused()
        {
            PutUpgradeTask(203, "agent-2.0.0", "203");
            new Agent().Poll();

            Assert.Equal("102 Source directory is empty, module upgrade has been cancelled.", agent.Result(203));
        }

        [Fact]
        public void UpdaterStopsTheAgentServiceAndStartsItAgain()
        {
            // The agent's service: its image records its pid, reports itself running as a service host does, and sleeps.
            const string services = @"SYSTEM\CurrentControlSet\Services\";
            string pids = Path.Combine(agent.Data, "agent-service.pids");
            string image = Path.Combine(agent.Data, "agent-service.sh");
            string state = Path.Combine(Path.GetTempPath(), "ServiceControl", "agentservice.state");
            File.WriteAllText(image, "#!/bin/sh\necho $$ >> '" + pids + "'\nsleep 0.2\necho \"$$ Running\" > '" + state + "'\nexec sleep 300\n");
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("chmod", "+x " + image) { UseShellExecute = false }).WaitForExit();
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(services + "AgentService"))
            {
                key.SetValue("ImagePath", image);
                key.SetValue("Type", 16, Microsoft.Win32.RegistryValueKind.DWord);
                key.SetValue("ServiceName", "AgentService");
            }
            ServiceController service = new ServiceController("AgentService");
            try
            {
                service.Start();
                service.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
                PutImage("agent-4.0.0", true);
                PutUpgradeTask(204, "agent-4.0.0", "0");
                File.Delete(Path.Combine(Utility.GetLogFolder(), "FentaTra.log"));
                new Agent().Poll();

                Assert.Equal("200 Upgraded to agent-4.0.0", agent.Result(204));
                string log = File.ReadAllText(Path.Combine(Utility.GetLogFolder(), "FentaTra.log"));
                Assert.Contains("StartService: stopping:AgentService", log);
                Assert.Contains("StartService: starting:AgentService", log);
                Assert.Contains("stopping service [AgentMaintenanceService] Error:Service AgentMaintenanceService was not found", log);
                service.Refresh();
                Assert.Equal(ServiceControllerStatus.Running, service.Status);
                Assert.Equal(2, File.ReadAllLines(pids).Distinct().Count());
                Assert.StartsWith("AgentSessionId=-1", File.ReadAllText(Path.Combine(Utility.GetBinFolder(), "Startup.ini")));
            }
            finally
            {
                service.Refresh();
                if (service.Status != ServiceControllerStatus.Stopped)
                {
                    service.Stop();
                    service.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(30));
                }
                Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(services + "AgentService");
                File.Delete(state);
                File.Delete(Path.ChangeExtension(state, ".out"));
            }
        }
    }
}

using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Soap;
using System.ServiceProcess;
using dradaria.agent.UpdateClient;
using dradaria.agent.common;
using Microsoft.Win32;
using RemoteControl;
using Xunit;

namespace dradaria.tunnel.Tests
{
    /// <summary>
    /// The probe maintenance service's controller, started as its service starts it, in the test's output
    /// folder, with the shared folder that the fixture's registry names. The probe service (a program that
    /// sleeps) is installed only while the watchdog is tested, so that the controller's own timer leaves
    /// the other tests alone.
    /// </summary>
    [Collection("remote control")]
    public class ProbeMaintenanceTests
    {
        private const string ProbeService = "Windows Software Probe Service";
        private static UpdateController controller;
        private static string shared;
        private readonly AgentFixture agent;

        public ProbeMaintenanceTests(AgentFixture agent)
        {
            this.agent = agent;
            lock (typeof(ProbeMaintenanceTests))
            {
                if (controller != null)
                    return;
                shared = Path.Combine(agent.Data, "Shared");
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Branovik Technologies\Windows Software Probe"))
                    key.SetValue("Shared", shared);
                controller = new UpdateController();
                controller.start();
            }
        }

        private static void Tick()
        {
            typeof(UpdateController).GetMethod("MonitorTimerCallback", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(controller, new object[] { null, null });
        }

        private static ServiceControllerStatus Status()
        {
            using (ServiceController service = new ServiceController(ProbeService))
                return service.Status;
        }

        [Fact]
        public void WatchdogRestartsTheProbeHealsOnRequestAndStopsItOnTheKillFile()
        {
            string image = Path.Combine(agent.Data, "probe-service.sh");
            File.WriteAllText(image, "echo \"$$ Running\" > '" + Path.Combine(Path.GetTempPath(), "ServiceControl", ProbeService.ToLowerInvariant() + ".state") + "'\nexec sleep 600\n");
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Services\" + ProbeService))
            {
                key.SetValue("ImagePath", "/bin/sh " + image);
                key.SetValue("Type", 16);
                key.SetValue("ServiceName", ProbeService);
            }
            try
            {
                Watch();
            }
            finally
            {
                if (Status() != ServiceControllerStatus.Stopped)
                    new ServiceController(ProbeService).Stop();
                Registry.LocalMachine.DeleteSubKeyTree(@"SYSTEM\CurrentControlSet\Services\" + ProbeService);
            }
        }

        private void Watch()
        {
            Tick();
            AgentFixture.WaitFor(() => Status() == ServiceControllerStatus.Running, 20, "the probe service started");
            Assert.Contains(Directory.GetFiles(Path.Combine(agent.Data, "eventlog"), "*", SearchOption.AllDirectories).Select(File.ReadAllText),
                text => text.Contains(ProbeService + " has been started."));

            string wsp = Path.Combine(agent.Data, "wsp");
            File.Copy("/bin/sleep", wsp, true);
            Process.Start("chmod", "+x " + wsp).WaitForExit();
            using (Process probe = Process.Start(wsp, "600"))
            {
                FieldInfo lastCall = typeof(UpdateController).GetField("serverMMSCallTime", BindingFlags.NonPublic | BindingFlags.Instance);
                lastCall.SetValue(controller, DateTime.Now.AddHours(-2));
                File.WriteAllText(Path.Combine(agent.Data, "maintactions.txt"), "RESTART\n");
                Tick();
                Assert.True(probe.WaitForExit(10000), "the heal action ended the probe process");
                Assert.Contains("MaintActionGet", agent.Calls());
            }

            string killFile = Path.Combine(Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/')), "Temp", "KillProbeProcess.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(killFile));
            File.WriteAllText(killFile, "");
            Tick();
            Assert.False(File.Exists(killFile));
            AgentFixture.WaitFor(() => Status() == ServiceControllerStatus.Stopped, 20, "the probe service stopped");
        }

        [Fact]
        public void SharedFolderUpdateCopiesTheListedFiles()
        {
            string source = Path.Combine(agent.Data, "update-source"), destination = Path.Combine(agent.Data, "update-destination");
            Directory.CreateDirectory(source);
            Directory.CreateDirectory(destination);
            File.WriteAllText(Path.Combine(source, "module.dll"), "new module");
            Hashtable info = new Hashtable { { "SourceDirectory", source }, { "DestDirectory", destination }, { "FileList", new[] { "module.dll" } } };
            string description = Path.Combine(shared, "module.xml");
            // Written in one piece: the controller reads the file on its first change and deletes it, also when
            // it could not read it yet.
            using (MemoryStream stream = new MemoryStream())
            {
                new SoapFormatter().Serialize(stream, info);
                File.WriteAllBytes(description, stream.ToArray());
            }

            AgentFixture.WaitFor(() => File.Exists(Path.Combine(destination, "module.dll")), 120, "the update copied");
            Assert.Equal("new module", File.ReadAllText(Path.Combine(destination, "module.dll")));
            AgentFixture.WaitFor(() => !File.Exists(description), 10, "the description removed");
            Assert.False(File.Exists(Path.Combine(source, "module.dll")));
        }

        [Fact]
        public void SharedFolderDescriptionHoldingOtherTypesIsNotRead()
        {
            string source = Path.Combine(agent.Data, "foreign-source"), destination = Path.Combine(agent.Data, "foreign-destination");
            Directory.CreateDirectory(source);
            Directory.CreateDirectory(destination);
            File.WriteAllText(Path.Combine(source, "module.dll"), "new module");
            Hashtable info = new Hashtable { { "SourceDirectory", source }, { "DestDirectory", destination }, { "FileList", new[] { "module.dll" } }, { "Origin", new Uri("http://127.0.0.1/update") } };
            string description = Path.Combine(shared, "foreign.xml");
            using (MemoryStream stream = new MemoryStream())
            {
                new SoapFormatter().Serialize(stream, info);
                File.WriteAllBytes(description, stream.ToArray());
            }

            AgentFixture.WaitFor(() => !File.Exists(description), 120, "the description removed");
            Assert.False(File.Exists(Path.Combine(destination, "module.dll")));
        }

        [Fact]
        public void CodeDropAppliedByTheProbeServiceIsReportedByTheAgent()
        {
            string staging = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Temp", "CodeDropTmp");
            string installed = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "probe", "bin");
            Directory.CreateDirectory(installed);
            File.WriteAllText(Path.Combine(staging, "fix.dll"), "fixed module");
            File.WriteAllText(Path.Combine(staging, "CodeDropMeta.xml"), "<CodeDropMeta><CodeDropID>CD-36</CodeDropID>"
                + "<Bugs><Bug><Number>4711</Number><Description>crash on start</Description></Bug></Bugs>"
                + "<FileElements><FileElement><Name>fix.dll</Name><Locations><string>probe\\bin</string></Locations><CheckRevision>false</CheckRevision></FileElement></FileElements>"
                + "<TemporaryFiles_><Delete>true</Delete></TemporaryFiles_></CodeDropMeta>");
            File.WriteAllText(Path.Combine(staging, "probe-36.codedrop"), "");
            File.Delete(Path.Combine(staging, "probe-36.codedrop"));

            AgentFixture.WaitFor(() => File.Exists(Path.Combine(installed, "fix.dll")) && !File.Exists(Path.Combine(staging, "fix.dll")), 90, "the code drop applied");
            Assert.Equal("fixed module", File.ReadAllText(Path.Combine(installed, "fix.dll")));
            Assert.True(File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CodeDropStop.cfg")));

            RemoteControlMainentance.Instance.Start();
            try
            {
                RemoteControlMainentance.Instance.ExecuteNow();
                AgentFixture.WaitFor(() => agent.Results("component-status").Any(r => r.Contains("CD-36")), 60, "the code drop reported");
            }
            finally
            {
                RemoteControlMainentance.Instance.Stop();
            }
            string report = agent.Results("component-status").Last(r => r.Contains("CD-36"));
            Assert.Contains("Successfully Applied.", report);
            Assert.Contains("4711", report);
            Assert.Contains("fix.dll", report);
            Assert.False(File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CodeDropStop.cfg")));
        }

        [Fact]
        public void CodeDropLeftWithTheAgentStoppedIsReportedAsFailedOnce()
        {
            CodeDropStats stats = new CodeDropStats { CodeDropID = "CD-37" };
            stats.Status = CodeDropStats.CodeDropStatus.agentstopped;
            stats.Save();

            RemoteControlMainentance.Instance.Start();
            try
            {
                RemoteControlMainentance.Instance.ExecuteNow();
                AgentFixture.WaitFor(() => agent.Results("component-status").Any(r => r.Contains("CD-37")), 60, "the code drop reported");
            }
            finally
            {
                RemoteControlMainentance.Instance.Stop();
            }
            Assert.Contains("Code drop apply failed.", agent.Results("component-status").Last(r => r.Contains("CD-37")));
            Assert.False(File.Exists(stats.UploadTriggerFileName));
        }
    }
}

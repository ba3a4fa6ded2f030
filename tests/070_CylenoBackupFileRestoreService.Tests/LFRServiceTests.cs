using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Threading;
using Cyleno.Backup.FileRestore.Service;
using Xunit;

namespace Cyleno.Backup.FileRestore.Service.Tests
{
    /// <summary>
    /// The service jobs through LFRService, as its caller runs them: the service control manager
    /// stand-in installs this build of the service, starts it under mono with the player stand-in,
    /// and stops and removes it.
    /// </summary>
    public class LFRServiceTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "LFRServiceTests");
        private readonly string log = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Cyleno", "Backup", "LinuxFileRestoreService.log");
        private readonly long logStart;

        public LFRServiceTests()
        {
            if (LFRService.IsInstalled)
                LFRService.Uninstall();
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "flr.vmx"), "displayName = \"FLR\"\n");
            // The player keeps its preferences (and the EULA entry the service checks) here.
            string preferences = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "EvteTo");
            Directory.CreateDirectory(preferences);
            File.AppendAllText(Path.Combine(preferences, "preferences.ini"), string.Empty);
            logStart = File.Exists(log) ? new FileInfo(log).Length : 0;
        }

        public void Dispose()
        {
            if (LFRService.IsInstalled)
                LFRService.Uninstall();
        }

        private void InstallAndStart()
        {
            int[] machinesBefore = Process.GetProcessesByName("evteto-vmx").Select(p => p.Id).ToArray();
            LFRService.Install(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VMPlayer.exe"), Path.Combine(folder, "flr.vmx"), folder);
            LFRService.Start();
            new ServiceController("FLR").WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
            // The player starts its virtual machine a moment after the service runs; a stop before then finds none to end.
            for (int i = 0; i < 300 && Process.GetProcessesByName("evteto-vmx").All(p => machinesBefore.Contains(p.Id)); i++)
                Thread.Sleep(100);
        }

        private string NewLog()
        {
            using (var stream = new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                stream.Position = logStart;
                return new StreamReader(stream).ReadToEnd();
            }
        }

        [Fact]
        public void InstallAndStartRunsThePlayer()
        {
            InstallAndStart();

            Assert.True(LFRService.IsInstalled);
            string text = NewLog();
            Assert.Contains("VMPlayer process was started.", text);
            Assert.Contains("FLR service was started.", text);
        }

        [Fact]
        public void AServiceWhosePlayerCannotBeStartedDoesNotRun()
        {
            LFRService.Install(Path.Combine(folder, "missing", "VMPlayer.exe"), Path.Combine(folder, "flr.vmx"), folder);
            LFRService.Start();

            new ServiceController("FLR").WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(30));
        }

        [Fact]
        public void StopEndsTheVirtualMachineAndThePlayer()
        {
            InstallAndStart();

            LFRService.Stop();
            new ServiceController("FLR").WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(30));

            string text = NewLog();
            Assert.Contains("Process evteto_vmx was killed.", text);
            Assert.Contains("Process VMPlayer was killed.", text);
            Assert.Contains("FLR service was stopped...", text);
        }

        [Fact]
        public void UninstallStopsAndRemovesTheService()
        {
            InstallAndStart();

            LFRService.Uninstall();

            Assert.False(LFRService.IsInstalled);
            Assert.Contains("FLR service was stopped...", NewLog());
        }
    }
}

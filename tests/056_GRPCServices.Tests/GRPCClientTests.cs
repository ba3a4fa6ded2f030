using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using System.Text;
using GRPCClient.ServiceManager;
using GRPCClient.ThreadManager;
using Microsoft.Win32;
using Xunit;

namespace GRPCServices.Tests
{
    /// <summary>
    /// The gRPC client program (022) as it starts: its Main in console debug mode and with the service commands
    /// (service control manager stand-in), and its start inside the agent, against the queue stand-in.
    /// </summary>
    [Collection("queue server")]
    public class GRPCClientTests
    {
        private readonly QueueServerFixture server;
        private readonly string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "022_GRPCClient.exe");
        private readonly string serviceOutput = Path.Combine(Path.GetTempPath(), "ServiceControl", GRPCClientService.GRPCServiceName.ToLowerInvariant() + ".out");

        public GRPCClientTests(QueueServerFixture server)
        {
            this.server = server;
        }

        private void RunProgram(string command)
        {
            using (Process process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + command) { UseShellExecute = false }))
            {
                Assert.True(process.WaitForExit(120000));
            }
        }

        private static ServiceControllerStatus Status()
        {
            return new ServiceController(GRPCClientService.GRPCServiceName).Status;
        }

        [Fact]
        public void DebugModeTakesQueueMessagesUntilEscape()
        {
            server.Write("queue/debug.msg", "InvalidTasks=11,12\nMalformedTasks=13\n");
            var output = new StringBuilder();
            var start = new ProcessStartInfo("script", "-qfec \"mono 022_GRPCClient.exe debug\" /dev/null")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory
            };
            using (Process process = Process.Start(start))
            {
                process.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
                process.BeginOutputReadLine();
                try
                {
                    QueueServerFixture.WaitFor(() => { lock (output) return output.ToString().Contains("Adding INvalid TaskID: [12]"); });
                    process.StandardInput.Write("\x1b");
                    process.StandardInput.Flush();
                    Assert.True(process.WaitForExit(60000));
                }
                finally
                {
                    if (!process.HasExited)
                        process.Kill();
                }
            }
            Assert.Contains("Malformated data from task : 13", output.ToString());
            Assert.Contains("Stop=> Attempting to stop thread manager.", output.ToString());
            Assert.Contains("queue message debug.msg to " + QueueServerFixture.ApplianceId, server.Result("calls.log"));
        }

        [Fact]
        public void TheServiceIsInstalledStartedRestartedStoppedAndUninstalled()
        {
            RunProgram("install");
            try
            {
                Assert.Contains(ServiceController.GetServices(), s => s.ServiceName == GRPCClientService.GRPCServiceName);
                Assert.Equal(1, Registry.GetValue(@"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\services\" + GRPCClientService.GRPCServiceName, "DelayedAutostart", 0));

                RunProgram("start");
                Assert.Equal(ServiceControllerStatus.Running, Status());
                QueueServerFixture.WaitFor(() => server.Result("calls.log").Split('\n').Count(l => l.EndsWith("RegisterForQueueMessages " + QueueServerFixture.ApplianceId)) >= 1);

                RunProgram("restart");
                Assert.Equal(ServiceControllerStatus.Running, Status());
                RunProgram("stop");
                Assert.Equal(ServiceControllerStatus.Stopped, Status());
            }
            finally
            {
                RunProgram("uninstall");
            }
            Assert.DoesNotContain(ServiceController.GetServices(), s => s.ServiceName == GRPCClientService.GRPCServiceName);
        }

        [Fact]
        public void TheServiceRunsWithoutItsServerAndStops()
        {
            server.StopServer();
            RunProgram("install");
            try
            {
                long seen = File.Exists(serviceOutput) ? new FileInfo(serviceOutput).Length : 0;
                RunProgram("start");
                Assert.Equal(ServiceControllerStatus.Running, Status());
                QueueServerFixture.WaitFor(() => File.Exists(serviceOutput) && File.ReadAllText(serviceOutput).Substring((int)seen).Contains("InitChannel failed"));

                RunProgram("stop");
                Assert.Equal(ServiceControllerStatus.Stopped, Status());
            }
            finally
            {
                RunProgram("uninstall");
                server.StartServer();
            }
        }

        [Fact]
        public void InsideTheAgentTheClientTakesTheServerFromTheAgentsSettings()
        {
            int registrations = server.Result("calls.log").Split('\n').Count(l => l.EndsWith("RegisterForQueueMessages " + QueueServerFixture.ApplianceId));
            DataStore.GrpcService.Host = null;

            global::GRPCClient.GRPCClient.Instance.Start();
            try
            {
                Assert.Equal("127.0.0.1", DataStore.GrpcService.Host);
                Assert.Equal((uint)server.Port, DataStore.GrpcService.Port);
                Assert.Equal("77", DataStore.AgentId);
                QueueServerFixture.WaitFor(() => server.Result("calls.log").Split('\n').Count(l => l.EndsWith("RegisterForQueueMessages " + QueueServerFixture.ApplianceId)) > registrations);
            }
            finally
            {
                QueueServerFixture.WaitFor(() => GRPCClientThreadManager.instance != null && GRPCClientThreadManager.Count() > 0);
                GRPCClientThreadManager.instance.Stop();
            }
        }

        [Fact]
        public void AResumeWithinTenSecondsOfTheLastWakeIsIgnored()
        {
            MethodInfo handler = typeof(GRPCClientService).GetMethod("OnPowerModeChanged", BindingFlags.NonPublic | BindingFlags.Static);
            GRPCClientService.AwakeFromSleepModeUtc = DateTime.UtcNow.AddMinutes(-1);

            handler.Invoke(null, new object[] { null, new PowerModeChangedEventArgs(PowerModes.Resume) });
            DateTime woken = GRPCClientService.AwakeFromSleepModeUtc;
            handler.Invoke(null, new object[] { null, new PowerModeChangedEventArgs(PowerModes.Resume) });

            Assert.True(woken > DateTime.UtcNow.AddSeconds(-10));
            Assert.Equal(woken, GRPCClientService.AwakeFromSleepModeUtc);
        }
    }
}

using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Cyleno.Backup.Tests;
using dradaria.agent.framework.serverproxy;
using dradaria.agent.framework.util;
using dradaria.agent.host;
using dradaria.agent.module.tunnel_common;
using Microsoft.Win32;
using RemoteControl;
using Xunit;

namespace dradaria.tunnel.Tests
{
    [Collection("remote control")]
    public class RemoteControlTests
    {
        private readonly AgentFixture agent;

        public RemoteControlTests(AgentFixture agent)
        {
            this.agent = agent;
        }

        private static T_Config Item(string key, string value)
        {
            return new T_Config { Key1 = key, Values = new[] { value } };
        }

        [Fact]
        public void AgentStartKeepsRemoteSupportAsTheServerConfiguresIt()
        {
            agent.PutConfig(AgentConfigManager.CONFIG_TYPE, "<return><Key1>SIS URL</Key1><Values>http://127.0.0.1:" + agent.Port + "/download/sis</Values></return>");
            agent.PutConfig(Agent.MSPA_CONFIG_TYPE, "<return><Itemtype>MSPAnywhere</Itemtype>"
                + "<ComplexValues><Key1>AllowMspaInstallation</Key1><Values>true</Values></ComplexValues>"
                + "<ComplexValues><Key1>MSPAnywhere_WarningText</Key1><Values>May we help?</Values></ComplexValues></return>");
            Agent.StartRemoteControl();
            try
            {
                Wait(() => File.Exists(Utility.GetMSPAServiceExecutablePath()), "the remote-support agent's install");
                Wait(() => File.Exists(Path.Combine(Utility.GetMSPAConfigFolder(), "PushUpdates", "MSPAUpdate.exe")), "its newer version handed over");
                Wait(() => agent.Results("component-status").Any(r => r.Contains("RSM_InstallStatus") && r.Contains("Uninstalled")), "the RSM status");
                Assert.Contains("LocalUserApprovalMessage=May we help?", File.ReadAllText(Path.Combine(Utility.GetMSPAConfigFolder(), "tmpfs0.bin")));
                string[] bits = File.ReadAllLines(Path.Combine(Path.GetTempPath(), "BitsAdmin", "localsystem.ieproxy"));
                Assert.Equal(new[] { "MANUAL_PROXY", "127.0.0.1:" + agent.ProxyPort }, bits.Take(2));

                RemoteControlMainentance.Instance.ExecuteNow();
                Wait(() => agent.Results("mspa-event").Any(r => r.Contains(">1<")), "the installed agent's event");
            }
            finally
            {
                Agent.StopRemoteControl();
            }
        }

        private static void Wait(Func<bool> condition, string what)
        {
            AgentFixture.WaitFor(condition, 60, what);
        }

        [Fact]
        public void ConfigChangesAndRemoteSupportSettingsReachTheMaintenance()
        {
            RemoteControlMainentance maintenance = RemoteControlMainentance.Instance;
            AgentConfigManager.Update(new[] { Item(RemoteControlMainentance.KEY_RSM_ENABLED, "true") });
            Assert.True(RCConfig.Instance.RSMEnabled);
            AgentConfigManager.Update(new[] { Item(RemoteControlMainentance.KEY_RSM_ENABLED, "maybe") });
            Assert.True(RCConfig.Instance.RSMEnabled);
            AgentConfigManager.Update(new[] { Item(RemoteControlMainentance.KEY_RSM_ENABLED, "false") });
            Assert.False(RCConfig.Instance.RSMEnabled);

            int timeout = RCConfig.Instance.MSPALocalUserApprovalTimeout;
            maintenance.DealWithMSPAConfigType(new[] { new T_Config { ComplexValues = new[] {
                Item("MSPAnywhere_DisableHardwareAcceleration", "true"), Item("MSPAnywhere_AllowRCAfterWarningTimeout", "false"),
                Item("MSPAnywhere_WarningDuration", "soon"), Item("MSPAnywhere_LockMachineWhenSessionEnds", "not a flag"),
                Item("MSPAnywhere_VisualIndicator", "true") } } }, Utility.GetMSPAConfigFolder());
            Assert.False(RCConfig.Instance.MSPADisableAdvancedDisplayOptions);
            Assert.Equal("deny", RCConfig.Instance.MSPAActionAfterUserApprovalTimeout);
            Assert.Equal(timeout, RCConfig.Instance.MSPALocalUserApprovalTimeout);
            Assert.True(RCConfig.Instance.MSPAVisualIndicator);
        }

        [Fact]
        public void RsmStatusIsReportedWhenItChangesAndNotInDowntime()
        {
            Func<int> reports = () => agent.Results("component-status").Count(r => r.Contains("RemoteSupportManager"));
            RemoteControlMainentance.Instance.ExecuteRMSWatchdog();
            int before = reports();
            RemoteControlMainentance.Instance.ExecuteRMSWatchdog();
            Assert.Equal(before, reports());

            using (RegistryKey product = Registry.LocalMachine.CreateSubKey((Utility.Is64BitWindows() ? @"Software\Wow6432Node" : "Software") + @"\Microsoft\Windows\CurrentVersion\Uninstall\{36363636-0000-0000-0000-000000000036}"))
            {
                product.SetValue("DisplayName", "Remote Support Manager");
                product.SetValue("DisplayVersion", "9.1.0");
                product.SetValue("UninstallString", "MsiExec.exe /I{36363636-0000-0000-0000-000000000036}");
            }
            AgentConfigManager.Update(new[] { Item(DownTimeHandler.KEY_SCHEDULED_DOWNTIME, "true") });
            RemoteControlMainentance.Instance.ExecuteRMSWatchdog();
            Assert.Equal(before, reports());

            AgentConfigManager.Update(new[] { Item(DownTimeHandler.KEY_SCHEDULED_DOWNTIME, "false") });
            RemoteControlMainentance.Instance.ExecuteRMSWatchdog();
            Assert.Equal(before + 1, reports());
            Assert.Contains("uninstallfailed", agent.Results("component-status").Last());
        }

        [Fact]
        public void TestProgramListsTheInstalledServices()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Services\RC Listed Service"))
            {
                key.SetValue("ImagePath", "/bin/true");
                key.SetValue("Type", 16);
                key.SetValue("ServiceName", "RC Listed Service");
            }
            StringWriter output = new StringWriter();
            TextWriter console = Console.Out;
            TextReader input = Console.In;
            Console.SetOut(output);
            Console.SetIn(new StringReader(""));
            try
            {
                typeof(RemoteControlMainentance).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
            }
            finally
            {
                Console.SetOut(console);
                Console.SetIn(input);
                Registry.LocalMachine.DeleteSubKeyTree(@"SYSTEM\CurrentControlSet\Services\RC Listed Service");
            }
            Assert.Contains("ServiceName:\"RC Listed Service\", DisplayName:\"RC Listed Service\", Status=\"Stopped\"", output.ToString());
            Assert.EndsWith("Done" + Environment.NewLine, output.ToString());
        }

        [Fact]
        public void SshTunnelOfATaskCarriesBytesUntilItIsDisconnected()
        {
            using (SshdStandIn sshd = new SshdStandIn())
            using (Loopback application = new Loopback())
            {
                SSHTunnelInfo info = new SSHTunnelInfo("127.0.0.1", application.EchoPort, "127.0.0.1", sshd.Port, Environment.UserName, sshd.Folder);
                Assert.Equal(TunnelConnectionResult.UnknownFailure, SSHTunnelManager.Instance.Connect(35, TunnelID.RemoteControlType.RemoteDesktop,
                    new SSHTunnelInfo("127.0.0.1", application.EchoPort, "127.0.0.1", sshd.Port, Environment.UserName, agent.Data) { SSHPassword = "wrong" }));
                Assert.False(TunnelManager.Instance.ConnectionsInProgress);

                Assert.Equal(TunnelConnectionResult.Success, SSHTunnelManager.Instance.Connect(36, TunnelID.RemoteControlType.RemoteDesktop, info));
                Assert.True(TunnelManager.Instance.ConnectionsInProgress);
                string connected = agent.Log.GetEvents().Select(e => e.RenderedMessage).Last(m => m.StartsWith("Tunnel Connected"));
                int port = int.Parse(Regex.Match(connected, @"server port (\d+)").Groups[1].Value);
                using (TcpClient technician = new TcpClient("127.0.0.1", port))
                    Assert.Equal("ping through ssh", Loopback.RoundTrip(technician, "ping through ssh", 10000));

                SSHTunnelManager.Instance.Disconnect(36);
                Assert.False(TunnelManager.Instance.ConnectionsInProgress);
            }
        }
    }
}

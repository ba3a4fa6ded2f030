using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using dradaria.agent.framework.logger;
using dradaria.agent.framework.util;
using log4net.Appender;
using log4net.Config;
using Xunit;

namespace dradaria.tunnel.Tests
{
    /// <summary>
    /// An installed agent (and probe) in the test's output folder (Config beside the bin folder) of deploy type
    /// Branovik, pointed at a central server stand-in that also serves the software information service
    /// (download/sis: the generic files catalog and the remote-support agent's installer), with a proxy on
    /// 127.0.0.1 that answers every request; registry and event log of its own. The settings are read once
    /// per process, so every test shares this one.
    /// </summary>
    public class AgentFixture : IDisposable
    {
        public readonly string Data = Path.Combine(Path.GetTempPath(), "rc-tests-" + Guid.NewGuid().ToString("N"));
        public readonly int Port;
        public readonly int ProxyPort;
        public readonly MemoryAppender Log = new MemoryAppender();
        private readonly CentralServer.CentralServer server;
        private readonly TcpListener proxy = new TcpListener(IPAddress.Loopback, 0);

        public AgentFixture()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Data, "registry"));
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + Path.Combine(Data, "eventlog"));
            server = CentralServer.CentralServer.StartOnFreePort(Data, out Port);
            proxy.Start();
            ProxyPort = ((IPEndPoint)proxy.LocalEndpoint).Port;
            new Thread(AnswerAsProxy) { IsBackground = true }.Start();

            Directory.CreateDirectory(Path.Combine(Data, "config"));
            string sis = Path.Combine(Data, "download", "sis");
            Directory.CreateDirectory(Path.Combine(sis, "mspa"));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MspaAgent.exe"), Path.Combine(sis, "mspa", "MSPAInstaller.exe"));
            File.WriteAllText(Path.Combine(sis, "GenericFiles.xml"), "<GenericFiles>"
                + "<GenericFile Name=\"MSPAInstaller\" Type=\"Installer\" Platform=\"ALL\" Version=\"9.2.0.0\" ResourcePath=\"mspa/MSPAInstaller.exe\"/>"
                + "<GenericFile Name=\"MSPAUpdate\" Type=\"Update\" Platform=\"ALL\" Version=\"9.3.0.0\" ResourcePath=\"mspa/MSPAInstaller.exe\"/></GenericFiles>");

            string config = Utility.GetConfigFolder();
            foreach (string leftOver in new[] { Path.Combine(config, "AppliedCodeDrops"), Path.Combine(config, "MSPA"), Utility.GetMSPAInstallFolder(), Utility.GetCacheFolder() })
            {
                if (Directory.Exists(leftOver))
                    Directory.Delete(leftOver, true);
            }
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CodeDropStop.cfg"));
            // BitsAdminConfiguration runs BaseDirectory + "bitsadmin.exe"; the test host's BaseDirectory has no
            // trailing separator (a program's has), so the stand-in is put where that name leads.
            string bitsadmin = AppDomain.CurrentDomain.BaseDirectory + "bitsadmin.exe";
            if (!File.Exists(bitsadmin))
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bitsadmin.exe"), bitsadmin);
            File.WriteAllText(Path.Combine(config, "ApplianceConfig.xml"),
                "<ApplianceConfig><ApplianceID>36</ApplianceID><ApplianceVersion>1.0.0.0</ApplianceVersion><DeployType>Branovik</DeployType>"
                + "<ServerIP>127.0.0.1</ServerIP><Port>" + Port + "</Port><Protocol>http</Protocol>"
                + "<SISServerURL>http://127.0.0.1:" + Port + "/download/sis</SISServerURL><Proxy>127.0.0.1:" + ProxyPort + "</Proxy></ApplianceConfig>");
            File.WriteAllText(Path.Combine(config, "RCConfig.xml"), "<RCConfig><MSPAServerUniqueID>server-36</MSPAServerUniqueID></RCConfig>");

            LogSetup.Configure(Path.Combine(Utility.GetLogFolder(), "agent.log"));
            BasicConfigurator.Configure(Log);
            OpenSession();
        }

        /// <summary>
        /// Mono runs a settings class's static initializer when it compiles the method that uses it: the session
        /// is opened in a method of its own, compiled after the settings were written.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void OpenSession()
        {
            dradaria.agent.framework.rpc.ServerProxy.Instance.SessionHello();
        }

        private void AnswerAsProxy()
        {
            try
            {
                while (true)
                {
                    using (TcpClient client = proxy.AcceptTcpClient())
                    {
                        StreamReader request = new StreamReader(client.GetStream());
                        while (!string.IsNullOrEmpty(request.ReadLine()))
                        {
                        }
                        byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Length: 0\r\n\r\n");
                        client.GetStream().Write(answer, 0, answer.Length);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public void PutConfig(string configType, string returns)
        {
            File.WriteAllText(Path.Combine(Data, "config", configType + ".xml"), returns);
        }

        /// <summary>The results the server received under that name (component-status, mspa-event ...), oldest first.</summary>
        public string[] Results(string name)
        {
            return Directory.GetFiles(Path.Combine(Data, "results"), name + "-*.xml")
                .OrderBy(f => int.Parse(Path.GetFileNameWithoutExtension(f).Split('-').Last()))
                .Select(File.ReadAllText).ToArray();
        }

        public string Calls()
        {
            return File.ReadAllText(Path.Combine(Data, "results", "calls.log"));
        }

        public static void WaitFor(Func<bool> condition, int seconds, string what)
        {
            for (int i = 0; i < seconds * 10; i++)
            {
                if (condition())
                    return;
                Thread.Sleep(100);
            }
            Assert.True(condition(), "waited " + seconds + " s for " + what);
        }

        public void Dispose()
        {
            server.Stop();
            proxy.Stop();
            Directory.Delete(Data, true);
        }
    }
}

using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using GRPCServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GRPCServices.Tests
{
    /// <summary>
    /// The central server's queue stand-in (stubs/QueueServer) on a free port with a certificate made here, and
    /// the agent's settings (Config/ beside the bin folder) that point the client at it.
    /// </summary>
    public class QueueServerFixture : IDisposable
    {
        public const long ApplianceId = 1001;
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "GRPCServicesTests-" + Guid.NewGuid().ToString("N"));
        public readonly int Port;
        private global::QueueServer.QueueServer server;

        public QueueServerFixture()
        {
            Directory.CreateDirectory(Path.Combine(Folder, "queue"));
            Directory.CreateDirectory(Path.Combine(Folder, "configs"));
            using (Process openssl = Process.Start(new ProcessStartInfo("openssl", "req -x509 -newkey rsa:2048 -nodes -keyout server.key -out server.crt -subj /CN=queue.dravovik.test -days 1")
                { UseShellExecute = false, RedirectStandardError = true, WorkingDirectory = Folder }))
            {
                openssl.StandardError.ReadToEnd();
                openssl.WaitForExit();
            }
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            string config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "Config");
            Directory.CreateDirectory(config);
            File.WriteAllText(Path.Combine(config, "ApplianceConfig.xml"),
                "<ApplianceConfig><ApplianceID>" + ApplianceId + "</ApplianceID><ServerIP>127.0.0.1</ServerIP><Port>" + Port + "</Port></ApplianceConfig>");
            File.WriteAllText(Path.Combine(config, "AMTSupportConfig.xml"), "<AMTSupportConfig><AgentID>77</AgentID></AMTSupportConfig>");
            DataStore.GrpcService.Host = "127.0.0.1";
            DataStore.GrpcService.Port = (uint)Port;
            StartServer();
        }

        public void StartServer()
        {
            server = new global::QueueServer.QueueServer(Port, Folder);
            server.Start();
        }

        public void StopServer()
        {
            server.Stop();
        }

        public void Write(string file, string text)
        {
            File.WriteAllText(Path.Combine(Folder, file), text);
        }

        public string Result(string file)
        {
            string path = Path.Combine(Folder, "results", file);
            return File.Exists(path) ? File.ReadAllText(path) : "";
        }

        public static void WaitFor(Func<bool> condition, int seconds = 60)
        {
            DateTime end = DateTime.UtcNow.AddSeconds(seconds);
            while (!condition())
            {
                Assert.True(DateTime.UtcNow < end, "timed out");
                Thread.Sleep(200);
            }
        }

        public void Dispose()
        {
            server.Stop();
            Directory.Delete(Folder, true);
        }
    }

    [CollectionDefinition("queue server")]
    public class QueueServerCollection : ICollectionFixture<QueueServerFixture>
    {
    }
}

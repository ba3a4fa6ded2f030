using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Linq;
using Cyleno.Backup.Core;
using Microsoft.Win32;

namespace Cyleno.Backup.Tests
{
    /// <summary>
    /// Runs stubs/BackupServer on free ports with the given data and points the registry at it. Test
    /// processes that use it run one at a time (the one that listens on LockPort), since the registry is
    /// shared.
    /// </summary>
    internal sealed class BackupServerStandIn : IDisposable
    {
        private const int LockPort = 47391;
        private readonly TcpListener m_lock;
        private readonly Process m_process;

        public BackupServerStandIn(XElement data)
        {
            m_lock = TakeLock();
            int port = FreePort(), catalogPort = FreePort();
            data.SetAttributeValue("port", port);
            data.SetAttributeValue("catalogPort", catalogPort);
            DataFile = Path.Combine(Path.GetTempPath(), "BackupServerStandIn-" + Guid.NewGuid().ToString("N") + ".xml");
            data.Save(DataFile);
            SetValue(@"SOFTWARE\Cyleno\Cyleno Backup and Replication", "BackupServerPort", port);
            SetValue(@"SOFTWARE\Cyleno\Cyleno Backup Catalog", "CatMngrPort", catalogPort);
            SCylenoBackupService.Instance.Disconnect();

            m_process = Process.Start(new ProcessStartInfo("mono", Quote(Exe) + " " + Quote(DataFile))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            m_process.OutputDataReceived += (sender, e) => { };
            m_process.BeginOutputReadLine();
            WaitForPort(port);
            WaitForPort(catalogPort);
        }

        public static string Exe
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BackupServer.exe"); }
        }

        public string DataFile { get; private set; }

        public XElement Data
        {
            get { return XDocument.Load(DataFile).Root; }
        }

        public static string Quote(string text)
        {
            return "\"" + text + "\"";
        }

        public static void SetValue(string keyName, string name, object value)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(keyName))
                key.SetValue(name, value);
        }

        private static TcpListener TakeLock()
        {
            for (int i = 0; ; i++)
            {
                try
                {
                    var listener = new TcpListener(IPAddress.Loopback, LockPort);
                    listener.Start();
                    return listener;
                }
                catch (SocketException)
                {
                    if (i > 1200)
                        throw;
                    Thread.Sleep(500);
                }
            }
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private void WaitForPort(int port)
        {
            DateTime end = DateTime.UtcNow.AddSeconds(30);
            while (true)
            {
                try
                {
                    using (var client = new TcpClient())
                    {
                        client.Connect(IPAddress.Loopback, port);
                        return;
                    }
                }
                catch (SocketException)
                {
                    if (DateTime.UtcNow > end || m_process.HasExited)
                        throw new InvalidOperationException("The backup server stand-in did not start.");
                    Thread.Sleep(200);
                }
            }
        }

        public void Dispose()
        {
            SCylenoBackupService.Instance.Disconnect();
            if (!m_process.HasExited)
                m_process.Kill();
            m_process.WaitForExit();
            File.Delete(DataFile);
            m_lock.Stop();
        }
    }
}

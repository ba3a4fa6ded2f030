using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Cyleno.Backup.Tests
{
    /// <summary>
    /// This machine's sshd on a free port of 127.0.0.1 with a host key and a user key of its own, in a temporary
    /// folder: the helper appliance and the original VM of the file-level restore.
    /// </summary>
    internal sealed class SshdStandIn : IDisposable
    {
        private readonly Process m_process;

        public SshdStandIn()
        {
            Folder = Path.Combine(Path.GetTempPath(), "sshd-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            Directory.CreateDirectory("/run/sshd");
            Run("ssh-keygen", "-q -t rsa -b 2048 -m PEM -N \"\" -f " + KeyFile);
            Run("ssh-keygen", "-q -t ed25519 -N \"\" -f " + Path.Combine(Folder, "host_key"));
            File.Copy(KeyFile + ".pub", Path.Combine(Folder, "authorized_keys"));
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            m_process = Process.Start(new ProcessStartInfo("/usr/sbin/sshd", string.Join(" ", "-D -f /dev/null",
                "-h " + Path.Combine(Folder, "host_key"), "-o ListenAddress=127.0.0.1", "-o Port=" + Port, "-o PermitRootLogin=yes",
                "-o AuthorizedKeysFile=" + Path.Combine(Folder, "authorized_keys"), "-o StrictModes=no", "-o PasswordAuthentication=no",
                "-o \"Subsystem=sftp internal-sftp\"", "-o PidFile=" + Path.Combine(Folder, "sshd.pid"))) { UseShellExecute = false });
            for (int i = 0; ; i++)
            {
                try
                {
                    using (var client = new TcpClient())
                        client.Connect(IPAddress.Loopback, Port);
                    return;
                }
                catch (SocketException)
                {
                    if (i > 100 || m_process.HasExited)
                        throw new InvalidOperationException("sshd did not start.");
                    Thread.Sleep(100);
                }
            }
        }

        public string Folder { get; private set; }
        public int Port { get; private set; }

        public string KeyFile
        {
            get { return Path.Combine(Folder, "id_rsa"); }
        }

        private static void Run(string file, string arguments)
        {
            using (Process process = Process.Start(new ProcessStartInfo(file, arguments) { UseShellExecute = false }))
                process.WaitForExit();
        }

        public void Dispose()
        {
            if (!m_process.HasExited)
                m_process.Kill();
            m_process.WaitForExit();
            Directory.Delete(Folder, true);
        }
    }
}

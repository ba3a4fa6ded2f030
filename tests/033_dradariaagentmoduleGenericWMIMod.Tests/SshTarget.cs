using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace dradaria.agent.module.Tests
{
    /// <summary>
    /// This machine as a Linux (or macOS) remediation target: Debian's sshd started on a free port of 127.0.0.1 with
    /// its own configuration and host key in a temp folder, and a scratch user with a password who may use sudo.
    /// Runs as root. Disposing stops sshd and removes the user, its sudo rule and what the test agents installed.
    /// </summary>
    public class SshTarget : IDisposable
    {
        public readonly string User = "remtest" + Guid.NewGuid().ToString("N").Substring(0, 6);
        public readonly string Password = "pw-" + Guid.NewGuid().ToString("N").Substring(0, 10);
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "ssh-target-" + Guid.NewGuid().ToString("N"));
        public readonly int Port;
        private readonly Process sshd;

        public SshTarget()
        {
            Directory.CreateDirectory(Folder);
            Directory.CreateDirectory("/run/sshd");
            Exec("useradd", "-m -s /bin/bash " + User);
            Exec("sh", "-c \"echo '" + User + ":" + Password + "' | chpasswd\"");
            File.WriteAllText(Sudoers, User + " ALL=(ALL) ALL\n");
            Exec("chmod", "0440 " + Sudoers);
            Exec("ssh-keygen", "-q -t ed25519 -N \"\" -f " + Path.Combine(Folder, "host_key"));
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            File.WriteAllText(Path.Combine(Folder, "sshd_config"), "Port " + Port + "\nListenAddress 127.0.0.1\nHostKey " + Path.Combine(Folder, "host_key")
                + "\nPidFile " + Path.Combine(Folder, "sshd.pid") + "\nUsePAM yes\nPasswordAuthentication yes\nKbdInteractiveAuthentication yes\n"
                + "AllowUsers " + User + "\nStrictModes no\n");
            sshd = Process.Start(new ProcessStartInfo("/usr/sbin/sshd", "-D -e -f " + Path.Combine(Folder, "sshd_config"))
            { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true });
            sshd.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (Folder) File.AppendAllText(Path.Combine(Folder, "sshd.log"), e.Data + "\n"); };
            sshd.BeginErrorReadLine();
            for (int i = 0; ; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", Port))
                        break;
                }
                catch (SocketException) when (i < 50)
                {
                    Thread.Sleep(100);
                }
            }
        }

        private string Sudoers
        {
            get { return "/etc/sudoers.d/" + User; }
        }

        public string Address
        {
            get { return "127.0.0.1:" + Port; }
        }

        public static string Exec(string program, string arguments)
        {
            Process p = Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
            p.WaitForExit();
            if (p.ExitCode != 0)
                throw new InvalidOperationException(program + " " + arguments + ": " + output);
            return output;
        }

        public void Dispose()
        {
            if (!sshd.HasExited)
                sshd.Kill();
            sshd.WaitForExit();
            File.Delete(Sudoers);
            Exec("sh", "-c \"userdel -f -r " + User + " 2>/dev/null; rm -rf /home/nagent '/Library/N-central Agent'; rmdir /Library 2>/dev/null; true\"");
            Directory.Delete(Folder, true);
        }
    }
}

using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace Daldevel.Tests
{
    /// <summary>
    /// The terminal job of 058.md (section 2, "Terminal/keyboard"): an SSH entry's terminal set up
    /// by the terminal manager against this machine's sshd, started by the test on a free port of
    /// 127.0.0.1 with keys of its own.
    /// </summary>
    public sealed class TerminalTests : IDisposable
    {
        private readonly Process sshd;

        public TerminalTests()
        {
            Folder = Client.TempFolder("058-sshd-");
            Directory.CreateDirectory("/run/sshd");
            Run("ssh-keygen", "-q -t ed25519 -N \"\" -f " + Path.Combine(Folder, "host_key"));
            Run("ssh-keygen", "-q -t rsa -b 2048 -m PEM -N \"\" -f " + Path.Combine(Folder, "user"));
            Run("ssh-keygen", "-q -t rsa -b 2048 -m PEM -N \"\" -f " + Path.Combine(Folder, "other"));
            File.Copy(Path.Combine(Folder, "user.pub"), Path.Combine(Folder, "authorized_keys"));
            Port = Client.FreePort();
            sshd = Process.Start(new ProcessStartInfo("/usr/sbin/sshd", string.Join(" ", "-D -f /dev/null", "-h " + Path.Combine(Folder, "host_key"),
                "-o ListenAddress=127.0.0.1", "-o Port=" + Port, "-o PermitRootLogin=yes", "-o AuthorizedKeysFile=" + Path.Combine(Folder, "authorized_keys"),
                "-o StrictModes=no", "-o PasswordAuthentication=no", "-o PidFile=" + Path.Combine(Folder, "sshd.pid"))) { UseShellExecute = false });
            for (var i = 0; ; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", Port))
                    {
                        break;
                    }
                }
                catch (SocketException) when (i < 50)
                {
                    Thread.Sleep(100);
                }
            }
        }

        private string Folder { get; }

        private int Port { get; }

        [Fact]
        public void AnSshEntryOpensItsTerminalWithAKeyFileOrTheAgent()
        {
            using (var client = new Client())
            {
                var host = "127.0.0.1:" + Port;
                var output = client.Run(
                    "add-sqlite Local " + Path.Combine(client.Folder, "entries.db"),
                    "open Local",
                    "add SSHShell web01 " + host + " " + Environment.UserName,
                    "set web01 key " + Path.Combine(Folder, "user"),
                    "terminal web01",
                    "terminal-send web01 echo hello-$((6*7))[ENTER]",
                    "terminal-wait web01 hello-42",
                    "terminal-close web01",
                    "add SSHShell web02 " + host + " " + Environment.UserName,
                    "set web02 key " + Path.Combine(Folder, "other"),
                    "terminal web02",
                    "add SSHShell web03 " + host + " " + Environment.UserName,
                    "set web03 agent on",
                    "set web03 command echo agent-$((1+1))",
                    "terminal web03",
                    "agent-start",
                    "agent-add " + Path.Combine(Folder, "user"),
                    "terminal web03");

                Assert.Contains("terminal web01 open (xterm)", output);
                Assert.Contains("> terminal-wait web01 hello-42\nterminal shows hello-42", output);
                Assert.Contains("> terminal web02\nError: the key file was not found or was denied.", output);
                Assert.Contains("> terminal web03\nError: the key file was not found or was denied.", output);
                Assert.EndsWith("agent-2\n", output);
            }
        }

        [Fact]
        public void AGatewayWhoseVaultKeyIsNotFoundIsStillTakenOnTheWay()
        {
            using (var client = new Client())
            {
                File.WriteAllText(Path.Combine(client.Folder, "in.rdm"), "<?xml version=\"1.0\"?><ArrayOfConnection><Connection><Name>web01</Name><ConnectionType>SSHShell</ConnectionType><Terminal><UseSSHGateway>true</UseSSHGateway><SSHGateways><TerminalSSHGateway><Host>127.0.0.1</Host><Port>" + Port + "</Port><CredentialModeInfo><CredentialSource>Specific</CredentialSource><UserName>" + Environment.UserName + "</UserName></CredentialModeInfo><PrivateKeyType>PrivateConnection</PrivateKeyType><PrivateKeyPrivateVaultString>jump-key</PrivateKeyPrivateVaultString></TerminalSSHGateway></SSHGateways></Terminal></Connection></ArrayOfConnection>");
                var output = client.Run(
                    "add-sqlite Local " + Path.Combine(client.Folder, "entries.db"),
                    "open Local",
                    "import-rdm " + Path.Combine(client.Folder, "in.rdm"),
                    "set web01 host 127.0.0.1:" + Port,
                    "set web01 user " + Environment.UserName,
                    "set web01 agent on",
                    "set web01 command echo gateway-$((2+3))",
                    "agent-start",
                    "agent-add " + Path.Combine(Folder, "user"),
                    "terminal web01");

                Assert.Contains("Through " + Environment.UserName + "@127.0.0.1:" + Port, output);
                Assert.Contains("\ngateway-5\n", output);
            }
        }

        [Fact]
        public void TypingMacrosGoToTheOpenTerminalElseToTheKeyboard()
        {
            using (var client = new Client())
            {
                var output = client.Run(
                    "add-sqlite Local " + Path.Combine(client.Folder, "entries.db"),
                    "open Local",
                    "add RDPConfigured web01 web01.corp.local admin Secret1",
                    "send web01 {USERNAME}{TAB}{PASSWORD}{ENTER}",
                    "add SSHShell lin01 127.0.0.1:" + Port + " " + Environment.UserName,
                    "set lin01 key " + Path.Combine(Folder, "user"),
                    "terminal lin01",
                    "send lin01 echo {USERNAME}-macro[ENTER]",
                    "terminal-wait lin01 " + Environment.UserName + "-macro",
                    "send web01 {WINDOW:Notes}",
                    "n");

                Assert.Contains("> send web01 {USERNAME}{TAB}{PASSWORD}{ENTER}\ntext admin\nkey TAB\ntext Secret1\nkey RETURN", output);
                Assert.Contains("terminal shows " + Environment.UserName + "-macro", output);
                Assert.Contains("Unable to find a window containing the title Notes. Retry?", output);
            }
        }

        public void Dispose()
        {
            sshd.Kill();
            sshd.WaitForExit();
            Directory.Delete(Folder, true);
        }

        private static void Run(string file, string arguments)
        {
            using (var process = Process.Start(new ProcessStartInfo(file, arguments) { UseShellExecute = false }))
            {
                process.WaitForExit();
            }
        }
    }
}

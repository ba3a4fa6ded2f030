using System;
using System.Diagnostics;
using System.IO;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Daldevel.Tests
{
    /// <summary>
    /// A MariaDB server of the tests' own (mariadb.sh) on a free port of 127.0.0.1, with database
    /// rdm, user rdm, password secret; stopped and removed at the end.
    /// </summary>
    public sealed class MariaDbServer : IDisposable
    {
        public MariaDbServer()
        {
            Folder = Client.TempFolder("058-mariadb-");
            Port = Client.FreePort();
            Script("start", Port.ToString());
        }

        public string Folder { get; }

        public int Port { get; }

        /// <summary>
        /// A new database of its own for one test (user rdm, password secret).
        /// </summary>
        public string NewDatabase()
        {
            var name = "rdm_" + Guid.NewGuid().ToString("N").Substring(0, 12);
            Script("database", name);
            return name;
        }

        public void Dispose()
        {
            Script("stop");
            Directory.Delete(Folder, true);
        }

        private void Script(string action, string argument = "")
        {
            var script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "mariadb.sh");
            using (var process = Process.Start(new ProcessStartInfo("bash", string.Format("\"{0}\" {1} \"{2}\" {3}", script, action, Folder, argument))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            }))
            {
                var output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    throw new InvalidOperationException("mariadb.sh " + action + " failed (is Debian's mariadb-server installed?): " + output);
                }
            }
        }
    }

    [CollectionDefinition("MariaDB")]
    public class MariaDbCollection : ICollectionFixture<MariaDbServer>
    {
    }

    /// <summary>
    /// The vault stand-in (stubs/VaultServer) on a free port of 127.0.0.1, with the data of its
    /// vault-data.json.
    /// </summary>
    public sealed class Vault : IDisposable
    {
        public const string TeamVault = "5b0e6c1a-3f7d-4a61-9a0e-2f4c8d9e1a01";

        private readonly VaultServer.VaultServer server;

        public Vault(int port = 0)
        {
            Data = JObject.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "vault-data.json")));
            server = new VaultServer.VaultServer(Data);
            port = port > 0 ? port : Client.FreePort();
            server.Start(port);
            Url = "http://127.0.0.1:" + port;
        }

        public JObject Data { get; }

        public string Url { get; }

        public VaultServer.VaultServer Server => server;

        public void Dispose()
        {
            server.Stop();
        }
    }
}

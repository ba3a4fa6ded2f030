using System.IO;
using System.Linq;
using Xunit;

namespace Daldevel.Tests
{
    /// <summary>
    /// The shell/system jobs of 058.md (section 2, "Shell/system") that run here: remote power of a
    /// machine's management engine (WS-Man over HTTP digest), the update check, the folder watcher,
    /// avatars, countries, the window layout, RTF notes as text, the TCP check, the system facts and
    /// the remote-assistance library's log.
    /// </summary>
    public class SystemTests
    {
        [Fact]
        public void APowerCommandReachesTheManagementEngineWithItsPasswordOnly()
        {
            // The management engine's web port is fixed by the client (16992 without TLS).
            using (var vault = new Vault(16992))
            using (var client = new Client())
            {
                var output = client.Run(
                    "add-sqlite Local " + Path.Combine(client.Folder, "entries.db"),
                    "open Local",
                    "add RDPConfigured pc01 127.0.0.1",
                    "option AMTWebSecurityType None",
                    "amt-link pc01 admin Amt-Secret1",
                    "amt pc01 PowerToBios",
                    "amt-link pc01 admin wrong",
                    "amt pc01 Reset");

                Assert.Contains("Sending the power command PowerToBios...\nsent PowerToBios", output);
                Assert.Contains("(401) Unauthorized", output.Substring(output.IndexOf("> amt pc01 Reset")));
                var requests = vault.Server.MachineRequests;
                Assert.Equal(4, requests.Count);
                Assert.Contains("transfer/Put", requests[0]);
                Assert.Contains("<r:HTTPBootDevice InstanceID=\"Intel(r) AMT: HTTPS Boot Device\">http://schemas.intel.com/platform/1.0/amt/boot/bios/none</r:HTTPBootDevice>", requests[0]);
                Assert.Contains("boot/capabilities", requests[2]);
                Assert.Equal("<PowerState>2</PowerState>", requests[3]);
            }
        }

        [Fact]
        public void TheUpdateCheckReadsTheFeedAndTheLicenceDecidesAboutTheUpdate()
        {
            using (var vault = new Vault())
            using (var client = new Client { Arguments = "-update-feed " + vault.Url + "/update/appcast.xml" })
            {
                vault.Data["updates"] = Newtonsoft.Json.Linq.JArray.Parse("[ { 'title': 'This one', 'version': '0.0.0.0', 'url': 'http://127.0.0.1/0.zip' } ]");
                var none = client.Run("update-check");
                vault.Data["updates"] = Newtonsoft.Json.Linq.JArray.Parse("[ { 'title': 'Version 2', 'version': '2.0.0.0', 'url': 'http://127.0.0.1/2.zip' }, { 'title': 'Old', 'version': '0.0.0.0', 'url': 'http://127.0.0.1/0.zip' } ]");
                var output = client.Run(
                    "update-check",
                    "update",
                    "n",
                    "update",
                    "y",
                    "update-history",
                    "update-history");

                Assert.Contains("no update (version ", none);
                Assert.Contains("> update-check\nupdate available", output);
                Assert.Contains("Warning: An update was found but your free upgrade period is expired, do you want to update anyway? (y/n): \nupdater: newest (none)", output);
                Assert.Contains("(y/n): \nupdater: newest 2.0.0.0", output);
                Assert.Contains("recorded\n", output);
                Assert.Contains("version already recorded", output);
            }
        }

        [Fact]
        public void TheFolderWatcherReportsTheChangesOfTheFilesItsFilterTakes()
        {
            using (var client = new Client())
            {
                var folder = Path.Combine(client.Folder, "watched");
                Directory.CreateDirectory(folder);
                var output = client.Run(
                    "add-sqlite Local " + Path.Combine(client.Folder, "entries.db"),
                    "open Local",
                    "add RDPConfigured web01 web01.corp.local",
                    "watch " + Path.Combine(client.Settings, "Offline"),
                    "settings-set AllowOfflineCaching False",
                    "open Local",
                    "watch-stop",
                    "watch " + folder,
                    "export-hosts " + Path.Combine(folder, "hosts.csv"),
                    "watch-stop",
                    "watch " + folder + " .txt",
                    "export-hosts " + Path.Combine(folder, "other.csv"),
                    "export-hosts " + Path.Combine(folder, "list.txt"),
                    "watch-stop");

                Assert.Contains("> watch-stop\nDeleted ", output);
                var first = output.Substring(output.IndexOf("> watch-stop"));
                Assert.Contains("Created hosts.csv", first);
                var second = output.Substring(output.LastIndexOf("> watch-stop"));
                Assert.Contains("Created list.txt", second);
                Assert.DoesNotContain("other.csv", second);
            }
        }

        [Fact]
        public void AvatarsCountriesLayoutNotesAndPortsComeFromTheClientsHelpers()
        {
            using (var vault = new Vault())
            using (var client = new Client { Arguments = "-gravatar " + vault.Url })
            {
                File.WriteAllText(Path.Combine(client.Folder, "note.rtf"), "{\\rtf1\\ansi{\\fonttbl{\\f0 Helvetica;}}\\f0 Hello {\\b bold} w\\'e9rld\\par Second line\\par}");
                File.WriteAllText(Path.Combine(client.Folder, "broken.rtf"), "{\\rtf1 never closed");
                var output = client.Run(
                    "option DebugLevel 0",
                    "option WaykNowLogPath " + Path.Combine(client.Settings, "now.log"),
                    "wayk-log",
                    "wayk-log",
                    "gravatar alice@example.test",
                    "gravatar nobody@example.test",
                    "country de",
                    "country-code united states",
                    "country xx",
                    "layout",
                    "layout-save off 320",
                    "rtf-text " + Path.Combine(client.Folder, "note.rtf"),
                    "rtf-text " + Path.Combine(client.Folder, "broken.rtf"),
                    "tcp-check 127.0.0.1 " + new System.Uri(vault.Url).Port,
                    "tcp-check 127.0.0.1 1 2000");
                var again = client.Run("layout", "system");

                Assert.Equal("NowLog started: level 2, filter \n", File.ReadAllText(Path.Combine(client.Settings, "now.log")));
                Assert.Contains("avatar of alice@example.test: 80x80", output);
                Assert.Contains("no avatar for nobody@example.test", output);
                Assert.Contains("> country de\nGermany\n> country-code united states\nUS\n> country xx\nunknown country xx", output);
                Assert.Contains("> layout\nno layout", output);
                Assert.Contains("navigation pane off, width 320", again);
                var cpu = File.ReadAllLines("/proc/cpuinfo").First(l => l.StartsWith("model name")).Split(new[] { ':' }, 2)[1].Trim();
                Assert.Contains("CPU: " + cpu + "\nMemory: ", again);
                Assert.Contains(" GB\nModel: ", again);
                Assert.Contains("Graphics: (none)", again);
                Assert.Matches(@"System \d+\.\d+\.\d+ \(macOS \d+\.\d+\), volumes: \S.*\nSerial ports: ", again);
                Assert.Contains("Hello bold w\u00e9rld\nSecond line\n", output);
                Assert.Contains("{\\rtf1 never closed", output);
                Assert.Contains("connected to 127.0.0.1:", output);
                Assert.EndsWith("Error: Connection refused\n", output);
            }
        }
    }
}

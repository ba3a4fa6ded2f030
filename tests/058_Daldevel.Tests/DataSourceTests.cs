using System;
using System.IO;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Xunit;

namespace Daldevel.Tests
{
    /// <summary>
    /// The data sources of 058.md (section 2, "Data sources"), each from the client's typed
    /// commands.
    /// </summary>
    public class DataSourceTests
    {
        [Fact]
        public void SqliteFileStoresReadsAndSearchesEntries()
        {
            using (var client = new Client())
            {
                var file = Path.Combine(client.Folder, "entries.db");
                var added = client.Run(
                    "add-sqlite Local " + file,
                    "open Local",
                    "add RDPConfigured web01 web01.corp.local admin Secret1 Servers",
                    "add Putty db01 db01.corp.local:22 root Secret2 Linux",
                    "add VNC kiosk01 kiosk01.corp.local viewer Secret3 Kiosks",
                    "info");

                var output = client.Run(
                    "open Local",
                    "list",
                    "search name:db*",
                    "versions",
                    "settings-set AllowOfflineMode true",
                    "roaming-set Favorites Servers",
                    "roaming Favorites");

                Assert.Contains("Entries 3: sessions 3,", added);
                Assert.Contains("Local [SQLite]: 3 entries", output);
                Assert.Contains("web01 [Remote desktop] folder=Servers host=web01.corp.local user=admin", output);
                Assert.Contains("kiosk01 [VNC] folder=Kiosks", output);
                Assert.Contains("db01 [SSH shell] folder=Linux host=db01.corp.local:22 user=root\n(1)", output);
                Assert.Contains("> versions\ndata source 00000000000000", output);
                Assert.Contains("AllowOfflineMode = True", output);
                Assert.Contains("> roaming Favorites\nServers", output);
                Assert.Equal(0, client.ExitCode);
            }
        }

        [Fact]
        public void SqliteSettingsHistoryListsTheSavedSettings()
        {
            using (var client = new Client())
            {
                var dataSource = new SQLiteConnectionDataSource { Name = "Local", FileName = Path.Combine(client.Folder, "entries.db") };
                dataSource.UpgradeSchema();
                dataSource.SaveDataSourceSettings(dataSource.GetDataSourceSettings());

                var history = dataSource.GetDataSourceSettingHistories();

                Assert.NotEmpty(history);
                Assert.False(history[0].EventProcessed);
            }
        }

        [Fact]
        public void OnlineVaultSignsInWithTheApplicationPasswordAndKeepsEntries()
        {
            using (var vault = new Vault())
            using (var client = new Client { Authority = vault.Url + "/" })
            {
                var output = client.Run(
                    "add-online Cloud " + vault.Url + " " + Vault.TeamVault + " alice@example.test app-secret-1",
                    "open Cloud",
                    "list",
                    "add RDPConfigured app02 app02.example.test admin Pass9 Apps",
                    "set web01 password NewPass",
                    "delete screen01",
                    "reload",
                    "list",
                    "resolve web01",
                    "vaults",
                    "subscription",
                    "apply-license ABCD-1234");

                Assert.Contains("Cloud [Online vault]: 4 entries", output);
                Assert.Contains("screen01 [VNC] folder=Kiosks host=screen01.example.test user=viewer", output);
                Assert.Contains("> reload\nreloaded", output);
                var afterReload = output.Substring(output.IndexOf("> reload"));
                Assert.Contains("app02 [Remote desktop] folder=Apps", afterReload);
                Assert.DoesNotContain("screen01", afterReload);
                Assert.Contains("web01: user=operator domain= password=NewPass", output);
                Assert.Contains(Vault.TeamVault + " Team vault (Entries shared by the team) subscription Team\n(1)", output);
                Assert.Contains("> subscription\nTeam", output);
                Assert.Contains("Error_InvalidLicense", output);

                // The vault keeps what the client encrypted, never the password itself.
                var stored = vault.Data["vaults"][0]["entries"].ToString();
                Assert.DoesNotContain("NewPass", stored);
                Assert.DoesNotContain("Pass9", stored);
            }
        }

        [Fact]
        public void OnlineVaultRefusesAWrongApplicationPassword()
        {
            using (var vault = new Vault())
            using (var client = new Client { Authority = vault.Url + "/" })
            {
                var output = client.Run(
                    "add-online Cloud " + vault.Url + " " + Vault.TeamVault + " alice@example.test wrong-password",
                    "open Cloud",
                    "list");

                Assert.Contains("Invalid application password.", output);
                Assert.Contains("The data source Cloud was not opened.", output);
                Assert.DoesNotContain("web01", output);
            }
        }

        [Fact]
        public void EntryServerAnswersItsInfoKeepsEntriesCheckOutsAndLocks()
        {
            using (var vault = new Vault())
            using (var client = new Client())
            {
                var output = client.Run(
                    "server-info " + vault.Url,
                    "add-server Srv " + vault.Url + " alice@example.test server-secret-1",
                    "open Srv",
                    "add RDPConfigured app05 app05.example.test admin P5 Apps",
                    "checkout db01 maintenance",
                    "state db01",
                    "states",
                    "checkin db01",
                    "lock db01",
                    "state db01",
                    "unlock db01",
                    "states",
                    "delete app05",
                    "list");

                Assert.Contains("Entry server stand-in version 2.9.0, marks running sessions closed: yes", output);
                Assert.Contains("Srv [Server]: 1 entries", output);
                Assert.Contains("saved app05", output);
                Assert.Contains("checked out by alice@example.test", output);
                Assert.Contains("2d7f3e4a-1b2c-4d5e-8f90-a1b2c3d4e501 CheckOut", output);
                Assert.Contains("locked by alice@example.test", output);
                Assert.Contains("> states\n(0)", output);
                Assert.EndsWith("db01 [Remote desktop] folder=Databases host=db01.example.test user=dba\n", output.Replace("\r", string.Empty));
            }
        }

        [Fact]
        public void EntryServerRefusesAWrongPassword()
        {
            using (var vault = new Vault())
            using (var client = new Client())
            {
                var output = client.Run(
                    "add-server Srv " + vault.Url + " alice@example.test wrong",
                    "open Srv");

                Assert.Contains("Invalid user name or password, please verify your credentials.", output);
                Assert.Contains("The data source Srv was not opened.", output);
            }
        }

        [Fact]
        public void EntryServerRefusesACheckOutAndLockHeldByAnotherUser()
        {
            using (var vault = new Vault())
            using (var alice = new Client())
            using (var bob = new Client())
            {
                alice.Run("add-server Srv " + vault.Url + " alice@example.test server-secret-1", "open Srv", "checkout db01 maintenance", "lock db01");
                var output = bob.Run(
                    "add-server Srv " + vault.Url + " bob@example.test server-secret-2",
                    "open Srv",
                    "checkout db01 mine",
                    "lock db01");

                Assert.Contains("> checkout db01 mine\nnot checked out", output);
                Assert.Contains("> lock db01\nnot locked", output);
            }
        }

        [Fact]
        public void AServerThatCannotBeReachedIsReportedByTheErrorHandler()
        {
            using (var client = new Client())
            {
                var output = client.Run(
                    "add-server Srv http://127.0.0.1:" + Client.FreePort() + " alice@example.test server-secret-1",
                    "open Srv");

                Assert.Contains("Error: ", output);
                Assert.Contains("The data source Srv was not opened.", output);
                Assert.DoesNotContain("Exception", output);
            }
        }

        [Fact]
        public void DataSourcesAreExportedAndImported()
        {
            using (var first = new Client())
            using (var second = new Client())
            {
                var file = Path.Combine(first.Folder, "datasources.xml");
                first.Run(
                    "add-sqlite Local " + Path.Combine(first.Folder, "entries.db"),
                    "open Local",
                    "add RDPConfigured web01 web01.corp.local admin Secret1 Servers",
                    "add-server Srv http://127.0.0.1:1 alice@example.test server-secret-1",
                    "export-datasources " + file);

                var output = second.Run(
                    "import-datasources " + file,
                    "datasources",
                    "open Local",
                    "list");

                Assert.Contains("<SQLiteConnectionDataSource>", File.ReadAllText(file));
                Assert.DoesNotContain("server-secret-1", File.ReadAllText(file));
                Assert.Contains("Local [SQLite]", output);
                Assert.Contains("Srv [Server]", output);
                Assert.Contains("web01 [Remote desktop] folder=Servers", output);
            }
        }
    }

    /// <summary>
    /// The MySQL/MariaDB data source and the database logs on a MariaDB server of the tests' own.
    /// </summary>
    [Collection("MariaDB")]
    public class MariaDbTests
    {
        private readonly MariaDbServer server;

        public MariaDbTests(MariaDbServer server)
        {
            this.server = server;
        }

        [Fact]
        public void MariaDbStoresReadsAndSearchesEntries()
        {
            using (var client = new Client())
            {
                var output = client.Run(
                    Add("Team", "secret"),
                    "open Team",
                    "ping",
                    "databases",
                    "add RDPConfigured app01 app01.corp.local admin Pass1 Apps",
                    "add VNC kiosk01 kiosk01.corp.local:5901 viewer Pass2 Kiosks",
                    "add Putty jump01 jump01.corp.local root Pass3 Linux",
                    "reload",
                    "list",
                    "search name:app*",
                    "settings-set AllowConnectionLogs true",
                    "roaming-set Favorites Apps",
                    "roaming Favorites");

                Assert.Contains("Database of Team ready.", output);
                Assert.Contains("> ping\nonline", output);
                Assert.Contains("\nrdm_", output);
                Assert.Contains("kiosk01 [VNC] folder=Kiosks host=kiosk01.corp.local:5901 user=viewer", output);
                Assert.Contains("jump01 [SSH shell] folder=Linux", output);
                Assert.Contains("app01 [Remote desktop] folder=Apps host=app01.corp.local user=admin\n(1)", output);
                Assert.Contains("AllowConnectionLogs = True", output);
                Assert.Contains("> roaming Favorites\nApps", output);
            }
        }

        [Fact]
        public void MariaDbRefusesAWrongPassword()
        {
            using (var client = new Client())
            {
                var output = client.Run(Add("Team", "wrong"), "open Team", "list");

                Assert.Contains("Access denied for user 'rdm'", output);
                Assert.Contains("The data source Team was not opened.", output);
            }
        }

        [Fact]
        public void MariaDbKeepsLogsHistoryServerLogsAndRecordings()
        {
            using (var client = new Client())
            {
                var recording = Path.Combine(client.Folder, "session.rfi");
                File.WriteAllText(recording, "<SessionRecordingInfo><Attributes>" +
                    "<Attribute><Name>FileName</Name><Value>logs01-session.webm</Value></Attribute>" +
                    "<Attribute><Name>SessionID</Name><Value>6a1f0b8e-0c61-4b59-9b7e-2f1d3c4b5a01</Value></Attribute>" +
                    "<Attribute><Name>Data</Name><Value>AAECAwQF</Value></Attribute>" +
                    "</Attributes><Host>logs01.corp.local</Host></SessionRecordingInfo>");
                var output = client.Run(
                    Add("Logs", "secret"),
                    "open Logs",
                    "add RDPConfigured logs01 logs01.corp.local admin Pass1 Apps",
                    "set logs01 password Pass1b",
                    "connect logs01",
                    "close logs01",
                    "log logs01",
                    "history logs01",
                    "history-data logs01 1",
                    "server-log Maintenance \"backup finished\"",
                    "server-logs",
                    "save-recording " + recording,
                    "recordings",
                    "backup-logs 2099-01-01 " + Path.Combine(client.Folder, "logs.xml"),
                    "delete-logs 2099-01-01",
                    "log logs01");

                Assert.Contains("opened: Remote desktop admin@logs01.corp.local", output);
                Assert.Contains("Password changed --- (logs01)", output);
                Assert.Contains("<HostPassword>Pass1</HostPassword>", output);
                Assert.Contains("Maintenance backup finished", output);
                Assert.Contains("logs01-session.webm 6a1f0b8e-0c61-4b59-9b7e-2f1d3c4b5a01", output);
                Assert.Contains("Password changed", File.ReadAllText(Path.Combine(client.Folder, "logs.xml")));
                Assert.All(File.ReadAllLines(Path.Combine(client.Folder, "logs.xml")).Where(l => l.Contains("<LoggedUserName>")), l => Assert.Contains("<LoggedUserName>rdm</LoggedUserName>", l));
                Assert.EndsWith("(0)\n(0)\n", output.Replace("\r", string.Empty));
            }
        }

        [Fact]
        public void MariaDbRemoveDuplicateFoldersRunsTheGivenStatements()
        {
            using (var client = new Client())
            {
                var output = client.Run(Add("Folders", "secret"), "open Folders", "remove-duplicate-folders");

                // The given statements read tables that no schema of the client creates.
                Assert.Contains("> remove-duplicate-folders\nError: Table '", output);
                Assert.Contains(".tmp_un' doesn't exist", output);
            }
        }

        [Fact]
        public void NoAdvancedDataSourceOpensOnceTheTrialHasEnded()
        {
            using (var client = new Client())
            {
                client.Run(Add("Team", "secret"));
                var options = Path.Combine(client.Settings, "Options.xml");
                var text = File.ReadAllText(options);
                var start = text.IndexOf("<CreationDate>", StringComparison.Ordinal) + "<CreationDate>".Length;
                var end = text.IndexOf("</CreationDate>", StringComparison.Ordinal);
                File.WriteAllText(options, text.Substring(0, start) + DateTime.Today.AddDays(-31).ToString("yyyy-MM-dd") + "T00:00:00" + text.Substring(end));

                var output = client.Run("open Team", "list");

                Assert.Contains("The data source Team can't be loaded with an expired trial.", output);
                Assert.NotEqual(0, client.ExitCode);
            }
        }

        private string Add(string name, string password)
        {
            return string.Format("add-mariadb {0} 127.0.0.1 {1} {2} rdm {3}", name, server.Port, server.NewDatabase(), password);
        }
    }
}

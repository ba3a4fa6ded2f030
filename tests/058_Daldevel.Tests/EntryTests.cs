using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Daldevel.Tests
{
    /// <summary>
    /// The entry jobs of 058.md (section 2, "Entries"), each from the client's typed commands on
    /// entries the test makes.
    /// </summary>
    public class EntryTests
    {
        [Fact]
        public void EntriesComeFromTheOfflineCopyWhenOffline()
        {
            using (var client = new Client())
            {
                var output = client.Run(
                    "add-sqlite Local " + Path.Combine(client.Folder, "entries.db"),
                    "open Local",
                    "add RDPConfigured web01 web01.corp.local admin Secret1 Servers",
                    "add Putty db01 db01.corp.local root Secret2 Linux",
                    "delete web01",
                    "offline",
                    "list",
                    "info");

                Assert.Contains("1 entries from the offline copy", output);
                var offline = output.Substring(output.IndexOf("> offline"));
                Assert.Contains("db01 [SSH shell] folder=Linux", offline);
                Assert.DoesNotContain("web01 [", offline);
                Assert.Contains("offline True", offline);
            }
        }

        [Fact]
        public void StatusAndCheckOutDecideWhetherAnEntryOpens()
        {
            using (var client = new Client())
            {
                var output = client.Run(
                    "add-sqlite Local " + Path.Combine(client.Folder, "entries.db"),
                    "open Local",
                    "add Putty db01 db01.corp.local:22 root Secret2 Linux",
                    "add RDPConfigured web01 web01.corp.local admin Secret1 Servers",
                    "set db01 checkout Required",
                    "connect db01",
                    "checkout db01 maintenance window",
                    "state db01",
                    "connect db01",
                    "close db01",
                    "checkin db01",
                    "set web01 status Disabled",
                    string.Empty,
                    "connect web01",
                    "lock web01",
                    "state web01",
                    "unlock web01",
                    "states");

                Assert.Contains("> connect db01\nWarning: The session db01 requires a check out.\nnot opened", output);
                Assert.Contains("(maintenance window) until checked in", output);
                Assert.Contains("opened: SSH shell root@db01.corp.local:22", output);
                Assert.Contains("> checkin db01\nchecked in", output);
                Assert.Contains("> connect web01\nWarning: This entry is disabled.\nnot opened", output);
                Assert.Contains("> lock web01\nlocked", output);
                Assert.Contains("> states\n(0)", output);
            }
        }

        [Fact]
        public void ConnectionStringEntriesAreReadAndChanged()
        {
            using (var client = new Client())
            {
                var output = client.Run(
                    "add-sqlite Local " + Path.Combine(client.Folder, "entries.db"),
                    "open Local",
                    "add CredentialEntryDependant sqlcred",
                    "set sqlcred credential-type CredentialSqlServer",
                    "connstr-set sqlcred text \"Data Source=sql01;Initial Catalog=rdm;User Id=sa;Password=old\"",
                    "connstr-set sqlcred user operator",
                    "connstr sqlcred",
                    "add CredentialEntryDependant sqlnew",
                    "set sqlnew credential-type CredentialSqlServer",
                    "connstr-set sqlnew host sql02");

                Assert.Contains("Data Source=sql01;Initial Catalog=rdm;User ID=operator;Password=old", output);
                Assert.Contains("host=sql01 user=operator provider=.NET Framework Data Provider for SQL Server", output);
                Assert.EndsWith("connstr-set sqlnew host sql02\nData Source=sql02\n", output);
            }
        }

        [Fact]
        public void AnUpgradedVpnEntryKeepsItsVariables()
        {
            using (var client = new Client())
            {
                File.WriteAllText(Path.Combine(client.Folder, "in.rdm"), "<?xml version=\"1.0\"?><ArrayOfConnection><Connection><Name>vpn01</Name><ConnectionType>VPN</ConnectionType><Host>gw.example.test</Host><VPN><AddOn><Properties>&lt;OpenVPNConfiguration&gt;&lt;AuthUserPass&gt;true&lt;/AuthUserPass&gt;&lt;AuthStoreCredentials&gt;true&lt;/AuthStoreCredentials&gt;&lt;TwoFactorAuthenticatorType&gt;ETS_PacketiX_OTP&lt;/TwoFactorAuthenticatorType&gt;&lt;Name&gt;$HOST$&lt;/Name&gt;&lt;/OpenVPNConfiguration&gt;</Properties></AddOn></VPN></Connection></ArrayOfConnection>");
                var output = client.Run(
                    "add-sqlite Local " + Path.Combine(client.Folder, "entries.db"),
                    "open Local",
                    "import-rdm " + Path.Combine(client.Folder, "in.rdm"),
                    "reload",
                    "show vpn01");

                Assert.Contains("&lt;TwoFactorAuthenticatorType&gt;NoTwoFactorAuthenticator&lt;", output);
                Assert.Contains("&lt;Name&gt;$HOST$&lt;/Name&gt;", output);
            }
        }

        [Fact]
        public void QuickConnectTemplatesAndSecretsOfEntries()
        {
            using (var client = new Client())
            {
                var output = client.Run(
                    "add-sqlite Local " + Path.Combine(client.Folder, "entries.db"),
                    "open Local",
                    "add RDPConfigured web01 web01.corp.local admin Secret1 Servers",
                    "add Putty db01 db01.corp.local:22 root Secret2 Linux",
                    "add Credential domain-admin \"\" CORP\\admin AdminPass",
                    "set web01 credential domain-admin",
                    "resolve web01",
                    "quick 10.0.0.5 \"SSH2 Shell\"",
                    "template-add db01 linux-template",
                    "templates",
                    "template-new linux-template db02 db02.corp.local",
                    "list");

                Assert.Contains("web01: user=CORP\\admin domain= password=AdminPass", output);
                Assert.Contains("Opening prefix-10.0.0.5: SSH shell @10.0.0.5", output);
                Assert.Contains("linux-template [SSH shell] folder=Linux", output);
                Assert.Contains("db02 [SSH shell] folder=Linux host=db02.corp.local:22 user=root", output);
            }
        }

        [Fact]
        public void StoredEntriesAreUpgradedWhenLoaded()
        {
            using (var vault = new Vault())
            using (var client = new Client { Authority = vault.Url + "/" })
            {
                var output = client.Run(
                    "add-online Cloud " + vault.Url + " " + Vault.TeamVault + " alice@example.test app-secret-1",
                    "open Cloud",
                    "show portal",
                    "show note01");

                // The old one-time-password fields of the web entry moved to its OTP settings, and
                // the note with RTF text is an RTF note now; both went back to the vault.
                Assert.Contains("<OTP><SourceMode>USE_GENERATOR</SourceMode><CombineMode>PasteOTPOnCurrentPassword</CombineMode><Key>JBSWY3DPEHPK3PXP</Key></OTP>", output);
                Assert.Contains("<SecureNoteType>Rtf</SecureNoteType>", output);
                var stored = vault.Data["vaults"][0]["entries"].Cast<JObject>().ToDictionary(e => (string)e["MetaData"]["Name"], e => (string)e["Data"]);
                Assert.StartsWith("RDMSP1:", stored["portal"]);
                Assert.StartsWith("RDMSP1:", stored["note01"]);
                Assert.StartsWith("<Connection>", stored["web01"]);
            }
        }
    }
}

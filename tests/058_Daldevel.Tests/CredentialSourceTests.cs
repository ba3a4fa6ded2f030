using System;
using System.IO;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Daldevel.Tests
{
    /// <summary>
    /// The remaining external credential sources of 058.md (section 2, "Security/credentials"):
    /// the other password service's vaults and a password hub signed in with the cloud account,
    /// each against its stand-in on 127.0.0.1.
    /// </summary>
    public class CredentialSourceTests
    {
        [Fact]
        public void ACredentialEntryTakesAnItemOfTheAccountsVault()
        {
            using (var vault = new Vault())
            using (var client = new Client())
            {
                var output = client.Run(
                    "add-sqlite Local " + Path.Combine(client.Folder, "entries.db"),
                    "open Local",
                    "add Credential switch",
                    "onepassword-link switch " + vault.Url + " dave@example.test One-Master-7 A3-KEY-0042 Private i11",
                    "onepassword-vaults switch",
                    "onepassword switch",
                    "add SSHShell sw01 switch01.corp.local",
                    "set sw01 credential switch",
                    "resolve sw01",
                    "onepassword-link switch " + vault.Url + " dave@example.test One-Master-7 WRONG-KEY Private i11",
                    "onepassword switch");

                Assert.Contains("v1 Private (1 items)\nv2 Shared (1 items)\n(2)", output);
                Assert.Contains("switch01: admin / Switch-Secret (https://switch01.corp.local)", output);
                Assert.Contains("sw01: user=admin domain= password=Switch-Secret", output);
                Assert.EndsWith("Error: Invalid username, password or account key\nno item\n", output);
            }
        }

        [Fact]
        public void ACredentialEntryTakesAHubEntryWithTheMasterKeyOnly()
        {
            const string VaultID = "5f1c2a0e-7b1d-4c7a-9a35-0d6f3c1e2b01";
            const string EntryID = "a3e9b7c2-1f4d-4e8a-b6c0-2d7f9e1a3b11";
            var hubData = JObject.Parse("{ 'vaults': [ { 'id': '" + VaultID + "', 'name': 'Servers', 'description': '', 'entries': [ { 'id': '" + EntryID + "', 'name': 'Web 1', 'host': 'web1.example.lan', 'username': 'admin', 'password': 'Summer,2024!' } ] } ] }");
            var hub = new HubServer.HubServer(hubData, "hub-master-key", "1.5.0", "unused-token", "unused-refresh");
            using (var vault = new Vault())
            using (var client = new Client())
            {
                hub.AcceptsToken = vault.Server.IsAccessToken;
                var port = Client.FreePort();
                hub.Start(port);
                var hubUrl = "http://127.0.0.1:" + port;
                ((JObject)vault.Data["users"][0])["hubs"] = new JArray(new JObject { ["url"] = hubUrl, ["name"] = "Main hub" });
                client.Authority = vault.Url + "/";
                try
                {
                    var output = client.Run(
                        "add-sqlite Local " + Path.Combine(client.Folder, "entries.db"),
                        "open Local",
                        "add Credential web1",
                        "hub-link web1 " + hubUrl + " hub-master-key " + vault.Url + " alice@example.test app-secret-1 " + VaultID + " " + EntryID,
                        "hub-servers web1",
                        "hub-vaults web1",
                        "hub web1",
                        "add SSHShell web1-ssh web1.example.lan",
                        "set web1-ssh credential web1",
                        "resolve web1-ssh",
                        "add Credential other",
                        "hub-link other " + hubUrl + " wrong-key " + vault.Url + " alice@example.test app-secret-1 " + VaultID + " " + EntryID,
                        "hub other",
                        "add Credential nobody",
                        "hub-link nobody " + hubUrl + " hub-master-key " + vault.Url + " alice@example.test wrong-app-password",
                        "hub nobody");

                    Assert.Contains("Main hub " + hubUrl + "\n(1)", output);
                    Assert.Contains(VaultID + " Servers\n  " + EntryID + " Web 1 web1.example.lan\n(1)", output);
                    Assert.Contains("Web 1: admin / Summer,2024! (web1.example.lan)", output);
                    Assert.Contains("web1-ssh: user=admin domain= password=Summer,2024!", output);
                    Assert.Contains("> hub other\nError: Access denied, make sure your host and master key are valid.\nno hub entry", output);
                    Assert.Contains("> hub nobody\nError: Invalid user name or password, please verify your credentials.\nError: Failed to connect to the cloud account.\nno hub entry", output);
                }
                finally
                {
                    hub.Stop();
                }
            }
        }
    }
}

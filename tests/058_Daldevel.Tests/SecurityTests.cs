using System.Diagnostics;
using System.IO;
using System.Linq;
using OtpNet;
using Xunit;

namespace Daldevel.Tests
{
    /// <summary>
    /// The terminal/keyboard and security jobs of 058.md (section 2) that run from the client's
    /// typed commands: the key agent, the application lock and the data source's second factor.
    /// </summary>
    public class SecurityTests
    {
        [Fact]
        public void KeyAgentAddsChecksAndRemovesKeys()
        {
            using (var client = new Client())
            {
                var plain = Key(client.Folder, "plain", string.Empty);
                var encrypted = Key(client.Folder, "enc", "keypass");
                File.WriteAllText(Path.Combine(client.Folder, "bad"), "not a key");
                var output = client.Run(
                    "agent-start",
                    "agent-add " + plain,
                    "agent-add " + plain,
                    "agent-add " + encrypted + " wrong",
                    "agent-add " + encrypted + " keypass",
                    "agent-add " + Path.Combine(client.Folder, "bad"),
                    "agent-keys",
                    "agent-remove enc",
                    "agent-stop",
                    "agent-start",
                    "agent-keys");

                Assert.Contains("> agent-add " + plain + "\n> agent-add " + plain + "\nThe private key is already added to the key agent.", output);
                Assert.Contains("enc wrong\nThe entered password is invalid.", output);
                Assert.Contains("The private key format is not supported by the key agent.", output);
                Assert.Contains("enc ssh-ed25519", output);
                Assert.Contains("(2)", output);
                var restarted = output.Substring(output.LastIndexOf("> agent-keys"));
                Assert.Contains("plain ssh-rsa", restarted.Replace("rsa-sha2-512", "ssh-rsa"));
                Assert.Contains("(1)", restarted);
            }
        }

        [Fact]
        public void AWrongPassphraseOfAPemKeyIsRefusedAndTheKeyStaysSaved()
        {
            using (var client = new Client())
            {
                var pem = Key(client.Folder, "pem", "pempass", "-t rsa -b 2048 -m PEM");
                var output = client.Run("agent-start", "agent-add " + pem + " pempass", "agent-add " + pem + " wrong", "agent-stop", "agent-start", "pempass", "agent-keys");

                Assert.Contains("> agent-add " + pem + " wrong\nThe entered password is invalid.", output);
                Assert.EndsWith("(1)\n", output);
            }
        }

        [Fact]
        public void TheLockOpensWithTheApplicationPasswordOnly()
        {
            using (var client = new Client())
            {
                var output = client.Run(
                    "app-lock-set S3cret!",
                    "app-lock",
                    "app-unlock wrong",
                    "app-unlock S3cret!",
                    "app-lock-2fa JBSWY3DPEHPK3PXP",
                    "app-lock",
                    "app-unlock S3cret!",
                    new Totp(Base32Encoding.ToBytes("JBSWY3DPEHPK3PXP")).ComputeTotp());

                Assert.Contains("> app-lock\nThe application is locked.\nlocked", output);
                Assert.Contains("> app-unlock wrong\nstill locked", output);
                Assert.Contains("> app-unlock S3cret!\nunlocked", output);
                Assert.EndsWith("Authenticator code of Remote Desktop Manager: \nunlocked\n", output);
            }
        }

        [Fact]
        public void TheDataSourceAsksForItsAuthenticatorCode()
        {
            using (var client = new Client())
            {
                var output = client.Run(
                    "add-sqlite Local " + Path.Combine(client.Folder, "entries.db"),
                    "open Local",
                    "2fa-set GoogleAuthenticator JBSWY3DPEHPK3PXP",
                    "2fa",
                    "000000",
                    "2fa",
                    new Totp(Base32Encoding.ToBytes("JBSWY3DPEHPK3PXP")).ComputeTotp(),
                    "2fa-set Yubikey cccccbtest",
                    "2fa");

                Assert.Contains("Error: Invalid authenticator code.\nsecond factor refused", output);
                Assert.Contains("Authenticator code of Local: \nsecond factor accepted", output);
                Assert.EndsWith("The two-factor authentication Yubikey is not available in this client.\nsecond factor refused\n", output);
                Assert.Equal(2, client.ExitCode);
            }
        }

        [Fact]
        public void TheCloudIdTokenIsCheckedAfterSignIn()
        {
            using (var vault = new Vault())
            using (var client = new Client { Authority = vault.Url + "/" })
            {
                var output = client.Run(
                    "id-token alice@example.test app-secret-1",
                    "id-token alice@example.test wrong",
                    "id-token bob@example.test app-secret-2");

                Assert.Contains("ID token valid (RS256): subject alice@example.test", output);
                Assert.Contains("> id-token alice@example.test wrong\nsign-in refused: invalid_grant", output);
                Assert.Contains("> id-token bob@example.test app-secret-2\nID token not valid", output);
            }
        }

        [Fact]
        public void KeychainItemsAreStoredAndEncryptedForThisMachine()
        {
            using (var client = new Client())
            {
                var output = client.Run(
                    "keychain-save rdm alice hello world",
                    "keychain-load rdm alice",
                    "keychain-load rdm bob",
                    "keychain-save-secret rdm secret TopSecret salt1",
                    "keychain-load-secret rdm secret",
                    "keychain-load-secret rdm secret other-machine");

                Assert.Contains("> keychain-load rdm alice\nhello world", output);
                Assert.Contains("> keychain-load rdm bob\n(none)", output);
                Assert.Contains("> keychain-load-secret rdm secret\nTopSecret", output);
                Assert.Contains("> keychain-load-secret rdm secret other-machine\n(none)", output);
                Assert.DoesNotContain("TopSecret", string.Concat(Directory.GetFiles(client.Keychain).Select(File.ReadAllText)));
            }
        }

        [Fact]
        public void APasswordManagerAccountGivesTheEntrysPasswordForAValidTokenOnly()
        {
            const string token = "5E1A9C3D-7B24-4F0E-9D61-2A8B3C4D5E6F";
            using (var vault = new Vault())
            using (var client = new Client())
            {
                var output = client.Run(
                    "pmpro-resources " + vault.Url + " " + token,
                    "pmpro-accounts " + vault.Url + " 301 " + token,
                    "add-sqlite Local " + Path.Combine(client.Folder, "entries.db"),
                    "open Local",
                    "add Credential db01-sa",
                    "pmpro-link db01-sa " + vault.Url + " " + token + " 301 3011",
                    "pmpro-password db01-sa",
                    "add RDPConfigured db01 db01.corp.local",
                    "set db01 credential db01-sa",
                    "resolve db01",
                    "pmpro-link db01-sa " + vault.Url + " stale-token 301 3011",
                    "pmpro-password db01-sa");

                Assert.Contains("301 db01 (Finance database)\n302 web01\n(2)", output);
                Assert.Contains("3011 sa\n3012 report\n(2)", output);
                Assert.Contains("db01 (Finance database) / sa: Db-Owner-Secret", output);
                Assert.Contains("db01: user=sa domain= password=Db-Owner-Secret", output);
                Assert.EndsWith("Error: Invalid authentication token.\nno password from the password manager\n", output);
            }
        }

        [Fact]
        public void ACredentialEntryTakesItsAccountFromThePasswordManagerVault()
        {
            using (var vault = new Vault())
            using (var client = new Client { PasswordService = vault.Url })
            {
                var output = client.Run(
                    "add-sqlite Local " + Path.Combine(client.Folder, "entries.db"),
                    "open Local",
                    "add Credential router",
                    "lastpass-link router carol@example.test Master-Secret-9 4401",
                    "lastpass-accounts router",
                    "lastpass router",
                    "add RDPConfigured gw01 gw01.corp.local",
                    "set gw01 credential router",
                    "resolve gw01",
                    "lastpass-link router carol@example.test wrong",
                    "lastpass router");

                Assert.Contains("4401 router01 (netadmin)\n4402 mail (carol)\n(2)", output);
                Assert.Contains("router01: netadmin / Router-Secret (https://router01.corp.local)", output);
                Assert.Contains("gw01: user=netadmin domain= password=Router-Secret", output);
                Assert.EndsWith("Error: Invalid username or password\nthe vault of router is not open\nno account\n", output);
            }
        }

        private static string Key(string folder, string name, string passphrase, string type = null)
        {
            var path = Path.Combine(folder, name);
            type = type ?? (passphrase.Length == 0 ? "-t rsa -b 2048 -m PEM" : "-t ed25519");
            using (var process = Process.Start(new ProcessStartInfo("ssh-keygen", string.Format("-q {0} -N \"{1}\" -f \"{2}\"", type, passphrase, path)) { UseShellExecute = false }))
            {
                process.WaitForExit();
            }

            return path;
        }
    }
}

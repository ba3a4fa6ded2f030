using System.IO;
using Xunit;

namespace Daldevel.Tests
{
    /// <summary>
    /// The VPN configuration job of 058.md (section 2, "Import/export"): a configuration file with
    /// the files it names becomes an entry's VPN settings, and is written back out.
    /// </summary>
    public class VpnTests
    {
        [Fact]
        public void AVpnConfigurationIsImportedIntoAnEntryAndExportedWithItsFiles()
        {
            using (var client = new Client())
            {
                File.WriteAllText(Path.Combine(client.Folder, "ca.crt"), "CA\n");
                File.WriteAllText(Path.Combine(client.Folder, "ta.key"), "TA\n");
                File.WriteAllText(Path.Combine(client.Folder, "office.ovpn"), "client\ndev tun\nproto udp\nremote vpn1.example.test 1194\nremote vpn2.example.test 443\nnobind\nca ca.crt\ntls-auth \"ta.key\" 1\n# note\nroute-method exe\n");
                File.WriteAllText(Path.Combine(client.Folder, "broken.ovpn"), "remote vpn3.example.test\nca missing.crt\n");
                File.WriteAllText(Path.Combine(client.Folder, "home.ovpn"), "remote vpn4.example.test\ntls-auth ta.key\n");
                var output = client.Run(
                    "add-sqlite Local " + Path.Combine(client.Folder, "entries.db"),
                    "open Local",
                    "add VPN office",
                    "vpn-import office " + Path.Combine(client.Folder, "office.ovpn"),
                    "reload",
                    "vpn-export office " + Path.Combine(client.Folder, "out"),
                    "vpn-import office " + Path.Combine(client.Folder, "broken.ovpn"),
                    "add VPN home",
                    "vpn-import home " + Path.Combine(client.Folder, "home.ovpn"),
                    "vpn-export home " + Path.Combine(client.Folder, "home"));

                Assert.Contains("saved office: VPN vpn1.example.test, 2 remotes", output);
                Assert.Contains("Error: Import failed, please report this error to us.", output);
                var exported = File.ReadAllText(Path.Combine(client.Folder, "out", "configFile.ovpn"));
                Assert.Contains("remote vpn2.example.test 443\nproto udp\n", exported);
                Assert.Contains("tls-auth \"ta.key\" 1\n", exported);
                Assert.Contains("ca \"ca.crt\"\nroute-method exe\n", exported);
                Assert.DoesNotContain("# note", exported);
                Assert.Equal("CA\n", File.ReadAllText(Path.Combine(client.Folder, "out", "ca.crt")));
                Assert.Contains("tls-auth \"ta.key\"\n", File.ReadAllText(Path.Combine(client.Folder, "home", "configFile.ovpn")));
            }
        }
    }
}

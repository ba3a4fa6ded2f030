using System.Diagnostics;
using System.IO;
using Xunit;

namespace Daldevel.Tests
{
    /// <summary>
    /// The VPN add-ons of 058.md (section 2, "Add-ons"): each opens and closes its VPN program
    /// through AppleScript; the programs here are the small scripts of vpn/.
    /// </summary>
    public class AddOnTests
    {
        [Fact]
        public void VpnAddOnsOpenAndCloseTheirProgramsConnections()
        {
            using (var client = new Client())
            {
                client.Applications = Path.Combine(client.Folder, "apps");
                Directory.CreateDirectory(client.Applications);
                foreach (var program in new[] { "Viscosity", "Tunnelblick" })
                {
                    File.Copy(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "vpn", program), Path.Combine(client.Applications, program));
                    Process.Start("chmod", "+x \"" + Path.Combine(client.Applications, program) + "\"").WaitForExit();
                }

                File.WriteAllText(Path.Combine(client.Applications, "Viscosity.connections"), "office\n");
                File.WriteAllText(Path.Combine(client.Applications, "Tunnelblick.connections"), "home-office\n");
                var output = client.Run(
                    "add-sqlite Local " + Path.Combine(client.Folder, "entries.db"),
                    "open Local",
                    "add VPN office",
                    "vpn-set office Viscosity connection office",
                    "vpn-open office Viscosity",
                    "vpn-close office Viscosity office",
                    "add VPN cisco",
                    "vpn-set cisco Cisco host vpn.example.test",
                    "vpn-open cisco Cisco",
                    "vpn-open cisco TheGreenBow",
                    "vpn-close cisco Other",
                    "tunnelblick-connect home",
                    "tunnelblick-disconnect home",
                    "tunnelblick-connect work");

                Assert.Contains("VPN office opened: True", output);
                Assert.Contains("> vpn-close office Viscosity office\nVPN closed", output);
                Assert.Contains("saved cisco: Cisco AnyConnect Secure Mobility Client vpn.example.test", output);
                Assert.Contains("Error: Unable to find the Cisco AnyConnect Secure Mobility Client application, make sure it's installed.\nVPN not opened", output);
                Assert.Contains("> vpn-open cisco TheGreenBow\nVPN not opened", output);
                Assert.Contains("> vpn-close cisco Other\nError: Unknown VPN add-on: Other", output);
                Assert.Contains("> tunnelblick-connect home\nconnected home\n> tunnelblick-disconnect home\ndisconnected home", output);
                Assert.Contains("Error: Could not connect to the VPN configuration work. (Can't get configuration work)\nnot connected", output);
                Assert.Equal("connect office\ndisconnect office\nget home\ndisconnect home\n", File.ReadAllText(Path.Combine(client.Applications, "vpn.log")));
            }
        }

        [Fact]
        public void SessionAddOnsStartTheirProgramsWithTheEntrysSettings()
        {
            using (var client = new Client())
            {
                client.Applications = Path.Combine(client.Folder, "apps");
                client.Programs = Path.Combine(client.Folder, "bin");
                var terminal = Path.Combine(client.Applications, "SecureCRT", "Contents", "MacOS");
                var sessions = Path.Combine(client.Folder, "shared", "Sessions");
                foreach (var program in new[] { Path.Combine(terminal, "SecureCRT"), Path.Combine(client.Programs, "open") })
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(program));
                    File.Copy(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "vpn", "Logger"), program);
                    Process.Start("chmod", "+x \"" + program + "\"").WaitForExit();
                }

                Directory.CreateDirectory(sessions);
                File.WriteAllText(Path.Combine(sessions, "lab.ini"), "S:\"Protocol Name\"=SSH2\nS:\"Hostname\"=lab.example.test\n");
                var output = client.Run(
                    "add-sqlite Local " + Path.Combine(client.Folder, "entries.db"),
                    "open Local",
                    "add RDPConfigured crt",
                    "addon-set crt SecureCRT settings <SecureCRTConfiguration><SessionName>lab</SessionName><SharedSessionsDirectory>" + Path.GetDirectoryName(sessions) + "/</SharedSessionsDirectory></SecureCRTConfiguration>",
                    "addon-set crt SecureCRT user alice",
                    "addon-connect crt",
                    "add RDPConfigured help",
                    "addon-set help simplehelp_addon settings <SimpleHelpConfiguration><TechnicianLink>http://127.0.0.1/tech</TechnicianLink></SimpleHelpConfiguration>",
                    "addon-set help simplehelp_addon password a&b=c",
                    "addon-connect help");

                Assert.Contains("saved crt: SecureCRT lab.example.test", output);
                Assert.Contains("> addon-connect help\nsimplehelp_addon: exit 0", output);
                Assert.Equal("open http://127.0.0.1/tech/start.html?username=&password=a%26b%3dc\n", File.ReadAllText(Path.Combine(client.Programs, "programs.log")));
                System.Threading.Thread.Sleep(500);
                Assert.Equal("SecureCRT /connect /D " + Path.GetDirectoryName(sessions) + " /S lab /u alice\n", File.ReadAllText(Path.Combine(terminal, "programs.log")));
            }
        }
    }
}

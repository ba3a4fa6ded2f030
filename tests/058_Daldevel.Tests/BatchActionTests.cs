using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Xunit;

namespace Daldevel.Tests
{
    /// <summary>
    /// The batch actions of 058.md (section 2, "Entries"): each runs from `batch` on the entries
    /// made here: convert terminal entry kinds back and forth, detect MAC addresses, run a custom
    /// script per entry.
    /// </summary>
    public class BatchActionTests
    {
        [Fact]
        public void BatchActionsConvertEntriesDetectAddressesAndRunScripts()
        {
            var own = NetworkInterface.GetAllNetworkInterfaces().Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback && n.GetPhysicalAddress().GetAddressBytes().Any(b => b != 0))
                .SelectMany(n => n.GetIPProperties().UnicastAddresses.Select(u => new { u.Address, Mac = string.Join("-", n.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("X2"))) }))
                .First(a => a.Address.AddressFamily == AddressFamily.InterNetwork);
            using (var client = new Client())
            {
                client.Applications = Path.Combine(client.Folder, "apps");
                Directory.CreateDirectory(client.Applications);
                File.Copy(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "vpn", "Notes"), Path.Combine(client.Applications, "Notes"));
                Process.Start("chmod", "+x \"" + Path.Combine(client.Applications, "Notes") + "\"").WaitForExit();
                var output = client.Run(
                    "add-sqlite Local " + Path.Combine(client.Folder, "entries.db"),
                    "open Local",
                    "add SSHShell ssh01 10.1.2.3:2222 root pw",
                    "add Putty putty01 10.1.2.4 admin pw2",
                    "add RDPConfigured me " + own.Address,
                    "add RDPConfigured lo 127.0.0.1",
                    "batch DetectMacAddress me lo",
                    "batch ConvertSshToITerm",
                    "batch ConvertDaldevelTerminalToPuttyRebex",
                    "Telnet",
                    "batch ConvertITermToSsh",
                    "",
                    "batch CustomAppleScript me",
                    "tell application \"Notes\" to log connectionId",
                    "",
                    "show me",
                    "show ssh01",
                    "list");

                Assert.Contains("Detect MAC addresses: 2 entries\nme: Success\nlo: Failed The MAC address could not be detected.", output);
                Assert.Contains("<MAC>" + own.Mac + "</MAC>", output);
                Assert.Contains("Convert SSH to external terminal: 1 entries\nputty01: Success", output);
                Assert.Contains("Convert terminal to external SSH client: 1 entries\nssh01: Success", output);
                Assert.Contains("Convert external terminal to SSH: canceled", output);
                Assert.Contains("<ConnectionType>Putty</ConnectionType>", output.Substring(output.IndexOf("> show ssh01")));
                Assert.Contains("<SubMode>2</SubMode>", output.Substring(output.IndexOf("> show ssh01")));
                Assert.Contains("putty01 [ITerm] folder= host=10.1.2.4 user=admin", output);
                var id = output.Substring(output.IndexOf("> show me")).Split(new[] { "<ID>", "</ID>" }, System.StringSplitOptions.None)[1];
                Assert.Equal("log " + id + "\n", File.ReadAllText(Path.Combine(client.Applications, "notes.log")));
            }
        }
    }
}

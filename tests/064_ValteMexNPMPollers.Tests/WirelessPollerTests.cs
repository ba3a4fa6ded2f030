using System.Linq;
using ValteMex.Orion.Core.Pollers.Tests;
using ValteMex.Wireless.Pollers.Models;
using Xunit;

namespace ValteMex.NPM.Pollers.Tests
{
    /// <summary>The wireless pollers (017) on the snmpsim controller and access point.</summary>
    [Collection("npm-agents")]
    public class WirelessPollerTests
    {
        private static readonly int Sim = Agents.SnmpsimPort;

        [Fact]
        public void WirelessInventoryThroughTheHost()
        {
            var controller = Agents.Host("ValteMex.Wireless.Pollers.TechnologySnmpInventory", "127.0.0.1:" + Sim, "wlc");
            var accessPoint = Agents.Host("ValteMex.Wireless.Pollers.TechnologySnmpInventory", "127.0.0.1:" + Sim, "ap");
            var none = Agents.Host("ValteMex.Wireless.Pollers.TechnologySnmpInventory", "127.0.0.1:" + Agents.SnmpdPort, "public");

            Assert.Contains("  - N.WirelessController.SNMP.Aruba", controller);
            Assert.Contains("  - N.WirelessAP.SNMP.Generic", accessPoint);
            Assert.Contains("PollerTypes: 0 item(s)", none);
        }

        [Fact]
        public void ControllerWithItsAccessPointsRadiosClientsAndRogues()
        {
            var result = (WirelessPackagePollerResult)Agents.Poll("N.WirelessController.SNMP.Aruba", Sim, "wlc", new WirelessPollerSettings(true, 5));
            var controller = (WLController)result.Root;
            var lobby = controller.AccessPoints.Single(a => a.Name == "ap-lobby");
            var radio = lobby.Interfaces.Single();
            var laptop = radio.Clients.Single(c => c.Name == "laptop-1");

            Agents.AssertSuccess(result);
            Assert.Equal("WLC-7200", controller.Model);
            Assert.False(controller.AccessPoints.Single(a => a.Name == "ap-hall").Available);
            Assert.True(lobby.Available);
            Assert.Equal("802.11g", radio.RadioType);
            Assert.Equal(2, radio.Clients.Count);
            Assert.Equal("0050560A0001", laptop.MACAddress);
            Assert.Equal("localhost", laptop.RDNS);
            Assert.Equal("54", laptop.InDataRate);
            Assert.Equal("free-wifi", controller.Rogues.Single().SSID);
        }

        [Fact]
        public void AccessPointWithTheStandardMib()
        {
            var result = (WirelessPackagePollerResult)Agents.Poll("N.WirelessAP.SNMP.Generic", Sim, "ap");
            var interfaces = ((WLAccessPoint)result.Root).Interfaces.OrderBy(i => i.Index).ToList();

            Agents.AssertSuccess(result);
            Assert.Equal(new[] { "corp", "guest" }, interfaces.Select(i => i.SSID.Single()));
            Assert.Equal(40, interfaces[1].CurrentChannel);
            Assert.True(interfaces[0].WEPEnabled);
            Assert.False(interfaces[1].WEPEnabled);
        }
    }
}

/*
 * Reports a node's IP addresses without SNMP. It parses the configured address, asks
 * Helper.GetAddresses for the addresses related to it, and returns them as strings with duplicates
 * removed. Inventory always reports support.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using ValteMex.Orion.Core.Pollers.Node.Results;
using ValteMex.Orion.Core.SharedCredentials.Credentials;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.ICMP;

namespace ValteMex.Orion.Core.Pollers.Node.IPAddresses
{
    public class ICMPIPAddressesPoller : IPAddressesPollerBase
    {
        public const string PollerType = "N.IPAddress.ICMP.Generic";

        public override PollerDescription Description
        {
            get
            {
                return new PollerDescription { PollerType = PollerType, ResultType = typeof(IPAddressesResults).Name };
            }
        }

        protected override InventoryPollerResult DoInventory()
        {
            return InventoryPollerResult.SupportedResult;
        }

        protected override PollerResultBase DoPoll()
        {
            LogPoll();

            var result = new IPAddressesResults { Outcome = ResultState.Failed };
            
            IPAddress ipAddress;
            // An unparsable address or a null address list leaves the result Failed, with no error
            // object and no addresses.
            if (!IPAddress.TryParse(this.IpAddress, out ipAddress))
            {
                return result;
            }

            var ipAddresses = Helper.GetAddresses(ipAddress);
            if (ipAddresses == null)
            {
                return result;
            }

            // Duplicates are judged by NodeIPAddress.Comparer, so an address returned more than
            // once appears only once, in first-seen order.
            result.NodeIPAddresses = ipAddresses
                .Select(addr => new NodeIPAddress {IPAddress = addr.ToString()})
                .Distinct(new NodeIPAddress.Comparer())
                .ToArray();
            result.Outcome = ResultState.Success;

            return result;
        }
    }
}

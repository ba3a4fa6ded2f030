using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace ValteMex.Orion.Core.Pollers.Node.ResponseTime
{
    public interface IAddressResolutionService
    {
        IPAddress LookupAddress(string hostName, IPAddress currentAddress, int preferredIPAddressType);

        string LookupName(IPAddress address, string currentHostName, bool resolveByNetbios);
    }

    /// <summary>DNS lookups of a node: forward for dynamic nodes, reverse for the node's name.</summary>
    public class AddressResolutionService : IAddressResolutionService
    {
        /// <summary>
        /// The address of the host name, of the preferred family (4 = IPv4, 6 = IPv6, else any); the current address
        /// when the name does not resolve.
        /// </summary>
        public IPAddress LookupAddress(string hostName, IPAddress currentAddress, int preferredIPAddressType)
        {
            IPAddress[] addresses;
            try
            {
                addresses = Dns.GetHostAddresses(hostName);
            }
            catch (SocketException)
            {
                return currentAddress;
            }
            var family = preferredIPAddressType == 6 ? AddressFamily.InterNetworkV6 : AddressFamily.InterNetwork;
            return addresses.FirstOrDefault(a => a.AddressFamily == family) ?? addresses.FirstOrDefault() ?? currentAddress;
        }

        /// <summary>The DNS name of the address; the current host name when the reverse lookup fails.</summary>
        public string LookupName(IPAddress address, string currentHostName, bool resolveByNetbios)
        {
            try
            {
                return Dns.GetHostEntry(address).HostName;
            }
            catch (SocketException)
            {
                return currentHostName;
            }
        }
    }
}

/*
 * Gathers a node's IP addresses over SNMP into one result. Addresses come from three sources in
 * turn: what the polled host's IP resolves to, the IPv4 address table, and IPv6 addresses whose
 * status is Valid or Preferred. Each is merged into addrList by AddUniqueIp, keyed by the address
 * text. Each IPv4 entry then gets its subnet mask and interface index from per-address gets. The
 * result holds addrList's values, and its outcome is Success whenever DoPoll returns normally.
 */
using System;
using System.Text.RegularExpressions;
using System.Net;
using System.Runtime.CompilerServices;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Core.Common;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;
using System.Collections.Generic;
using System.Linq;

namespace ValteMex.Orion.Core.Pollers.Node.IPAddresses
{
    public class SNMPIPAddressesPoller : IPAddressesPollerBase
    {
        public const string PollerType = "N.IPAddress.SNMP.Generic";
        /// <summary>
        /// Keyed by address text, so there is one entry per address. The first NodeIPAddress stored
        /// for a key is the object that stays.
        /// </summary>
        private Dictionary<string, NodeIPAddress> addrList = new Dictionary<string, NodeIPAddress>();

        public override PollerDescription Description
        {
            get { return new PollerDescription { PollerType = PollerType, ResultType = typeof(ValteMex.Orion.Core.Pollers.Node.Results.IPAddressesResults).Name }; }
        }

        protected override InventoryPollerResult DoInventory()
        {
            return InventoryPollerResult.SupportedResult;
        }

        protected override PollerResultBase DoPoll()
        {
            LogPoll();

            ValteMex.Orion.Core.Pollers.Node.Results.IPAddressesResults result = new Results.IPAddressesResults() { Outcome = ResultState.NoData };
            IPAddress ip = null;
            if (IPAddress.TryParse(IpAddress, out ip))
            {
                // Resolved addresses enter with interface index -1, which AddUniqueIp lets a later
                // real index overwrite.
                IPAddress[] addrsList = Helper.GetAddresses(ip);
                if(addrsList != null)
                {
                    AddUniqueIp(addrsList.Select(addr => new NodeIPAddress() { IPAddress = addr.ToString(), InterfaceIndex = -1 }).ToList());
                }
            }

            int ifIdx = -1;
            List<COID> coids = GetSubTree(OIDs.IpAddresses.ipAdEntIfIndex);
            // Rows whose value is not an integer are dropped here. ifIdx is only scratch space for
            // the parse.
            COID[] validCOIDs = coids.Where(oid => int.TryParse(oid.Value, out ifIdx)).ToArray();
            Regex reg = new Regex(@"\d+\.\d+\.\d+\.\d+$");

            foreach (var addr in validCOIDs)
            {
                if (IPAddress.TryParse(reg.Match(addr.OID).Value, out ip) &&
                    int.TryParse(addr.Value, out ifIdx) && !IPAddress.IsLoopback(ip) && !IPAddress.Any.Equals(ip))
                {
                    AddUniqueIp(new NodeIPAddress() { IPAddress = ip.ToString(), InterfaceIndex = ifIdx });
                }
            }

            // get IPv6 addresses
            Regex ipv6Reg = new Regex(@"\d+\.\d+\.\d+\.\d+\.\d+\.\d+\.\d+\.\d+\.\d+\.\d+\.\d+\.\d+\.\d+\.\d+\.\d+\.\d+$");
            coids = GetSubTree(OIDs.IpAddresses.ipv6AddrStatus);
            int status;

            // The last sixteen OID numbers are converted to an address. Results equal to IPv6None,
            // loopback or ::, and statuses other than Valid or Preferred, are dropped. Select
            // returns the shared ip variable. This yields the right address only because Where and
            // Select stream one element at a time, so Select reads the value Where just set.
            var ipv6Array = coids.Where(oid => (ip = IPAddressHelper.EncodeIPv6DecimalDotFormatToHex(ipv6Reg.Match(oid.OID).Value)) != IPAddress.IPv6None &&
                !IPAddress.IsLoopback(ip) && !IPAddress.IPv6Any.Equals(ip) && int.TryParse(oid.Value, out status) &&
                (status.Equals((int)Models.Enums.IPStatus.Valid) || status.Equals((int)Models.Enums.IPStatus.Preferred))).
                                     Select(oid => ip).ToArray();
            if (ipv6Array.Count() > 0)
            {
                AddUniqueIp(ipv6Array.Select(addr => new NodeIPAddress() { IPAddress = addr.ToString(), InterfaceIndex = -1 }).ToList());

            }
            
            result.NodeIPAddresses = addrList.Values.ToArray();

            // Only IPv4 entries get mask lookups, whatever their source, including resolver
            // entries.
            IEnumerable<NodeIPAddress> ipv4Obj = result.NodeIPAddresses.Where(entry => IPAddress.Parse(entry.IPAddress).AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork);
            // only ipv4 have masks
            foreach (NodeIPAddress ipAddr in ipv4Obj)
            {
                try
                {
                    // The address is appended to each column OID to address its row. The returned
                    // index then replaces the stored one.
                    List<COID> masks = GetOids(new List<string> { string.Format("{0}.{1}", "1.3.6.1.2.1.4.20.1.3", ipAddr.IPAddress),
                                                                  string.Format("{0}.{1}", OIDs.Topology.Addresses.IpAdEntIfIndex, ipAddr.IPAddress)});
                    ipAddr.SubnetMask = masks[0].Value;
                    ipAddr.InterfaceIndex = (int)masks[1].NumberValue;
                }
                catch (SnmpResponseException e)
                {
                    // An SNMP error leaves this address with no mask and its earlier index, and
                    // the loop continues.
                    log.WarnFormat("Error occurred during mask polling for {0}: {1}", ipAddr.IPAddress, e);
                }

            }

            result.Outcome = ResultState.Success;
            return result;
        }

        private void AddUniqueIp(List<NodeIPAddress> ips)
        {
            if (ips == null)
            {
                throw new ArgumentNullException("ips");
            }

            foreach (var ip in ips)
            {
                AddUniqueIp(ip);
            }
        }
        /// <summary>
        /// An existing address keeps its stored index when the new one is -1 and otherwise takes
        /// the new index. An unknown address is stored as given.
        /// </summary>
        private void AddUniqueIp(NodeIPAddress ip)
        {
            NodeIPAddress ipObj;
            if (addrList.TryGetValue(ip.IPAddress, out ipObj))
            {
                if (ip.InterfaceIndex != -1)
                {
                    ipObj.InterfaceIndex = ip.InterfaceIndex;
                    return;
                }
            }
            else
            {
                addrList.Add(ip.IPAddress, ip);
            }
        }
    }
}

/*
 * Polls an access point over SNMP and builds a WLAccessPoint that holds its interfaces and their
 * clients. DoPoll reads the profile, interface and client tables through GetTable. SSIDs are
 * grouped by the first component of their row index, and each interface row becomes a WLInterface
 * keyed by its row index. Each client is parsed from its row index and attached to the interface
 * with the matching key. Reverse DNS is requested for each client and awaited once at the end.
 * DoInventory combines a sysObjectID prefix test with one GetNext probe.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Wireless.Pollers.Models;
using ValteMex.Wireless.Pollers;
using ValteMex.Wireless.Pollers.Helpers;


namespace ValteMex.Wireless.Pollers
{
    public class CiscoWirelessAPPoller : WirelessSnmpPollerBase
    {
        /// <summary>
        /// A code missing from this map leaves the interface's RadioType unassigned instead of
        /// failing the poll.
        /// </summary>
        private static readonly Dictionary<int, string> RadioType = new Dictionary<int, string>
                {
                    {1,"802.11a"},
                    {2,"802.11b"},
                    {3,"802.11g"}
                };

        public const string PollerType = "N.WirelessAP.SNMP.Cisco";
        
        #region properties

        public override PollerDescription Description
        {
            get
            {
                return new PollerDescription { PollerType = PollerType, ResultType = typeof(WirelessPackagePollerResult).Name };
            }
        }

        #endregion

        #region overrides

        protected override PollerResultBase CreateResultInstance()
        {
            return new WirelessPackagePollerResult
                       {
                           Outcome = ResultState.Unknown
                       };
        }

        protected override PollerResultBase DoPoll()
        {
            // Outcome changes only in the catch below. The root is attached before the try, so a
            // failed poll still returns whatever was added before the exception.
            var result = new WirelessPackagePollerResult
                             {
                                 Outcome = ResultState.Success
                             };
            var root = new WLAccessPoint();

            result.Root = root;

            try
            {
                // Pairs each SSID with the first component of its row index; for example, row 2.4
                // gives ("2", ssid). A list, not a dictionary, keeps several SSIDs for one
                // interface.
                var profiles =
                    (from kvp in GetTable<Profiles>()
                    select new KeyValuePair<string, string>(Parser.SubOID(kvp.Key, 0,1), kvp.Value.SSID)).ToList();
                var interfacesWithMac = new Dictionary<string, WLInterface>();

                foreach (var iface in GetTable<APInterface>())
                {
                    // int.Parse needs a single-component row key, so any other key throws and
                    // fails the whole poll. SSID takes every profile whose first component equals
                    // this key, or an empty array if none does.
                    var newIface = new WLInterface
                                       {
                                           Index = int.Parse(iface.Key),
                                           AutoChannel = Parser.TruthValue(iface.Value.AutoChannel),
                                           MACAddress = iface.Value.MACAddress,
                                           SSID = (from kvp in profiles
                                                   where kvp.Key == iface.Key
                                                   select kvp.Value).ToArray(),
                                           CurrentChannel = iface.Value.CurrentChannel,
                                           InTotalAckFailures = iface.Value.InTotalACKFailures,
                                           InTotalFCSErrors = iface.Value.InTotalFCSErrors,
                                           OutTotalFailures = iface.Value.OutTotalFailures,
                                           BeaconPeriod = iface.Value.BeaconPeriod,
                                           WEPEnabled = Parser.TruthValue(iface.Value.WEPEnabled)
                                       };

                    if (RadioType.ContainsKey(iface.Value.RadioType))
                        newIface.RadioType = RadioType[iface.Value.RadioType];

                    root.Interfaces.Add(newIface);
                    interfacesWithMac[iface.Key] = newIface;
                }

                foreach (var client in GetTable<Client>())
                {
                    // The row index is read as: interface index, SSID length n, n character codes,
                    // then six MAC bytes. Example: 2.3.97.98.99.0.17.34.51.68.85 gives idx "2",
                    // SSID "abc" and MAC "001122334455".
                    var oid = new Oid(client.Key);

                    var idx = oid.SubOid(0, 1).ToString();
                    var mac = oid.SubOid(-6, 6).ToHexString(string.Empty).ToUpper();

                    var ssid = string.Empty;
                    try
                    {
                        // If the length at position 1 runs past the end of the index, GetRange
                        // throws; the SSID then stays empty and the poll goes on.
                        ssid =
                            new string(
                                oid.SubOid(2, (int) oid.ValueAt(1)).Values.Select(value => (char) value).ToArray());
                    }
                    catch
                    {
                    }

                    var ip = string.Empty;
                    try
                    {
                        ip = string.Join(".", Parser.HexToDec(client.Value.IPAddress, 2));
                    }
                    catch
                    {
                    }

                    // Clients whose interface index matches no polled interface are dropped.
                    if (interfacesWithMac.ContainsKey(idx))
                    {
                        // OutDataRate is the hex value halved by integer division; for example,
                        // "17" (23) gives "11". Unlike SSID and IP, it is not guarded, so bad hex
                        // fails the whole poll.
                        var newClient = new WLClient
                                            {
                                                RowID = mac,
                                                Name = client.Value.Name,
                                                IPAddress = ip,
                                                MACAddress = mac,
                                                SignalStrength = client.Value.SignalStrength,
                                                SSID = ssid,
                                                InTotalBytes = client.Value.InTotalBytes,
                                                OutTotalBytes = client.Value.OutTotalBytes,
                                                InTotalPackets = client.Value.InTotalPackets,
                                                OutTotalPackets = client.Value.OutTotalPackets,
                                                OutDataRate = (Parser.HexToDec(client.Value.OutDataRate)/2).ToString()
                                            };

                        GetRDNS(newClient);

                        interfacesWithMac[idx].Clients.Add(newClient);
                    }
                }

                // This single wait is reached only if every table read and client parse above
                // succeeded.
                WaitForRDNS();
            }
            catch (Exception ex)
            {
                log.ErrorFormat("Poller {0} failed for IP {1}. {2}", PollerType, Settings.TargetIP, ex);
                result.Outcome = ResultState.Failed;
            }

            result.PollingFinished = DateTime.UtcNow;

            return result;
        }

        #region classes

        /// <summary>
        /// Each PropertyOID names the column OID that GetTable fills the field from. AutoChannel
        /// and WEPEnabled are integer truth values, true only when 1.
        /// </summary>
        private class APInterface
        {
            [PropertyOID("1.3.6.1.4.1.9.9.272.1.1.2.5.1.3")]
            public int CurrentChannel;

            [PropertyOID("1.3.6.1.4.1.9.9.272.1.1.2.1.1.6")]
            public int RadioType;

            [PropertyOID("1.2.840.10036.1.1.1.1", HexValue = true)]
            public string MACAddress;

            [PropertyOID("1.3.6.1.4.1.9.9.272.1.1.2.5.1.2")]
            public int AutoChannel;

            [PropertyOID("1.2.840.10036.2.2.1.9")]
            public uint InTotalACKFailures;

            [PropertyOID("1.2.840.10036.2.2.1.12")]
            public uint InTotalFCSErrors;

            [PropertyOID("1.2.840.10036.2.2.1.3")]
            public uint OutTotalFailures;

            [PropertyOID("1.2.840.10036.1.1.1.7")]
            public int WEPEnabled;

            [PropertyOID("1.2.840.10036.1.1.1.12")]
            public int BeaconPeriod;
        }
        
        private class Profiles
        {
            [PropertyOID("1.3.6.1.4.1.9.9.272.1.1.1.6.1.2")]
            public string SSID;
        }

        /// <summary>
        /// IPAddress and OutDataRate carry HexValue and are parsed as hex in DoPoll. The client's
        /// MAC and SSID come from the row index, not from columns here.
        /// </summary>
        private class Client
        {
            [PropertyOID("1.3.6.1.4.1.9.9.273.1.2.1.1.16", HexValue = true)]
            public string IPAddress;

            [PropertyOID("1.3.6.1.4.1.9.9.273.1.2.1.1.13")]
            public string Name;
            
            [PropertyOID("1.3.6.1.4.1.9.9.273.1.3.1.1.3")]
            public int SignalStrength;

            [PropertyOID("1.3.6.1.4.1.9.9.273.1.3.1.1.9")]
            public ulong InTotalBytes;

            [PropertyOID("1.3.6.1.4.1.9.9.273.1.3.1.1.7")]
            public ulong OutTotalBytes;

            [PropertyOID("1.3.6.1.4.1.9.9.273.1.3.1.1.8")]
            public ulong InTotalPackets;

            [PropertyOID("1.3.6.1.4.1.9.9.273.1.3.1.1.6")]
            public ulong OutTotalPackets;

            [PropertyOID("1.3.6.1.4.1.9.9.273.1.3.1.1.1", HexValue = true)]
            public string OutDataRate;
        }
        #endregion

        #endregion

        protected override InventoryPollerResult DoInventory()
        {
            // The trailing dot limits the match to subidentifier 9 exactly, so an ID starting
            // 1.3.6.1.4.1.90 does not match. Only matching devices get the GetNext probe, which
            // uses the same SSID column that Profiles reads.
            if (InventorySettings.SysObjectID.StartsWith("1.3.6.1.4.1.9."))
            { //cisco              
                var standardOids = new List<string> { "1.3.6.1.4.1.9.9.272.1.1.1.6.1.2" };

                return CheckGetNextOids(standardOids) ? InventoryPollerResult.SupportedResult : InventoryPollerResult.NotSupportedResult;
            }

            return InventoryPollerResult.NotSupportedResult;
        }
    }
}

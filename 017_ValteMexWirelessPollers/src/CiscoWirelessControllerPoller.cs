/*
 * Builds an inventory of a wireless controller over SNMP: enabled WLANs, per-interface WLAN
 * overrides, access points, their radios, associated clients and, when configured, rogue devices,
 * all placed under one WLController inside a WirelessPackagePollerResult. DoPoll reads the tables
 * in a fixed order because each stage looks up keys that an earlier stage recorded. Active SSIDs
 * feed the override map. Access points, keyed by their six-part MAC sub-OID, decide which radio
 * rows are kept. Interface ids made of hex MAC plus radio index decide which clients are attached.
 * Any exception is logged and turns the outcome into Error, but the partly filled tree is still
 * returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using ValteMex.Logging;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Wireless.Pollers.Models;


namespace ValteMex.Wireless.Pollers
{
    public class CiscoWirelessControllerPoller : WirelessSnmpPollerBase
    {
        /// <summary>
        /// Identifier reported by Description and written into the error log when polling fails.
        /// </summary>
        public const string PollerType = "N.WirelessController.SNMP.Cisco";
        /// <summary>
        /// Each enum mirrors the integer codes of the SNMP column that the row classes below map
        /// onto it, so the comparisons in DoPoll read as names instead of raw numbers.
        /// </summary>
        private enum APStaticIP
        {
            disable = 0,
            enable = 1
        };
        private enum APOperStatus
        {
            associated = 1,
            disassociated = 2,
            downloading = 3
        };
        private enum APAdminStatus
        {
            enable = 1,
            disable = 2
        };
        private enum APIfOperStatus
        {
            down = 1,
            up = 2
        };
        private enum APIfAdminStatus
        {
            enable = 1,
            disable = 2
        };

        private enum WlanAdminStatus
        {
            disable = 0,
            enable = 1
        };

        /// <summary>
        /// DoPoll attaches only clients in the associated state (3) and filters out every other
        /// code here.
        /// </summary>
        private enum ClientStatus
        {
            idle = 0,
            aaaPending = 1,
            authenticated = 2,
            associated = 3,
            powersave = 4,
            disassociated = 5,
            tobedeleted = 6,
            probing = 7,
            blacklisted = 8
        };


        private enum WlanOverride
        {
            disable = 0,
            enable = 1
        };

        /// <summary>
        /// Wlan and APIfWlanOverride rows take part in DoPoll only when their RowStatus equals this
        /// value.
        /// </summary>
        private const int ActiveRow = 1;

        /// <summary>
        /// Maps the radio type code to a label. Code 3 has no entry, so such a radio keeps
        /// RadioType unset. Code 1 can be relabelled to 802.11g by the Dot11gSupport rule in
        /// DoPoll.
        /// </summary>
        private static readonly Dictionary<int, string> RadioType =
            new Dictionary<int, string>
            {
                {0, "802.11g"},
                {1, "802.11b"},
                {2, "802.11a"},
                {4, "uwb"},
            };

        public override PollerDescription Description
        {
            /*  1.3.6.1.4.1.14179        --  Cisco Enterprise Numbers
			 *  1.3.6.1.4.1.14179.2.2.1.1--  Access Point table MIB - AccessPoint Status
			 */
            get
            {
                // A new description is built on every read, and ResultType carries only the class
                // name of the result type.
                return new PollerDescription()
                {
                    PollerType = PollerType,
                    ResultType = typeof(WirelessPackagePollerResult).Name
                };
            }
        }

        protected override PollerResultBase CreateResultInstance()
        {
            // Starts at Unknown, while DoPoll starts its own result at Success and lowers it to
            // Error only on an exception.
            return new WirelessPackagePollerResult
            {
                Outcome = ResultState.Unknown
            };
        }

        protected override ValteMex.Orion.Pollers.Framework.PollerResultBase DoPoll()
        {
            WirelessPackagePollerResult result =
                new WirelessPackagePollerResult
                {
                    Outcome = ResultState.Success
                };
            // Root of the returned tree. Access points and rogues are added to it as they are
            // found, and it stays attached even when polling stops partway.
            WLController controller = new WLController();
            result.Root = controller;

            try
            {
                // Stays 0 when the controller row comes back null, and that turns off the
                // 802.11b-to-802.11g relabelling further down.
                int Dot11gSupport = 0;
                var uwbTable = GetTable<Controller>("0");
                if (uwbTable != null)
                {
                    Dot11gSupport = uwbTable.Dot11gSupport;
                }

                // Maps the WLAN index to the SSID for rows that are both active and enabled. A key
                // that is not a plain unsigned integer is dropped: for example, key "3" gives
                // entry 3, while "3.1" is skipped.
                Dictionary<UInt32, string> activeSSIDs = new Dictionary<uint, string>();
                foreach (var w in GetTable<Wlan>())
                {
                    if ((w.Value.RowStatus == ActiveRow) && (w.Value.AdminStatus == WlanAdminStatus.enable))
                    {
                        UInt32 macAddressId;
                        if (UInt32.TryParse(w.Key, out macAddressId))
                        {
                            activeSSIDs[macAddressId] = w.Value.SSID;
                        }
                    }
                }

                // Keys have the same hexMAC.radioIndex form as the interface RowIDs built later,
                // so an interface can find its override list by its own id. Each list holds the
                // SSIDs of the active WLANs named by the override rows.
                Dictionary<string, List<string>> overridenSSIDs = new Dictionary<string, List<string>>();
                foreach (var oInterface in GetTable<APIfWlanOverride>().Where(kvp => kvp.Value.RowStatus == ActiveRow))
                {
                    //interface oid is in form 1.3.6.1.4.1.14179.2.2.21.1.15.%.%.%.%.%.%.%.%
                    //where 1-6 is MAC, 7 is interfaceId and 8 is activeSSID
                    try
                    {
                        // An index that is too short or fails to parse throws inside this inner
                        // try, and the row is skipped without failing the whole poll.
                        Oid id = new Oid(oInterface.Key);
                        string oSSIDIndex = id.SubOid(0, 6).ToHexString(string.Empty).ToUpper() + '.' + id.Values[6].ToString();
                        UInt32 wlanid = id.Values[7];
                        // Override rows that point at a WLAN missing from activeSSIDs (inactive,
                        // disabled or unparsable) add nothing.
                        if (activeSSIDs.ContainsKey(wlanid))
                        {
                            if (!overridenSSIDs.ContainsKey(oSSIDIndex))
                                overridenSSIDs[oSSIDIndex] = new List<string>();
                            overridenSSIDs[oSSIDIndex].Add(activeSSIDs[wlanid]);
                        }
                    }
                    catch (Exception)
                    {
                        //ignored
                    }

                }

                Dictionary<string, WLAccessPoint> knownAccessPoints = new Dictionary<string, WLAccessPoint>();
                // Each access point is stored under its full row index, which is later compared
                // with the first six index parts of the radio rows and the rogue rows.
                foreach (var ap in GetTable<ThinAP>())
                {
                    // The static address is reported when StaticIP is enable, and the learned
                    // address otherwise. An access point counts as available only when it is both
                    // associated and admin-enabled.
                    WLAccessPoint accessPoint = new WLAccessPoint
                    {
                        RowID = ap.Key,
                        Name = ap.Value.Name,
                        IPAddress = (ap.Value.StaticIP == APStaticIP.enable) ? ap.Value.StaticIPAddress : ap.Value.IPAddress,
                        Available = (ap.Value.OperStatus == APOperStatus.associated) && (ap.Value.AdminStatus == APAdminStatus.enable)
                    };
                    // Only disassociated access points get an explicit Status; associated or
                    // downloading ones keep the WLAccessPoint default.
                    if (ap.Value.OperStatus == APOperStatus.disassociated)
                    {
                        accessPoint.Status = WLAccessPoint.StatusType.Disassociated;
                    }
                    controller.AccessPoints.Add(accessPoint);
                    knownAccessPoints[ap.Key] = accessPoint;
                }

                Dictionary<string, WLInterface> knownInterfaces = new Dictionary<string, WLInterface>();
                // Every radio without a WLAN override receives this same full list of active
                // SSIDs.
                string[] activeSSID = activeSSIDs.Select(kvp => kvp.Value).ToArray();

                foreach (var iAP in GetTable<ThinAPInterface>())
                {
                    // The first six index parts identify the owning access point and the last part
                    // identifies the radio, so id takes the form hexMAC.radioIndex. That matches
                    // the keys of overridenSSIDs and the key built from client rows.
                    string macId = Parser.SubOID(iAP.Key, 0, 6);
                    string macHex = Parser.OID2Hex(macId, dots: false, toUpper: true);
                    string id = macHex + '.' + Parser.SubOID(iAP.Key, -1, 1);

                    // Radio rows whose access point was not found in the access point table are
                    // dropped.
                    if (knownAccessPoints.ContainsKey(macId))
                    {
                        // With override disabled the radio lists all active SSIDs. With override
                        // enabled it lists its override SSIDs, or null when no override matched an
                        // active WLAN.
                        WLInterface inter = new WLInterface
                        {
                            RowID = id,
                            MACAddress = macHex,
                            CurrentChannel = iAP.Value.CurrentChannel,
                            Available = (iAP.Value.OperStatus == APIfOperStatus.up) && (iAP.Value.AdminStatus == APIfAdminStatus.enable),
                            SSID = (iAP.Value.WlanOverride == WlanOverride.disable) ? activeSSID : overridenSSIDs.ContainsKey(id) ? overridenSSIDs[id].ToArray() : null,
                        };
                        // The check runs on the raw code. The remapped code 0 always has an entry,
                        // so an unknown code is the only case that leaves RadioType unset.
                        if (RadioType.ContainsKey(iAP.Value.RadioType))
                        {
                            //if Dot11gSupport is enabled(1) and radio type is 802.11b (1),
                            //it is indicated as 802.11g (0)
                            int radioType = ((Dot11gSupport == 1) && (iAP.Value.RadioType == 1)) ? 0 : iAP.Value.RadioType;
                            inter.RadioType = RadioType[radioType];
                        }
                        // The interface is attached to its access point and also indexed by id so
                        // that client rows can be matched to it.
                        knownAccessPoints[macId].Interfaces.Add(inter);
                        knownInterfaces[id] = inter;
                    }
                }

                // The first six index parts of each associated client become its RowID, and their
                // hex form becomes its MAC address.
                foreach (var client in GetTable<Client>().Where(kvp => kvp.Value.Status == ClientStatus.associated))
                {
                    string clientId = Parser.SubOID(client.Key, 0, 6);
                    // An empty APMAC, or an InterfaceID still at its -1 default, means the row
                    // cannot be tied to a radio, so the client is skipped.
                    if (String.IsNullOrEmpty(client.Value.APMAC) || client.Value.InterfaceID < 0)
                        continue;

                    // APMAC is read as hex, so this key has the same hexMAC.radioIndex form as the
                    // interface ids. Clients on radios that were not found are dropped.
                    string id = client.Value.APMAC + '.' + client.Value.InterfaceID;
                    if (knownInterfaces.ContainsKey(id))
                    {
                        WLClient wlClient = new WLClient()
                        {
                            RowID = clientId,
                            MACAddress = Parser.OID2Hex(clientId, dots: false, toUpper: true),
                            Name = client.Value.Name,
                            SSID = client.Value.SSID,
                            IPAddress = client.Value.IPAddress,
                            SignalStrength = client.Value.SignalStrength,
                            InTotalBytes = client.Value.InTotalBytes,
                            OutTotalBytes = client.Value.OutTotalBytes,
                            InTotalPackets = client.Value.InTotalPackets,
                            OutTotalPackets = client.Value.OutTotalPackets
                        };
                        // GetRDNS is called for each client, and WaitForRDNS is called once after
                        // all tables have been read.
                        GetRDNS(wlClient);
                        knownInterfaces[id].Clients.Add(wlClient);
                    }
                }

                if (PollerSettings.PollRogues)
                {
                    // Rogue rows that share the same six-part MAC prefix are reported once, with
                    // the channel and SSID taken from the first row seen.
                    HashSet<string> rogueInventory = new HashSet<string>();
                    foreach (var rogue in GetTable<Rogue>())
                    {
                        string id = Parser.SubOID(rogue.Key, 0, 6);
                        // MACs already listed in the access point table are never reported as
                        // rogues.
                        if (knownAccessPoints.ContainsKey(id))
                            continue;
                        if (rogueInventory.Contains(id))
                            continue;
                        controller.Rogues.Add(new WLRogue
                        {
                            RowID = id,
                            MACAddress = Parser.OID2Hex(id, dots: false, toUpper: true),
                            CurrentChannel = rogue.Value.CurrentChannel,
                            SSID = rogue.Value.SSID
                        });
                        rogueInventory.Add(id);
                    }
                }

                // This call sits inside the try, so it is skipped whenever an earlier step throws.
                WaitForRDNS();
            }
            catch (Exception ex)
            {
                // The tree keeps whatever was filled before the failure. PollingFinished is set
                // after this block on both paths.
                log.ErrorFormat("Poller {0} failed for IP {1}. {2}", PollerType, Settings.TargetIP, ex);
                result.Outcome = ResultState.Error;
            }

            result.PollingFinished = DateTime.UtcNow;
            return result;
        }

        protected override InventoryPollerResult DoInventory()
        {
            // A device is supported only when its sysObjectID falls under one of these two
            // prefixes and its description also contains the controller text. If either check
            // fails, the result is NotSupportedResult.
            if (InventorySettings.SysObjectID.StartsWith("1.3.6.1.4.1.14179.")
                || InventorySettings.SysObjectID.StartsWith("1.3.6.1.4.1.9."))
            {
                if (InventorySettings.SysDescription.Contains("Cisco Controller"))
                    return InventoryPollerResult.SupportedResult;
            }
            return InventoryPollerResult.NotSupportedResult;
        }

        /// <summary>
        /// Read once with the argument "0". A Dot11gSupport value of 1 switches on the radio
        /// relabelling in DoPoll.
        /// </summary>
        private class Controller
        {
            [PropertyOID("1.3.6.1.4.1.14179.2.3.2.1.20")]
            public Int32 Dot11gSupport;
        }

        /// <summary>
        /// Indexed by the access point's six-part MAC sub-OID. StaticIP decides whether IPAddress
        /// or StaticIPAddress is reported.
        /// </summary>
        private class ThinAP
        {
            /* 1.3.6.1.4.1.14179.2.2.1.1 -- The Access Point table contains one entry per Access Point
			 * 1.3.6.1.4.1.14179.2.2.1.1.3 -- This object contains the name of the AP enclosed in double quotes.
			*/
            [PropertyOID("1.3.6.1.4.1.14179.2.2.1.1.19")]
            public string IPAddress;
            [PropertyOID("1.3.6.1.4.1.14179.2.2.1.1.25")]
            public APStaticIP StaticIP;
            [PropertyOID("1.3.6.1.4.1.14179.2.2.1.1.28")]
            public string StaticIPAddress;
            [PropertyOID("1.3.6.1.4.1.14179.2.2.1.1.3")]
            public string Name;
            [PropertyOID("1.3.6.1.4.1.14179.2.2.1.1.6")]
            public APOperStatus OperStatus;
            [PropertyOID("1.3.6.1.4.1.14179.2.2.1.1.37")]
            public APAdminStatus AdminStatus;
        }

        /// <summary>
        /// Indexed by the access point's MAC sub-OIDs followed by the radio index, which DoPoll
        /// uses as the last index part.
        /// </summary>
        private class ThinAPInterface
        {
            /* 1.3.6.1.4.1.14179.2.2.2.1 -- The Access Point Radio Table
			 * 1.3.6.1.4.1.14179.2.2.2.1.4 -- The current radio channel for that access point
			 *  
			 */
            [PropertyOID("1.3.6.1.4.1.14179.2.2.2.1.12")]
            public APIfOperStatus OperStatus;
            [PropertyOID("1.3.6.1.4.1.14179.2.2.2.1.34")]
            public APIfAdminStatus AdminStatus;
            [PropertyOID("1.3.6.1.4.1.14179.2.2.2.1.4")]
            public Int32 CurrentChannel;
            [PropertyOID("1.3.6.1.4.1.14179.2.2.2.1.2")]
            public Int32 RadioType;
            /// <summary>
            /// Starts as disable, so a radio for which no value is filled in gets the full active
            /// SSID list.
            /// </summary>
            [PropertyOID("1.3.6.1.4.1.14179.2.2.2.1.16")]
            public WlanOverride WlanOverride = WlanOverride.disable;
        }

        /// <summary>
        /// Only RowStatus is read. DoPoll parses the MAC, interface and WLAN numbers out of the row
        /// index itself.
        /// </summary>
        private class APIfWlanOverride
        {
            [PropertyOID("1.3.6.1.4.1.14179.2.2.21.1.15")]
            public int RowStatus = ActiveRow;
        }

        private class Wlan
        {
            [PropertyOID("1.3.6.1.4.1.14179.2.1.1.1.2")]
            public string SSID;
            [PropertyOID("1.3.6.1.4.1.14179.2.1.1.1.6")]
            public WlanAdminStatus AdminStatus;
            /// <summary>
            /// Starts as ActiveRow, so a WLAN for which no row status is filled in is still treated
            /// as active.
            /// </summary>
            [PropertyOID("1.3.6.1.4.1.14179.2.1.1.1.60")]
            public Int32 RowStatus = ActiveRow;
        }

        /// <summary>
        /// Columns come from two tables under the same client index. APMAC is read as hex so that
        /// it lines up with the interface ids.
        /// </summary>
        private class Client
        {
            [PropertyOID("1.3.6.1.4.1.14179.2.1.4.1.2")]
            public string IPAddress;
            [PropertyOID("1.3.6.1.4.1.14179.2.1.4.1.3")]
            public string Name;
            [PropertyOID("1.3.6.1.4.1.14179.2.1.4.1.7")]
            public string SSID;
            [PropertyOID("1.3.6.1.4.1.14179.2.1.4.1.9")]
            public ClientStatus Status;
            [PropertyOID("1.3.6.1.4.1.14179.2.1.4.1.4", HexValue = true)]
            public string APMAC;
            [PropertyOID("1.3.6.1.4.1.14179.2.1.6.1.1")]
            public Int32 SignalStrength;
            [PropertyOID("1.3.6.1.4.1.14179.2.1.6.1.2")]
            public UInt64 InTotalBytes;
            [PropertyOID("1.3.6.1.4.1.14179.2.1.6.1.3")]
            public UInt64 OutTotalBytes;
            [PropertyOID("1.3.6.1.4.1.14179.2.1.6.1.5")]
            public UInt64 InTotalPackets;
            [PropertyOID("1.3.6.1.4.1.14179.2.1.6.1.6")]
            public UInt64 OutTotalPackets;
            /// <summary>
            /// -1 means no interface was filled in, and DoPoll skips such clients.
            /// </summary>
            [PropertyOID("1.3.6.1.4.1.14179.2.1.4.1.5")]
            public Int32 InterfaceID = -1;
        }

        /// <summary>
        /// DoPoll uses only the first six index parts of each rogue row as its id.
        /// </summary>
        private class Rogue
        {
            [PropertyOID("1.3.6.1.4.1.14179.2.1.8.1.6")]
            public string SSID;
            [PropertyOID("1.3.6.1.4.1.14179.2.1.8.1.5")]
            public Int32 CurrentChannel;
        }
    }
}

/*
 * Polls a wireless controller over SNMP and builds one result tree holding the controller, its
 * access points, their radio interfaces, the connected clients and, optionally, rogue devices.
 * DoPoll reads a series of tables in a fixed order and joins each later table to earlier ones
 * through dictionaries keyed by parts of the SNMP row index. Access points must therefore be
 * loaded before links, links before interface details, rogues and clients, and clients before
 * their names and signal strengths. The nested private classes declare, through PropertyOID
 * attributes, which columns each GetTable call reads. DoInventory only probes whether the model
 * column answers, and two static tables turn numeric radio and data-rate codes into display
 * strings.
 */
using System.Collections.Generic;
using Logger = ValteMex.Logging.Log;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Wireless.Pollers.Models;

namespace ValteMex.Wireless.Pollers
{
    /// <summary>
    /// Calls GetTable, GetRDNS, WaitForRDNS and CheckGetNextOids without qualification, together
    /// with the PollerSettings and Settings values.
    /// </summary>
    public class ArubaWirelessControllerPoller : WirelessSnmpPollerBase
    {
        /// <summary>
        /// Used both in Description and in the error log message, so both name the poller by the
        /// same string.
        /// </summary>
        public const string PollerType = "N.WirelessController.SNMP.Aruba";

        public override PollerDescription Description
        {
            // Builds a new description on each read; ResultType is the simple type name of the
            // result class that DoPoll returns.
            get { return new PollerDescription { PollerType = PollerType, ResultType = typeof (WirelessPackagePollerResult).Name }; }
        }

        protected override PollerResultBase CreateResultInstance()
        {
            // Starts at Failure, unlike DoPoll, which starts its own result at Success and changes
            // it to Error only if an exception is caught.
            return new WirelessPackagePollerResult { Outcome = ResultState.Failure };
        }

        protected override PollerResultBase DoPoll()
        {
            // Rows that fail to match are skipped silently and leave the outcome at Success; only
            // an exception caught below turns it into Error.
            WirelessPackagePollerResult pollResult = new WirelessPackagePollerResult {Outcome = ResultState.Success};
            WLController wirelessController = new WLController();
            // Root is attached before any table is read, so if a later read throws, the returned
            // result still carries the partly filled tree built up to that point.
            pollResult.Root = wirelessController;
            try
            {
                #region Aruba
                #region Data structures
                // Reads the single Controller row at index "0"; a null result leaves Model at its
                // getter default of null.
                var controller = GetTable<Controller>(0.ToString()); // id=1.3.6.1.4.1.14823.2.2.1.2.1.3.0
                if (controller != null)
                {
                    wirelessController.Model = controller.Model;
                }

                // Maps each access point's row key to its node so that link rows can find their
                // parent; a repeated key adds a second node to AccessPoints but leaves only the
                // later one reachable here.
                var deviceMap = new Dictionary<string, WLAccessPoint>();
                var thinAPs = GetTable<ThinAP>();

                foreach (var ap in thinAPs)
                {
                    // Only the status value up marks an access point available; down or any other
                    // number gives false.
                    var device = new WLAccessPoint
                    {
                        RowID = ap.Key,
                        Name = ap.Value.Name,
                        IPAddress = ap.Value.IPAddress,
                        Available = (ap.Value.Status == APStatus.up)
                    };
                    wirelessController.AccessPoints.Add(device);
                    deviceMap[ap.Key] = device;
                }

                var interfaceMap = new Dictionary<string, WLInterface>();

                // Each link row's key is split twice with Parser.SubOID: (0, 6) gives the part
                // matched against access point keys, and (-6, 6) gives the interface key, which is
                // also turned into the MAC address string.
                var interfaceLinks = GetTable<ThinAPInterfaceLink>();
                foreach (var interfaceLink in interfaceLinks)
                {
                    string deviceID = Parser.SubOID(interfaceLink.Key, 0, 6);
                    string interfaceID = Parser.SubOID(interfaceLink.Key, -6, 6);

                    // Links whose access point part matches no ThinAP row are dropped and never
                    // enter interfaceMap, so their details and clients are skipped, and a rogue
                    // with that key is not filtered out as one of the controller's own radios.
                    if (deviceMap.ContainsKey(deviceID))
                    {
                        var wInterface = new WLInterface
                        {
                            RowID = interfaceID,
                            MACAddress = Parser.OID2Hex(interfaceID, false, true)
                        };
                        deviceMap[deviceID].Interfaces.Add(wInterface);
                        interfaceMap[interfaceID] = wInterface;
                    }
                }

                var interfaces = GetTable<ThinAPInterface>();

                // Fills in details only for interfaces already created from links; detail rows
                // whose key part has no link entry are ignored.
                foreach (var iterface in interfaces)
                {
                    string interfaceID = Parser.SubOID(iterface.Key, -6, 6);
                    if (interfaceMap.ContainsKey(interfaceID))
                    {
                        var wInterface = interfaceMap[interfaceID];
                        wInterface.CurrentChannel = iterface.Value.CurrentChannel;
                        // The single SSID column value is wrapped in a one-element array because
                        // WLInterface.SSID is typed string[].
                        wInterface.SSID = new string[] { iterface.Value.SSID };
                        // Codes missing from RadioType leave the property at its getter default of
                        // null; for example, code 3 becomes "802.11g".
                        if (RadioType.ContainsKey(iterface.Value.RadioType))
                        {
                            wInterface.RadioType = RadioType[iterface.Value.RadioType];
                        }
                    }
                }

                // When PollRogues is off, the rogue table is not read and Rogues stays empty.
                if (PollerSettings.PollRogues)
                {
                    var rogues = GetTable<Rogue>();
                    HashSet<string> rogueMACsProcessed = new HashSet<string>();
                    foreach (var rogue in rogues)
                    {
                        string rogueMAC = Parser.SubOID(rogue.Key, -6, 6);
                        // A rogue whose key part matches one of this controller's own interface
                        // keys is dropped, so the controller's radios are not listed as rogues.
                        if (interfaceMap.ContainsKey(rogueMAC))
                        {
                            continue;
                        }

                        // Several rows can share the same key part; only the first one seen is
                        // kept, with its channel and SSID.
                        if (rogueMACsProcessed.Contains(rogueMAC))
                        {
                            continue;
                        }

                        var wRogue = new WLRogue
                        {
                            RowID = rogueMAC,
                            MACAddress = Parser.OID2Hex(rogueMAC, false, true),
                            CurrentChannel = rogue.Value.CurrentChannel,
                            SSID = rogue.Value.SSID
                        };
                        wirelessController.Rogues.Add(wRogue);
                        rogueMACsProcessed.Add(rogueMAC);
                    }
                }

                var clientMap = new Dictionary<string, WLClient>();
                var clients = GetTable<Client>();
                foreach (var client in clients)
                {
                    // Client rows are split the same way as link rows: (0, 6) gives the client key
                    // used as RowID and in clientMap, and (-6, 6) gives the interface the client
                    // is placed under.
                    string clientMAC = Parser.SubOID(client.Key, 0, 6);
                    string radioIno = Parser.SubOID(client.Key, -6, 6);
                    // Clients on interfaces missing from interfaceMap are dropped and never reach
                    // clientMap, so their name and signal rows are ignored as well.
                    if (interfaceMap.ContainsKey(radioIno))
                    {
                        var wClient = new WLClient
                        {
                            RowID = clientMAC,
                            MACAddress = Parser.OID2Hex(clientMAC, false, true),
                            InTotalBytes = client.Value.InTotalBytes,
                            OutTotalBytes = client.Value.OutTotalBytes,
                            InTotalPackets = client.Value.InTotalPackets,
                            OutTotalPackets = client.Value.OutTotalPackets
                        };

                        // Rate codes are translated through DataRate, so 3 gives "5.5" and 13
                        // gives "108"; codes outside 0 to 13 leave the rate unset.
                        if (DataRate.ContainsKey(client.Value.InDataRate))
                        {
                            wClient.InDataRate = DataRate[client.Value.InDataRate];
                        }
                        if (DataRate.ContainsKey(client.Value.OutDataRate))
                        {
                            wClient.OutDataRate = DataRate[client.Value.OutDataRate];
                        }

                        interfaceMap[radioIno].Clients.Add(wClient);
                        // If the same client key appears under two interfaces, both interfaces get
                        // a node, but clientMap keeps only the later one for the name and signal
                        // steps.
                        clientMap[clientMAC] = wClient;
                    }
                }

                var clientNames = GetTable<ClientName>();
                foreach (var item in clientNames)
                {
                    string macAddress = Parser.SubOID(item.Key, 0, 6); // 1.3.6.1.2.1.17.4.3.1.1.X
                    // The IP address is taken from the row key with (-4, 4), not from a column,
                    // while the (0, 6) part must match a client already in clientMap.
                    string ipAddress = Parser.SubOID(item.Key, -4, 4); // .X....
                    if (clientMap.ContainsKey(macAddress))
                    {
                        var network = clientMap[macAddress];
                        network.Name = item.Value.Name; // 1.3.6.1.2.1.17.4.3.1.2.X
                        network.IPAddress = ipAddress;
                        // GetRDNS is called only for clients that received a name row, and every
                        // such call comes before WaitForRDNS below.
                        GetRDNS(network);
                    }
                }

                var clientSignalStrengths = GetTable<ClientSignalStrength>();
                foreach (var item in clientSignalStrengths)
                {
                    string macAddress = Parser.SubOID(item.Key, 0, 6); // "1.3.6.1.4.1.14823.2.2.1.5.2.2.1.1.14.X.X.X.X.X.X.X"
                    // Signal rows for clients missing from clientMap are ignored; when a client
                    // has several rows, the last value read wins.
                    if (clientMap.ContainsKey(macAddress))
                    {
                        var network = clientMap[macAddress];
                        network.SignalStrength = item.Value.SignalStrength; // "1.3.6.1.4.1.14823.2.2.1.5.2.2.1.1.14.X.X.X.X.X.X.X"
                    }

                }
                #endregion
                // Reached only after every table has been read, so all GetRDNS calls for this poll
                // have already been made.
                WaitForRDNS();
                #endregion
            }
            catch (System.Exception ex)
            {
                // The exception is logged with the target IP, and the method still returns
                // normally, with Outcome set to Error.
                PollerBase.log.ErrorFormat("Poller {0} failed for IP {1}. {2}", PollerType, Settings.TargetIP, ex);
                pollResult.Outcome = ResultState.Error;
            }
            // Set on both the success and the error path, just before returning.
            pollResult.PollingFinished = System.DateTime.UtcNow;

            return pollResult;
        }

        /// <summary>
        /// Reports support when CheckGetNextOids succeeds for the controller model column, the same
        /// column the Controller class reads in DoPoll.
        /// </summary>
        protected override InventoryPollerResult DoInventory()
        {
            // Check if a key OID stated in the Poller exists
            var oidStrings = new List<string>
            {
                //.1.3.6.1.4.1.14823.2.2.1.2.1.3.0 'Aruba Wireless Controller Model'
                "1.3.6.1.4.1.14823.2.2.1.2.1.3"
            };
            return CheckGetNextOids(oidStrings) ? InventoryPollerResult.SupportedResult : InventoryPollerResult.NotSupportedResult;
        }
        /// <summary>
        /// Keyed by the integer radio code read from each interface row; only three codes are
        /// mapped.
        /// </summary>
        private static readonly Dictionary<int, string> RadioType = new Dictionary<int, string>
        {
            {1, "802.11a"},
            {2, "802.11b"},
            {3, "802.11g"}
        };

        /// <summary>
        /// Keyed by the integer rate codes read from client rows; the values are strings, which
        /// lets the fractional 5.5 appear as written.
        /// </summary>
        private static readonly Dictionary<int, string> DataRate = new Dictionary<int, string>
        {
            { 0, "0" }, // unknown
            { 1, "1" }, // 1Mbps
            { 2, "2" }, // 2Mbps
            { 3, "5.5" }, // 5.5Mbps
            { 4, "6" }, // 6Mbps
            { 5, "9" }, // 9Mbps
            { 6, "11" }, // 11Mbps
            { 7, "12" }, // 12Mbps
            { 8, "18" }, // 18Mbps
            { 9, "24" }, // 24Mbps
            { 10, "36" }, // 36Mbps
            { 11, "48" }, // 48Mbps
            { 12, "54" }, // 54Mbps
            { 13, "108" }, // 108Mbps
        };

        /// <summary>
        /// DoPoll reads this class with index "0", so only one row is fetched.
        /// </summary>
        private class Controller
        {
            /// <summary>
            /// 1.3.6.1.4.1.14823.2.2.1.2.1.3
            /// </summary>
            [PropertyOID("1.3.6.1.4.1.14823.2.2.1.2.1.3")]
            public string Model;
        }

        /// <summary>
        /// Each row key becomes the access point's RowID and is the key that link rows are matched
        /// against.
        /// </summary>
        private class ThinAP
        {
            [PropertyOID("1.3.6.1.4.1.14823.2.2.1.5.2.1.4.1.2")]
            public string IPAddress;

            [PropertyOID("1.3.6.1.4.1.14823.2.2.1.5.2.1.4.1.3")]
            public string Name;

            [PropertyOID("1.3.6.1.4.1.14823.2.2.1.5.2.1.4.1.19")]
            public APStatus Status;
        }

        /// <summary>
        /// DoPoll uses only the row keys of this table, which tie an interface to its access point;
        /// the ClientsCount value is read but not copied anywhere.
        /// </summary>
        private class ThinAPInterfaceLink
        {
            /// <summary>
            /// 1.3.6.1.4.1.14823.2.2.1.5.2.1.7.1.12
            /// </summary>
            [PropertyOID("1.3.6.1.4.1.14823.2.2.1.5.2.1.7.1.12")]
            public int ClientsCount;
        }

        /// <summary>
        /// Matched to interfaces through the (-6, 6) part of each row key.
        /// </summary>
        private class ThinAPInterface
        {
            /// <summary>
            /// 1.3.6.1.4.1.14823.2.2.1.1.3.3.1.2
            /// </summary>
            [PropertyOID("1.3.6.1.4.1.14823.2.2.1.1.3.3.1.2")]
            public string SSID;

            /// <summary>
            /// 1.3.6.1.4.1.14823.2.2.1.1.3.3.1.8
            /// </summary>
            [PropertyOID("1.3.6.1.4.1.14823.2.2.1.1.3.3.1.8")]
            public int CurrentChannel;

            /// <summary>
            /// 1.3.6.1.4.1.14823.2.2.1.1.3.3.1.6
            /// </summary>
            [PropertyOID("1.3.6.1.4.1.14823.2.2.1.1.3.3.1.6")]
            public int RadioType;
        }

        /// <summary>
        /// Only channel and SSID come from columns; the MAC address and RowID come from the row
        /// key.
        /// </summary>
        private class Rogue
        {
            [PropertyOID("1.3.6.1.4.1.14823.2.2.1.6.7.1.1.1.4")]
            public string SSID;

            [PropertyOID("1.3.6.1.4.1.14823.2.2.1.6.7.1.1.1.2")]
            public int CurrentChannel;
        }

        /// <summary>
        /// The two rate fields hold codes that are looked up in DataRate, while the byte and packet
        /// totals are unsigned 64-bit counters copied unchanged.
        /// </summary>
        private class Client
        {
            [PropertyOID("1.3.6.1.4.1.14823.2.2.1.1.2.2.1.9")]
            public int InDataRate;

            [PropertyOID("1.3.6.1.4.1.14823.2.2.1.1.2.2.1.8")]
            public int OutDataRate;

            [PropertyOID("1.3.6.1.4.1.14823.2.2.1.1.2.3.1.4")]
            public ulong InTotalBytes;

            [PropertyOID("1.3.6.1.4.1.14823.2.2.1.1.2.3.1.2")]
            public ulong OutTotalBytes;

            [PropertyOID("1.3.6.1.4.1.14823.2.2.1.1.2.3.1.3")]
            public ulong InTotalPackets;

            [PropertyOID("1.3.6.1.4.1.14823.2.2.1.1.2.3.1.1")]
            public ulong OutTotalPackets;
        }

        /// <summary>
        /// The row key carries both the client key and the IP address; Name is the only column
        /// read.
        /// </summary>
        private class ClientName
        {
            [PropertyOID("1.3.6.1.4.1.14823.2.2.1.4.1.2.1.3")]
            public string Name;
        }

        /// <summary>
        /// Matched to clients through the (0, 6) part of each row key.
        /// </summary>
        private class ClientSignalStrength
        {
            [PropertyOID("1.3.6.1.4.1.14823.2.2.1.5.2.2.1.1.14")]
            public int SignalStrength;
        }

        /// <summary>
        /// Only up counts as available; any other number read from the status column is treated the
        /// same as down.
        /// </summary>
        private enum APStatus
        {
            up = 1,
            down = 2,
        }
    }
}

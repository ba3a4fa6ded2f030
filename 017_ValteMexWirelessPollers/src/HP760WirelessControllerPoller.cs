/*
 * Polls an HP controller over SNMP and builds a tree of controller, access points, radio
 * interfaces, SSIDs and clients from seven GetTable reads. DoPoll reads the tables in a fixed
 * order because each stage looks up dictionaries filled by earlier ones. Access points are keyed
 * by their discovery row key and radios by their status row key, and a translation map links
 * "ap.InterfaceIndex" to that radio key. Rows that cannot be matched to an earlier stage are
 * dropped silently. DoInventory gates the poller on a column that DoPoll also reads. Any exception
 * marks the result Failure but keeps whatever was built so far.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Wireless.Pollers.Models;

namespace ValteMex.Wireless.Pollers
{
    public class HP760WirelessControllerPoller : WirelessSnmpPollerBase
    {
        #region Constants
        public const string PollerType = "N.WirelessController.SNMP.HP760";

        /// <summary>
        /// Only the value the code tests for is named. Any other status number compares unequal and
        /// leaves the interface marked unavailable.
        /// </summary>
        private enum InterfaceStatus { up = 1 }

        /// <summary>
        /// An access point counts as Available only when its status equals this value.
        /// </summary>
        private enum APStatus { running = 7 }

        /// <summary>
        /// Maps the radio type number to a name. Codes outside 1 to 7 leave il.RadioType unset.
        /// </summary>
        private static readonly Dictionary<int, string> RadioType = new Dictionary<int, string>
        {
            {1, "ieee802dot11a"},
            {2, "ieee802dot11b"},
            {3, "ieee802dot11g"},
            {4, "ieee802dot11bAndg"},
            {5, "ieee802dot11aTurbo"},
            {6, "ieee802dot11na"},
            {7, "ieee802dot11ng"}
        };
        #endregion

        #region overrides

        public override PollerDescription Description
        {
            get { return new PollerDescription { PollerType = PollerType, ResultType = typeof(WirelessPackagePollerResult).Name }; }
        }

        protected override PollerResultBase CreateResultInstance()
        {
            return new WirelessPackagePollerResult { Outcome = ResultState.WaitingForCheck };
        }

        protected override PollerResultBase DoPoll()
        {
            WirelessPackagePollerResult result = new WirelessPackagePollerResult { Outcome = ResultState.Success };

            WLController wlController = new WLController();
            // Root is set before the try block, so stages completed before an exception remain in
            // the returned result.
            result.Root = wlController;

            try
            {
                // Reads the controller scalars at instance "0". If the read returns null, Model
                // stays unset and polling carries on.
                var controllerInfo = GetTable<Controller>("0");

                if (controllerInfo != null)
                {
                    wlController.Model = controllerInfo.Model;
                }

                // Access Points
                var aps = new Dictionary<string, WLAccessPoint>();
                // Every discovered access point is added to the controller, and aps keeps it under
                // its row key so the radio rows below can find their parent.
                foreach (var ap in GetTable<coDeviceDiscoveryTable>())
                {
                    WLAccessPoint wlap = new WLAccessPoint
                                             {
                                                 RowID = ap.Value.MacAddress,
                                                 Name = ap.Value.Name,
                                                 IPAddress = ap.Value.IPAddress,
                                                 Available = (ap.Value.Status == APStatus.running)
                                             };
                    wlController.AccessPoints.Add(wlap);
                    aps[ap.Key] = wlap;
                }

                // Interfaces
                var interfaces = new Dictionary<string, WLInterface>();
                // ils translates "apKey.InterfaceIndex" to the radio status row key. This is
                // needed because the interface-status and detected-network tables are indexed by
                // access point and interface index rather than by the radio row key.
                var ils = new Dictionary<string, string>();

                foreach (var ilrow in GetTable<coDeviceWirelessInterfaceStatusTable>())
                {
                    // The leading part of the radio row key, as returned by Parser.SubOID, is used
                    // as the access point key. Radios whose access point was not discovered are
                    // skipped.
                    var ap = Parser.SubOID(ilrow.Key, 0, 1);
                    string index = ilrow.Key;
                    if (aps.ContainsKey(ap))
                    {
                        WLInterface il = new WLInterface
                                                       {
                                                           CurrentChannel = ilrow.Value.CurrentChannel,
                                                           AutoChannel = Parser.TruthValue(ilrow.Value.AutoChannelEnabled)
                                                       };
                        if (RadioType.ContainsKey(ilrow.Value.RadioType))
                            il.RadioType = RadioType[ilrow.Value.RadioType];

                        interfaces[index] = il;
                        // Example: if ap is "5" and InterfaceIndex is 3, ils["5.3"] holds this
                        // radio's row key.
                        ils[ap + "." + ilrow.Value.InterfaceIndex] = ilrow.Key;
                    }

                }

                foreach (var infrow in GetTable<coDeviceIfStatusTable>())
                {
                    // A radio reaches its access point's Interfaces list only here, when an
                    // interface-status row exists under the same "ap.index" key. Radios without
                    // one stay in interfaces, so SSIDs and clients can still be attached to them,
                    // but they never appear in the result tree.
                    if (ils.ContainsKey(infrow.Key))
                    {
                        var ap = Parser.SubOID(infrow.Key, 0, 1);
                        string index = ils[infrow.Key];
                        if (interfaces.ContainsKey(index))
                        {
                            WLInterface il = interfaces[index];
                            il.RowID = infrow.Value.MacAddress;
                            il.MACAddress = infrow.Value.MacAddress;
                            il.Available = (infrow.Value.State == InterfaceStatus.up);
                            aps[ap].Interfaces.Add(il);
                        }
                    }
                }

                // SSIDs
                foreach (var ssidrow in GetTable<coDeviceWirelessDetectedAPTable>())
                {
                    var ap = Parser.SubOID(ssidrow.Key, 0, 1);
                    // Detected-network rows are looked up under "ap.InterfaceIndex"; that key is
                    // translated to the radio row key through ils.
                    var ifKey = ap + "." + ssidrow.Value.InterfaceIndex;
                    string index;
                    // Detected networks with an empty SSID, or whose radio was never recorded, are
                    // ignored.
                    if (ils.TryGetValue(ifKey, out index) && interfaces.ContainsKey(index) && !string.IsNullOrEmpty(ssidrow.Value.SSID))
                    {

                        WLInterface il = interfaces[index];

                        // The first SSID creates the array. Later ones are appended only if not
                        // already present, so repeats from several detected rows collapse into one
                        // entry.
                        if (il.SSID == null)
                            il.SSID = new[] { ssidrow.Value.SSID };
                        else
                        {
                            var ssids = il.SSID.ToList();
                            if (!ssids.Contains(ssidrow.Value.SSID))
                            {
                                ssids.Add(ssidrow.Value.SSID);
                                il.SSID = ssids.ToArray();
                            }
                        }
                    }
                }

                // Clients
                var clients = new Dictionary<string, WLClient>();

                foreach (var clrow in GetTable<coDeviceWirelessClientStatusTable>())
                {
                    // Client rows without a MAC are skipped. The rest are kept under their status
                    // row key, which the stats table below must match exactly.
                    if (!string.IsNullOrEmpty(clrow.Value.MacAddress))
                    {
                        WLClient cl = new WLClient
                        {
                            RowID = clrow.Value.MacAddress,
                            MACAddress = clrow.Value.MacAddress,
                            IPAddress = clrow.Value.IpAddress,
                            SignalStrength = clrow.Value.SignalLevel,
                            InDataRate = clrow.Value.ReceivetRate,
                            OutDataRate = clrow.Value.TransmitRate
                        };
                        clients[clrow.Key] = cl;
                    }
                }

                foreach (var clsrow in GetTable<coDeviceWirelessClientStatsTable>())
                {
                    var cid = clsrow.Key;
                    // The first two parts of the stats row key are taken as the radio row key. A
                    // client is therefore attached only when both its status row and that radio
                    // exist.
                    var index = Parser.SubOID(clsrow.Key, 0, 2);
                    if (clients.ContainsKey(cid) && interfaces.ContainsKey(index))
                    {
                        WLClient cl = clients[cid];
                        WLInterface il = interfaces[index];

                        cl.InTotalPackets = clsrow.Value.InPkts;
                        cl.OutTotalPackets = clsrow.Value.OutPkts;
                        cl.InTotalBytes = clsrow.Value.InOctets;
                        cl.OutTotalBytes = clsrow.Value.OutOctets;

                        // Clients without a matching stats row are never attached to any interface
                        // and so never reach the result.
                        il.Clients.Add(cl);
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the outcome changes here; data from stages that finished before the
                // exception stays under Root.
                log.ErrorFormat("Poller {0} failed for IP {1}. {2}", PollerType, Settings.TargetIP, ex);
                result.Outcome = ResultState.Failure;
            }

            result.PollingFinished = DateTime.UtcNow;
            return result;
        }

        protected override InventoryPollerResult DoInventory()
        {
            var guids = new List<string> { "1.3.6.1.4.1.8744.5.25.1.13.1.1.4" };
            // Supported when a GET-NEXT on the detected-network SSID column finds data, the same
            // column DoPoll uses for SSIDs.
            return CheckGetNextOids(guids) ? InventoryPollerResult.SupportedResult : InventoryPollerResult.NotSupportedResult;
        }
        #endregion

        #region Internal classes
        /// <summary>
        /// Scalar group, read once with instance "0".
        /// </summary>
        private class Controller
        {
            [PropertyOID("1.3.6.1.4.1.8744.5.6.1.1.1")]
            public String Model;
        }

        /// <summary>
        /// One row per discovered access point. The row key becomes the access point key used by
        /// all later stages.
        /// </summary>
        private class coDeviceDiscoveryTable
        {
            [PropertyOID("1.3.6.1.4.1.8744.5.23.1.2.1.1.3", HexValue = true)]
            public String MacAddress;

            [PropertyOID("1.3.6.1.4.1.8744.5.23.1.2.1.1.4")]
            public String IPAddress;

            [PropertyOID("1.3.6.1.4.1.8744.5.23.1.2.1.1.5")]
            public APStatus Status;

            [PropertyOID("1.3.6.1.4.1.8744.5.23.1.2.1.1.6")]
            public String Name;
        }

        private class coDeviceIfStatusTable
        {
            [PropertyOID("1.3.6.1.4.1.8744.5.24.1.1.1.1.7", HexValue = true)]
            public String MacAddress;

            [PropertyOID("1.3.6.1.4.1.8744.5.24.1.1.1.1.8")]
            public InterfaceStatus State;
        }

        /// <summary>
        /// Radio rows. InterfaceIndex links each radio to rows in the interface-status and
        /// detected-network tables through ils.
        /// </summary>
        private class coDeviceWirelessInterfaceStatusTable
        {
            [PropertyOID("1.3.6.1.4.1.8744.5.25.1.2.1.1.2")]
            public int InterfaceIndex;

            [PropertyOID("1.3.6.1.4.1.8744.5.25.1.2.1.1.6")]
            public int RadioType;

            [PropertyOID("1.3.6.1.4.1.8744.5.25.1.2.1.1.5")]
            public int CurrentChannel;

            [PropertyOID("1.3.6.1.4.1.8744.5.25.1.2.1.1.10")]
            public int AutoChannelEnabled;
        }


        private class coDeviceWirelessDetectedAPTable
        {
            [PropertyOID("1.3.6.1.4.1.8744.5.25.1.13.1.1.3")]
            public int InterfaceIndex;

            [PropertyOID("1.3.6.1.4.1.8744.5.25.1.13.1.1.4")]
            public string SSID;
        }

        private class coDeviceWirelessClientStatusTable
        {
            [PropertyOID("1.3.6.1.4.1.8744.5.25.1.7.1.1.2", HexValue = true)]
            public string MacAddress;
            [PropertyOID("1.3.6.1.4.1.8744.5.25.1.7.1.1.5")]
            public int SignalLevel;
            [PropertyOID("1.3.6.1.4.1.8744.5.25.1.7.1.1.9")]
            public string TransmitRate;
            [PropertyOID("1.3.6.1.4.1.8744.5.25.1.7.1.1.10")]
            public string ReceivetRate;
            [PropertyOID("1.3.6.1.4.1.8744.5.25.1.7.1.1.17")]
            public string IpAddress;
        }

        /// <summary>
        /// Rows are keyed like the client status table, and the first two key parts are used as the
        /// radio row key.
        /// </summary>
        private class coDeviceWirelessClientStatsTable
        {
            [PropertyOID("1.3.6.1.4.1.8744.5.25.1.8.1.1.1")]
            public UInt64 InPkts;
            [PropertyOID("1.3.6.1.4.1.8744.5.25.1.8.1.1.2")]
            public UInt64 OutPkts;
            [PropertyOID("1.3.6.1.4.1.8744.5.25.1.8.1.1.3")]
            public UInt64 InOctets;
            [PropertyOID("1.3.6.1.4.1.8744.5.25.1.8.1.1.4")]
            public UInt64 OutOctets;
        }
        #endregion
    }
}

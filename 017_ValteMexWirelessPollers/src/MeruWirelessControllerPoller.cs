/*
 * Polls a wireless controller over SNMP and builds a tree: the controller, its rogue access
 * points, its access points, their radio interfaces, and the clients and SSIDs on each interface.
 * Each private row class maps its fields to table columns under the enterprise prefix
 * 1.3.6.1.4.1.15983 through PropertyOID attributes, and GetTable fills it. DoPoll reads the
 * controller model, then PolledData fetches every table once. ComputeData joins those in-memory
 * tables on shared node and interface ids, and WaitForRDNS runs after the tree is built.
 * DoInventory decides whether a device is supported from its sysObjectID and a GET-NEXT probe.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Wireless.Pollers.Models;

namespace ValteMex.Wireless.Pollers
{
    public class MeruWirelessControllerPoller : WirelessSnmpPollerBase
    {
        public const string PollerType = @"N.WirelessController.SNMP.Meru";

        /// <summary>
        /// Maps the interface mode column to a radio type label. Codes not listed fall back to
        /// entry 0, which is null, so mode 3 gives a null RadioType while mode 13 gives
        /// "802.11bgn".
        /// </summary>
        private static readonly Dictionary<int, string> MwInterfaceMode = new Dictionary<int, string>()
        {
            { 0, null },
            { 1, "802.11b" },
            { 2, "802.11a" },
            { 4, "802.11g" },
            { 5, "802.11bg" },
            { 10, "802.11an" },
            { 13, "802.11bgn" },
        };

        /// <summary>
        /// Maps the controller model code to a name. A code not listed, such as 10, leaves the
        /// controller's Model unset instead of failing.
        /// </summary>
        private static readonly Dictionary<int, string> HwType = new Dictionary<int, string>
        {
            { 0, "Unknown" },
            { 1, "Development PC" },
            { 2, "MC1000" },
            { 3, "MC1100" },
            { 4, "MC3000" },
            { 5, "MC500" },
            { 6, "MC500a" },
            { 7, "MC5000" },
            { 8, "MC4000" },
            { 9, "MC4100" },
            { 11, "MC1500" },
        };
        #region /* Table Data Sources */

        private class Controller
        {
            /// <summary>
            /// Read as a scalar: DoPoll asks GetTable for instance "0" rather than walking a table.
            /// </summary>
            [PropertyOID("1.3.6.1.4.1.15983.1.1.4.1.1.30")] public int Model;
        }

        [DebuggerDisplay("MwApNode - {MAC}")]
        private class MwApNode
        {
            /// <summary>
            /// Join key for the whole tree: it is matched against MwApConnectivity.ApNodeId and,
            /// widened from int, against MwInterface.Interface_APID.
            /// </summary>
            [PropertyOID("1.3.6.1.4.1.15983.1.1.4.2.1.1.4")] public Int64 ApNodeId;

            [PropertyOID("1.3.6.1.4.1.15983.1.1.4.2.1.1.13")] public string MAC;

            [PropertyOID("1.3.6.1.4.1.15983.1.1.4.2.1.1.26")] public MwOperationalStatus OperationalStatus;

            [PropertyOID("1.3.6.1.4.1.15983.1.1.4.2.1.1.27")] public MwAvailabilityStatus AvailabilityStatus;
        }

        [DebuggerDisplay("MwApConnectivity - {Name} {IpAddr}")]
        private class MwApConnectivity
        {
            [PropertyOID("1.3.6.1.4.1.15983.1.1.4.2.5.1.14")] public string Name;

            [PropertyOID("1.3.6.1.4.1.15983.1.1.4.2.5.1.13")] public Int64 ApNodeId;

            [PropertyOID("1.3.6.1.4.1.15983.1.1.4.2.5.1.24")] public string IpAddr;
        }

        [DebuggerDisplay("MwInterface - I:{Interface_IFID} N:{Interface_APID}")]
        private class MwInterface
        {
            /// <summary>
            /// Together with Interface_APID this pair identifies one radio. It is matched against
            /// station statistics (IfIndex, ApNodeId) and ESS bindings (Ess_IFID, Ess_APID), and
            /// forms the interface RowID.
            /// </summary>
            [PropertyOID("1.3.6.1.4.1.15983.1.1.4.3.3.1.23")] public int Interface_IFID;
            [PropertyOID("1.3.6.1.4.1.15983.1.1.4.3.3.1.24")] public int Interface_APID;
            [PropertyOID("1.3.6.1.4.1.15983.1.1.4.3.3.1.5")] public int Channel;
            [PropertyOID("1.3.6.1.4.1.15983.1.1.4.3.3.1.2")] public int Mode;
        }

        [DebuggerDisplay("MwEss - {EssID} {SSID}")]
        private class MwEss
        {
            // PMA.CfgMgr.InterfaceController.EssTableEntry.EssId
            [PropertyOID("1.3.6.1.4.1.15983.1.1.4.3.2.1.3")] public string EssID;

            // PMA.CfgMgr.InterfaceController.EssTabletEntry.Ssid
            [PropertyOID("1.3.6.1.4.1.15983.1.1.4.3.2.1.2")] public string SSID;
        }

        [DebuggerDisplay("MwEssAP - {EssID} I:{Ess_IFID} N:{Ess_APID}")]
        private class MwEssAP
        {
            [PropertyOID("1.3.6.1.4.1.15983.1.1.4.3.4.1.2")] public string EssID;
            [PropertyOID("1.3.6.1.4.1.15983.1.1.4.3.4.1.3")] public int Ess_IFID;
            [PropertyOID("1.3.6.1.4.1.15983.1.1.4.3.4.1.5")] public int Ess_APID;
        }

        [DebuggerDisplay("MwApStationStats - {MAC} {IpAddress} {EssId} I:{IfIndex} N:{ApNodeId}")]
        private class MwApStationStats
        {
            [PropertyOID("1.3.6.1.4.1.15983.1.1.3.1.7.1.10")] public UInt64 RxBytes;
            [PropertyOID("1.3.6.1.4.1.15983.1.1.3.1.7.1.11")] public UInt64 TxBytes;
            [PropertyOID("1.3.6.1.4.1.15983.1.1.3.1.7.1.12")] public UInt64 RxPackets;
            [PropertyOID("1.3.6.1.4.1.15983.1.1.3.1.7.1.13")] public UInt64 TxPackets;

            [PropertyOID("1.3.6.1.4.1.15983.1.1.3.1.7.1.7")] public Int64 RxRate;
            [PropertyOID("1.3.6.1.4.1.15983.1.1.3.1.7.1.8")] public Int64 TxRate;

            [PropertyOID("1.3.6.1.4.1.15983.1.1.3.1.7.1.5")] public Int64 IfIndex;
            [PropertyOID("1.3.6.1.4.1.15983.1.1.3.1.7.1.9")] public Int64 ApNodeId;

            [PropertyOID("1.3.6.1.4.1.15983.1.1.3.1.7.1.17")] public string IpAddress;
            /// <summary>
            /// Read as a hex string, as MwStation.MAC is. CreateClients pairs the two tables by
            /// plain string equality, so both must come back in the same format.
            /// </summary>
            [PropertyOID("1.3.6.1.4.1.15983.1.1.3.1.7.1.20", HexValue = true)] public string MAC;
            [PropertyOID("1.3.6.1.4.1.15983.1.1.3.1.7.1.2")] public string EssId;
        }

        [DebuggerDisplay("MwStation - {MAC}")]
        private class MwStation
        {
            [PropertyOID("1.3.6.1.4.1.15983.1.1.4.4.1.1.12")] public int Rssi;
            [PropertyOID("1.3.6.1.4.1.15983.1.1.4.4.1.1.8")] public string AuthUser;
            [PropertyOID("1.3.6.1.4.1.15983.1.1.4.4.1.1.2", HexValue = true)] public string MAC;
        }

        [DebuggerDisplay("MwRogue - {MACAddress} {SSID}")]
        private class MwRogue
        {
            [PropertyOID("1.3.6.1.4.1.15983.1.1.4.7.4.1.5")] public int Channel;
            [PropertyOID("1.3.6.1.4.1.15983.1.1.4.7.4.1.2", HexValue = true)] public string MAC;
            [PropertyOID("1.3.6.1.4.1.15983.1.1.4.7.4.1.3")] public string SSID;
        }

        /// <summary>
        /// Only Enabled counts toward availability; the other values make GetAvailabilityForAP
        /// return false.
        /// </summary>
        private enum MwOperationalStatus
        {
            Unknown = 0,
            Enabled = 1,
            Disabled = 2,
        }

        /// <summary>
        /// Only Online counts toward availability; every other state makes GetAvailabilityForAP
        /// return false.
        /// </summary>
        private enum MwAvailabilityStatus
        {
            PowerOff = 1,
            Offline = 2,
            Online = 3,
            Failed = 4,
            InTest = 5,
            NotInstalled = 6,
        }
        #endregion

        public override PollerDescription Description
        {
            get
            {
                return new PollerDescription()
                {
                    PollerType = MeruWirelessControllerPoller.PollerType,
                    ResultType = typeof(WirelessPackagePollerResult).Name
                };
            }
        }

        protected override PollerResultBase CreateResultInstance()
        {
            // The framework's default result is Failed, while DoPoll starts from Success and drops
            // to Failed only when an exception is caught.
            return new WirelessPackagePollerResult() { Outcome = ResultState.Failed };
        }

        protected override PollerResultBase DoPoll()
        {
            var result = new WirelessPackagePollerResult() { Outcome = ResultState.Success };
            WLController controller = new WLController();
            // The root is attached before polling, so when an exception is caught the returned
            // result still carries whatever part of the tree was built.
            result.Root = controller;
            try
            {
                // A single controller...very limited use for this.
                Controller mwController = GetTable<Controller>("0");

                // A missing scalar or an unlisted model code skips the assignment and polling goes
                // on.
                if (mwController != null && HwType.ContainsKey(mwController.Model))
                {
                    controller.Model = HwType[mwController.Model];
                }

                // All SNMP tables are read here, before any joining. With PollRogues off, the
                // rogue table is an empty dictionary and is never walked.
                PolledData data = new PolledData(this, PollerSettings.PollRogues);
                ComputeData(controller, data);

                // Final Dns Resolve
                WaitForRDNS();
            }
            catch (Exception ex)
            {
                // Any failure in reading, joining or DNS is logged with the target IP and turns
                // the whole result to Failed.
                log.ErrorFormat("Poller {0} failed for IP {1}. {2}", PollerType, Settings.TargetIP, ex);
                result.Outcome = ResultState.Failed;
            }
            result.PollingFinished = DateTime.UtcNow;
            return result;
        }

        private void ComputeData(WLController controller, PolledData data)
        {
            // Both queries are lazy; AddRange enumerates them, so the nested interface and client
            // building, including the GetRDNS calls, happens here.
            controller.Rogues.AddRange(CreateRogues(data));
            controller.AccessPoints.AddRange(CreateAccessPoints(data));
        }

        private class PolledData
        {
            public Dictionary<string, MwApNode> mwApTable;
            public Dictionary<string, MwApConnectivity> mwApConnectivityTable;
            public Dictionary<string, MwInterface> mwIf80211;
            public Dictionary<string, MwEss> mwEssTable;
            public Dictionary<string, MwEssAP> mwEssAPTable;
            public Dictionary<string, MwRogue> mwRogueApTable;
            public Dictionary<string, MwApStationStats> mwApStationStats;
            public Dictionary<string, MwStation> mwStation;
            /// <summary>
            /// Fetches each table with one GetTable call. Later code searches the dictionary
            /// Values, never the keys.
            /// </summary>
            public PolledData(TechnologySnmpPollerBase poller, bool pollRogues)
            {
                mwApTable = poller.GetTable<MwApNode>();
                mwApConnectivityTable = poller.GetTable<MwApConnectivity>();
                mwIf80211 = poller.GetTable<MwInterface>();
                mwEssTable = poller.GetTable<MwEss>();
                mwEssAPTable = poller.GetTable<MwEssAP>();
                mwApStationStats = poller.GetTable<MwApStationStats>();
                mwStation = poller.GetTable<MwStation>();
                // Rogues are fetched only on request; an empty dictionary lets CreateRogues run
                // unchanged and return nothing.
                mwRogueApTable = pollRogues ? poller.GetTable<MwRogue>() : new Dictionary<string, MwRogue>();
            }
        }

        private IEnumerable<WLClient> CreateClients(MwApNode ap, MwInterface iface, PolledData data)
        {
            // Every station statistics row is scanned once per interface. The station lookup, a
            // linear search by MAC, runs for each row before the interface filter. A row without a
            // matching station gets an empty MwStation, so SignalStrength is 0 and Name is null.
            var result =
                (from stationStats in data.mwApStationStats.Values

                let station = data.mwStation.Values.FirstOrDefault(x => x.MAC == stationStats.MAC) ?? new MwStation()
                let stats = new { stationStats, station }

                where (stats.stationStats.IfIndex == iface.Interface_IFID && stats.stationStats.ApNodeId == iface.Interface_APID)

                select new WLClient()
                {
                    // The hex MAC doubles as the client's row id. Availability comes from the
                    // access point, not from the client row.
                    RowID = stats.stationStats.MAC,
                    InTotalBytes = stats.stationStats.RxBytes,
                    OutTotalBytes = stats.stationStats.TxBytes,
                    InTotalPackets = stats.stationStats.RxPackets,
                    OutTotalPackets = stats.stationStats.TxPackets,
                    InDataRate = stats.stationStats.RxRate.ToString(),
                    OutDataRate = stats.stationStats.TxRate.ToString(),
                    IPAddress = stats.stationStats.IpAddress,
                    MACAddress = stats.stationStats.MAC,
                    SignalStrength = stats.station.Rssi,
                    SSID = stats.stationStats.EssId,
                    Name = stats.station.AuthUser,
                    Available = GetAvailabilityForAP(ap),
                }).ToList();

            // Dns Resolve
            foreach (var client in result)
                GetRDNS(client);

            return result;
        }

        private IEnumerable<string> SSIDsForIface(MwInterface iface, PolledData data)
        {
            // Inner join: an ESS binding whose EssID has no row in the ESS table adds no SSID. If
            // several ESS rows share one EssID, each of them adds its SSID, so the list can hold
            // repeats.
            var essJoin =
                from essap in data.mwEssAPTable.Values
                join ess in data.mwEssTable.Values on essap.EssID equals ess.EssID
                where essap.Ess_IFID == iface.Interface_IFID && essap.Ess_APID == iface.Interface_APID
                select ess.SSID;

            return essJoin;
        }

        private IEnumerable<WLInterface> CreateInterfaces(MwApNode thinap, PolledData data)
        {
            // Selects the radios whose Interface_APID equals the AP's node id. An AP with no radio
            // rows gets an empty interface list.
            var result =
                from iface in data.mwIf80211.Values
                
                where iface.Interface_APID == thinap.ApNodeId

                select new WLInterface
                {
                    // CreateClients is invoked as each interface is materialised, so client
                    // building and DNS requests run inside the AccessPoints AddRange.
                    Clients = new List<WLClient>(
                        CreateClients(thinap, iface, data)
                    ),

                    CurrentChannel = iface.Channel,

                    // select->join with table MwEssAP on (Interface_IFID  & Interface_APID )
                    // AND with table MwEss on EssId
                    SSID = SSIDsForIface(iface, data).ToArray(),

                    MACAddress = thinap.MAC,
                    RadioType = MwInterfaceMode.ContainsKey(iface.Mode) ? MwInterfaceMode[iface.Mode] : MwInterfaceMode[0],

                    RowID = string.Format("{0}.{1}", iface.Interface_APID, iface.Interface_IFID),
                    Available = GetAvailabilityForAP(thinap)
                };

            return result;
        }

        private IEnumerable<WLAccessPoint> CreateAccessPoints(PolledData data)
        {
            // Inner join on node id: an AP with no connectivity row is left out, and an AP with
            // two connectivity rows appears twice.
            var result =
                from ap in data.mwApTable.Values
                join conn in data.mwApConnectivityTable.Values on ap.ApNodeId equals conn.ApNodeId
                select new WLAccessPoint
                {
                    // Interfaces are built per joined row, so a duplicated AP also duplicates its
                    // interfaces and clients.
                    Interfaces = new List<WLInterface>(
                        CreateInterfaces(ap, data)
                    ),

                    IPAddress = conn.IpAddr,
                    Name = conn.Name,

                    RowID = ap.ApNodeId.ToString(),
                    Available = GetAvailabilityForAP(ap)
                };
            return result;
        }

        private static bool GetAvailabilityForAP(MwApNode ap)
        {
            // Both conditions must hold. An AP that is Enabled but Offline, or Disabled but
            // Online, is reported unavailable, and so are all its interfaces and clients.
            return ap.OperationalStatus == MwOperationalStatus.Enabled && ap.AvailabilityStatus == MwAvailabilityStatus.Online;
        }

        private static IEnumerable<WLRogue> CreateRogues(PolledData data)
        {
            var result =
                from rogue in data.mwRogueApTable.Values
                select new WLRogue
                {
                    // The MAC is both the row id and the address, so two rogue rows with the same
                    // MAC share a RowID.
                    RowID = rogue.MAC,
                    CurrentChannel = rogue.Channel,
                    MACAddress = rogue.MAC,
                    SSID = rogue.SSID
                };

            return result;
        }

        protected override InventoryPollerResult DoInventory()
        {
            // Devices outside the enterprise prefix are rejected at once, without any SNMP probe.
            if (InventorySettings.SysObjectID.StartsWith(@"1.3.6.1.4.1.15983."))
            {
                List<string> oids = new List<string>();

                // Check that the controller type provides an ap table and a controller model
                // mwApTable mobilityControllerCommonAp
                oids.Add("1.3.6.1.4.1.15983.1.1.4.1.1.18");
                // mwController mobilityControllerCommonAp mwControllerModel 
                oids.Add("1.3.6.1.4.1.15983.1.1.4.1.1.30");

                // Supported only if CheckGetNextOids succeeds for both the AP table column and the
                // controller model column.
                return CheckGetNextOids(oids) ? InventoryPollerResult.SupportedResult : InventoryPollerResult.NotSupportedResult;
            }
            return InventoryPollerResult.NotSupportedResult;
        }
    }
}

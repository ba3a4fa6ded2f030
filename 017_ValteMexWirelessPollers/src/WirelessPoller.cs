/*
 * Polls an access point over SNMP through the interface, radio, client and SSID tables declared
 * below, and builds a WLAccessPoint. DoPoll first snapshots all four tables into PolledData.
 * ComputeData then builds interfaces from that snapshot alone: CreateInterfaces pairs interface
 * rows with radio rows and calls CreateClients for each pair. CreateClients selects clients by
 * comparing their VLAN column with the interface row key. Any exception while reading or building
 * marks the result Failed. The PropertyOID attribute, also defined here, maps the table classes'
 * fields to column OIDs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Net.SNMP;
using ValteMex.Wireless.Pollers.Models;
using ValteMex.Wireless.Pollers;
using ValteMex.Wireless.Pollers.Helpers;

namespace ValteMex.Wireless.Pollers
{
    public class HP420WirelessAPPoller : WirelessSnmpPollerBase
    {
        /// <summary>
        /// Unknown codes fall back to entry 0, so both code 0 and any unmapped code give a null
        /// RadioType.
        /// </summary>
        private static readonly Dictionary<int, string> HpRadioType = new Dictionary<int, string>
                {
                    {0, null},
                    {1,"802.11b"},
                    {2,"802.11g"},
                    {3,"802.11bg"}
                };

        public const string PollerType = "N.WirelessAP.SNMP.HP420";
        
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
            // As in the other poller, the root is attached before the try, so a failure still
            // returns what was built. Here every table is read before any interface is built.
            var result = new WirelessPackagePollerResult
                             {
                                 Outcome = ResultState.Success
                             };
            var root = new WLAccessPoint();

            result.Root = root;

            try
            {
                var polledData = new PolledData(this);

                ComputeData(root, polledData);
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

        private class HpSSID
        {
            [PropertyOID("1.2.840.10036.1.1.1.9")]
            public string SSID;
        }

        private class HpInterface
        {
            /// <summary>
            /// This hex-flagged string is copied unchanged into WLInterface.MACAddress.
            /// </summary>
            [PropertyOID("1.2.840.10036.2.1.1.1", HexValue = true)]
            public string MAC;

            [PropertyOID("1.2.840.10036.2.2.1.9")]
            public uint InTotalACKFailures;

            [PropertyOID("1.2.840.10036.2.2.1.12")]
            public uint InTotalFCSErrors;

            [PropertyOID("1.2.840.10036.2.2.1.3")]
            public uint OutTotalFailures;
        }

        /// <summary>
        /// The enable and auto-channel flags arrive as HpBool values, and RadioType is looked up in
        /// HpRadioType.
        /// </summary>
        private class HpRadioTable
        {
            [PropertyOID("1.3.6.1.4.1.11.2.14.11.6.4.1.1.9.1.1.15")]
            public int CurrentChannel;

            [PropertyOID("1.3.6.1.4.1.11.2.14.11.6.4.1.1.9.1.1.2")]
            public HpBool RadioEnabled;

            [PropertyOID("1.3.6.1.4.1.11.2.14.11.6.4.1.1.9.1.1.3")]
            public HpBool AutoChannel;

            [PropertyOID("1.3.6.1.4.1.11.2.14.11.6.4.1.1.9.1.1.11")]
            public int RadioType;
        }

        private class HpClient
        {
            [PropertyOID("1.3.6.1.4.1.11.2.14.11.6.4.1.1.8.1.1.13")]
            public ulong TotalPacketsTx;

            [PropertyOID("1.3.6.1.4.1.11.2.14.11.6.4.1.1.8.1.1.14")]
            public ulong TotalPacketsRx;

            [PropertyOID("1.3.6.1.4.1.11.2.14.11.6.4.1.1.8.1.1.15")]
            public ulong TotalBytesTx;

            [PropertyOID("1.3.6.1.4.1.11.2.14.11.6.4.1.1.8.1.1.16")]
            public ulong TotalBytesRx;

            [PropertyOID("1.3.6.1.4.1.11.2.14.11.6.4.1.1.8.1.1.17")]
            public int SignalStrength;

            [PropertyOID("1.3.6.1.4.1.11.2.14.11.6.4.1.1.8.1.1.18")]
            public string VLAN;

            [PropertyOID("1.3.6.1.4.1.11.2.14.11.6.4.1.1.8.1.1.2", HexValue = true)]
            public string MAC;

            [PropertyOID("1.3.6.1.4.1.11.2.14.11.6.4.1.1.8.1.1.19")]
            public string SSID;
        }

        /// <summary>
        /// Any polled value other than 1, including 2 and unexpected codes, is unequal to Enabled
        /// and reads as false.
        /// </summary>
        private enum HpBool
        {
            Enabled = 1,
            Disabled = 2
        }

        /// <summary>
        /// Reads the four tables once, in the order shown, when constructed. The static builders
        /// below work only on these dictionaries keyed by row index.
        /// </summary>
        private class PolledData
        {
            public Dictionary<string, HpInterface> hpInterfaces;
            public Dictionary<string, HpRadioTable> hpRadios;
            public Dictionary<string, HpClient> hpClients;

            public Dictionary<string, HpSSID> hpSSID;

            public PolledData(TechnologySnmpPollerBase poller)
            {
                hpInterfaces = poller.GetTable<HpInterface>();
                hpRadios = poller.GetTable<HpRadioTable>();
                hpClients = poller.GetTable<HpClient>();
                hpSSID = poller.GetTable<HpSSID>();
            }
        }
        #endregion

        /// <summary>
        /// Available is true when at least one built interface has an enabled radio, and false when
        /// there are none. AddRange enumerates the deferred join here, inside DoPoll's try.
        /// </summary>
        private static void ComputeData(WLAccessPoint result, PolledData data)
        {
            result.Interfaces.AddRange(CreateInterfaces(data));
            result.Available = result.Interfaces.Any(x => x.Available);
        }

        private static IEnumerable<WLClient> CreateClients(string ifaceRowId, PolledData data)
        {
            var hpClients = from kvp in data.hpClients
                            where kvp.Value.VLAN == ifaceRowId
                            select kvp;

            var clients = new List<WLClient>();

            foreach (var kvp in hpClients)
            {
                var oid = new Oid(kvp.Key);
                var mac = oid.SubOid(-6, 6).ToHexString(string.Empty).ToUpper();
                clients.Add(
                    new WLClient
                        {
                         InTotalBytes = kvp.Value.TotalBytesRx,
                         OutTotalBytes = kvp.Value.TotalBytesTx,
                         InTotalPackets = kvp.Value.TotalPacketsRx,
                         OutTotalPackets = kvp.Value.TotalPacketsTx,
                            IPAddress = "0.0.0.0",
                         MACAddress = mac,
                         SignalStrength = kvp.Value.SignalStrength,
                         SSID = kvp.Value.SSID,
                         RowID = mac
                        }
                    );
            }

            return clients;
        }

        private static IEnumerable<WLInterface> CreateInterfaces(PolledData data)
        {
            // Both key selectors return 1, so every interface row pairs with every radio row. Two
            // interfaces and two radios produce four WLInterface objects, and an empty table on
            // either side produces none. Each pair rebuilds that interface's clients and gets
            // every SSID in the table. Available and AutoChannel come from the radio row.
            return data.hpInterfaces.Join(data.hpRadios,
                                          iface => 1,
                                          radio => 1,
                                          (iface, radio) => new WLInterface
                                                                {
                                                                    AutoChannel =
                                                                        radio.Value.AutoChannel == HpBool.Enabled,
                                                                    CurrentChannel = radio.Value.CurrentChannel,
                                                                    MACAddress = iface.Value.MAC,
                                                                    InTotalAckFailures = iface.Value.InTotalACKFailures,
                                                                    InTotalFCSErrors = iface.Value.InTotalFCSErrors,
                                                                    OutTotalFailures = iface.Value.OutTotalFailures,
                                                                    SSID = data.hpSSID.Values.Select(x => x.SSID).ToArray(),
                                                                    RowID = iface.Key,
                                                                    Clients =
                                                                        new List<WLClient>(
                                                                        CreateClients(iface.Key, data)),
                                                                    Available = radio.Value.RadioEnabled == HpBool.Enabled,
                                                                    RadioType = HpRadioType.ContainsKey(radio.Value.RadioType) ? HpRadioType[radio.Value.RadioType] : HpRadioType[0]
                                                                });
        }

        #endregion

        /// <summary>
        /// Support depends only on the GetNext probe of these two OIDs; no sysObjectID check is
        /// made.
        /// </summary>
        protected override InventoryPollerResult DoInventory()
        {
            var standardOids = new List<string> { "1.3.6.1.4.1.11.2.14.11.6.4.1.1.1.4", "1.2.840.10036.1.1.1.9" };

            return CheckGetNextOids(standardOids) ? InventoryPollerResult.SupportedResult : InventoryPollerResult.NotSupportedResult;
        }
    }

    /// <summary>
    /// Marks a field with the OID that GetTable reads it from, one per field. OID is fixed by the
    /// constructor. HexValue is an optional named setting that defaults to false and is set on MAC,
    /// IP and data rate fields in these pollers.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public class PropertyOID : Attribute
    {
        public string OID { get; private set; }
        public bool HexValue { get; set; }

        public PropertyOID(string oid)
        {
            OID = oid;
            HexValue = false;
        }
    }
}

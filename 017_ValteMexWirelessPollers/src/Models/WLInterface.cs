/*
 * Models one radio interface of an access point: the clients connected to it, plus its channel,
 * addressing, radio and traffic values. Scalars are kept in the base class property store under
 * the string keys of the nested Property class and return 0, false or null until they are set. The
 * static CurrentStatisticsColumns array picks a subset of those keys. WirelessToNpmColumnMapping
 * translates every key to a column name in the NPM_ naming, with per-second values kept apart from
 * totals.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace ValteMex.Wireless.Pollers.Models
{
    [Serializable]
    [DebuggerDisplay("WLInterface - SSID: {SSID}, MAC: {MACAddress}, ClientsCount: {ClientsCount}")]
    public class WLInterface : WLModelBase, IBytes, IPackets
    {
        /// <summary>
        /// Gets or Sets clients "children" - those who are currently connected to this AP
        /// </summary>
        [DataMember]
        public  List<WLClient> Clients { get; set; }

        /// <summary>
        /// Returns the Clients list itself rather than a copy, so the children are exactly the
        /// clients added to it, in insertion order.
        /// </summary>
        public override IEnumerable<WLModelBase> Children
        {
            get { return Clients; }
        }

        public WLInterface()
        {
            // Starting with an empty list keeps Children non-null for callers that enumerate it.
            Clients = new List<WLClient>();
        }

        /// <summary>
        /// Each getter returns its default (0, false or null) until the matching setter has stored
        /// a value under the Property key.
        /// </summary>
        public int BeaconPeriod { get { return GetPropertyValue<int>(Property.BeaconPeriod, 0); } set { SetPropertyValue(Property.BeaconPeriod, value); } }
        public bool WEPEnabled { get { return GetPropertyValue<bool>(Property.WEPEnabled, false); } set { SetPropertyValue(Property.WEPEnabled, value); } }
        public int CurrentChannel { get { return GetPropertyValue<int>(Property.CurrentChannel, 0); } set { SetPropertyValue(Property.CurrentChannel, value); } }
        public string MACAddress { get { return GetPropertyValue<string>(Property.MACAddress, null); } set { SetPropertyValue(Property.MACAddress, value); } }
        /// <summary>
        /// Stored as an array, although DoPoll wraps a single SSID value in a one-element array.
        /// </summary>
        public string[] SSID { get { return GetPropertyValue<string[]>(Property.SSID, null); } set { SetPropertyValue(Property.SSID, value); } }
        public bool AutoChannel { get { return GetPropertyValue<bool>(Property.AutoChannel, false); } set { SetPropertyValue(Property.AutoChannel, value); } }
        public string RadioType { get { return GetPropertyValue<string>(Property.RadioType, null); } set { SetPropertyValue(Property.RadioType, value); } }
        /// <summary>
        /// Read from the property store, not from Clients.Count, so it stays 0 until set even when
        /// clients are present; its key string is "Clients", not "ClientsCount".
        /// </summary>
        public int ClientsCount { get { return GetPropertyValue<int>(Property.ClientsCount, 0); } set { SetPropertyValue(Property.ClientsCount, value); } }
        /// <summary>
        /// Rate values are stored separately from the byte and packet counts below, and nothing in
        /// this class derives one from the other.
        /// </summary>
        public double InBps { get { return GetPropertyValue<double>(Property.InBps, 0d); } set { SetPropertyValue(Property.InBps, value); } }
        public double OutBps { get { return GetPropertyValue<double>(Property.OutBps, 0d); } set { SetPropertyValue(Property.OutBps, value); } }
        /// <summary>
        /// Byte and packet values are double, while DoPoll's client counters are ulong; DoPoll does
        /// not fill in any interface traffic.
        /// </summary>
        public double InBytes { get { return GetPropertyValue<double>(Property.InBytes, 0d); } set { SetPropertyValue(Property.InBytes, value); } }
        public double OutBytes { get { return GetPropertyValue<double>(Property.OutBytes, 0d); } set { SetPropertyValue(Property.OutBytes, value); } }
        public double InPps { get { return GetPropertyValue<double>(Property.InPps, 0d); } set { SetPropertyValue(Property.InPps, value); } }
        public double OutPps { get { return GetPropertyValue<double>(Property.OutPps, 0d); } set { SetPropertyValue(Property.OutPps, value); } }
        public double InPackets { get { return GetPropertyValue<double>(Property.InPackets, 0d); } set { SetPropertyValue(Property.InPackets, value); } }
        public double OutPackets { get { return GetPropertyValue<double>(Property.OutPackets, 0d); } set { SetPropertyValue(Property.OutPackets, value); } }
        /// <summary>
        /// InFCSErrors, InAckFailures and OutFailures map to the per-second NPM_ columns, while the
        /// three InTotal and OutTotal properties map to the cumulative ones.
        /// </summary>
        public double InFCSErrors { get { return GetPropertyValue<double>(Property.InFCSErrors, 0d); } set { SetPropertyValue(Property.InFCSErrors, value); } }
        public double InAckFailures { get { return GetPropertyValue<double>(Property.InAckFailures, 0d); } set { SetPropertyValue(Property.InAckFailures, value); } }
        public double OutFailures { get { return GetPropertyValue<double>(Property.OutFailures, 0d); } set { SetPropertyValue(Property.OutFailures, value); } }
        public double InTotalFCSErrors { get { return GetPropertyValue<double>(Property.InTotalFCSErrors, 0d); } set { SetPropertyValue(Property.InTotalFCSErrors, value); } }
        public double InTotalAckFailures { get { return GetPropertyValue<double>(Property.InTotalAckFailures, 0d); } set { SetPropertyValue(Property.InTotalAckFailures, value); } }
        public double OutTotalFailures { get { return GetPropertyValue<double>(Property.OutTotalFailures, 0d); } set { SetPropertyValue(Property.OutTotalFailures, value); } }

        /// <summary>
        /// Includes the three error values and the four rates, but leaves out SSID, the byte and
        /// packet counts and the three total error counters.
        /// </summary>
        public static string[] CurrentStatisticsColumns = new string[] { WLInterface.Property.AutoChannel, WLInterface.Property.BeaconPeriod, WLInterface.Property.MACAddress, WLInterface.Property.ClientsCount, WLInterface.Property.CurrentChannel, WLInterface.Property.RadioType, WLInterface.Property.WEPEnabled, WLInterface.Property.InAckFailures, WLInterface.Property.InFCSErrors, WLInterface.Property.OutFailures, WLInterface.Property.InBps, WLInterface.Property.OutBps, WLInterface.Property.InPps, WLInterface.Property.OutPps };

        /// <summary>
        /// Property definitions for the <see cref="WLInterface" /> class
        /// </summary>
        public static class Property
        {
            /// <summary>
            /// Definition for the WLInterface.AutoChannel property
            /// </summary>
            public const string AutoChannel = "AutoChannel";
            /// <summary>
            /// Definition for the WLInterface.BeaconPeriod property
            /// </summary>
            public const string BeaconPeriod = "BeaconPeriod";
            /// <summary>
            /// Definition for the WLInterface.ClientsCount property
            /// </summary>
            public const string ClientsCount = "Clients";
            /// <summary>
            /// Definition for the WLInterface.CurrentChannel property
            /// </summary>
            public const string CurrentChannel = "CurrentChannel";
            /// <summary>
            /// Definition for the WLInterface.MACAddress property
            /// </summary>
            public const string MACAddress = "MACAddress";
            /// <summary>
            /// Definition for the WLInterface.RadioType property
            /// </summary>
            public const string RadioType = "RadioType";
            /// <summary>
            /// Definition for the WLInterface.SSID property
            /// </summary>
            public const string SSID = "SSID";
            /// <summary>
            /// Definition for the WLInterface.WEPEnabled property
            /// </summary>
            public const string WEPEnabled = "WEPEnabled";
            /// <summary>
            /// Definition for the WLInterface.InFCSErrors property
            /// </summary>
            public const string InFCSErrors = "InFCSErrors";
            /// <summary>
            /// Definition for the WLInterface.InAckFailures property
            /// </summary>
            public const string InAckFailures = "InAckFailures";
            /// <summary>
            /// Definition for the WLInterface.OutFailures property
            /// </summary>
            public const string OutFailures = "OutFailures";
            /// <summary>
            /// Definition for the WLInterface.InBps property
            /// </summary>
            public const string InBps = "InBps";
            /// <summary>
            /// Definition for the WLInterface.OutBps property
            /// </summary>
            public const string OutBps = "OutBps";
            /// <summary>
            /// Each of these keys equals its property name, so the store and the mapping below use
            /// the same string as the member name.
            /// </summary>
            public const string InPps = "InPps";
            public const string OutPps = "OutPps";
            public const string InTotalFCSErrors = "InTotalFCSErrors";
            public const string InTotalAckFailures = "InTotalAckFailures";
            public const string OutTotalFailures = "OutTotalFailures";
            public const string InBytes = "InBytes";
            public const string OutBytes = "OutBytes";
            public const string InPackets = "InPackets";
            public const string OutPackets = "OutPackets";

            /// <summary>
            /// Used as the values of WirelessToNpmColumnMapping; the first eight match the property
            /// keys exactly, while the traffic and error names differ, so InBytes, for example,
            /// becomes TotalBytesRxDiff.
            /// </summary>
            public const string NPM_BeaconPeriod = "BeaconPeriod";
            public const string NPM_WEPEnabled = "WEPEnabled";
            public const string NPM_CurrentChannel = "CurrentChannel";
            public const string NPM_MACAddress = "MACAddress";
            public const string NPM_SSID = "SSID";
            public const string NPM_AutoChannel = "AutoChannel";
            public const string NPM_RadioType = "RadioType";
            public const string NPM_ClientsCount = "Clients";
            /// <summary>
            /// Byte and packet counts map to Diff columns, and the Bps and Pps rates map to PerSec
            /// columns.
            /// </summary>
            public const string NPM_InBytes = "TotalBytesRxDiff";
            public const string NPM_OutBytes = "TotalBytesTxDiff";
            public const string NPM_InBps = "TotalBytesRxPerSec";
            public const string NPM_OutBps = "TotalBytesTxPerSec";
            public const string NPM_InPackets = "TotalPacketsRxDiff";
            public const string NPM_OutPackets = "TotalPacketsTxDiff";
            public const string NPM_InPps = "TotalPacketsRxPerSec";
            public const string NPM_OutPps = "TotalPacketsTxPerSec";
            /// <summary>
            /// The total error counters map to the plain names, and the non-total error values map
            /// to the PerSec names below.
            /// </summary>
            public const string NPM_InTotalFCSErrors = "RxFCSError";
            public const string NPM_InTotalAckFailures = "RxAckFailure";
            public const string NPM_OutTotalFailures = "TxFailed";
            public const string NPM_InFCSErrorsPS = "RxFCSErrorPerSec";
            public const string NPM_InAckFailuresPS = "RxAckFailurePerSec";
            public const string NPM_OutFailuresPS = "TxFailedPerSec";
        }
        /// <summary>
        /// Has one entry for each of the 22 non-NPM_ keys in Property; a key added to Property
        /// without an entry here gets no column name from this table.
        /// </summary>
        public static Dictionary<string, string> WirelessToNpmColumnMapping = new Dictionary<string, string>
        {
            { Property.BeaconPeriod, Property.NPM_BeaconPeriod },
            { Property.WEPEnabled, Property.NPM_WEPEnabled },
            { Property.ClientsCount, Property.NPM_ClientsCount },
            { Property.CurrentChannel, Property.NPM_CurrentChannel },
            { Property.MACAddress, Property.NPM_MACAddress },
            { Property.SSID, Property.NPM_SSID },
            { Property.AutoChannel, Property.NPM_AutoChannel },
            { Property.RadioType, Property.NPM_RadioType },
            { Property.InBytes, Property.NPM_InBytes },
            { Property.OutBytes, Property.NPM_OutBytes },
            { Property.InBps, Property.NPM_InBps },
            { Property.OutBps, Property.NPM_OutBps },
            { Property.InPackets, Property.NPM_InPackets },
            { Property.OutPackets, Property.NPM_OutPackets },
            { Property.InPps, Property.NPM_InPps },
            { Property.OutPps, Property.NPM_OutPps },
            { Property.InTotalFCSErrors, Property.NPM_InTotalFCSErrors },
            { Property.InTotalAckFailures, Property.NPM_InTotalAckFailures },
            { Property.OutTotalFailures , Property.NPM_OutTotalFailures},
            { Property.InFCSErrors, Property.NPM_InFCSErrorsPS },
            { Property.InAckFailures, Property.NPM_InAckFailuresPS },
            { Property.OutFailures , Property.NPM_OutFailuresPS}

        };
    }
}

using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace ValteMex.Wireless.Pollers.Models
{
    /// <summary>
    /// A client connected to one access point interface; the poller adds it to that interface's
    /// Clients. Every value is read and written through GetPropertyValue and SetPropertyValue under
    /// a key from Property.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("WLClient - IP: {IPAddress}, Name: {Name}")]
    public class WLClient : WLModelBase, IBytes, IPackets
	{
        /// <summary>
        /// Clients are leaves of the tree. This returns null, not an empty sequence, so code
        /// walking Children must check for null.
        /// </summary>
        public override IEnumerable<WLModelBase> Children
        {
            get 
            {
                return null;
            }
        }

		/// <summary>
		/// Client name
		/// </summary>
		public string Name
		{
			get { return GetPropertyValue<string>(Property.Name); }
			set { SetPropertyValue(Property.Name, value); }
		}

        /// <summary>
        /// Client's IP address
        /// </summary>
		public string IPAddress
		{
			get { return GetPropertyValue<string>(Property.IPAddress); }
			set { SetPropertyValue(Property.IPAddress, value); }
		}

		/// <summary>
		/// Client's MAC address
		/// </summary>
		public string MACAddress
		{
			get { return GetPropertyValue<string>(Property.MACAddress); }
			set { SetPropertyValue(Property.MACAddress, value); }
		}

		/// <summary>
		/// Service set identifier
		/// </summary>
		public string SSID
		{
			get { return GetPropertyValue<string>(Property.SSID); }
			set { SetPropertyValue(Property.SSID, value); }
		}

		/// <summary>
		/// RDNS
		/// </summary>
		public string RDNS
		{
			get { return GetPropertyValue<string>(Property.RDNS); }
			set { SetPropertyValue(Property.RDNS, value); }
		}

		/// <summary>
		/// Client signal strength [mW]
		/// </summary>
		public Int32 SignalStrength
		{
			get { return GetPropertyValue<Int32>(Property.SignalStrength); }
			set { SetPropertyValue(Property.SignalStrength, value); }
		}

		/// <summary>
		/// Data receive rate received by client
		/// </summary>
		public string InDataRate
		{
			get { return GetPropertyValue<string>(Property.InDataRate); }
			set { SetPropertyValue(Property.InDataRate, value); }
		}

		/// <summary>
		/// Data transmit rate
		/// </summary>
		public string OutDataRate
		{
			get { return GetPropertyValue<string>(Property.OutDataRate); }
			set { SetPropertyValue(Property.OutDataRate, value); }
		}

		/// <summary>
		/// Bytes received by client. [bytes]
		/// </summary>
		public UInt64 InTotalBytes
		{
			get { return GetPropertyValue<UInt64>(Property.InTotalBytes); }
			set { SetPropertyValue(Property.InTotalBytes, value); }
		}

		/// <summary>
		/// Bytes transmitted by client. [bytes]
		/// </summary>
		public UInt64 OutTotalBytes
		{
			get { return GetPropertyValue<UInt64>(Property.OutTotalBytes); }
			set { SetPropertyValue(Property.OutTotalBytes, value); }
		}

		/// <summary>
		/// Packets received by the client
		/// </summary>
		public UInt64 InTotalPackets
		{
			get { return GetPropertyValue<UInt64>(Property.InTotalPackets); }
			set { SetPropertyValue(Property.InTotalPackets, value); }
		}

		/// <summary>
		/// Packets transmitted by the client
		/// </summary>
		public UInt64 OutTotalPackets
		{
			get { return GetPropertyValue<UInt64>(Property.OutTotalPackets); }
			set { SetPropertyValue(Property.OutTotalPackets, value); }
		}

		/// <summary>
		/// Input data-rate. Available after successful call of <see cref="CalculateRates"/> [bits per second]
		/// </summary>
		public Double InBps
		{
			get { return GetPropertyValue<Double>(Property.InBps); }
			set { SetPropertyValue(Property.InBps, value); }
		}

		/// <summary>
		/// Output data-rate. Available after successful call of <see cref="CalculateRates"/> [bits per second]
		/// </summary>
		public Double OutBps
		{
			get { return GetPropertyValue<Double>(Property.OutBps); }
			set { SetPropertyValue(Property.OutBps, value); }
		}

		/// <summary>
		/// Input packet-rate. Available after successful call of <see cref="CalculateRates"/> [packets per second]
		/// </summary>
		public Double InPps
		{
			get { return GetPropertyValue<Double>(Property.InPps); }
			set { SetPropertyValue(Property.InPps, value); }
		}

		/// <summary>
		/// Output packet-rate. Available after successful call of <see cref="CalculateRates"/> [packets per second]
		/// </summary>
		public Double OutPps
		{
			get { return GetPropertyValue<Double>(Property.OutPps); }
			set { SetPropertyValue(Property.OutPps, value); }
		}

		/// <summary>
		/// Input total bytes. Available after successful call of <see cref="CalculateRates"/> [bytes]
		/// </summary>
		public Double InBytes
		{
			get { return GetPropertyValue<Double>(Property.InBytes); }
			set { SetPropertyValue(Property.InBytes, value); }
		}

		/// <summary>
		/// Output total bytes. Available after successful call of <see cref="CalculateRates"/> [bytes]
		/// </summary>
		public Double OutBytes
		{
			get { return GetPropertyValue<Double>(Property.OutBytes); }
			set { SetPropertyValue(Property.OutBytes, value); }
		}

		/// <summary>
		/// Input total packets. Available after successful call of <see cref="CalculateRates"/> [packets]
		/// </summary>
		public Double InPackets
		{
			get { return GetPropertyValue<Double>(Property.InPackets); }
			set { SetPropertyValue(Property.InPackets, value); }
		}

		/// <summary>
		/// Output total packets. Available after successful call of <see cref="CalculateRates"/> [packets] 
		/// </summary>
		public Double OutPackets
		{
			get { return GetPropertyValue<Double>(Property.OutPackets); }
			set { SetPropertyValue(Property.OutPackets, value); }
		}

        /// <summary>
        /// Model keys. The getters and setters store each value under these strings, so renaming
        /// one changes the key its value is kept under. The NPM_ constants further down are storage
        /// column names.
        /// </summary>
        public static class Property
        {
            /// <summary>
            /// Client name
            /// </summary>
            public const string Name = "Name";
            
            /// <summary>
            /// Client's IP address
            /// </summary>
            public const string IPAddress = "IPAddress";

            /// <summary>
            /// Client's MAC address
            /// </summary>
            public const string MACAddress = "MACAddress";

            /// <summary>
            /// Service set identifier
            /// </summary>
            public const string SSID = "SSID";

            /// <summary>
            /// RDNS
            /// </summary>
            public const string RDNS = "RDNS";

            /// <summary>
            /// Client signal strength [mW]
            /// </summary>
            public const string SignalStrength = "SignalStrength";

            /// <summary>
            /// Data receive rate received by client
            /// </summary>
            public const string InDataRate = "InDataRate";

            /// <summary>
            /// Data transmit rate 
            /// </summary>
            public const string OutDataRate = "OutDataRate";

            /// <summary>
            /// Bytes received by client [bytes]
            /// </summary>
            public const string InTotalBytes = "InTotalBytes";

            /// <summary>
            /// Bytes transmitted by client [bytes]
            /// </summary>
            public const string OutTotalBytes = "OutTotalBytes";

            /// <summary>
            /// Input data-rate [bits per second]
            /// </summary>
            public const string InBps = "InBps";

            /// <summary>
            /// Output data-rate [bits per second]
            /// </summary>
            public const string OutBps = "OutBps";

            /// <summary>
            /// Total received packets. The ORiNOCO poller fills it with the sum of the unicast and
            /// non-unicast receive counters.
            /// </summary>
            public const string InTotalPackets = "InTotalPackets";
            
            /// <summary>
            /// Total transmitted packets, the sum of the unicast and non-unicast transmit counters.
            /// </summary>
            public const string OutTotalPackets = "OutTotalPackets";

            /// <summary>
            /// Input packet-rate [packets per second]
            /// </summary>
            public const string InPps = "InPps";

            /// <summary>
            /// Output packet-rate [packets per second]
            /// </summary>
            public const string OutPps = "OutPps";

            /// <summary>
            /// Input total bytes [bytes]
            /// </summary>
            public const string InBytes = "InBytes";

            /// <summary>
            /// Output total bytes [bytes]
            /// </summary>
            public const string OutBytes = "OutBytes";

            /// <summary>
            /// Input total packets [packets]
            /// </summary>
            public const string InPackets = "InPackets";

            /// <summary>
            /// Output total packets [packets] 
            /// </summary>
            public const string OutPackets = "OutPackets";

            /// <summary>
            /// Column names do not follow the property names. In maps to the Rx columns and Out to
            /// the Tx columns, MACAddress maps to Client_MAC, and the data rates map to
            /// Client_RxRate and Client_TxRate.
            /// </summary>
            public const string NPM_Name = "Client_Name";
            public const string NPM_IPAddress = "Client_IPAddress";
            public const string NPM_MACAddress = "Client_MAC";
            public const string NPM_SSID = "Client_SSID";
            public const string NPM_RDNS = "Client_RDNS";
            public const string NPM_SignalStrength = "Client_SignalStrength";
            public const string NPM_InDataRate = "Client_RxRate";
            public const string NPM_OutDataRate = "Client_TxRate";
            public const string NPM_InTotalBytes = "Client_TotalBytesRx";
            public const string NPM_OutTotalBytes = "Client_TotalBytesTx";
            /// <summary>
            /// InBytes and OutBytes map to the Diff columns, while InTotalBytes and OutTotalBytes
            /// map to the plain Rx and Tx columns. Keep the two pairs apart when editing; the
            /// packet constants follow the same pattern.
            /// </summary>
            public const string NPM_InBytes = "Client_TotalBytesRxDiff";
            public const string NPM_OutBytes = "Client_TotalBytesTxDiff";
            public const string NPM_InBps = "Client_TotalBytesRxPerSec";
            public const string NPM_OutBps = "Client_TotalBytesTxPerSec";
            public const string NPM_InTotalPackets = "Client_TotalPacketsRx";
            public const string NPM_OutTotalPackets = "Client_TotalPacketsTx";
            public const string NPM_InPackets = "Client_TotalPacketsRxDiff";
            public const string NPM_OutPackets = "Client_TotalPacketsTxDiff";
            public const string NPM_InPps = "Client_TotalPacketsRxPerSec";
            public const string NPM_OutPps = "Client_TotalPacketsTxPerSec";
        }

        /// <summary>
        /// Properties kept as current statistics for a client: identity, data rates, signal
        /// strength, raw totals and per-second rates. InBytes, OutBytes, InPackets and OutPackets
        /// are not listed. They appear only in the column mapping below.
        /// </summary>
        public static string[] CurrentStatisticsColumns =
        {
            Property.Name,
            Property.IPAddress,
            Property.MACAddress,
            Property.RDNS,
            Property.SSID,
            Property.InDataRate,
            Property.OutDataRate,
            Property.SignalStrength,
            Property.InTotalPackets,
            Property.OutTotalPackets,
            Property.InTotalBytes,
            Property.OutTotalBytes,
            Property.InBps,
            Property.OutBps,
            Property.InPps,
            Property.OutPps
        };

        /// <summary>
        /// Maps each model key to its storage column, and every key in CurrentStatisticsColumns has
        /// an entry. The initializer calls Add, so a duplicate key throws when the type is first
        /// initialized.
        /// </summary>
        public static Dictionary<string, string> WirelessToNpmColumnMapping = new Dictionary<string, string>
        {
            { Property.Name, Property.NPM_Name },
            { Property.IPAddress, Property.NPM_IPAddress },
            { Property.MACAddress, Property.NPM_MACAddress },
            { Property.SSID, Property.NPM_SSID },
            { Property.RDNS, Property.NPM_RDNS },
            { Property.SignalStrength, Property.NPM_SignalStrength },
            { Property.InDataRate, Property.NPM_InDataRate },
            { Property.OutDataRate, Property.NPM_OutDataRate },
            { Property.InTotalBytes, Property.NPM_InTotalBytes },
            { Property.OutTotalBytes, Property.NPM_OutTotalBytes },
            { Property.InBytes, Property.NPM_InBytes },
            { Property.OutBytes, Property.NPM_OutBytes },
            { Property.InBps, Property.NPM_InBps },
            { Property.OutBps, Property.NPM_OutBps },
            { Property.InPackets, Property.NPM_InPackets },
            { Property.OutPackets, Property.NPM_OutPackets },
            { Property.InPps, Property.NPM_InPps },
            { Property.OutPps, Property.NPM_OutPps },
            { Property.InTotalPackets, Property.NPM_InTotalPackets },
            { Property.OutTotalPackets, Property.NPM_OutTotalPackets },
        };
	}
}

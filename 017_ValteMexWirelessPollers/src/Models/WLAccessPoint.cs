using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace ValteMex.Wireless.Pollers.Models
{
    /// <summary>
    /// Root of a poll result. It holds the interfaces, and each interface holds its clients.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("WLAccessPoint - IP: {IPAddress}, Name: {Name}, Children: {Children.Count}")]
    public class WLAccessPoint : WLModelBase, IRootModel, IBytes, IPackets
    {
        /// <summary>
        /// The getter reads the type back as an int, so member order fixes what a stored value
        /// means: Autonomous is 0 and Thin is 1.
        /// </summary>
        public enum WirelessApType
        {
            /// <summary>
            /// Autonomous access point
            /// </summary>
            Autonomous,

            /// <summary>
            /// Thin access point
            /// </summary>
            Thin
        };

        /// <summary>
        /// Stored as its int value: Unknown 0, Up 1, Down 2, Disassociated 3, Disappeared 4.
        /// Inserting or reordering members changes the meaning of stored statuses.
        /// </summary>
        public enum StatusType
        {
            Unknown,
            Up,
            Down,
            Disassociated,
            Disappeared
        };

        /// <summary>
        /// AP interfaces.
        /// </summary>
        [DataMember]
        public List<WLInterface> Interfaces 
        { 
            get; 
            set; 
        }

        /// <summary>
        /// WLAccessPoint contains only interface children
        /// </summary>
        public override IEnumerable<WLModelBase> Children
        {
            // Returns the same list instance, so changes to Interfaces show through Children.
            get { return Interfaces; }
        }

        public WLAccessPoint()
        {
            // Starts with an empty list so the poller can add interfaces straight away.
            Interfaces = new List<WLInterface>();
        }

        /// <summary>
        /// Access point name
        /// </summary>
        public string Name
        {
            get { return GetPropertyValue<string>(Property.Name); }
            set { SetPropertyValue(Property.Name, value); }
        }

        /// <summary>
        /// Access point's IP address
        /// </summary>
        public string IPAddress
        {
            get { return GetPropertyValue<string>(Property.IPAddress); }
            set { SetPropertyValue(Property.IPAddress, value); }
        }

        /// <summary>
        /// Connected clients count
        /// </summary>
        public int ClientsCount
        {
            get { return GetPropertyValue<int>(Property.ClientsCount); }
            set { SetPropertyValue(Property.ClientsCount, value); }
        }

        /// <summary>
        /// Wireless access point type
        /// <see cref="WirelessApType"/>
        /// </summary>
        public WirelessApType WirelessType
        {
            get { return (WirelessApType)GetPropertyValue<int>(Property.WirelessType); }
            set { SetPropertyValue(Property.WirelessType, value); }
        }

        /// <summary>
        /// UP - 1, DOWN - 2, DISASSOSITED - 3, DISAPPEARED - 4
        /// </summary>
        public StatusType Status
        {
            get { return (StatusType)GetPropertyValue<int>(Property.Status); }
            // Cast to int on write so that the int read in the getter gets back the same value.
            set { SetPropertyValue(Property.Status, (int)value); }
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
        /// Model keys. ClientsCount is stored under "Clients" and WirelessType under "Type", not
        /// under their property names.
        /// </summary>
        public static class Property
        {
            /// <summary>
            /// Access point name
            /// </summary>
            public const string Name = "Name";

            /// <summary>
            /// Access point's IP address
            /// </summary>
            public const string IPAddress = "IPAddress";

            /// <summary>
            /// Connected clients count
            /// </summary>
            public const string ClientsCount = "Clients";

            /// <summary>
            /// Wireless access point type
            /// <see cref="WirelessApType"/>
            /// </summary>
            public const string WirelessType = "Type";

            /// <summary>
            /// Wireless access point status
            /// <see cref="WLAccessPoint.StatusType"/>
            /// </summary>
            public const string Status = "Status";

            /// <summary>
            /// Input data-rate. Available after successful call of <see cref="CalculateRates"/> [bits per second]
            /// </summary>
            public const string InBps = "InBps";

            /// <summary>
            /// Output data-rate. Available after successful call of <see cref="CalculateRates"/> [bits per second]
            /// </summary>
            public const string OutBps = "OutBps";

            /// <summary>
            /// Input packet-rate. Available after successful call of <see cref="CalculateRates"/> [packets per second]
            /// </summary>
            public const string InPps = "InPps";

            /// <summary>
            /// Output packet-rate. Available after successful call of <see cref="CalculateRates"/> [packets per second]
            /// </summary>
            public const string OutPps = "OutPps";
            /// <summary>
            /// Input total bytes. Available after successful call of <see cref="CalculateRates"/> [bytes]
            /// </summary>
            public const string InBytes = "InBytes";

            /// <summary>
            /// Output total bytes. Available after successful call of <see cref="CalculateRates"/> [bytes]
            /// </summary>
            public const string OutBytes = "OutBytes";
            /// <summary>
            /// Input total packets. Available after successful call of <see cref="CalculateRates"/> [packets]
            /// </summary>
            public const string InPackets = "InPackets";

            /// <summary>
            /// Output total packets. Available after successful call of <see cref="CalculateRates"/> [packets] 
            /// </summary>
            public const string OutPackets = "OutPackets";

            /// <summary>
            /// Storage column names. NPM_IPAddress and NPM_Status use the same strings as their
            /// model keys; the other names differ.
            /// </summary>
            public const string NPM_Name = "AP_Name";
            public const string NPM_IPAddress = "IPAddress";
            public const string NPM_Controller = "Controller";
            public const string NPM_ClientsCount = "ClientsCount";
            public const string NPM_WirelessType = "WirelessType";
            public const string NPM_Status = "Status";
            public const string NPM_InBytes = "AP_TotalBytesRxDiff";
            public const string NPM_OutBytes = "AP_TotalBytesTxDiff";
            public const string NPM_InBps = "AP_TotalBytesRxPerSec";
            public const string NPM_OutBps = "AP_TotalBytesTxPerSec";
        }
        /// <summary>
        /// Properties kept as current statistics for an access point: identity, client count, type,
        /// status and the four rates.
        /// </summary>
        public static string[] CurrentStatisticsColumns =
        {
            Property.Name,
            Property.IPAddress,
            Property.ClientsCount,
            Property.WirelessType,
            Property.Status,
            Property.InBps,
            Property.OutBps,
            Property.InPps,
            Property.OutPps
        };

        /// <summary>
        /// Only the byte totals and bit rates of the counters get columns here. Packet totals and
        /// packet rates have no entry.
        /// </summary>
        public static Dictionary<string, string> WirelessToNpmColumnMapping = new Dictionary<string, string>
        {
            { Property.Name, Property.NPM_Name },
            { Property.IPAddress, Property.NPM_IPAddress },
            { Property.ClientsCount, Property.NPM_ClientsCount },
            { Property.WirelessType, Property.NPM_WirelessType },
            { Property.Status, Property.NPM_Status },
            { Property.InBytes, Property.NPM_InBytes },
            { Property.OutBytes, Property.NPM_OutBytes },
            { Property.InBps, Property.NPM_InBps },
            { Property.OutBps, Property.NPM_OutBps },
        };
    }
}

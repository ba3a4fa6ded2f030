using System;
using System.Linq;
using System.Runtime.Serialization;

namespace ValteMex.Orion.Core.Pollers.Node.ResponseTime.Settings
{
    /// <summary>
    /// Settings used by Response Time Pollers. See <see cref="NodeResponsePollerWMI" /> and <see cref="T:NodeResponsePollerIcmp" /> for usage.
    /// </summary>
    /// <remarks>
    /// Represented in database as a NetObjectSettings table entry with constant NetObjectId=0 and name='Node.ResponseTimePollingSettings'
    /// </remarks>
    [DataContract(Name = "NodeResponseTimePollingSettings", Namespace = "http://schemas.valtemex.com/2008/Orion")]
    [Serializable]
    public class NodeResponseTimePollingSettings
    {
        /// <summary>
        /// Default value for <see cref="FastPollIntervalInSeconds" />
        /// </summary>
        public const int DefaultFastPollInterval = 120;

        /// <summary>
        /// Default value for <see cref="FastPollSleepIntervalInSeconds" />
        /// </summary>
        public const int DefaultFastPollSleep = 10;

        /// <summary>
        /// Default value for <see cref="EnableRDNS" />
        /// </summary>
        public const Boolean DefaultEnableRDNS = true;

        /// <summary>
        /// Default value for <see cref="ResolveByNetbios" />
        /// </summary>
        public const Boolean DefaultResolveByNetbios = true;

        /// <summary>
        /// Default value for <see cref="EnableRDNS" />
        /// </summary>
        public const Boolean Default = true;

        /// <summary>
        /// Gets or sets how often to poll down nodes (in seconds).
        /// </summary>
        /// <value>
        /// The fast poll interval in seconds.
        /// </value>
        [DataMember]
        public int FastPollIntervalInSeconds { get; set; }

        /// <summary>
        /// Gets or sets the amount of time to sleep between fast polls (in seconds).
        /// </summary>
        /// <value>
        /// The fast poll sleep interval in seconds.
        /// </value>
        [DataMember]
        public int FastPollSleepIntervalInSeconds { get; set; }


        /// <summary>
        /// Gets or sets a value indicating whether to try to replace the node DNS name (display name) with a node resolvable name from PTR or name from SNMP System Name (MIB-II).
        /// </summary>
        /// <value>
        /// <c>true</c> if [enable PTR record query]; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool EnableRDNS { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to try to resolve the NetBios name if Rconsole is enabled.
        /// </summary>
        /// <value>
        /// <c>true</c> if [resolve net bios if Rconsole is enabled]; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool ResolveByNetbios { get; set; }
    }
}

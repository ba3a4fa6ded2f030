/*
 * Holds one remote management address entry from the LLDP table, pairing an interface index with
 * an IP address string, and supports both binary and data-contract serialization.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace ValteMex.Orion.Core.Pollers.Topology.Results
{
    /// <summary> Value from lldpRemoteManAddrTable </summary>
    [Serializable]
    [DataContract(Name = "LldpRemoteManAddrEntry", Namespace = "http://schemas.valtemex.com/2008/Orion")]
    public class LldpRemoteManAddrEntry
    {
        /// <summary> lldpRemManAddrIfSubtype = 3 </summary>
        [DataMember]
        public int IfIndex { get; set; }

        /// <summary> Ip addr =  lldpRemManAddrLen - 1 </summary>
        [DataMember]
        public string IpAddress { get; set; }

        /// <summary>
        /// Formats both fields for logging; a null IpAddress prints as an empty value.
        /// </summary>
        public override string ToString()
        {
            return string.Format("IfIndex: {0}, IpAddress: {1}", IfIndex, IpAddress);
        }
    }
}

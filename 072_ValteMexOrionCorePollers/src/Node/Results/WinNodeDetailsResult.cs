/*
 * A serializable result holding descriptive node details and the node's MAC addresses, which
 * callers can test with HasMACs.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Node.Results
{
    [Serializable]
    [DataContract(Name = "WinNodeDetailsPollerResult", Namespace = "http://schemas.valtemex.com/2008/Orion")]
    public class WinNodeDetailsResult : PollerResultBase
    {
        public WinNodeDetailsResult()
        {
            Vendor = null;
            MachineType = null;
            Location = null;
            Description = null;
            OSVersion = null;
            Version = null;
            SysName = null;
            // MAC starts as an empty list rather than null, so a new result reports HasMACs false
            // without a null check.
            MAC = new List<string>();
            Domain = null;
        }

        [DataMember]
        public string Vendor { get; set; }

        [DataMember]
        public string MachineType { get; set; }

        [DataMember]
        public string Location { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string OSVersion { get; set; }

        [DataMember]
        public System.Version Version { get; set; }

        [DataMember]
        public string SysName { get; set; }

        [DataMember]
        public List<string> MAC { get; set; }

        /// <summary>
        /// Domain has no DataMember attribute, so data-contract serialization does not carry it.
        /// </summary>
        public string Domain { get; set; }

        public bool HasMACs()
        {
            // Guards against null because the public setter can replace the list with null.
            return this.MAC != null && this.MAC.Count > 0;
        }
    }
}

/*
 * Serializable data contract for one spanning-tree port row. It holds the port number, state,
 * enabled flag, the three designated values as strings, and the bridge identifier.
 */
using System;
using System.Runtime.Serialization;

namespace ValteMex.Orion.Core.Pollers.Topology.Results
{
    [DataContract(Name = "SpanningTreePortItem", Namespace = "http://schemas.valtemex.com/2008/Orion")]
    [Serializable]
    public class SpanningTreePortItem
    {
        /// <summary>
        /// The wire name is BridgeID while the property is BridgeId, so serialized data keeps the
        /// uppercase form.
        /// </summary>
        [DataMember(Name = "BridgeID")]
		public string BridgeId { get; set; }
        [DataMember(Name = "Port")]
        public int Port { get; set; }
        [DataMember(Name = "PortState")]
        public int PortState { get; set; }
        [DataMember(Name = "PortEnable")]
        public bool PortEnable { get; set; }
        [DataMember(Name = "PortDesignatedRoot")]
        public string PortDesignatedRoot { get; set; }
        [DataMember(Name = "PortDesignatedBridge")]
        public string PortDesignatedBridge { get; set; }
        [DataMember(Name = "PortDesignatedPort")]
        public string PortDesignatedPort { get; set; }

        /// <summary>
        /// BridgeID is printed last even though it is declared first.
        /// </summary>
        public override string ToString()
        {
            return string.Format("Port: {0}, PortState: {1}, PortEnable: {2}, PortDesignatedRoot: {3}, PortDesignatedBridge: {4}, PortDesignatedPort: {5}, BridgeID: {6}", 
                Port, PortState, PortEnable, PortDesignatedRoot, PortDesignatedBridge, PortDesignatedPort, BridgeId);
        }
    }
}

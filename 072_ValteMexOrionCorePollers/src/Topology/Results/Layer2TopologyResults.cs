/*
 * Bundles the results of six child pollers for one node's layer 2 topology into one serializable
 * result: VLANs, layer 2 entries, port-to-interface map, CDP, spanning tree and LLDP. Each
 * read-only accessor below unwraps one child result's array and returns null when that child
 * result is null. The accessors carry no DataMember, so only the child results themselves go into
 * the data contract.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Topology.Results
{
    [Serializable]
    [DataContract(Name = "Layer2TopologyResults", Namespace = "http://schemas.valtemex.com/2008/Orion")]
    public class Layer2TopologyResults : PollerResultBase
    {
        [DataMember]
        public NodeVlansResult VlansResult { get; set; }

        [DataMember]
        public NodeLayer2Result Layer2Result { get; set; }

        [DataMember]
        public NodePortsMapResult PortsResult { get; set; }

        [DataMember]
        public NodeCdpResult CdpResult { get; set; }

        [DataMember]
        public SpanningTreeResult SPTreeResult { get; set; }

        [DataMember]
        public NodeLldpResult LldpResult { get; set; }

        /// <summary>
        /// Gets the VLAN entries from child poller result
        /// </summary>
        public VlanItem[] Vlans
        {
            get {
                if (VlansResult != null)
                    return VlansResult.Vlans;
                return null;
            }
        }
        
        /// <summary>
        /// Gets the Layer2 entries from child poller result
        /// </summary>
        public Layer2TopologyItem[] Layer2Connections
        {
            get 
            {
                if (Layer2Result != null)
                    return Layer2Result.Items;
                return null;
            }
        }

        /// <summary>
        /// Gets the Ports Map entries from child poller result
        /// </summary>
        public PortInterfaceMapItem[] NodePortInterfaceMap
        {
            get
            {
                if (PortsResult != null)
                    return PortsResult.Map;
                return null;
            }
        }

        /// <summary>
        /// Gets the Cdp entries from child poller result
        /// </summary>
        public CdpTopologyItem[] CdpConnections
        {
            get
            {
                if (CdpResult != null)
                    return CdpResult.Items;
                return null;
            }
        }

        /// <summary>
        /// Gets the SpanningTreePort entries from child poller result
        /// </summary>
        public SpanningTreePortItem[] SpanningTreePortItems
        {
            get
            {
                // A new array is built on every read. The single BridgeID of the spanning tree
                // result is copied into each port item alongside that port's own fields, so three
                // PortInfo entries give three items sharing one BridgeId.
                if (SPTreeResult != null)
                    return (from pf in SPTreeResult.PortInfo
                            select new SpanningTreePortItem
                            {
                                BridgeId = SPTreeResult.BridgeID,
                                Port = pf.Port,
                                PortState = pf.PortState,
                                PortEnable = pf.PortEnable,
                                PortDesignatedRoot = pf.PortDesignatedRoot,
                                PortDesignatedBridge = pf.PortDesignatedBridge,
                                PortDesignatedPort = pf.PortDesignatedPort,
                            }).ToArray();
                return null;
            }
         }

        /// <summary>
        /// Gets the Lldp entries from child poller result
        /// </summary>
        public LldpTopologyItem[] LldpEntries
        {
            get
            {
                if (LldpResult != null)
                    return LldpResult.Items;
                return null;
            }
        }
    }
}

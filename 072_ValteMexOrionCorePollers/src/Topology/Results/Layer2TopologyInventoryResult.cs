/*
 * Inventory result that carries discovered VLANs next to the detected poller types. The
 * constructor starts Vlans empty, but data-contract deserialization skips constructors, so a
 * deserialized instance has Vlans only from the data.
 */
using System;
using System.Runtime.Serialization;
using ValteMex.Orion.Core.Models.DiscoveredObjects;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Topology.Results
{
    [Serializable, DataContract(Name = "Layer2TopologyInventoryResult", Namespace = "http://schemas.valtemex.com/2008/Orion")]
    public class Layer2TopologyInventoryResult : InventoryPollersResult
    {
        [DataMember]
        public DiscoveredVLANs Vlans { get; set; }

        public Layer2TopologyInventoryResult() : base()
        {
            Vlans = new DiscoveredVLANs();
        }
    }
}

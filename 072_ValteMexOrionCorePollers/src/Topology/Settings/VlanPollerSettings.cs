/*
 * VLAN poller settings with two flags, carried as a serializable data contract.
 */
using System;
using System.Runtime.Serialization;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Topology.Settings
{
    [Serializable]
    [DataContract(Name = "VlanPollerSettings", Namespace = "http://schemas.valtemex.com/2008/Orion")]
    public class VlanPollerSettings : PollerSettingsBase
    {
        [DataMember]
        public bool CollectAll { get; set; }

        [DataMember]
        public bool InventoryPoll { get; set; }

        public VlanPollerSettings()
        {
            // A new instance starts as a non-inventory poll that collects everything.
            InventoryPoll = false;
            CollectAll = true;

        }

    }
}

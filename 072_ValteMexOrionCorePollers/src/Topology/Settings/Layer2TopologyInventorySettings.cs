/*
 * Extends the SNMP inventory settings with a one-shot flag that is serialized as a data member
 * alongside the inherited settings.
 */
using System;
using System.Runtime.Serialization;

namespace ValteMex.Orion.Core.Pollers.Topology.Settings
{
    [Serializable]
    [DataContract(Name = "Layer2TopologyInventorySettings", Namespace = "http://schemas.valtemex.com/2008/Orion")]
    public class Layer2TopologyInventorySettings : SnmpInventorySettings
    {
        [DataMember]
        public bool IsOneShotInventory { get; set; }
        /// <summary>
        /// Takes only SysObjectID from baseSettings before setting the flag; a null baseSettings
        /// throws NullReferenceException.
        /// </summary>
        public Layer2TopologyInventorySettings(SnmpInventorySettings baseSettings, bool isOneShot)
            : this(baseSettings.SysObjectID, isOneShot)
        { }

        public Layer2TopologyInventorySettings(string sysObjectId, bool isOneShot)
            : base(sysObjectId)
        {
            IsOneShotInventory = isOneShot;
        }
    }
}

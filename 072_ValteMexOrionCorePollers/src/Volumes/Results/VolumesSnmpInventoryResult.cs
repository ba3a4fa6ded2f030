/*
 * Serializable inventory result listing the volumes found on a node.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Core.Models.DiscoveredObjects;


namespace ValteMex.Orion.Core.Pollers.Volumes.Results
{
    /// <summary>
    /// Inventory result object.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.valtemex.com/2008/Orion", Name = "VolumesSnmpInventoryResult")]
    public class VolumesSnmpInventoryResult : InventoryResultBase
    {
        [DataMember]
        public List<DiscoveredVolume> Volumes { get; set; }


        /// <summary>
        /// Constructor must always initialize VolumesData.
        /// </summary>
        public VolumesSnmpInventoryResult()
        {
            // DataContractSerializer does not run constructors, so this only covers instances
            // created in code; a deserialized instance gets Volumes only from the data.
            Volumes = new List<DiscoveredVolume>();
        }
    }
}

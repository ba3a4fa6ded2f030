using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ValteMex.Orion.Core.Models.DiscoveredObjects;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Volumes.Results
{
    /// <summary>
    /// Volumes starts as an empty list, but PollerTypes starts null, so a new instance fails
    /// Validate until PollerTypes is assigned.
    /// </summary>
    [Serializable]
    [DataContract(Name = "VolumesWmiInventoryResult", Namespace = "http://schemas.valtemex.com/2008/Orion")]
    public class VolumesWmiInventoryResult : InventoryResultBase
    {
        [DataMember]
        public List<DiscoveredVolume> Volumes { get; set; }

        [DataMember]
        public IEnumerable<string> PollerTypes { get; set; }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public VolumesWmiInventoryResult()
        { 
            Volumes = new List<DiscoveredVolume>();
        }

        /// <summary>
        /// Checks the validity of the result.
        /// </summary>
        /// <returns>True if the result is valid, false otherwise.</returns>
        public bool Validate()
        {
            return (Volumes != null && PollerTypes != null);
        }
    }
}

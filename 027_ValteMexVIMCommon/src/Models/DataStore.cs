using System;
using System.Runtime.Serialization;
using ValteMex.Orion.Core.Common.Models;

namespace ValteMex.VIM.Common.Models
{
    /// <summary>
    /// Capacity and FreeSpace are nullable because they may be unknown. UsedSpace is computed from
    /// them and is not serialized.
    /// </summary>
    [Serializable]
    [DataContract(Name = "DataStore", Namespace = "http://schemas.vendor.example/2008/Virtualization")]
    public class DataStore : IManagedObject, IGetIdentifier<int> 
    {
        #region Properties 

        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string ManagedObjectID { get; set; }

        [DataMember]
        public int? VCenterId { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Type { get; set; }

        [DataMember]
        public string URL { get; set; }
        #endregion

        /// <summary>
        /// Gets or sets the capacity.
        /// </summary>
        /// <value>The capacity.</value>
        [DataMember]
        public long? Capacity { get; set; }

        /// <summary>
        /// Gets or sets the free space.
        /// </summary>
        /// <value>The free space.</value>
        [DataMember]
        public long? FreeSpace { get; set; }

        /// <summary>
        /// Gets the calculated used space.
        /// </summary>
        public long? UsedSpace
        {
            // The result is null unless both values are known. For example, Capacity 500 and
            // FreeSpace 120 give 380, in whatever unit the two share.
            get
            {
                if (Capacity != null && FreeSpace != null)
                    return Capacity - FreeSpace;
                return null;
            }
        }
    }
}

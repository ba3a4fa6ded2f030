/*
 * Data-contract model of a data center. It implements the core managed-object and int-identifier
 * interfaces, and every property is a serialized data member.
 */
using System;
using System.Runtime.Serialization;
using ValteMex.Orion.Core.Common.Models;

namespace ValteMex.VIM.Common.Models
{
    /// <summary>
    /// The contract name and namespace fix the serialized form, so changing them breaks peers that
    /// exchange this type.
    /// </summary>
    [DataContract(Name="DataCenter", Namespace= "http://schemas.valtemex.com/2008/Virtualization")]
	[Serializable]
    public class DataCenter : IManagedObject, IGetIdentifier<int>
    {
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string ManagedObjectID { get; set; }

        [DataMember]
        public int VCenterID { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string ConfigStatus { get; set; }

        [DataMember]
        public string OverallStatus { get; set; }

        /// <summary>
        /// This is the only member that is not a primitive or a string; it serializes as a
        /// VimManagedStatus value.
        /// </summary>
        [DataMember]
        public VimManagedStatus ManagedStatus{ get; set; }
        
        [DataMember]
        public string TriggeredAlarmDescription { get; set; }
    }
}

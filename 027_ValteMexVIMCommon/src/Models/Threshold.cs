using System;
using System.Runtime.Serialization;

namespace ValteMex.VIM.Common.Models
{
    /// <summary>
    /// Threshold record with a type ID and three float levels: warning, high and maximum.
    /// </summary>
    [DataContract(Name="Threshold", Namespace= "http://schemas.valtemex.com/2008/Virtualization")]
	[Serializable]
    public class Threshold
    {
        [DataMember]
        public long ThresholdId { get; set; }

        /// <summary>
        /// A ThresholdType can be assigned here directly through its implicit int conversion, for
        /// example CPULoad gives 2.
        /// </summary>
        [DataMember]
        public int TypeID { get; set; }

        [DataMember]
        public float Warning { get; set; }

        [DataMember]
        public float High { get; set; }

        [DataMember]
        public float Maximum { get; set; }
    }
}

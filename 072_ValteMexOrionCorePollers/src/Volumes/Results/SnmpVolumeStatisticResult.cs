/*
 * Serializable data contract that adds volume size, used space and an allocation-failure count to
 * SnmpVolumeResult.
 */
using System;
using System.Runtime.Serialization;

namespace ValteMex.Orion.Core.Pollers.Volumes.Results
{
    [Serializable]
    [DataContract(Name = "SnmpVolumeStatisticResult", Namespace = "http://schemas.valtemex.com/2008/Orion")]
    public class SnmpVolumeStatisticResult : SnmpVolumeResult
    {
        [DataMember]
        public long VolumeSize { get; set; }

        [DataMember]
        public long VolumeUsed { get; set; }

        /// <summary>
        /// All three fields are longs that default to 0 until set.
        /// </summary>
        [DataMember]
        public long AllocationFailures { get; set; }
    }
}

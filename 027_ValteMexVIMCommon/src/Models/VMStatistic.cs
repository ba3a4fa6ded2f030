/*
 * Carries one sample of virtual machine statistics: its key, five MinMaxAvgValue measures and an
 * optional availability.
 */
using System;
using System.Runtime.Serialization;
using ValteMex.Orion.Core.Common.Models;

namespace ValteMex.VIM.Common.Models
{
    [DataContract(Name = "VMStatistic",
        Namespace = "http://schemas.valtemex.com/2008/Virtualization")]
    [Serializable]
    public class VMStatistic : IGetIdentifier<VMStatisticKey>
    {
        /// <summary>
        /// Serialized first, under the name "ID". VirtualMachineID and SampleTime are not data
        /// members and reach the wire only through this key.
        /// </summary>
        [DataMember(Name = "ID", Order = 1)]
        VMStatisticKey id;

        /// <summary>
        /// These setters write into the shared key object, so they also change what ID returns.
        /// </summary>
        public int VirtualMachineID { get { return id.VirtualMachineID; } set { id.VirtualMachineID = value; } }
        public DateTime SampleTime { get { return id.SampleTime; } set { id.SampleTime = value; } }

        /// <summary>
        /// Initializers do not run on DataContract deserialization, so an omitted measure comes
        /// back null.
        /// </summary>
        MinMaxAvgValue cpuLoad = new MinMaxAvgValue();
        [DataMember]
        public MinMaxAvgValue CPULoad { get { return cpuLoad; } set { cpuLoad = value; } }

        MinMaxAvgValue memoryUsage = new MinMaxAvgValue();
        [DataMember]
        public MinMaxAvgValue MemoryUsage { get { return memoryUsage; } set { memoryUsage = value; } }

        MinMaxAvgValue networkUsageRate = new MinMaxAvgValue();
        [DataMember]
        public MinMaxAvgValue NetworkUsageRate { get { return networkUsageRate; } set { networkUsageRate = value; } }

        MinMaxAvgValue networkTransmitRate = new MinMaxAvgValue();
        [DataMember]
        public MinMaxAvgValue NetworkTransmitRate { get { return networkTransmitRate; } set { networkTransmitRate = value; } }

        MinMaxAvgValue networkReceiveRate = new MinMaxAvgValue();
        [DataMember]
        public MinMaxAvgValue NetworkReceiveRate { get { return networkReceiveRate; } set { networkReceiveRate = value; } }

        /// <summary>
        /// Null means no availability value was set.
        /// </summary>
        [DataMember]
        public float? Availability { get; set; }

        public VMStatistic(int virtualMachineID, DateTime sampleTime)
        {
            id = new VMStatisticKey(virtualMachineID, sampleTime);
        }

        /// <summary>
        /// Returns the key object itself, not a copy.
        /// </summary>
        public VMStatisticKey ID { get { return id; } }
    }
}

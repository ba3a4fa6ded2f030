/*
 * Describes one cluster as a serializable data contract: its own and its data center's
 * identifiers, CPU and memory capacity, DRS and HA settings, status strings, managed status, and
 * four min/max/average performance readings. Nullable numbers let an absent value be told apart
 * from zero.
 */
using System;
using System.Runtime.Serialization;
using ValteMex.Orion.Core.Common.Models;
using ValteMex.VIM.Strings;

namespace ValteMex.VIM.Common.Models
{
    [Serializable]
    [DataContract(Name = "Cluster", Namespace = ServiceNamespace.Virtualization)]
    public class Cluster : IManagedObject, IGetIdentifier<int>
    {
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string ManagedObjectID { get; set; }

        [DataMember]
        public int DataCenterID { get; set; }

        [DataMember]
        public string DataCenterManagedID { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public long? TotalMemory { get; set; }

        [DataMember]
        public long? TotalCPU { get; set; }

        [DataMember]
        public int? CpuCoreCount { get; set; }

        [DataMember]
        public int? CpuThreadCount { get; set; }

        [DataMember]
        public long? EffectiveCpu { get; set; }

        [DataMember]
        public long? EffectiveMemory { get; set; }

        [DataMember]
        public string DrsBehaviour { get; set; }

        [DataMember]
        public bool? DrsStatus { get; set; }

        [DataMember]
        public int? DrsVmotionRate { get; set; }

        [DataMember]
        public bool? HaAdmissionControlStatus { get; set; }

        [DataMember]
        public bool? HaStatus { get; set; }

        [DataMember]
        public int? HaFailoverLevel { get; set; }

        [DataMember]
        public string ConfigStatus { get; set; }

        [DataMember]
        public string OverallStatus { get; set; }

        [DataMember]
        public VimManagedStatus ManagedStatus { get; set; }

        /// <summary>
        /// This and the three MinMaxAvgValue properties below read and write backing fields that
        /// start as empty MinMaxAvgValue objects, so a newly constructed Cluster returns a non-null
        /// reading for each.
        /// </summary>
        [DataMember]
        public MinMaxAvgValue CpuLoad
        {
            get { return cpuLoad; }
            set { cpuLoad = value; }
        }
        /// <summary>
        /// A setter can still replace the default with null. Data-contract deserialization does not
        /// run field initializers, so a deserialized Cluster gets only the values present in the
        /// message.
        /// </summary>
        private MinMaxAvgValue cpuLoad = new MinMaxAvgValue();

        [DataMember]
        public MinMaxAvgValue CpuUsageMHz
        {
            get { return cpuUsageMHz; }
            set { cpuUsageMHz = value; }
        }
        private MinMaxAvgValue cpuUsageMHz = new MinMaxAvgValue();

        [DataMember]
        public MinMaxAvgValue MemUsage
        {
            get { return memUsage; }
            set { memUsage = value; }
        }
        private MinMaxAvgValue memUsage = new MinMaxAvgValue();

        [DataMember]
        public MinMaxAvgValue MemUsageMB
        {
            get { return memUsageMB; }
            set { memUsageMB = value; }
        }
        private MinMaxAvgValue memUsageMB = new MinMaxAvgValue();

        [DataMember]
        public string TriggeredAlarmDescription { get; set; }

    }
}

/*
 * Serializable model of one resource pool. It holds the pool's identity, CPU and memory usage,
 * reservation, limit and share settings, and status values. Optional IDs place the pool under a
 * cluster, vCenter, host and parent pool.
 */
using System;
using System.Runtime.Serialization;
using ValteMex.Orion.Core.Common.Models;

namespace ValteMex.VIM.Common.Models
{
    [Serializable]
    [DataContract(Name = "ResourcePool", Namespace = "http://schemas.valtemex.com/2008/Virtualization")]
    public class ResourcePool : IManagedObject, IGetIdentifier<Int32>
    {
        /// <summary>
        /// The pool has two identities: ID is numeric and ManagedObjectID is a separate string. The
        /// same numeric/string split recurs below for the cluster and the parent pool.
        /// </summary>
        [DataMember]
        public Int32 ID { get; set; }

        [DataMember]
        public String ManagedObjectID { get; set; }

        [DataMember]
        public String Name { get; set; }

        /// <summary>
        /// The usage, reservation, limit and share figures are nullable, so null records that no
        /// value was given, apart from a real 0.
        /// </summary>
        [DataMember]
        public Int64? CpuMaxUsage { get; set; }

        [DataMember]
        public Int64? CpuOverallUsage { get; set; }

        [DataMember]
        public Int64? CpuReservationUsedForVM { get; set; }

        [DataMember]
        public Int64? CpuReservationUsed { get; set; }

        [DataMember]
        public Int64? MemMaxUsage { get; set; }

        [DataMember]
        public Int64? MemOverallUsage { get; set; }

        [DataMember]
        public Int64? MemReservationUsedForVM { get; set; }

        [DataMember]
        public Int64? MemReservationUsed { get; set; }

        [DataMember]
        public DateTime? LastModifiedTime { get; set; }

        /// <summary>
        /// CpuExpandable and MemExpandable are plain Booleans, so an unset value reads as false
        /// rather than unknown.
        /// </summary>
        [DataMember]
        public Boolean CpuExpandable { get; set; }

        [DataMember]
        public Int64? CpuLimit { get; set; }

        [DataMember]
        public Int64? CpuReservation { get; set; }

        /// <summary>
        /// The share level is free text, and the matching share count is a separate nullable
        /// number.
        /// </summary>
        [DataMember]
        public String CpuShareLevel { get; set; }

        [DataMember]
        public Int32? CpuShareCount { get; set; }

        [DataMember]
        public Boolean MemExpandable { get; set; }

        [DataMember]
        public Int64? MemLimit { get; set; }

        [DataMember]
        public Int64? MemReservation { get; set; }

        [DataMember]
        public String MemShareLevel { get; set; }

        [DataMember]
        public Int32? MemShareCount { get; set; }

        [DataMember]
        public String ConfigStatus { get; set; }

        [DataMember]
        public String OverallStatus { get; set; }

        /// <summary>
        /// ManagedStatus is an enum value, unlike the string ConfigStatus and OverallStatus above
        /// it.
        /// </summary>
        [DataMember]
        public VimManagedStatus ManagedStatus { get; set; }

        /// <summary>
        /// Each parent link is an optional Int32. ClusterId and ParentResourcePoolID also have
        /// string managed-ID counterparts that are set separately.
        /// </summary>
        [DataMember]
        public Int32? ClusterId { get; set; }

        [DataMember]
        public String ClusterManagedId { get; set; }

        [DataMember]
        public Int32? VCenterId { get; set; }

        [DataMember]
        public Int32? HostId { get; set; }

        [DataMember]
        public Int32? ParentResourcePoolID { get; set; }

        [DataMember]
        public String ParentResourcePoolManagedID { get; set; }
    }
}

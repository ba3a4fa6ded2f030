/*
 * Describes one host as a serializable data contract. It records where the host sits (data center,
 * cluster, managed object ID), how it is polled and with which credential, its hardware and
 * adapter counts, status fields, VM counts and eight min/max/average network, CPU and memory
 * readings. It also holds a list of IP addresses created by the constructor and a nested set of
 * connection and power state strings.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ValteMex.Orion.Core.Common.Models;
using ValteMex.VIM.Strings;

namespace ValteMex.VIM.Common.Models
{
    [Serializable]
    [DataContract(Name = "Host", Namespace = ServiceNamespace.Virtualization)]
    public class Host : IVMwareNode, IManagedObject, IGetIdentifier<int>
    {
        [DataMember]
        public int ID { get; set; }

        /// <summary>
        /// Nullable here, unlike Cluster.DataCenterID, so a host can be stored with no data center
        /// or cluster ID.
        /// </summary>
        [DataMember]
        public int? DataCenterID { get; set; }

        [DataMember]
        public string DataCenterManagedID { get; set; }

        [DataMember]
        public int? ClusterID { get; set; }

        [DataMember]
        public string ClusterManagedID { get; set; }

        [DataMember]
        public string ManagedObjectID { get; set; }

        [DataMember]
        public string HostName{ get; set; }

        [DataMember]
        public int? NodeID { get; set; }

        [DataMember]
        public string EvteToProductName { get; set; }

        [DataMember]
        public string EvteToProductVersion { get; set; }

        [DataMember]
        public long? ServiceURIID { get; set; }

        [DataMember]
        public long? CredentialID { get; set; }

        [DataMember]
        public HostStatus HostStatus{ get; set; }

        [DataMember]
        public HostPollingMethod PollingMethod { get; set; }

        [DataMember]
        public string Model { get; set; }

        [DataMember]
        public string Vendor { get; set; }

        [DataMember]
        public string ProcessorType { get; set; }

        /// <summary>
        /// Not nullable, so an unknown speed cannot be told apart from 0; the same holds for
        /// MemorySize, VmCount and NetworkCapacityKbps.
        /// </summary>
        [DataMember]
        public int CpuMhz { get; set; }

        [DataMember]
        public int? CpuCoreCount { get; set; }

        [DataMember]
        public int? CpuPkgCount { get; set; }

        [DataMember]
        public int? NicCount { get; set; }

        [DataMember]
        public int? HbaCount { get; set; }

        [DataMember]
        public int? HbaFcCount { get; set; }

        [DataMember]
        public int? HbaScsiCount { get; set; }

        [DataMember]
        public int? HbaIscsiCount { get; set; }

        [DataMember]
        public long MemorySize { get; set; }

        [DataMember]
        public string BuildNumber { get; set; }

        [DataMember]
        public string BiosSerial { get; set; }

        /// <summary>
        /// Separate from IPAddresses; nothing in this class keeps the single address and the list
        /// in step.
        /// </summary>
        [DataMember]
        public string IPAddress { get; set; }

        [DataMember]
        public List<string> IPAddresses
        {
            get { return ipAddresses; }
            set { ipAddresses = value; }
        }
        /// <summary>
        /// Set in the constructor rather than by an initializer, with the same effect: a new Host
        /// starts with an empty list, though the setter accepts null.
        /// </summary>
        private List<string> ipAddresses;

        [DataMember]
        public string ConnectionState { get; set; }

        [DataMember]
        public string ConfigStatus { get; set; }

        [DataMember]
        public string OverallStatus { get; set; }

        [DataMember]
        public VimManagedStatus ManagedStatus { get; set; }

        [DataMember]
        public string ManagedStatusMessage { get; set; }

        [DataMember]
        public int VmCount { get; set; }

        [DataMember]
        public int VmRunningCount { get; set; }

        [DataMember]
        public int NetworkCapacityKbps { get; set; }

        [DataMember]
        public MinMaxAvgValue NetworkUtilization
        {
            get { return networkUtilization; }
            set { networkUtilization = value; }
        }
        /// <summary>
        /// This and the other MinMaxAvgValue backing fields start as empty objects, so a new Host
        /// returns a non-null reading for each.
        /// </summary>
        private MinMaxAvgValue networkUtilization = new MinMaxAvgValue();

        [DataMember]
        public MinMaxAvgValue NetworkUsageRate
        {
            get { return networkUsageRate; }
            set { networkUsageRate = value; }
        }
        private MinMaxAvgValue networkUsageRate = new MinMaxAvgValue();

        [DataMember]
        public MinMaxAvgValue NetworkTransmitRate
        {
            get { return networkTransmitRate; }
            set { networkTransmitRate = value; }
        }
        private MinMaxAvgValue networkTransmitRate = new MinMaxAvgValue();

        [DataMember]
        public MinMaxAvgValue NetworkReceiveRate
        {
            get { return networkReceiveRate; }
            set { networkReceiveRate = value; }
        }
        private MinMaxAvgValue networkReceiveRate = new MinMaxAvgValue();

        [DataMember]
        public MinMaxAvgValue CpuLoad
        {
            get { return cpuLoad; }
            set { cpuLoad = value; }
        }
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

        [DataMember]
        public VirtualizationPlatform Platform { get; set; }

        /// <summary>
        /// Field initializers for the readings run before this body, so after construction every
        /// list and reading field is non-null. Data-contract deserialization skips both the
        /// initializers and this constructor.
        /// </summary>
        public Host()
        {
            this.ipAddresses = new List<string>();
        }

        /// <summary>
        /// Mixes connection states (connected, disconnected, notResponding) with power states
        /// (poweredOn, poweredOff, standby). The values are camelCase, so an ordinal comparison
        /// against them is case-sensitive.
        /// </summary>
        public class ConnectionStateTypes
        {
            public const string Unknown = "unknown";
            public const string Connected = "connected";
            public const string Disconnected = "disconnected";
            public const string NotResponding = "notResponding";
            public const string PoweredOn = "poweredOn";
            public const string PoweredOff = "poweredOff";
            public const string Standby = "standby";
        }
    }
}

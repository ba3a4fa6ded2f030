/*
 * Data transfer model for one virtual machine, carrying identity, host and resource pool links,
 * guest details, addresses, file paths, status values and min/max/average performance figures. It
 * is marked both as a WCF data contract and as [Serializable]. Collections and statistic objects
 * are created in field initializers and state objects in the constructor, so a newly constructed
 * instance returns none of them as null. DataContractSerializer, however, runs neither field
 * initializers nor constructors, so members missing from incoming data come back null.
 * DatastoreURLs has no initializer and is null until assigned.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ValteMex.Orion.Core.Common.Models;

namespace ValteMex.VIM.Common.Models
{
    /// <summary>
    /// The contract name and namespace identify the type on the wire, so both ends of a service
    /// call must agree on them.
    /// </summary>
    [DataContract(Name = "VirtualMachine", Namespace = "http://schemas.vendor.example/2008/Virtualization")]
    [Serializable]
    public class VirtualMachine : IGetIdentifier<int>, IManagedObject
    {
        /// <summary>
        /// Backing fields start as empty lists, so callers can add to them without checking for
        /// null.
        /// </summary>
        private List<string> dataFilesPaths = new List<string>();
        private List<string> snapshotFilesPaths = new List<string>();

        /// <summary>
        /// Each statistic starts as a fresh, separate MinMaxAvgValue instance, so updating one
        /// never affects another.
        /// </summary>
        private MinMaxAvgValue networkUsageRate = new MinMaxAvgValue();
        private MinMaxAvgValue networkTransmitRate = new MinMaxAvgValue();
        private MinMaxAvgValue networkReceiveRate = new MinMaxAvgValue();
        private MinMaxAvgValue cpuUsage = new MinMaxAvgValue();
        private MinMaxAvgValue cpuUsageMhz = new MinMaxAvgValue();
        private MinMaxAvgValue memUsageMB = new MinMaxAvgValue();
        private MinMaxAvgValue memUsage = new MinMaxAvgValue();

        /// <summary>
        /// GuestState and PowerState are created here so DBGuestState and DBPowerState work on a
        /// new object.
        /// </summary>
        public VirtualMachine()
        {
            GuestState = new GuestState();
            PowerState = new VirtualMachineState();
        }

        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public Guid UUID { get; set; }

        [DataMember]
        public string ManagedObjectID { get; set; }

        [DataMember]
        public int HostID { get; set; }

        [DataMember]
        public string HostManagedID { get; set; }

        [DataMember]
        public int? NodeID { get; set; }

        [DataMember]
        public string VMConfigFile { get; set; }

        /// <summary>
        /// No default value, unlike the other lists, so this stays null until assigned.
        /// </summary>
        [DataMember]
        public List<DatastoreUrl> DatastoreURLs { get; set; }

        [DataMember]
        public long? MemoryConfigured { get; set; }

        [DataMember]
        public long? MemoryShares { get; set; }

        [DataMember]
        public int? CPUShares { get; set; }

        [DataMember]
        public GuestState GuestState { get; set; }

        [DataMember]
        public string IPAddress { get; set; }

        private List<string> ipAddresses = new List<string>();

        /// <summary>
        /// Gets or sets the IP addresses.
        /// </summary>
        /// <value>The IP addresses.</value>
        [DataMember]
        public List<string> IPAddresses
        {
            get { return ipAddresses; }
            // The setter accepts null, which replaces the default empty list.
            set { ipAddresses = value; }
        }

        private List<string> macAddresses = new List<string>();

        /// <summary>
        /// Gets or sets the MAC addresses.
        /// </summary>
        /// <value>The MAC addresses.</value>
        [DataMember]
        public List<string> MACAddresses
        {
            get { return macAddresses; }
            set { macAddresses = value; }
        }

        [DataMember]
        public string LogDirectory { get; set; }

        [DataMember]
        public string GuestEvteToToolsVersion { get; set; }

        [DataMember]
        public string GuestEvteToToolsStatus { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string GuestName { get; set; }

        [DataMember]
        public string GuestFamily { get; set; }

        [DataMember]
        public string GuestDnsName { get; set; }

        [DataMember]
        public int? NicCount { get; set; }

        [DataMember]
        public int? VDisksCount { get; set; }

        [DataMember]
        public int? ProcessorCount { get; set; }

        [DataMember]
        public VirtualMachineState PowerState { get; set; }

        [DataMember]
        public int? ResourcePoolID { get; set; }

        [DataMember]
        public string ResourcePoolManagedID { get; set; }

        [DataMember]
        public DateTime? BootTime { get; set; }

        [DataMember]
        public string ConfigStatus { get; set; }

        [DataMember]
        public string OverallStatus { get; set; }

        [DataMember]
        public VimManagedStatus ManagedStatus { get; set; }

        /// <summary>
        /// Not a data member, so it is computed locally and never sent. It throws
        /// NullReferenceException if GuestState has been set to null or was absent in deserialized
        /// data.
        /// </summary>
        public string DBGuestState { get { return GuestState.GetDatabaseValue(); } }

        /// <summary>
        /// Same derivation from PowerState, with the same null requirement.
        /// </summary>
        public string DBPowerState { get { return PowerState.GetDatabaseValue(); } }

        /// <summary>
        /// IsNew and IsExist are independent flags; nothing in this class keeps them consistent
        /// with each other.
        /// </summary>
        [DataMember]
        public bool IsNew { get; set; }

        [DataMember]
        public bool IsExist { get; set; }

        [DataMember]
        public int Status { get; set; }

        [DataMember]
        public double CpuSharesPercent { get; set; }

        [DataMember]
        public List<string> DataFilesPaths
        {
            get { return dataFilesPaths; }
            // Assigning replaces the list reference itself, so the caller and this object then
            // share the same list.
            set { dataFilesPaths = value; }
        }

        [DataMember]
        public List<string> SnapshotFilesPaths
        {
            get { return snapshotFilesPaths; }
            set { snapshotFilesPaths = value; }
        }

        [DataMember]
        public string SwapFile { get; set; }

        [DataMember]
        public MinMaxAvgValue NetworkUsageRate
        {
            get { return networkUsageRate; }
            set { networkUsageRate = value; }
        }

        [DataMember]
        public MinMaxAvgValue NetworkTransmitRate
        {
            get { return networkTransmitRate; }
            set { networkTransmitRate = value; }
        }

        [DataMember]
        public MinMaxAvgValue NetworkReceiveRate
        {
            get { return networkReceiveRate; }
            set { networkReceiveRate = value; }
        }

        [DataMember]
        public MinMaxAvgValue CpuUsage
        {
            get { return cpuUsage; }
            set { cpuUsage = value; }
        }

        [DataMember]
        public MinMaxAvgValue CpuUsageMHz
        {
            get { return cpuUsageMhz; }
            set { cpuUsageMhz = value; }
        }

        [DataMember]
        public MinMaxAvgValue MemoryUsageMB
        {
            get { return memUsageMB; }
            set { memUsageMB = value; }
        }

        [DataMember]
        public MinMaxAvgValue MemoryUsage
        {
            get { return memUsage; }
            set { memUsage = value; }
        }

        [DataMember]
        public string TriggeredAlarmDescription { get; set; }
    }
}

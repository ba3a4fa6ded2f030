using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ValteMex.VIM.Common;
using ValteMex.VIM.Contract;
using VimApi;

namespace ValteMex.VIM.Contract
{
    /// <summary>API versions of the management service, oldest first; a property read since a version is asked only from servers of that version or later.</summary>
    public enum EvtetoApiVersion
    {
        EvteToVim2 = 0,
        EvteToVim25,
        EvteToVim40,
        EvteToVim50,
        EvteToVim55,
        EvteToVim60,
        EvteToVim65,
        EvteToVim67,
        EvteToVim70
    }
}

namespace ValteMex.VIM.EvteTo.Util
{
    /// <summary>The managed object class an entity is read from.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class EvteToClassNameAttribute : Attribute
    {
        public EvteToClassNameAttribute(string className)
        {
            ClassName = className;
        }

        public string ClassName { get; private set; }
    }

    /// <summary>The property path an entity member is read from, and the API version that has it.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class EvteToPropertyAttribute : Attribute
    {
        public EvteToPropertyAttribute(string path)
        {
            Path = path;
            Since = EvtetoApiVersion.EvteToVim2;
        }

        public string Path { get; private set; }
        public EvtetoApiVersion Since { get; set; }
    }

    /// <summary>The performance counter an entity member is rolled up from: "group.name.rollup.instances" ("all" for every instance).</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class EvteToPerformanceCounterAttribute : Attribute
    {
        public EvteToPerformanceCounterAttribute(string counter)
        {
            Counter = counter;
        }

        public string Counter { get; private set; }

        /// <summary>The counter's name without the instance part, as the poll results name it.</summary>
        public string CounterName
        {
            get { return Counter.Substring(0, Counter.LastIndexOf('.')); }
        }
    }
}

namespace ValteMex.VIM.EvteTo.Util.EvteToEntities
{
    using ValteMex.VIM.EvteTo.Util;

    /// <summary>An inventory object read from the management service: its id and the object above it.</summary>
    public interface IVMwManagedObject
    {
        string ObjectID { get; set; }
        ManagedObjectReference Parent { get; }
    }

    /// <summary>The class name, properties and performance counters of an entity type that a poll reads for an API version.</summary>
    public class EvteToClassDescription
    {
        public EvteToClassDescription(Type type, EvtetoApiVersion apiVersion)
        {
            var classAttribute = (EvteToClassNameAttribute)Attribute.GetCustomAttribute(type, typeof(EvteToClassNameAttribute));
            if (classAttribute == null)
                throw new ArgumentException(string.Format("{0} names no managed object class.", type), "type");
            ClassName = classAttribute.ClassName;
            var members = type.GetProperties(BindingFlags.Public | BindingFlags.Instance);
            Properties = members.Select(p => (EvteToPropertyAttribute)Attribute.GetCustomAttribute(p, typeof(EvteToPropertyAttribute)))
                .Where(a => a != null && a.Since <= apiVersion).Select(a => a.Path).Distinct().ToList();
            PerformanceCounters = members.Select(p => (EvteToPerformanceCounterAttribute)Attribute.GetCustomAttribute(p, typeof(EvteToPerformanceCounterAttribute)))
                .Where(a => a != null).Select(a => a.Counter).Distinct().ToList();
        }

        public EvteToClassDescription(string className, IEnumerable<string> properties, IEnumerable<string> performanceCounters)
        {
            ClassName = className;
            Properties = properties.ToList();
            PerformanceCounters = performanceCounters.ToList();
        }

        public string ClassName { get; private set; }
        public List<string> Properties { get; private set; }
        public List<string> PerformanceCounters { get; private set; }
    }

    /// <summary>Name, build and version of the management service.</summary>
    public class VellaTroServiceInstanceInfo
    {
        public string Name { get; set; }
        public string Build { get; set; }
        public string Version { get; set; }

        public override string ToString()
        {
            return string.Format("[VellaTroServiceInstanceInfo] Name: {0}, Build: {1}, Version: {2}", Name, Build, Version);
        }
    }

    public abstract class VellaTroManagedObject : IVMwManagedObject
    {
        public string ObjectID { get; set; }

        [EvteToProperty("parent")]
        public ManagedObjectReference Parent { get; set; }
    }

    [EvteToClassName("Datacenter")]
    public class VellaTroDatacenter : VellaTroManagedObject
    {
        [EvteToProperty("name")] public string Name { get; set; }
        [EvteToProperty("overallStatus")] public ManagedEntityStatus OverallStatus { get; set; }
        [EvteToProperty("configStatus")] public ManagedEntityStatus ConfigStatus { get; set; }
    }

    [EvteToClassName("Folder")]
    public class VellaTroFolder : VellaTroManagedObject
    {
        [EvteToProperty("name")] public string Name { get; set; }
    }

    [EvteToClassName("ComputeResource")]
    public class VellaTroComputeResource : VellaTroManagedObject
    {
        [EvteToProperty("name")] public string Name { get; set; }
    }

    [EvteToClassName("ClusterComputeResource")]
    public class VellaTroCluster : VellaTroManagedObject
    {
        [EvteToProperty("name")] public string Name { get; set; }
        [EvteToProperty("overallStatus")] public ManagedEntityStatus OverallStatus { get; set; }
        [EvteToProperty("configStatus")] public ManagedEntityStatus ConfigStatus { get; set; }
        [EvteToProperty("summary.totalMemory")] public long? TotalMemory { get; set; }
        [EvteToProperty("summary.totalCpu")] public long? TotalCpu { get; set; }
        [EvteToProperty("summary.numCpuCores")] public int? CpuCoreCount { get; set; }
        [EvteToProperty("summary.numCpuThreads")] public int? CpuThreadCount { get; set; }
        [EvteToProperty("summary.effectiveCpu")] public int? EffectiveCpu { get; set; }
        [EvteToProperty("summary.effectiveMemory")] public long? EffectiveMemory { get; set; }
        [EvteToProperty("configuration.drsConfig.defaultVmBehavior")] public DrsBehavior DrsBehaviour { get; set; }
        [EvteToProperty("configuration.drsConfig.enabled")] public bool? DrsSatus { get; set; }
        [EvteToProperty("configuration.drsConfig.vmotionRate")] public int? DrsVmotionRate { get; set; }
        [EvteToProperty("configuration.dasConfig.admissionControlEnabled")] public bool? HaAdmissionControlStatus { get; set; }
        [EvteToProperty("configuration.dasConfig.enabled")] public bool? HaStatus { get; set; }
        [EvteToProperty("configuration.dasConfig.failoverLevel")] public int? HaFailoverLevel { get; set; }
        [EvteToPerformanceCounter("cpu.usage.average.none")] public MinMaxAvgValue CpuLoad { get; set; }
        [EvteToPerformanceCounter("cpu.usagemhz.average.none")] public MinMaxAvgValue CpuUsageMhz { get; set; }
        [EvteToPerformanceCounter("mem.consumed.average.none")] public MinMaxAvgValue MemConsumedKB { get; set; }
        [EvteToPerformanceCounter("mem.overhead.average.none")] public MinMaxAvgValue MemOverheadKB { get; set; }
        [EvteToPerformanceCounter("mem.totalmb.average.none")] public MinMaxAvgValue MemTotalMB { get; set; }
    }

    [EvteToClassName("ResourcePool")]
    public class VellaTroResourcePool : VellaTroManagedObject
    {
        [EvteToProperty("name")] public string Name { get; set; }
        [EvteToProperty("overallStatus")] public ManagedEntityStatus OverallStatus { get; set; }
        [EvteToProperty("configStatus")] public ManagedEntityStatus ConfigStatus { get; set; }
        [EvteToProperty("runtime.cpu.maxUsage")] public long? CpuMaxUsage { get; set; }
        [EvteToProperty("runtime.cpu.overallUsage")] public long? CpuOverallUsage { get; set; }
        [EvteToProperty("runtime.cpu.reservationUsedForVm")] public long? CpuReservationUsedForVM { get; set; }
        [EvteToProperty("runtime.cpu.reservationUsed")] public long? CpuReservationUsed { get; set; }
        [EvteToProperty("runtime.memory.maxUsage")] public long? MemMaxUsage { get; set; }
        [EvteToProperty("runtime.memory.overallUsage")] public long? MemOverallUsage { get; set; }
        [EvteToProperty("runtime.memory.reservationUsedForVm")] public long? MemReservationUsedForVM { get; set; }
        [EvteToProperty("runtime.memory.reservationUsed")] public long? MemReservationUsed { get; set; }
        [EvteToProperty("config.lastModified")] public DateTime? LastModifiedTime { get; set; }
        [EvteToProperty("config.cpuAllocation.expandableReservation")] public bool CpuExpandable { get; set; }
        [EvteToProperty("config.cpuAllocation.limit")] public long? CpuLimit { get; set; }
        [EvteToProperty("config.cpuAllocation.reservation")] public long? CpuReservation { get; set; }
        [EvteToProperty("config.cpuAllocation.shares.level")] public SharesLevel CpuShareLevel { get; set; }
        [EvteToProperty("config.cpuAllocation.shares.shares")] public int? CpuShareCount { get; set; }
        [EvteToProperty("config.memoryAllocation.expandableReservation")] public bool MemExpandable { get; set; }
        [EvteToProperty("config.memoryAllocation.limit")] public long? MemLimit { get; set; }
        [EvteToProperty("config.memoryAllocation.reservation")] public long? MemReservation { get; set; }
        [EvteToProperty("config.memoryAllocation.shares.level")] public SharesLevel MemShareLevel { get; set; }
        [EvteToProperty("config.memoryAllocation.shares.shares")] public int? MemShareCount { get; set; }
    }

    [EvteToClassName("HostSystem")]
    public class VellaTroHostSystem : VellaTroManagedObject
    {
        [EvteToProperty("name")] public string HostName { get; set; }
        [EvteToProperty("overallStatus")] public ManagedEntityStatus OverallStatus { get; set; }
        [EvteToProperty("configStatus")] public ManagedEntityStatus ConfigStatus { get; set; }
        [EvteToProperty("runtime.connectionState")] public HostSystemConnectionState ConnectionState { get; set; }
        [EvteToProperty("summary.config.product.name")] public string ProductName { get; set; }
        [EvteToProperty("summary.config.product.version")] public string ProductVersion { get; set; }
        [EvteToProperty("summary.config.product.build")] public string Build { get; set; }
        [EvteToProperty("summary.hardware.model")] public string Model { get; set; }
        [EvteToProperty("summary.hardware.vendor")] public string Vendor { get; set; }
        [EvteToProperty("summary.hardware.cpuModel")] public string ProcessorType { get; set; }
        [EvteToProperty("summary.hardware.cpuMhz")] public int CpuMhz { get; set; }
        [EvteToProperty("summary.hardware.numCpuCores")] public int? CpuCoreCount { get; set; }
        [EvteToProperty("summary.hardware.numCpuPkgs")] public int? CpuPkgCount { get; set; }
        [EvteToProperty("summary.hardware.numNics")] public int? NICCount { get; set; }
        [EvteToProperty("summary.hardware.memorySize")] public long MemorySize { get; set; }
        [EvteToProperty("hardware.systemInfo.serialNumber", Since = EvtetoApiVersion.EvteToVim67)] public string BiosSerial { get; set; }
        [EvteToProperty("config.storageDevice.hostBusAdapter")] public HostHostBusAdapter[] HostBusAdapters { get; set; }
        [EvteToProperty("config.network.vnic")] public HostVirtualNic[] Vnic { get; set; }
        [EvteToProperty("config.network.consoleVnic")] public HostVirtualNic[] ConsoleVnic { get; set; }
        [EvteToProperty("config.network.pnic")] public PhysicalNic[] Pnic { get; set; }
        [EvteToProperty("config.network.portgroup")] public HostPortGroup[] Portgroup { get; set; }
        [EvteToPerformanceCounter("net.usage.average.none")] public MinMaxAvgValue NetworkUsageRate { get; set; }
        [EvteToPerformanceCounter("net.transmitted.average.none")] public MinMaxAvgValue NetworkTransmitRate { get; set; }
        [EvteToPerformanceCounter("net.received.average.none")] public MinMaxAvgValue NetworkReceiveRate { get; set; }
        [EvteToPerformanceCounter("cpu.usage.average.none")] public MinMaxAvgValue CpuLoad { get; set; }
        [EvteToPerformanceCounter("cpu.usagemhz.average.none")] public MinMaxAvgValue CpuUsageMhz { get; set; }
        [EvteToPerformanceCounter("mem.usage.average.none")] public MinMaxAvgValue MemUsage { get; set; }
    }

    [EvteToClassName("VirtualMachine")]
    public class VellaTroVirtualMachine : VellaTroManagedObject
    {
        [EvteToProperty("name")] public string Name { get; set; }
        [EvteToProperty("overallStatus")] public ManagedEntityStatus OverallStatus { get; set; }
        [EvteToProperty("configStatus")] public ManagedEntityStatus ConfigStatus { get; set; }
        [EvteToProperty("runtime.host")] public ManagedObjectReference Host { get; set; }
        [EvteToProperty("resourcePool")] public ManagedObjectReference ResourcePool { get; set; }
        [EvteToProperty("runtime.powerState")] public VirtualMachinePowerState PowerState { get; set; }
        [EvteToProperty("runtime.bootTime")] public DateTime? BootTime { get; set; }
        [EvteToProperty("config.uuid")] public string UUID { get; set; }
        [EvteToProperty("config.files.vmPathName")] public string ConfigFile { get; set; }
        [EvteToProperty("config.files.logDirectory")] public string LogDirectory { get; set; }
        [EvteToProperty("config.datastoreUrl")] public VirtualMachineConfigInfoDatastoreUrlPair[] DataStoresUrl { get; set; }
        [EvteToProperty("config.guestFullName")] public string GuestOS { get; set; }
        [EvteToProperty("config.hardware.numCPU")] public int? CpuCount { get; set; }
        [EvteToProperty("config.hardware.memoryMB")] public int MemorySizeMB { get; set; }
        [EvteToProperty("config.hardware.device")] public VirtualDevice[] Devices { get; set; }
        [EvteToProperty("config.cpuAllocation.shares.shares")] public int? CpuSharesMhz { get; set; }
        [EvteToProperty("summary.quickStats.hostMemoryUsage")] public long? HostMemoryUsageMB { get; set; }
        [EvteToProperty("summary.config.numEthernetCards")] public int? NicCount { get; set; }
        [EvteToProperty("summary.config.numVirtualDisks")] public int? VDisksCount { get; set; }
        [EvteToProperty("guest.guestState")] public string GuestState { get; set; }
        [EvteToProperty("guest.ipAddress")] public string IPAddress { get; set; }
        [EvteToProperty("guest.hostName")] public string GuestDnsName { get; set; }
        [EvteToProperty("guest.guestFamily")] public string GuestFamily { get; set; }
        [EvteToProperty("guest.toolsVersion")] public string GuestToolsVersion { get; set; }
        [EvteToProperty("guest.toolsStatus")] public VirtualMachineToolsStatus GuestToolsStatus { get; set; }
        [EvteToProperty("guest.net")] public GuestNicInfo[] NetworkInfo { get; set; }
        [EvteToPerformanceCounter("net.usage.average.none")] public MinMaxAvgValue NetworkUsageRate { get; set; }
        [EvteToPerformanceCounter("net.transmitted.average.none")] public MinMaxAvgValue NetworkTransmitRate { get; set; }
        [EvteToPerformanceCounter("net.received.average.none")] public MinMaxAvgValue NetworkReceiveRate { get; set; }
        [EvteToPerformanceCounter("cpu.usage.average.none")] public MinMaxAvgValue CpuUsage { get; set; }
        [EvteToPerformanceCounter("cpu.usagemhz.average.none")] public MinMaxAvgValue CpuUsageMHz { get; set; }
        [EvteToPerformanceCounter("mem.usage.average.none")] public MinMaxAvgValue MemoryUsage { get; set; }
    }
}

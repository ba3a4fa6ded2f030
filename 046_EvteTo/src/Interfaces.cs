using System;
using System.Collections.Generic;
using log4net;
using Wbem;
using EvteTo.AssetClasses;

namespace EvteTo
{
    /// <summary>
    /// Kinds of asset that EvteToSession.GetObjectByID looks up; the callers' other names for a
    /// host and a virtual machine stand for the same values.
    /// </summary>
    public enum EvteToAssetType
    {
        Fan,
        PowerSupply,
        RaidController,
        Host,
        Guest,
        Datastore,
        DiskDrive,
        LogicalDrive,
        ServiceInstance,
        HostSystem = Host,
        HOST = Host,
        AssetHost = Host,
        HOST_MACHINE = Host,
        VIRTUAL_MACHINE = Guest
    }

    /// <summary>
    /// The views of the inventory tree: hosts and clusters, virtual machines, datastores.
    /// </summary>
    public enum EvteToTreeView
    {
        HostsAndClusters,
        VirtualMachines,
        Datastores
    }

    public enum EnumPerfCpu { AVG, USAGE_MHz, USAGE_PERCENT, READY }

    public enum EnumPerfDisk { READ, WRITE }

    public enum EnumPerfMemory { ACTIVE, USAGE, CONSUMED, BALLOONING }

    public enum EnumPerfPower { STATPOWER, USAGE }

    public enum EnumPerfNetwork { BYTES_RX, BYTES_TX, PACKETS_RX_DROPPED, PACKET_TX_DROPPED, USAGE }

    /// <summary>
    /// One sample of a performance counter.
    /// </summary>
    public class PerformanceData
    {
        public PerformanceData(DateTime timestamp, long value)
        {
            Timestamp = timestamp;
            Value = value;
        }

        public DateTime Timestamp { get; private set; }
        public long Value { get; private set; }
    }

    public interface IVMwareSession
    {
        EvteToSessionParams SessionParams { get; }
        IServiceInstance GetServiceInstance();
        void SetLogger(ILog logger);
        void RefreshCache(bool bForce);
        object GetObjectByID(EvteToAssetType assetType, string Uuid);
    }

    public interface IServiceInstance
    {
        bool IsCimEnabled { get; }
        CimManager CimManager { get; }
        IDataCenter[] GetDataCenters();
        IHostSystem[] GetHosts();
        List<String> GetOrphanedGuestsForHost(string hostUuid);
        ILicenseInfo GetLicenseInfo();
        String LicenseKey { get; }
        String ApiType { get; }
        String ApiVersion { get; }
        String FullName { get; }
        String InstanceUuid { get; }
        String LocaleBuild { get; }
        String LocaleVersion { get; }
        String Name { get; }
        String OsType { get; }
        String ProductLineId { get; }
        String Vendor { get; }
        String Version { get; }
        String ServerName { get; }
        void SetLogger(ILog logger);
        IVMwareNodeData[] GetTreeNodes(EvteToTreeView treeView);
    }

    /// <summary>
    /// A node of the inventory tree.
    /// </summary>
    public interface IVMwareNode
    {
        string Name { get; }
        string UUID { get; }
        IVMwareNode[] GetSuccessors(EvteToTreeView treeView);
        IVMwareNodeData CloneToNodeData(IVMwareNode parent);
    }

    /// <summary>
    /// What the tree hands out for a node: its name, type and id, and those of its parent.
    /// </summary>
    public interface IVMwareNodeData
    {
        string Name { get; }
        string Type { get; }
        string UUID { get; }
        string ParentName { get; }
        string ParentUUID { get; }
    }

    public interface IDataCenter
    {
        string Name { get; }
        IHostSystem[] GetHostSystems();
    }

    public interface IDataStore
    {
        string Name { get; }
    }

    public interface ILicenseInfo
    {
        string LicenseKey { get; }
        string EditionName { get; }
        bool IsEvaluation { get; }
    }

    public interface IPerfCountersProvider
    {
        PerformanceData[] GetCpuPerformance(EnumPerfCpu counter, int minutes, int retries);
        Dictionary<string, PerformanceData[]> GetDiskPerformance(EnumPerfDisk counter, int minutes, int retries);
        PerformanceData[] GetMemoryPerformance(EnumPerfMemory counter, int minutes, int retries);
        PerformanceData[] GetPowerPerformance(EnumPerfPower counter, int minutes, int retries);
    }

    public interface IHostSystem : IPerfCountersProvider
    {
        string Name { get; }
        string Uuid { get; }
        string Version { get; }
        string PowerPolicy { get; }
        string PowerTechnology { get; }
        bool InMaintenanceMode { get; }
        IFan[] GetFans();
        IPowerSupply[] GetPowerSupplies();
        IRaidController[] GetRaidControllers();
        IStorageVolume[] GetStorageVolumes();
        IDiskDrive[] GetDiskDrives();
        ILogicalDrive[] GetLogicalDrives();
        IPhysicalNicInfo[] GetPhysicalNics();
        INumericSensorInfo[] GetNumericSensorsInfo();
        string GetMemoryStatusInfo();
        Dictionary<String, INumericSensorInfo> GetMemorySensorsNotGreen();
        IVirtualMachine[] GetVirtualMachines();
        List<String> GetOrphanedGuestsNames();
    }

    public interface IVirtualMachine
    {
        string Name { get; }
        string InstanceUuid { get; }
        IHostSystem Host { get; }
        string PowerState { get; }
        string GuestState { get; }
        string ToolsInstallStatus { get; }
        string ToolsRunningStatus { get; }
        int NumCpu { get; }
        int CpuShares { get; }
        long CpuReservation { get; }
        long CpuLimit { get; }
        int MemorySizeMB { get; }
        int MemoryShares { get; }
        long MemoryReservation { get; }
        long MemoryLimit { get; }
        int GuestDiskShares { get; }
        long ProvisionedSpace { get; }
        long UsedSpace { get; }
        IGuestNicInfo[] GuestNics { get; }
        Dictionary<string, PerformanceData[]> GetNetworkPerformance(EnumPerfNetwork counter, int minutes, string instance, int retries);
    }

    public interface ISnapshot
    {
        Dictionary<String, String> VirtualDiskFiles { get; }
        long RootSnapshotSize { get; }
    }

    public interface IEnumValues
    {
        string StringValue { get; }
        int NumericValue { get; }
    }

    public interface IAsset
    {
        string Name { get; }
    }

    public interface IHardwareAsset
    {
        IEnumValues GetEnabledState();
        IEnumValues GetHealthState();
        string DeviceID { get; }
    }

    /// <summary>
    /// A hardware element read through CIM.
    /// </summary>
    public interface ICimAsset : IHardwareAsset
    {
        string ElementName { get; }
    }

    public interface IFan : ICimAsset
    {
        double? GetTachReading();
        BASE_UNITS GetBaseUnit();
        string VariableSpeed { get; }
        string GetControlMode();
        string ActiveCooling { get; }
    }

    public interface IPowerSupply : ICimAsset
    {
    }

    public interface IRaidController : ICimAsset
    {
        string BlockSize { get; }
        string NumberOfBlocks { get; }
        string DataRedundancy { get; }
    }

    public interface IStorageVolume : ICimAsset
    {
        string BlockSize { get; }
        string NumberOfBlocks { get; }
        string DataRedundancy { get; }
        string Name { get; }
        string Caption { get; }
    }

    public interface IDiskDrive : ICimAsset
    {
        IEnumValues CardType { get; }
        string BlockSize { get; }
        string NumberOfBlocks { get; }
        string Capacity { get; }
    }

    public interface ICookedReading
    {
        int BaseUnit { get; }
        int CurrentReading { get; }
        int UnitModifier { get; }
        double CookedReading { get; }
    }

    public interface ICimSensor : ICimAsset, ICookedReading
    {
    }

    public interface ICimNic : ICimAsset
    {
    }

    public interface ICimCpu : ICimAsset
    {
        string DataWidth { get; }
        string Role { get; }
        string Family { get; }
        string Stepping { get; }
    }

    public interface IHostCpuInfo : ICimCpu
    {
        string Name { get; }
        string Description { get; }
        long CpuSpeed { get; }
        int CpuIndex { get; }
        int NumCpuCores { get; }
        string Vendor { get; }
    }

    public interface IMediaAccessDevice : IAsset
    {
        string Uuid { get; }
        string DeviceType { get; }
        string DisplayName { get; }
        string Model { get; }
        string SerialNumber { get; }
        string Vendor { get; }
        ScsiLunState GetOperationalState();
    }

    public interface ILogicalDrive : IMediaAccessDevice
    {
        long Capacity { get; }
    }

    public interface INicInfo
    {
        string DeviceName { get; }
        string Ip { get; }
        string Mac { get; }
        string Dhcp { get; }
    }

    public interface IPhysicalNicInfo : INicInfo, IHardwareAsset
    {
        string Driver { get; }
        string WakeOnLanSupported { get; }
        string SpeedMb { get; }
        bool IsDuplex { get; }
    }

    public interface INumericSensorInfo
    {
        string BaseUnits { get; }
        string RateUnits { get; }
        long CurrentReading { get; }
        string HealthState { get; }
        string Name { get; }
        string SensorType { get; }
        int UnitModifier { get; }
    }

    public interface IMemoryInfo
    {
        string PartNumber { get; }
        string SerialNumber { get; }
        string MemoryType { get; }
        string Manufacturer { get; }
        string Speed { get; }
        string Capacity { get; }
        string Location { get; }
    }

    public interface IChassis
    {
        string SerialNumber { get; }
        string Model { get; }
        string Uuid { get; }
        string Manufacturer { get; }
        string ElementName { get; }
    }

    public interface IGuestNicInfo
    {
        string[] IpAddress { get; }
        string MacAddress { get; }
        string Network { get; }
    }

    public interface IGuestDiskInfo
    {
        long Capacity { get; }
        string DiskPath { get; }
        long FreeSpace { get; }
    }
}

namespace EvteTo.AssetClasses
{
    /// <summary>
    /// Units of a CIM numeric sensor's BaseUnits value (the standard's value map; the ones read here).
    /// </summary>
    public enum BASE_UNITS
    {
        Unknown = 0,
        Other = 1,
        DEGREESC = 2,
        DEGREESF = 3,
        VOLTS = 5,
        AMPS = 6,
        WATTS = 7,
        REVOLUTIONSPERMINUTE = 19,
        PERCENT = 65
    }

    /// <summary>
    /// Operational state of a SCSI logical unit as the host reports it.
    /// </summary>
    public enum ScsiLunState
    {
        unknownState,
        ok,
        error,
        off,
        quiesced,
        degraded,
        lostCommunication,
        timeout
    }
}

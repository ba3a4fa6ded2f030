using System;
using System.Collections.Generic;
using System.Linq;
using VimApi;
using EvteTo.AssetClasses;

namespace EvteTo
{
    /// <summary>
    /// A host: its facts from the vim25 API, its LUNs, sensors and memory status, and its hardware
    /// read through the CIM connection of the session (none when CIM is not enabled).
    /// </summary>
    internal class HostSystem : PerfCountersProvider, IHostSystem
    {
        [EsxProperty("hardware.systemInfo.uuid")]
        private string _uuid;

        [EsxProperty("summary.config.product.version")]
        private string _version;

        [EsxProperty("summary.hardware.numCpuCores")]
        private short _numCpuCores;

        [EsxProperty("summary.hardware.numCpuPkgs")]
        private short _numCpuPackages;

        [EsxProperty("hardware.cpuPowerManagementInfo.currentPolicy")]
        private string _powerPolicy;

        [EsxProperty("hardware.cpuPowerManagementInfo.hardwareSupport")]
        private string _powerTechnology;

        [EsxProperty("runtime.inMaintenanceMode")]
        private bool _inMaintenanceMode;

        [EsxProperty("runtime.healthSystemRuntime.systemHealthInfo.numericSensorInfo")]
        private HostNumericSensorInfo[] _sensors;

        [EsxPropertyElementInfo("runtime.healthSystemRuntime.hardwareStatusInfo.memoryStatusInfo")]
        private KeyValuePair<string, string>[] _memoryStatus;

        [EsxPropertyHostLun("config.host")]
        private HostLun[] _luns;

        [EsxProperty("config.network.pnic")]
        private PhysicalNic[] _pnics;

        [EsxProperty("vm")]
        private ManagedObjectReference[] _vms;

        internal HostSystem(ServiceInstance server, ManagedObjectReference mor)
            : base(server, mor)
        {
        }

        public string Uuid
        {
            get { Load(); return _uuid; }
        }

        public override string UUID
        {
            get { return Uuid; }
        }

        public string Version
        {
            get { Load(); return _version; }
        }

        internal int NumCpuCores
        {
            get { Load(); return _numCpuCores; }
        }

        internal int NumCpuPackages
        {
            get { Load(); return _numCpuPackages; }
        }

        public string PowerPolicy
        {
            get { Load(); return _powerPolicy; }
        }

        public string PowerTechnology
        {
            get { Load(); return _powerTechnology; }
        }

        public bool InMaintenanceMode
        {
            get { Load(); return _inMaintenanceMode; }
        }

        public IFan[] GetFans()
        {
            return _server.MakeFans();
        }

        public IPowerSupply[] GetPowerSupplies()
        {
            return _server.MakePowerSupplies();
        }

        public IRaidController[] GetRaidControllers()
        {
            return _server.MakeRaidControllers();
        }

        public IStorageVolume[] GetStorageVolumes()
        {
            return _server.MakeStorageVolumes();
        }

        public IDiskDrive[] GetDiskDrives()
        {
            return _server.MakeDiskDrives();
        }

        public ILogicalDrive[] GetLogicalDrives()
        {
            Load();
            return Items(_luns).OfType<ILogicalDrive>().ToArray();
        }

        /// <summary>
        /// The physical NICs, each with the CIM port of its device name when CIM is enabled.
        /// </summary>
        public IPhysicalNicInfo[] GetPhysicalNics()
        {
            Load();
            return Items(_pnics).Select(p => (IPhysicalNicInfo)new PhysicalNicInfo(p, _server.GetCimNic(p.device))).ToArray();
        }

        public INumericSensorInfo[] GetNumericSensorsInfo()
        {
            Load();
            return Items(_sensors).Select(s => (INumericSensorInfo)new HostNumericSensorInfoEx(s)).ToArray();
        }

        /// <summary>
        /// The memory modules' overall status: "Unknown" when the host reports none, else Red or
        /// Yellow when one is, else Green when all are.
        /// </summary>
        public string GetMemoryStatusInfo()
        {
            Load();
            KeyValuePair<string, string>[] status = Items(_memoryStatus);
            if (status.Length == 0)
            {
                return "Unknown";
            }
            foreach (string color in new[] { "Red", "Yellow" })
            {
                if (status.Any(s => String.Compare(s.Value, color, true) == 0))
                {
                    return color;
                }
            }
            return status.All(s => String.Compare(s.Value, "Green", true) == 0) ? "Green" : status.First(s => String.Compare(s.Value, "Green", true) != 0).Value;
        }

        /// <summary>
        /// The memory sensors whose health is not green, by name.
        /// </summary>
        public Dictionary<String, INumericSensorInfo> GetMemorySensorsNotGreen()
        {
            Dictionary<String, INumericSensorInfo> result = new Dictionary<String, INumericSensorInfo>();
            foreach (INumericSensorInfo sensor in GetNumericSensorsInfo())
            {
                if (String.Compare(sensor.SensorType, "memory", true) == 0 && String.Compare(sensor.HealthState, "Green", true) != 0)
                {
                    result[sensor.Name] = sensor;
                }
            }
            return result;
        }

        public IVirtualMachine[] GetVirtualMachines()
        {
            Load();
            return Items(_vms).Select(m => (IVirtualMachine)_server.MakeVM(m)).ToArray();
        }

        public List<String> GetOrphanedGuestsNames()
        {
            return GetVirtualMachines().Cast<VirtualMachine>().Where(v => v.ConnectionState == "orphaned").Select(v => v.Name).ToList();
        }

        public override IVMwareNode[] GetSuccessors(EvteToTreeView treeView)
        {
            return treeView == EvteToTreeView.HostsAndClusters ? GetVirtualMachines().Cast<IVMwareNode>().ToArray() : new IVMwareNode[0];
        }
    }
}

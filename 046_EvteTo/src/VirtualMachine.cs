using System;
using System.Linq;
using VimApi;

namespace EvteTo
{
    /// <summary>
    /// A virtual machine: power, guest and tools state, its CPU and memory allocation, the guest's
    /// disks and NICs, and its performance counters.
    /// </summary>
    internal class VirtualMachine : PerfCountersProvider, IVirtualMachine
    {
        [EsxProperty("config.uuid")]
        private string _uuid;

        [EsxProperty("config.instanceUuid")]
        private string _instanceUuid;

        [EsxProperty("runtime.host")]
        private ManagedObjectReference _host;

        [EsxProperty("runtime.powerState")]
        private string _powerState;

        [EsxProperty("runtime.connectionState")]
        private string _connectionState;

        [EsxProperty("guest.guestState")]
        private string _guestState;

        [EsxProperty("guest.toolsVersionStatus")]
        private string _toolsInstallStatus;

        [EsxProperty("guest.toolsRunningStatus")]
        private string _toolsRunningStatus;

        [EsxProperty("config.hardware.numCPU")]
        private int _numCpu;

        [EsxProperty("config.hardware.memoryMB")]
        private int _memorySizeMB;

        [EsxProperty("config.cpuAllocation.shares.shares")]
        private int _cpuShares;

        [EsxProperty("config.cpuAllocation.reservation")]
        private long _cpuReservation;

        [EsxProperty("config.cpuAllocation.limit")]
        private long _cpuLimit;

        [EsxProperty("config.memoryAllocation.shares.shares")]
        private int _memoryShares;

        [EsxProperty("config.memoryAllocation.reservation")]
        private long _memoryReservation;

        [EsxProperty("config.memoryAllocation.limit")]
        private long _memoryLimit;

        [EsxProperty("config.hardware.device")]
        private VirtualDevice[] _devices;

        [EsxPropertyDiskInfo("guest.disk")]
        private IGuestDiskInfo[] _disks;

        [EsxPropertyNicInfo("guest.net")]
        private IGuestNicInfo[] _nics;

        internal VirtualMachine(ServiceInstance server, ManagedObjectReference mor)
            : base(server, mor)
        {
        }

        public override string UUID
        {
            get { Load(); return _uuid; }
        }

        public string InstanceUuid
        {
            get { Load(); return _instanceUuid; }
        }

        public IHostSystem Host
        {
            get { Load(); return _host == null ? null : _server.GetHost(_host); }
        }

        public string PowerState
        {
            get { Load(); return _powerState; }
        }

        internal string ConnectionState
        {
            get { Load(); return _connectionState; }
        }

        public string GuestState
        {
            get { Load(); return _guestState; }
        }

        public string ToolsInstallStatus
        {
            get { Load(); return _toolsInstallStatus; }
        }

        public string ToolsRunningStatus
        {
            get { Load(); return _toolsRunningStatus; }
        }

        public int NumCpu
        {
            get { Load(); return _numCpu; }
        }

        public int CpuShares
        {
            get { Load(); return _cpuShares; }
        }

        public long CpuReservation
        {
            get { Load(); return _cpuReservation; }
        }

        public long CpuLimit
        {
            get { Load(); return _cpuLimit; }
        }

        public int MemorySizeMB
        {
            get { Load(); return _memorySizeMB; }
        }

        public int MemoryShares
        {
            get { Load(); return _memoryShares; }
        }

        public long MemoryReservation
        {
            get { Load(); return _memoryReservation; }
        }

        public long MemoryLimit
        {
            get { Load(); return _memoryLimit; }
        }

        /// <summary>
        /// The shares of all the VM's virtual disks together.
        /// </summary>
        public int GuestDiskShares
        {
            get { Load(); return Items(_devices).OfType<VirtualDisk>().Where(d => d.shares != null).Sum(d => d.shares.shares); }
        }

        /// <summary>
        /// The capacity of the guest's disks together (bytes).
        /// </summary>
        public long ProvisionedSpace
        {
            get { Load(); return Items(_disks).Sum(d => d.Capacity); }
        }

        /// <summary>
        /// What is used of the guest's disks together (bytes).
        /// </summary>
        public long UsedSpace
        {
            get { Load(); return Items(_disks).Sum(d => d.Capacity - d.FreeSpace); }
        }

        public IGuestNicInfo[] GuestNics
        {
            get { Load(); return Items(_nics); }
        }
    }
}

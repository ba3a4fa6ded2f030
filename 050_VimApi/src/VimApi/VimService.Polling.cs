namespace VimApi {

    // Data types that the polling jobs (052) read from the inventory and performance managers, and the property
    // value types their answers carry.
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ManagedObjectReference))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ManagedEntityStatus))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HostSystemConnectionState))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VirtualMachinePowerState))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VirtualMachineToolsStatus))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SharesLevel))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DrsBehavior))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VirtualMachineConfigInfoDatastoreUrlPair[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VirtualDevice[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VirtualEthernetCard))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VirtualVmxnet3))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HostVirtualNic[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PhysicalNic[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HostPortGroup[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HostHostBusAdapter[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HostFibreChannelHba))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HostParallelScsiHba))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HostInternetScsiHba))]
    public partial class VimService {
    }

    public partial class HostIpConfig {
        public bool dhcp;

        public string ipAddress;

        public string subnetMask;

        public HostIpConfigIpV6AddressConfiguration ipV6Config;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostIpConfigIpV6AddressConfiguration : DynamicData {
        [System.Xml.Serialization.XmlElementAttribute("ipV6Address")]
        public HostIpConfigIpV6Address[] ipV6Address;

        public bool autoConfigurationEnabled;

        public bool dhcpV6Enabled;
    }

    public partial class HostHostBusAdapter {
        public string key;

        public string device;

        public int bus;

        public string status;

        public string model;

        public string driver;

        public string pci;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostFibreChannelHba : HostHostBusAdapter {
        public long portWorldWideName;

        public long nodeWorldWideName;

        public string portType;

        public long speed;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostParallelScsiHba : HostHostBusAdapter {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostInternetScsiHba : HostHostBusAdapter {
        public string iScsiName;

        public string iScsiAlias;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualEthernetCard : VirtualDevice {
        public string addressType;

        public string macAddress;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualVmxnet3 : VirtualEthernetCard {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public enum DrsBehavior {
        manual,
        partiallyAutomated,
        fullyAutomated,
    }

    public partial class ClusterDrsConfigInfo {
        public bool enabled;

        public DrsBehavior defaultVmBehavior;

        public int vmotionRate;
    }

    public partial class ResourcePoolRuntimeInfo {
        public ResourcePoolResourceUsage memory;

        public ResourcePoolResourceUsage cpu;

        public ManagedEntityStatus overallStatus;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ResourcePoolResourceUsage : DynamicData {
        public long reservationUsed;

        public long reservationUsedForVm;

        public long unreservedForPool;

        public long unreservedForVm;

        public long overallUsage;

        public long maxUsage;
    }

    public partial class HostListSummary {
        public ManagedObjectReference host;

        public HostHardwareSummary hardware;

        public HostRuntimeInfo runtime;

        public HostConfigSummary config;

        public ManagedEntityStatus overallStatus;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostHardwareSummary : DynamicData {
        public string vendor;

        public string model;

        public string uuid;

        public long memorySize;

        public string cpuModel;

        public int cpuMhz;

        public short numCpuPkgs;

        public short numCpuCores;

        public short numCpuThreads;

        public int numNics;

        public int numHBAs;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostHardwareInfo : DynamicData {
        public HostSystemInfo systemInfo;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostSystemInfo : DynamicData {
        public string vendor;

        public string model;

        public string uuid;

        public string serialNumber;
    }
}

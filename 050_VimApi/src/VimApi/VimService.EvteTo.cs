namespace VimApi {

    // Data types that the EvteTo object model (046) reads from hosts, VMs and the licence manager, and the
    // property value types their answers carry.
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HostNumericSensorInfo[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HostStorageDeviceInfo))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HostScsiDisk))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LicenseManagerLicenseInfo[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VirtualMachineConnectionState))]
    public partial class VimService {
    }

    public partial class HostHardwareStatusInfo {
        [System.Xml.Serialization.XmlElementAttribute("memoryStatusInfo")]
        public HostHardwareElementInfo[] memoryStatusInfo;
    }

    public partial class HostHardwareInfo {
        public HostCpuPowerManagementInfo cpuPowerManagementInfo;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostCpuPowerManagementInfo : DynamicData {
        public string currentPolicy;

        public string hardwareSupport;
    }
}

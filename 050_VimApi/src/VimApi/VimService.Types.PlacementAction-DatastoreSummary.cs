namespace VimApi {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class PlacementAction : ClusterAction {
        
        private ManagedObjectReference vmField;
        
        private ManagedObjectReference targetHostField;
        
        private VirtualMachineRelocateSpec relocateSpecField;

        public ManagedObjectReference vm {
            get {
                return this.vmField;
            }
            set {
                this.vmField = value;
            }
        }
        
        public ManagedObjectReference targetHost {
            get {
                return this.targetHostField;
            }
            set {
                this.targetHostField = value;
            }
        }
        
        public VirtualMachineRelocateSpec relocateSpec {
            get {
                return this.relocateSpecField;
            }
            set {
                this.relocateSpecField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class ClusterMigrationAction : ClusterAction {
        
        private ClusterDrsMigration drsMigrationField;

        public ClusterDrsMigration drsMigration {
            get {
                return this.drsMigrationField;
            }
            set {
                this.drsMigrationField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class ClusterDrsMigration : DynamicData {
        
        private string keyField;
        
        private System.DateTime timeField;
        
        private ManagedObjectReference vmField;
        
        private int cpuLoadField;
        
        private bool cpuLoadFieldSpecified;
        
        private long memoryLoadField;
        
        private bool memoryLoadFieldSpecified;
        
        private ManagedObjectReference sourceField;
        
        private int sourceCpuLoadField;
        
        private bool sourceCpuLoadFieldSpecified;
        
        private long sourceMemoryLoadField;
        
        private bool sourceMemoryLoadFieldSpecified;
        
        private ManagedObjectReference destinationField;
        
        private int destinationCpuLoadField;
        
        private bool destinationCpuLoadFieldSpecified;
        
        private long destinationMemoryLoadField;
        
        private bool destinationMemoryLoadFieldSpecified;

        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        public System.DateTime time {
            get {
                return this.timeField;
            }
            set {
                this.timeField = value;
            }
        }
        
        public ManagedObjectReference vm {
            get {
                return this.vmField;
            }
            set {
                this.vmField = value;
            }
        }
        
        public int cpuLoad {
            get {
                return this.cpuLoadField;
            }
            set {
                this.cpuLoadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cpuLoadSpecified {
            get {
                return this.cpuLoadFieldSpecified;
            }
            set {
                this.cpuLoadFieldSpecified = value;
            }
        }
        
        public long memoryLoad {
            get {
                return this.memoryLoadField;
            }
            set {
                this.memoryLoadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool memoryLoadSpecified {
            get {
                return this.memoryLoadFieldSpecified;
            }
            set {
                this.memoryLoadFieldSpecified = value;
            }
        }
        
        public ManagedObjectReference source {
            get {
                return this.sourceField;
            }
            set {
                this.sourceField = value;
            }
        }
        
        public int sourceCpuLoad {
            get {
                return this.sourceCpuLoadField;
            }
            set {
                this.sourceCpuLoadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sourceCpuLoadSpecified {
            get {
                return this.sourceCpuLoadFieldSpecified;
            }
            set {
                this.sourceCpuLoadFieldSpecified = value;
            }
        }
        
        public long sourceMemoryLoad {
            get {
                return this.sourceMemoryLoadField;
            }
            set {
                this.sourceMemoryLoadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sourceMemoryLoadSpecified {
            get {
                return this.sourceMemoryLoadFieldSpecified;
            }
            set {
                this.sourceMemoryLoadFieldSpecified = value;
            }
        }
        
        public ManagedObjectReference destination {
            get {
                return this.destinationField;
            }
            set {
                this.destinationField = value;
            }
        }
        
        public int destinationCpuLoad {
            get {
                return this.destinationCpuLoadField;
            }
            set {
                this.destinationCpuLoadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool destinationCpuLoadSpecified {
            get {
                return this.destinationCpuLoadFieldSpecified;
            }
            set {
                this.destinationCpuLoadFieldSpecified = value;
            }
        }
        
        public long destinationMemoryLoad {
            get {
                return this.destinationMemoryLoadField;
            }
            set {
                this.destinationMemoryLoadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool destinationMemoryLoadSpecified {
            get {
                return this.destinationMemoryLoadFieldSpecified;
            }
            set {
                this.destinationMemoryLoadFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class ClusterInitialPlacementAction : ClusterAction {
        
        private ManagedObjectReference targetHostField;
        
        private ManagedObjectReference poolField;

        public ManagedObjectReference targetHost {
            get {
                return this.targetHostField;
            }
            set {
                this.targetHostField = value;
            }
        }
        
        public ManagedObjectReference pool {
            get {
                return this.poolField;
            }
            set {
                this.poolField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class ClusterHostPowerAction : ClusterAction {
        
        private HostPowerOperationType operationTypeField;
        
        private int powerConsumptionWattField;
        
        private bool powerConsumptionWattFieldSpecified;
        
        private int cpuCapacityMHzField;
        
        private bool cpuCapacityMHzFieldSpecified;
        
        private int memCapacityMBField;
        
        private bool memCapacityMBFieldSpecified;

        public HostPowerOperationType operationType {
            get {
                return this.operationTypeField;
            }
            set {
                this.operationTypeField = value;
            }
        }
        
        public int powerConsumptionWatt {
            get {
                return this.powerConsumptionWattField;
            }
            set {
                this.powerConsumptionWattField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool powerConsumptionWattSpecified {
            get {
                return this.powerConsumptionWattFieldSpecified;
            }
            set {
                this.powerConsumptionWattFieldSpecified = value;
            }
        }
        
        public int cpuCapacityMHz {
            get {
                return this.cpuCapacityMHzField;
            }
            set {
                this.cpuCapacityMHzField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cpuCapacityMHzSpecified {
            get {
                return this.cpuCapacityMHzFieldSpecified;
            }
            set {
                this.cpuCapacityMHzFieldSpecified = value;
            }
        }
        
        public int memCapacityMB {
            get {
                return this.memCapacityMBField;
            }
            set {
                this.memCapacityMBField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool memCapacityMBSpecified {
            get {
                return this.memCapacityMBFieldSpecified;
            }
            set {
                this.memCapacityMBFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class ClusterHostInfraUpdateHaModeAction : ClusterAction {
        
        private string operationTypeField;

        public string operationType {
            get {
                return this.operationTypeField;
            }
            set {
                this.operationTypeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class ClusterClusterInitialPlacementAction : ClusterAction {
        
        private ManagedObjectReference targetHostField;
        
        private ManagedObjectReference poolField;
        
        private VirtualMachineConfigSpec configSpecField;

        public ManagedObjectReference targetHost {
            get {
                return this.targetHostField;
            }
            set {
                this.targetHostField = value;
            }
        }
        
        public ManagedObjectReference pool {
            get {
                return this.poolField;
            }
            set {
                this.poolField = value;
            }
        }
        
        public VirtualMachineConfigSpec configSpec {
            get {
                return this.configSpecField;
            }
            set {
                this.configSpecField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class ConfigTarget : DynamicData {
        
        private int numCpusField;
        
        private int numCpuCoresField;
        
        private int numNumaNodesField;
        
        private int maxCpusPerHostField;
        
        private bool maxCpusPerHostFieldSpecified;
        
        private bool smcPresentField;
        
        private bool smcPresentFieldSpecified;
        
        private VirtualMachineDatastoreInfo[] datastoreField;
        
        private VirtualMachineNetworkInfo[] networkField;
        
        private OpaqueNetworkTargetInfo[] opaqueNetworkField;
        
        private DistributedVirtualPortgroupInfo[] distributedVirtualPortgroupField;
        
        private DistributedVirtualSwitchInfo[] distributedVirtualSwitchField;
        
        private VirtualMachineCdromInfo[] cdRomField;
        
        private VirtualMachineSerialInfo[] serialField;
        
        private VirtualMachineParallelInfo[] parallelField;
        
        private VirtualMachineSoundInfo[] soundField;
        
        private VirtualMachineUsbInfo[] usbField;
        
        private VirtualMachineFloppyInfo[] floppyField;
        
        private VirtualMachineLegacyNetworkSwitchInfo[] legacyNetworkInfoField;
        
        private VirtualMachineScsiPassthroughInfo[] scsiPassthroughField;
        
        private VirtualMachineScsiDiskDeviceInfo[] scsiDiskField;
        
        private VirtualMachineIdeDiskDeviceInfo[] ideDiskField;
        
        private int maxMemMBOptimalPerfField;
        
        private int supportedMaxMemMBField;
        
        private bool supportedMaxMemMBFieldSpecified;
        
        private ResourcePoolRuntimeInfo resourcePoolField;
        
        private bool autoVmotionField;
        
        private bool autoVmotionFieldSpecified;
        
        private VirtualMachinePciPassthroughInfo[] pciPassthroughField;
        
        private VirtualMachineSriovInfo[] sriovField;
        
        private VirtualMachineVFlashModuleInfo[] vFlashModuleField;
        
        private VirtualMachinePciSharedGpuPassthroughInfo[] sharedGpuPassthroughTypesField;
        
        private long availablePersistentMemoryReservationMBField;
        
        private bool availablePersistentMemoryReservationMBFieldSpecified;
        
        private VirtualMachineDynamicPassthroughInfo[] dynamicPassthroughField;
        
        private VirtualMachineSgxTargetInfo sgxTargetInfoField;
        
        private VirtualMachinePrecisionClockInfo[] precisionClockInfoField;
        
        private bool sevSupportedField;
        
        private bool sevSupportedFieldSpecified;
        
        private VirtualMachineVgpuDeviceInfo[] vgpuDeviceInfoField;
        
        private VirtualMachineVgpuProfileInfo[] vgpuProfileInfoField;
        
        private VirtualMachineVendorDeviceGroupInfo[] vendorDeviceGroupInfoField;
        
        private int maxSimultaneousThreadsField;
        
        private bool maxSimultaneousThreadsFieldSpecified;
        
        private VirtualMachineDvxClassInfo[] dvxClassInfoField;

        public int numCpus {
            get {
                return this.numCpusField;
            }
            set {
                this.numCpusField = value;
            }
        }
        
        public int numCpuCores {
            get {
                return this.numCpuCoresField;
            }
            set {
                this.numCpuCoresField = value;
            }
        }
        
        public int numNumaNodes {
            get {
                return this.numNumaNodesField;
            }
            set {
                this.numNumaNodesField = value;
            }
        }
        
        public int maxCpusPerHost {
            get {
                return this.maxCpusPerHostField;
            }
            set {
                this.maxCpusPerHostField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxCpusPerHostSpecified {
            get {
                return this.maxCpusPerHostFieldSpecified;
            }
            set {
                this.maxCpusPerHostFieldSpecified = value;
            }
        }
        
        public bool smcPresent {
            get {
                return this.smcPresentField;
            }
            set {
                this.smcPresentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool smcPresentSpecified {
            get {
                return this.smcPresentFieldSpecified;
            }
            set {
                this.smcPresentFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("datastore")]
        public VirtualMachineDatastoreInfo[] datastore {
            get {
                return this.datastoreField;
            }
            set {
                this.datastoreField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("network")]
        public VirtualMachineNetworkInfo[] network {
            get {
                return this.networkField;
            }
            set {
                this.networkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("opaqueNetwork")]
        public OpaqueNetworkTargetInfo[] opaqueNetwork {
            get {
                return this.opaqueNetworkField;
            }
            set {
                this.opaqueNetworkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("distributedVirtualPortgroup")]
        public DistributedVirtualPortgroupInfo[] distributedVirtualPortgroup {
            get {
                return this.distributedVirtualPortgroupField;
            }
            set {
                this.distributedVirtualPortgroupField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("distributedVirtualSwitch")]
        public DistributedVirtualSwitchInfo[] distributedVirtualSwitch {
            get {
                return this.distributedVirtualSwitchField;
            }
            set {
                this.distributedVirtualSwitchField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("cdRom")]
        public VirtualMachineCdromInfo[] cdRom {
            get {
                return this.cdRomField;
            }
            set {
                this.cdRomField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("serial")]
        public VirtualMachineSerialInfo[] serial {
            get {
                return this.serialField;
            }
            set {
                this.serialField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("parallel")]
        public VirtualMachineParallelInfo[] parallel {
            get {
                return this.parallelField;
            }
            set {
                this.parallelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("sound")]
        public VirtualMachineSoundInfo[] sound {
            get {
                return this.soundField;
            }
            set {
                this.soundField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("usb")]
        public VirtualMachineUsbInfo[] usb {
            get {
                return this.usbField;
            }
            set {
                this.usbField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("floppy")]
        public VirtualMachineFloppyInfo[] floppy {
            get {
                return this.floppyField;
            }
            set {
                this.floppyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("legacyNetworkInfo")]
        public VirtualMachineLegacyNetworkSwitchInfo[] legacyNetworkInfo {
            get {
                return this.legacyNetworkInfoField;
            }
            set {
                this.legacyNetworkInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("scsiPassthrough")]
        public VirtualMachineScsiPassthroughInfo[] scsiPassthrough {
            get {
                return this.scsiPassthroughField;
            }
            set {
                this.scsiPassthroughField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("scsiDisk")]
        public VirtualMachineScsiDiskDeviceInfo[] scsiDisk {
            get {
                return this.scsiDiskField;
            }
            set {
                this.scsiDiskField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ideDisk")]
        public VirtualMachineIdeDiskDeviceInfo[] ideDisk {
            get {
                return this.ideDiskField;
            }
            set {
                this.ideDiskField = value;
            }
        }
        
        public int maxMemMBOptimalPerf {
            get {
                return this.maxMemMBOptimalPerfField;
            }
            set {
                this.maxMemMBOptimalPerfField = value;
            }
        }
        
        public int supportedMaxMemMB {
            get {
                return this.supportedMaxMemMBField;
            }
            set {
                this.supportedMaxMemMBField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool supportedMaxMemMBSpecified {
            get {
                return this.supportedMaxMemMBFieldSpecified;
            }
            set {
                this.supportedMaxMemMBFieldSpecified = value;
            }
        }
        
        public ResourcePoolRuntimeInfo resourcePool {
            get {
                return this.resourcePoolField;
            }
            set {
                this.resourcePoolField = value;
            }
        }
        
        public bool autoVmotion {
            get {
                return this.autoVmotionField;
            }
            set {
                this.autoVmotionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool autoVmotionSpecified {
            get {
                return this.autoVmotionFieldSpecified;
            }
            set {
                this.autoVmotionFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("pciPassthrough")]
        public VirtualMachinePciPassthroughInfo[] pciPassthrough {
            get {
                return this.pciPassthroughField;
            }
            set {
                this.pciPassthroughField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("sriov")]
        public VirtualMachineSriovInfo[] sriov {
            get {
                return this.sriovField;
            }
            set {
                this.sriovField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("vFlashModule")]
        public VirtualMachineVFlashModuleInfo[] vFlashModule {
            get {
                return this.vFlashModuleField;
            }
            set {
                this.vFlashModuleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("sharedGpuPassthroughTypes")]
        public VirtualMachinePciSharedGpuPassthroughInfo[] sharedGpuPassthroughTypes {
            get {
                return this.sharedGpuPassthroughTypesField;
            }
            set {
                this.sharedGpuPassthroughTypesField = value;
            }
        }
        
        public long availablePersistentMemoryReservationMB {
            get {
                return this.availablePersistentMemoryReservationMBField;
            }
            set {
                this.availablePersistentMemoryReservationMBField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool availablePersistentMemoryReservationMBSpecified {
            get {
                return this.availablePersistentMemoryReservationMBFieldSpecified;
            }
            set {
                this.availablePersistentMemoryReservationMBFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("dynamicPassthrough")]
        public VirtualMachineDynamicPassthroughInfo[] dynamicPassthrough {
            get {
                return this.dynamicPassthroughField;
            }
            set {
                this.dynamicPassthroughField = value;
            }
        }
        
        public VirtualMachineSgxTargetInfo sgxTargetInfo {
            get {
                return this.sgxTargetInfoField;
            }
            set {
                this.sgxTargetInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("precisionClockInfo")]
        public VirtualMachinePrecisionClockInfo[] precisionClockInfo {
            get {
                return this.precisionClockInfoField;
            }
            set {
                this.precisionClockInfoField = value;
            }
        }
        
        public bool sevSupported {
            get {
                return this.sevSupportedField;
            }
            set {
                this.sevSupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sevSupportedSpecified {
            get {
                return this.sevSupportedFieldSpecified;
            }
            set {
                this.sevSupportedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("vgpuDeviceInfo")]
        public VirtualMachineVgpuDeviceInfo[] vgpuDeviceInfo {
            get {
                return this.vgpuDeviceInfoField;
            }
            set {
                this.vgpuDeviceInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("vgpuProfileInfo")]
        public VirtualMachineVgpuProfileInfo[] vgpuProfileInfo {
            get {
                return this.vgpuProfileInfoField;
            }
            set {
                this.vgpuProfileInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("vendorDeviceGroupInfo")]
        public VirtualMachineVendorDeviceGroupInfo[] vendorDeviceGroupInfo {
            get {
                return this.vendorDeviceGroupInfoField;
            }
            set {
                this.vendorDeviceGroupInfoField = value;
            }
        }
        
        public int maxSimultaneousThreads {
            get {
                return this.maxSimultaneousThreadsField;
            }
            set {
                this.maxSimultaneousThreadsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxSimultaneousThreadsSpecified {
            get {
                return this.maxSimultaneousThreadsFieldSpecified;
            }
            set {
                this.maxSimultaneousThreadsFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("dvxClassInfo")]
        public VirtualMachineDvxClassInfo[] dvxClassInfo {
            get {
                return this.dvxClassInfoField;
            }
            set {
                this.dvxClassInfoField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class VirtualMachineTargetInfo : DynamicData {
        
        private string nameField;
        
        private string[] configurationTagField;

        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("configurationTag")]
        public string[] configurationTag {
            get {
                return this.configurationTagField;
            }
            set {
                this.configurationTagField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class VirtualMachineDatastoreInfo : VirtualMachineTargetInfo {
        
        private DatastoreSummary datastoreField;
        
        private DatastoreCapability capabilityField;
        
        private long maxFileSizeField;
        
        private long maxVirtualDiskCapacityField;
        
        private bool maxVirtualDiskCapacityFieldSpecified;
        
        private long maxPhysicalRDMFileSizeField;
        
        private bool maxPhysicalRDMFileSizeFieldSpecified;
        
        private long maxVirtualRDMFileSizeField;
        
        private bool maxVirtualRDMFileSizeFieldSpecified;
        
        private string modeField;
        
        private string vStorageSupportField;

        public DatastoreSummary datastore {
            get {
                return this.datastoreField;
            }
            set {
                this.datastoreField = value;
            }
        }
        
        public DatastoreCapability capability {
            get {
                return this.capabilityField;
            }
            set {
                this.capabilityField = value;
            }
        }
        
        public long maxFileSize {
            get {
                return this.maxFileSizeField;
            }
            set {
                this.maxFileSizeField = value;
            }
        }
        
        public long maxVirtualDiskCapacity {
            get {
                return this.maxVirtualDiskCapacityField;
            }
            set {
                this.maxVirtualDiskCapacityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxVirtualDiskCapacitySpecified {
            get {
                return this.maxVirtualDiskCapacityFieldSpecified;
            }
            set {
                this.maxVirtualDiskCapacityFieldSpecified = value;
            }
        }
        
        public long maxPhysicalRDMFileSize {
            get {
                return this.maxPhysicalRDMFileSizeField;
            }
            set {
                this.maxPhysicalRDMFileSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxPhysicalRDMFileSizeSpecified {
            get {
                return this.maxPhysicalRDMFileSizeFieldSpecified;
            }
            set {
                this.maxPhysicalRDMFileSizeFieldSpecified = value;
            }
        }
        
        public long maxVirtualRDMFileSize {
            get {
                return this.maxVirtualRDMFileSizeField;
            }
            set {
                this.maxVirtualRDMFileSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxVirtualRDMFileSizeSpecified {
            get {
                return this.maxVirtualRDMFileSizeFieldSpecified;
            }
            set {
                this.maxVirtualRDMFileSizeFieldSpecified = value;
            }
        }
        
        public string mode {
            get {
                return this.modeField;
            }
            set {
                this.modeField = value;
            }
        }
        
        public string vStorageSupport {
            get {
                return this.vStorageSupportField;
            }
            set {
                this.vStorageSupportField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class DatastoreSummary : DynamicData {
        
        private ManagedObjectReference datastoreField;
        
        private string nameField;
        
        private string urlField;
        
        private long capacityField;
        
        private long freeSpaceField;
        
        private long uncommittedField;
        
        private bool uncommittedFieldSpecified;
        
        private bool accessibleField;
        
        private bool multipleHostAccessField;
        
        private bool multipleHostAccessFieldSpecified;
        
        private string typeField;
        
        private string maintenanceModeField;

        public ManagedObjectReference datastore {
            get {
                return this.datastoreField;
            }
            set {
                this.datastoreField = value;
            }
        }
        
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string url {
            get {
                return this.urlField;
            }
            set {
                this.urlField = value;
            }
        }
        
        public long capacity {
            get {
                return this.capacityField;
            }
            set {
                this.capacityField = value;
            }
        }
        
        public long freeSpace {
            get {
                return this.freeSpaceField;
            }
            set {
                this.freeSpaceField = value;
            }
        }
        
        public long uncommitted {
            get {
                return this.uncommittedField;
            }
            set {
                this.uncommittedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool uncommittedSpecified {
            get {
                return this.uncommittedFieldSpecified;
            }
            set {
                this.uncommittedFieldSpecified = value;
            }
        }
        
        public bool accessible {
            get {
                return this.accessibleField;
            }
            set {
                this.accessibleField = value;
            }
        }
        
        public bool multipleHostAccess {
            get {
                return this.multipleHostAccessField;
            }
            set {
                this.multipleHostAccessField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool multipleHostAccessSpecified {
            get {
                return this.multipleHostAccessFieldSpecified;
            }
            set {
                this.multipleHostAccessFieldSpecified = value;
            }
        }
        
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        public string maintenanceMode {
            get {
                return this.maintenanceModeField;
            }
            set {
                this.maintenanceModeField = value;
            }
        }
    }
}

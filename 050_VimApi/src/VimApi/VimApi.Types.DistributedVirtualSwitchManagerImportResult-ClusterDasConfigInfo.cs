namespace VimApi {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DistributedVirtualSwitchManagerImportResult : DynamicData {
        
        private ManagedObjectReference[] distributedVirtualSwitchField;
        
        private ManagedObjectReference[] distributedVirtualPortgroupField;
        
        private ImportOperationBulkFaultFaultOnImport[] importFaultField;
        
        [System.Xml.Serialization.XmlElementAttribute("distributedVirtualSwitch")]
        public ManagedObjectReference[] distributedVirtualSwitch {
            get {
                return this.distributedVirtualSwitchField;
            }
            set {
                this.distributedVirtualSwitchField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("distributedVirtualPortgroup")]
        public ManagedObjectReference[] distributedVirtualPortgroup {
            get {
                return this.distributedVirtualPortgroupField;
            }
            set {
                this.distributedVirtualPortgroupField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("importFault")]
        public ImportOperationBulkFaultFaultOnImport[] importFault {
            get {
                return this.importFaultField;
            }
            set {
                this.importFaultField = value;
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DVSManagerDvsConfigTarget : DynamicData {
        
        private DistributedVirtualPortgroupInfo[] distributedVirtualPortgroupField;
        
        private DistributedVirtualSwitchInfo[] distributedVirtualSwitchField;
        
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
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DistributedVirtualPortgroupNsxPortgroupOperationResult : DynamicData {
        
        private ManagedObjectReference[] portgroupsField;
        
        private DistributedVirtualPortgroupProblem[] problemsField;
        
        [System.Xml.Serialization.XmlElementAttribute("portgroups")]
        public ManagedObjectReference[] portgroups {
            get {
                return this.portgroupsField;
            }
            set {
                this.portgroupsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("problems")]
        public DistributedVirtualPortgroupProblem[] problems {
            get {
                return this.problemsField;
            }
            set {
                this.problemsField = value;
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DistributedVirtualPortgroupProblem : DynamicData {
        
        private string logicalSwitchUuidField;
        
        private LocalizedMethodFault faultField;
        
        public string logicalSwitchUuid {
            get {
                return this.logicalSwitchUuidField;
            }
            set {
                this.logicalSwitchUuidField = value;
            }
        }
        
        public LocalizedMethodFault fault {
            get {
                return this.faultField;
            }
            set {
                this.faultField = value;
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DVPortgroupConfigInfo : DynamicData {
        
        private string keyField;
        
        private string nameField;
        
        private int numPortsField;
        
        private ManagedObjectReference distributedVirtualSwitchField;
        
        private DVPortSetting defaultPortConfigField;
        
        private string descriptionField;
        
        private string typeField;
        
        private string backingTypeField;
        
        private DVPortgroupPolicy policyField;
        
        private string portNameFormatField;
        
        private ManagedObjectReference[] scopeField;
        
        private DistributedVirtualSwitchKeyedOpaqueBlob[] vendorSpecificConfigField;
        
        private string configVersionField;
        
        private bool autoExpandField;
        
        private bool autoExpandFieldSpecified;
        
        private string vmVnicNetworkResourcePoolKeyField;
        
        private bool uplinkField;
        
        private bool uplinkFieldSpecified;
        
        private string transportZoneUuidField;
        
        private string transportZoneNameField;
        
        private string logicalSwitchUuidField;
        
        private string segmentIdField;
        
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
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
        
        public int numPorts {
            get {
                return this.numPortsField;
            }
            set {
                this.numPortsField = value;
            }
        }
        
        public ManagedObjectReference distributedVirtualSwitch {
            get {
                return this.distributedVirtualSwitchField;
            }
            set {
                this.distributedVirtualSwitchField = value;
            }
        }
        
        public DVPortSetting defaultPortConfig {
            get {
                return this.defaultPortConfigField;
            }
            set {
                this.defaultPortConfigField = value;
            }
        }
        
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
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
        
        public string backingType {
            get {
                return this.backingTypeField;
            }
            set {
                this.backingTypeField = value;
            }
        }
        
        public DVPortgroupPolicy policy {
            get {
                return this.policyField;
            }
            set {
                this.policyField = value;
            }
        }
        
        public string portNameFormat {
            get {
                return this.portNameFormatField;
            }
            set {
                this.portNameFormatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("scope")]
        public ManagedObjectReference[] scope {
            get {
                return this.scopeField;
            }
            set {
                this.scopeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("vendorSpecificConfig")]
        public DistributedVirtualSwitchKeyedOpaqueBlob[] vendorSpecificConfig {
            get {
                return this.vendorSpecificConfigField;
            }
            set {
                this.vendorSpecificConfigField = value;
            }
        }
        
        public string configVersion {
            get {
                return this.configVersionField;
            }
            set {
                this.configVersionField = value;
            }
        }
        
        public bool autoExpand {
            get {
                return this.autoExpandField;
            }
            set {
                this.autoExpandField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool autoExpandSpecified {
            get {
                return this.autoExpandFieldSpecified;
            }
            set {
                this.autoExpandFieldSpecified = value;
            }
        }
        
        public string vmVnicNetworkResourcePoolKey {
            get {
                return this.vmVnicNetworkResourcePoolKeyField;
            }
            set {
                this.vmVnicNetworkResourcePoolKeyField = value;
            }
        }
        
        public bool uplink {
            get {
                return this.uplinkField;
            }
            set {
                this.uplinkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool uplinkSpecified {
            get {
                return this.uplinkFieldSpecified;
            }
            set {
                this.uplinkFieldSpecified = value;
            }
        }
        
        public string transportZoneUuid {
            get {
                return this.transportZoneUuidField;
            }
            set {
                this.transportZoneUuidField = value;
            }
        }
        
        public string transportZoneName {
            get {
                return this.transportZoneNameField;
            }
            set {
                this.transportZoneNameField = value;
            }
        }
        
        public string logicalSwitchUuid {
            get {
                return this.logicalSwitchUuidField;
            }
            set {
                this.logicalSwitchUuidField = value;
            }
        }
        
        public string segmentId {
            get {
                return this.segmentIdField;
            }
            set {
                this.segmentIdField = value;
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ClusterResourceUsageSummary : DynamicData {
        
        private int cpuUsedMHzField;
        
        private int cpuCapacityMHzField;
        
        private int memUsedMBField;
        
        private int memCapacityMBField;
        
        private long pMemAvailableMBField;
        
        private bool pMemAvailableMBFieldSpecified;
        
        private long pMemCapacityMBField;
        
        private bool pMemCapacityMBFieldSpecified;
        
        private long storageUsedMBField;
        
        private long storageCapacityMBField;
        
        public int cpuUsedMHz {
            get {
                return this.cpuUsedMHzField;
            }
            set {
                this.cpuUsedMHzField = value;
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
        
        public int memUsedMB {
            get {
                return this.memUsedMBField;
            }
            set {
                this.memUsedMBField = value;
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
        
        public long pMemAvailableMB {
            get {
                return this.pMemAvailableMBField;
            }
            set {
                this.pMemAvailableMBField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pMemAvailableMBSpecified {
            get {
                return this.pMemAvailableMBFieldSpecified;
            }
            set {
                this.pMemAvailableMBFieldSpecified = value;
            }
        }
        
        public long pMemCapacityMB {
            get {
                return this.pMemCapacityMBField;
            }
            set {
                this.pMemCapacityMBField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pMemCapacityMBSpecified {
            get {
                return this.pMemCapacityMBFieldSpecified;
            }
            set {
                this.pMemCapacityMBFieldSpecified = value;
            }
        }
        
        public long storageUsedMB {
            get {
                return this.storageUsedMBField;
            }
            set {
                this.storageUsedMBField = value;
            }
        }
        
        public long storageCapacityMB {
            get {
                return this.storageCapacityMBField;
            }
            set {
                this.storageCapacityMBField = value;
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class PlacementResult : DynamicData {
        
        private ClusterRecommendation[] recommendationsField;
        
        private ClusterDrsFaults drsFaultField;
        
        [System.Xml.Serialization.XmlElementAttribute("recommendations")]
        public ClusterRecommendation[] recommendations {
            get {
                return this.recommendationsField;
            }
            set {
                this.recommendationsField = value;
            }
        }
        
        public ClusterDrsFaults drsFault {
            get {
                return this.drsFaultField;
            }
            set {
                this.drsFaultField = value;
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ClusterEnterMaintenanceResult : DynamicData {
        
        private ClusterRecommendation[] recommendationsField;
        
        private ClusterDrsFaults faultField;
        
        [System.Xml.Serialization.XmlElementAttribute("recommendations")]
        public ClusterRecommendation[] recommendations {
            get {
                return this.recommendationsField;
            }
            set {
                this.recommendationsField = value;
            }
        }
        
        public ClusterDrsFaults fault {
            get {
                return this.faultField;
            }
            set {
                this.faultField = value;
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ClusterEVCManagerEVCState : DynamicData {
        
        private EVCMode[] supportedEVCModeField;
        
        private string currentEVCModeKeyField;
        
        private HostCpuIdInfo[] guaranteedCPUFeaturesField;
        
        private HostFeatureCapability[] featureCapabilityField;
        
        private HostFeatureMask[] featureMaskField;
        
        private VirtualMachineFeatureRequirement[] featureRequirementField;
        
        [System.Xml.Serialization.XmlElementAttribute("supportedEVCMode")]
        public EVCMode[] supportedEVCMode {
            get {
                return this.supportedEVCModeField;
            }
            set {
                this.supportedEVCModeField = value;
            }
        }
        
        public string currentEVCModeKey {
            get {
                return this.currentEVCModeKeyField;
            }
            set {
                this.currentEVCModeKeyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("guaranteedCPUFeatures")]
        public HostCpuIdInfo[] guaranteedCPUFeatures {
            get {
                return this.guaranteedCPUFeaturesField;
            }
            set {
                this.guaranteedCPUFeaturesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("featureCapability")]
        public HostFeatureCapability[] featureCapability {
            get {
                return this.featureCapabilityField;
            }
            set {
                this.featureCapabilityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("featureMask")]
        public HostFeatureMask[] featureMask {
            get {
                return this.featureMaskField;
            }
            set {
                this.featureMaskField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("featureRequirement")]
        public VirtualMachineFeatureRequirement[] featureRequirement {
            get {
                return this.featureRequirementField;
            }
            set {
                this.featureRequirementField = value;
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ClusterDasHostRecommendation : DynamicData {
        
        private ManagedObjectReference hostField;
        
        private int drsRatingField;
        
        private bool drsRatingFieldSpecified;
        
        public ManagedObjectReference host {
            get {
                return this.hostField;
            }
            set {
                this.hostField = value;
            }
        }
        
        public int drsRating {
            get {
                return this.drsRatingField;
            }
            set {
                this.drsRatingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool drsRatingSpecified {
            get {
                return this.drsRatingFieldSpecified;
            }
            set {
                this.drsRatingFieldSpecified = value;
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ClusterDasFailoverLevelAdvancedRuntimeInfoSlotInfo : DynamicData {
        
        private int numVcpusField;
        
        private int cpuMHzField;
        
        private int memoryMBField;
        
        public int numVcpus {
            get {
                return this.numVcpusField;
            }
            set {
                this.numVcpusField = value;
            }
        }
        
        public int cpuMHz {
            get {
                return this.cpuMHzField;
            }
            set {
                this.cpuMHzField = value;
            }
        }
        
        public int memoryMB {
            get {
                return this.memoryMBField;
            }
            set {
                this.memoryMBField = value;
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ClusterDasAdvancedRuntimeInfoVmcpCapabilityInfo : DynamicData {
        
        private bool storageAPDSupportedField;
        
        private bool storagePDLSupportedField;
        
        public bool storageAPDSupported {
            get {
                return this.storageAPDSupportedField;
            }
            set {
                this.storageAPDSupportedField = value;
            }
        }
        
        public bool storagePDLSupported {
            get {
                return this.storagePDLSupportedField;
            }
            set {
                this.storagePDLSupportedField = value;
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ClusterDasHostInfo : DynamicData {
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ClusterDasAamHostInfo : ClusterDasHostInfo {
        
        private ClusterDasAamNodeState[] hostDasStateField;
        
        private string[] primaryHostsField;
        
        [System.Xml.Serialization.XmlElementAttribute("hostDasState")]
        public ClusterDasAamNodeState[] hostDasState {
            get {
                return this.hostDasStateField;
            }
            set {
                this.hostDasStateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("primaryHosts")]
        public string[] primaryHosts {
            get {
                return this.primaryHostsField;
            }
            set {
                this.primaryHostsField = value;
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ClusterDasAamNodeState : DynamicData {
        
        private ManagedObjectReference hostField;
        
        private string nameField;
        
        private string configStateField;
        
        private string runtimeStateField;
        
        public ManagedObjectReference host {
            get {
                return this.hostField;
            }
            set {
                this.hostField = value;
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
        
        public string configState {
            get {
                return this.configStateField;
            }
            set {
                this.configStateField = value;
            }
        }
        
        public string runtimeState {
            get {
                return this.runtimeStateField;
            }
            set {
                this.runtimeStateField = value;
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ClusterDasAdvancedRuntimeInfo : DynamicData {
        
        private ClusterDasHostInfo dasHostInfoField;
        
        private ClusterDasAdvancedRuntimeInfoVmcpCapabilityInfo vmcpSupportedField;
        
        private DasHeartbeatDatastoreInfo[] heartbeatDatastoreInfoField;
        
        public ClusterDasHostInfo dasHostInfo {
            get {
                return this.dasHostInfoField;
            }
            set {
                this.dasHostInfoField = value;
            }
        }
        
        public ClusterDasAdvancedRuntimeInfoVmcpCapabilityInfo vmcpSupported {
            get {
                return this.vmcpSupportedField;
            }
            set {
                this.vmcpSupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("heartbeatDatastoreInfo")]
        public DasHeartbeatDatastoreInfo[] heartbeatDatastoreInfo {
            get {
                return this.heartbeatDatastoreInfoField;
            }
            set {
                this.heartbeatDatastoreInfoField = value;
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DasHeartbeatDatastoreInfo : DynamicData {
        
        private ManagedObjectReference datastoreField;
        
        private ManagedObjectReference[] hostsField;
        
        public ManagedObjectReference datastore {
            get {
                return this.datastoreField;
            }
            set {
                this.datastoreField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("hosts")]
        public ManagedObjectReference[] hosts {
            get {
                return this.hostsField;
            }
            set {
                this.hostsField = value;
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ClusterDasFailoverLevelAdvancedRuntimeInfo : ClusterDasAdvancedRuntimeInfo {
        
        private ClusterDasFailoverLevelAdvancedRuntimeInfoSlotInfo slotInfoField;
        
        private int totalSlotsField;
        
        private int usedSlotsField;
        
        private int unreservedSlotsField;
        
        private int totalVmsField;
        
        private int totalHostsField;
        
        private int totalGoodHostsField;
        
        private ClusterDasFailoverLevelAdvancedRuntimeInfoHostSlots[] hostSlotsField;
        
        private ClusterDasFailoverLevelAdvancedRuntimeInfoVmSlots[] vmsRequiringMultipleSlotsField;
        
        public ClusterDasFailoverLevelAdvancedRuntimeInfoSlotInfo slotInfo {
            get {
                return this.slotInfoField;
            }
            set {
                this.slotInfoField = value;
            }
        }
        
        public int totalSlots {
            get {
                return this.totalSlotsField;
            }
            set {
                this.totalSlotsField = value;
            }
        }
        
        public int usedSlots {
            get {
                return this.usedSlotsField;
            }
            set {
                this.usedSlotsField = value;
            }
        }
        
        public int unreservedSlots {
            get {
                return this.unreservedSlotsField;
            }
            set {
                this.unreservedSlotsField = value;
            }
        }
        
        public int totalVms {
            get {
                return this.totalVmsField;
            }
            set {
                this.totalVmsField = value;
            }
        }
        
        public int totalHosts {
            get {
                return this.totalHostsField;
            }
            set {
                this.totalHostsField = value;
            }
        }
        
        public int totalGoodHosts {
            get {
                return this.totalGoodHostsField;
            }
            set {
                this.totalGoodHostsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("hostSlots")]
        public ClusterDasFailoverLevelAdvancedRuntimeInfoHostSlots[] hostSlots {
            get {
                return this.hostSlotsField;
            }
            set {
                this.hostSlotsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("vmsRequiringMultipleSlots")]
        public ClusterDasFailoverLevelAdvancedRuntimeInfoVmSlots[] vmsRequiringMultipleSlots {
            get {
                return this.vmsRequiringMultipleSlotsField;
            }
            set {
                this.vmsRequiringMultipleSlotsField = value;
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ClusterDasFailoverLevelAdvancedRuntimeInfoHostSlots : DynamicData {
        
        private ManagedObjectReference hostField;
        
        private int slotsField;
        
        public ManagedObjectReference host {
            get {
                return this.hostField;
            }
            set {
                this.hostField = value;
            }
        }
        
        public int slots {
            get {
                return this.slotsField;
            }
            set {
                this.slotsField = value;
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ClusterDasFailoverLevelAdvancedRuntimeInfoVmSlots : DynamicData {
        
        private ManagedObjectReference vmField;
        
        private int slotsField;
        
        public ManagedObjectReference vm {
            get {
                return this.vmField;
            }
            set {
                this.vmField = value;
            }
        }
        
        public int slots {
            get {
                return this.slotsField;
            }
            set {
                this.slotsField = value;
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ClusterConfigInfo : DynamicData {
        
        private ClusterDasConfigInfo dasConfigField;
        
        private ClusterDasVmConfigInfo[] dasVmConfigField;
        
        private ClusterDrsConfigInfo drsConfigField;
        
        private ClusterDrsVmConfigInfo[] drsVmConfigField;
        
        private ClusterRuleInfo[] ruleField;
        
        public ClusterDasConfigInfo dasConfig {
            get {
                return this.dasConfigField;
            }
            set {
                this.dasConfigField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("dasVmConfig")]
        public ClusterDasVmConfigInfo[] dasVmConfig {
            get {
                return this.dasVmConfigField;
            }
            set {
                this.dasVmConfigField = value;
            }
        }
        
        public ClusterDrsConfigInfo drsConfig {
            get {
                return this.drsConfigField;
            }
            set {
                this.drsConfigField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("drsVmConfig")]
        public ClusterDrsVmConfigInfo[] drsVmConfig {
            get {
                return this.drsVmConfigField;
            }
            set {
                this.drsVmConfigField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("rule")]
        public ClusterRuleInfo[] rule {
            get {
                return this.ruleField;
            }
            set {
                this.ruleField = value;
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ClusterDasConfigInfo : DynamicData {
        
        private bool enabledField;
        
        private bool enabledFieldSpecified;
        
        private string vmMonitoringField;
        
        private string hostMonitoringField;
        
        private string vmComponentProtectingField;
        
        private int failoverLevelField;
        
        private bool failoverLevelFieldSpecified;
        
        private ClusterDasAdmissionControlPolicy admissionControlPolicyField;
        
        private bool admissionControlEnabledField;
        
        private bool admissionControlEnabledFieldSpecified;
        
        private ClusterDasVmSettings defaultVmSettingsField;
        
        private OptionValue[] optionField;
        
        private ManagedObjectReference[] heartbeatDatastoreField;
        
        private string hBDatastoreCandidatePolicyField;
        
        public bool enabled {
            get {
                return this.enabledField;
            }
            set {
                this.enabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool enabledSpecified {
            get {
                return this.enabledFieldSpecified;
            }
            set {
                this.enabledFieldSpecified = value;
            }
        }
        
        public string vmMonitoring {
            get {
                return this.vmMonitoringField;
            }
            set {
                this.vmMonitoringField = value;
            }
        }
        
        public string hostMonitoring {
            get {
                return this.hostMonitoringField;
            }
            set {
                this.hostMonitoringField = value;
            }
        }
        
        public string vmComponentProtecting {
            get {
                return this.vmComponentProtectingField;
            }
            set {
                this.vmComponentProtectingField = value;
            }
        }
        
        public int failoverLevel {
            get {
                return this.failoverLevelField;
            }
            set {
                this.failoverLevelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool failoverLevelSpecified {
            get {
                return this.failoverLevelFieldSpecified;
            }
            set {
                this.failoverLevelFieldSpecified = value;
            }
        }
        
        public ClusterDasAdmissionControlPolicy admissionControlPolicy {
            get {
                return this.admissionControlPolicyField;
            }
            set {
                this.admissionControlPolicyField = value;
            }
        }
        
        public bool admissionControlEnabled {
            get {
                return this.admissionControlEnabledField;
            }
            set {
                this.admissionControlEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool admissionControlEnabledSpecified {
            get {
                return this.admissionControlEnabledFieldSpecified;
            }
            set {
                this.admissionControlEnabledFieldSpecified = value;
            }
        }
        
        public ClusterDasVmSettings defaultVmSettings {
            get {
                return this.defaultVmSettingsField;
            }
            set {
                this.defaultVmSettingsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("option")]
        public OptionValue[] option {
            get {
                return this.optionField;
            }
            set {
                this.optionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("heartbeatDatastore")]
        public ManagedObjectReference[] heartbeatDatastore {
            get {
                return this.heartbeatDatastoreField;
            }
            set {
                this.heartbeatDatastoreField = value;
            }
        }
        
        public string hBDatastoreCandidatePolicy {
            get {
                return this.hBDatastoreCandidatePolicyField;
            }
            set {
                this.hBDatastoreCandidatePolicyField = value;
            }
        }
    }
}

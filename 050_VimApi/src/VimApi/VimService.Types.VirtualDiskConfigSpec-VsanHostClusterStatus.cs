namespace VimApi {
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class VirtualDiskConfigSpec : VirtualDeviceConfigSpec {
        
        private string diskMoveTypeField;
        
        private bool migrateCacheField;
        
        private bool migrateCacheFieldSpecified;
        
        public string diskMoveType {
            get {
                return this.diskMoveTypeField;
            }
            set {
                this.diskMoveTypeField = value;
            }
        }
        
        public bool migrateCache {
            get {
                return this.migrateCacheField;
            }
            set {
                this.migrateCacheField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool migrateCacheSpecified {
            get {
                return this.migrateCacheFieldSpecified;
            }
            set {
                this.migrateCacheFieldSpecified = value;
            }
        }
    }
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class VirtualResourcePoolUsage : DynamicData {
        
        private string vrpIdField;
        
        private long cpuReservationMhzField;
        
        private long memReservationMBField;
        
        private long cpuReservationUsedMhzField;
        
        private long memReservationUsedMBField;
        
        public string vrpId {
            get {
                return this.vrpIdField;
            }
            set {
                this.vrpIdField = value;
            }
        }
        
        public long cpuReservationMhz {
            get {
                return this.cpuReservationMhzField;
            }
            set {
                this.cpuReservationMhzField = value;
            }
        }
        
        public long memReservationMB {
            get {
                return this.memReservationMBField;
            }
            set {
                this.memReservationMBField = value;
            }
        }
        
        public long cpuReservationUsedMhz {
            get {
                return this.cpuReservationUsedMhzField;
            }
            set {
                this.cpuReservationUsedMhzField = value;
            }
        }
        
        public long memReservationUsedMB {
            get {
                return this.memReservationUsedMBField;
            }
            set {
                this.memReservationUsedMBField = value;
            }
        }
    }
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class InternalServiceInstanceContent : DynamicData {
        
        private ManagedObjectReference agentManagerField;
        
        private ManagedObjectReference cbrcManagerField;
        
        private ManagedObjectReference diskManagerField;
        
        private ManagedObjectReference drsStatsManagerField;
        
        private ManagedObjectReference esxAgentConfigManagerField;
        
        private ManagedObjectReference ftManagerField;
        
        private ManagedObjectReference hbrManagerField;
        
        private ManagedObjectReference hostDistributedVirtualSwitchManagerField;
        
        private ManagedObjectReference hostProfileEngineField;
        
        private ManagedObjectReference ilManagerField;
        
        private ManagedObjectReference internalStatsCollectorField;
        
        private ManagedObjectReference legacyTemplateManagerField;
        
        private ManagedObjectReference llProvisioningManagerField;
        
        private ManagedObjectReference nfcServiceField;
        
        private ManagedObjectReference proxyServiceField;
        
        private ManagedObjectReference resourcePlanningManagerField;
        
        private ManagedObjectReference serviceDirectoryField;
        
        private ManagedObjectReference serviceManagerField;
        
        private ManagedObjectReference tpmManagerField;
        
        private ManagedObjectReference vmciAccessManagerField;
        
        public ManagedObjectReference agentManager {
            get {
                return this.agentManagerField;
            }
            set {
                this.agentManagerField = value;
            }
        }
        
        public ManagedObjectReference cbrcManager {
            get {
                return this.cbrcManagerField;
            }
            set {
                this.cbrcManagerField = value;
            }
        }
        
        public ManagedObjectReference diskManager {
            get {
                return this.diskManagerField;
            }
            set {
                this.diskManagerField = value;
            }
        }
        
        public ManagedObjectReference drsStatsManager {
            get {
                return this.drsStatsManagerField;
            }
            set {
                this.drsStatsManagerField = value;
            }
        }
        
        public ManagedObjectReference esxAgentConfigManager {
            get {
                return this.esxAgentConfigManagerField;
            }
            set {
                this.esxAgentConfigManagerField = value;
            }
        }
        
        public ManagedObjectReference ftManager {
            get {
                return this.ftManagerField;
            }
            set {
                this.ftManagerField = value;
            }
        }
        
        public ManagedObjectReference hbrManager {
            get {
                return this.hbrManagerField;
            }
            set {
                this.hbrManagerField = value;
            }
        }
        
        public ManagedObjectReference hostDistributedVirtualSwitchManager {
            get {
                return this.hostDistributedVirtualSwitchManagerField;
            }
            set {
                this.hostDistributedVirtualSwitchManagerField = value;
            }
        }
        
        public ManagedObjectReference hostProfileEngine {
            get {
                return this.hostProfileEngineField;
            }
            set {
                this.hostProfileEngineField = value;
            }
        }
        
        public ManagedObjectReference ilManager {
            get {
                return this.ilManagerField;
            }
            set {
                this.ilManagerField = value;
            }
        }
        
        public ManagedObjectReference internalStatsCollector {
            get {
                return this.internalStatsCollectorField;
            }
            set {
                this.internalStatsCollectorField = value;
            }
        }
        
        public ManagedObjectReference legacyTemplateManager {
            get {
                return this.legacyTemplateManagerField;
            }
            set {
                this.legacyTemplateManagerField = value;
            }
        }
        
        public ManagedObjectReference llProvisioningManager {
            get {
                return this.llProvisioningManagerField;
            }
            set {
                this.llProvisioningManagerField = value;
            }
        }
        
        public ManagedObjectReference nfcService {
            get {
                return this.nfcServiceField;
            }
            set {
                this.nfcServiceField = value;
            }
        }
        
        public ManagedObjectReference proxyService {
            get {
                return this.proxyServiceField;
            }
            set {
                this.proxyServiceField = value;
            }
        }
        
        public ManagedObjectReference resourcePlanningManager {
            get {
                return this.resourcePlanningManagerField;
            }
            set {
                this.resourcePlanningManagerField = value;
            }
        }
        
        public ManagedObjectReference serviceDirectory {
            get {
                return this.serviceDirectoryField;
            }
            set {
                this.serviceDirectoryField = value;
            }
        }
        
        public ManagedObjectReference serviceManager {
            get {
                return this.serviceManagerField;
            }
            set {
                this.serviceManagerField = value;
            }
        }
        
        public ManagedObjectReference tpmManager {
            get {
                return this.tpmManagerField;
            }
            set {
                this.tpmManagerField = value;
            }
        }
        
        public ManagedObjectReference vmciAccessManager {
            get {
                return this.vmciAccessManagerField;
            }
            set {
                this.vmciAccessManagerField = value;
            }
        }
    }
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ServiceEndpoint : DynamicData {
        
        private string certificateField;
        
        private string instanceNameField;
        
        private string instanceUuidField;
        
        private string keyField;
        
        private string protocolField;
        
        private string sslThumbprintField;
        
        private string urlField;
        
        private int vcInstanceIdField;
        
        private bool vcInstanceIdFieldSpecified;
        
        public string certificate {
            get {
                return this.certificateField;
            }
            set {
                this.certificateField = value;
            }
        }
        
        public string instanceName {
            get {
                return this.instanceNameField;
            }
            set {
                this.instanceNameField = value;
            }
        }
        
        public string instanceUuid {
            get {
                return this.instanceUuidField;
            }
            set {
                this.instanceUuidField = value;
            }
        }
        
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        public string protocol {
            get {
                return this.protocolField;
            }
            set {
                this.protocolField = value;
            }
        }
        
        public string sslThumbprint {
            get {
                return this.sslThumbprintField;
            }
            set {
                this.sslThumbprintField = value;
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
        
        public int vcInstanceId {
            get {
                return this.vcInstanceIdField;
            }
            set {
                this.vcInstanceIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vcInstanceIdSpecified {
            get {
                return this.vcInstanceIdFieldSpecified;
            }
            set {
                this.vcInstanceIdFieldSpecified = value;
            }
        }
    }
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HostDiskBlockInfoExtent : DynamicData {
        
        private bool lazyZeroField;
        
        private long logicalStartField;
        
        private long physicalStartField;
        
        private long lengthField;
        
        private bool readOnlyField;
        
        public bool lazyZero {
            get {
                return this.lazyZeroField;
            }
            set {
                this.lazyZeroField = value;
            }
        }
        
        public long logicalStart {
            get {
                return this.logicalStartField;
            }
            set {
                this.logicalStartField = value;
            }
        }
        
        public long physicalStart {
            get {
                return this.physicalStartField;
            }
            set {
                this.physicalStartField = value;
            }
        }
        
        public long length {
            get {
                return this.lengthField;
            }
            set {
                this.lengthField = value;
            }
        }
        
        public bool readOnly {
            get {
                return this.readOnlyField;
            }
            set {
                this.readOnlyField = value;
            }
        }
    }
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HostDiskBlockInfoMapping : DynamicData {
        
        private string elementField;
        
        private HostDiskBlockInfoExtent[] extentField;
        
        public string element {
            get {
                return this.elementField;
            }
            set {
                this.elementField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("extent")]
        public HostDiskBlockInfoExtent[] extent {
            get {
                return this.extentField;
            }
            set {
                this.extentField = value;
            }
        }
    }
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HostDiskBlockInfoScsiMapping : HostDiskBlockInfoMapping {
    }
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HostDiskBlockInfoVmfsMapping : HostDiskBlockInfoMapping {
    }
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HostDiskBlockInfo : DynamicData {
        
        private long granularityField;
        
        private HostDiskBlockInfoMapping[] mapField;
        
        private long mapLengthField;
        
        private long mapStartField;
        
        private int minBlockSizeField;
        
        private int provisionBlockSizeField;
        
        private long sizeField;
        
        public long granularity {
            get {
                return this.granularityField;
            }
            set {
                this.granularityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("map")]
        public HostDiskBlockInfoMapping[] map {
            get {
                return this.mapField;
            }
            set {
                this.mapField = value;
            }
        }
        
        public long mapLength {
            get {
                return this.mapLengthField;
            }
            set {
                this.mapLengthField = value;
            }
        }
        
        public long mapStart {
            get {
                return this.mapStartField;
            }
            set {
                this.mapStartField = value;
            }
        }
        
        public int minBlockSize {
            get {
                return this.minBlockSizeField;
            }
            set {
                this.minBlockSizeField = value;
            }
        }
        
        public int provisionBlockSize {
            get {
                return this.provisionBlockSizeField;
            }
            set {
                this.provisionBlockSizeField = value;
            }
        }
        
        public long size {
            get {
                return this.sizeField;
            }
            set {
                this.sizeField = value;
            }
        }
    }
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HostDiskManagerLeaseInfo : DynamicData {
        
        private HostDiskBlockInfo blockInfoField;
        
        private OptionValue[] ddbOptionField;
        
        private ManagedObjectReference leaseField;
        
        private int leaseTimeoutField;
        
        public HostDiskBlockInfo blockInfo {
            get {
                return this.blockInfoField;
            }
            set {
                this.blockInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ddbOption")]
        public OptionValue[] ddbOption {
            get {
                return this.ddbOptionField;
            }
            set {
                this.ddbOptionField = value;
            }
        }
        
        public ManagedObjectReference lease {
            get {
                return this.leaseField;
            }
            set {
                this.leaseField = value;
            }
        }
        
        public int leaseTimeout {
            get {
                return this.leaseTimeoutField;
            }
            set {
                this.leaseTimeoutField = value;
            }
        }
    }
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class VStorageObjectSnapshotInfo : DynamicData {
        
        private VStorageObjectSnapshotInfoVStorageObjectSnapshot[] snapshotsField;
        
        [System.Xml.Serialization.XmlElementAttribute("snapshots")]
        public VStorageObjectSnapshotInfoVStorageObjectSnapshot[] snapshots {
            get {
                return this.snapshotsField;
            }
            set {
                this.snapshotsField = value;
            }
        }
    }
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class VStorageObjectSnapshotInfoVStorageObjectSnapshot : DynamicData {
        
        private ID idField;
        
        private string backingObjectIdField;
        
        private System.DateTime createTimeField;
        
        private string descriptionField;
        
        public ID id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public string backingObjectId {
            get {
                return this.backingObjectIdField;
            }
            set {
                this.backingObjectIdField = value;
            }
        }
        
        public System.DateTime createTime {
            get {
                return this.createTimeField;
            }
            set {
                this.createTimeField = value;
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
    }
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class VStorageObjectSnapshotDetails : DynamicData {
        
        private string pathField;
        
        private string changedBlockTrackingIdField;
        
        public string path {
            get {
                return this.pathField;
            }
            set {
                this.pathField = value;
            }
        }
        
        public string changedBlockTrackingId {
            get {
                return this.changedBlockTrackingIdField;
            }
            set {
                this.changedBlockTrackingIdField = value;
            }
        }
    }
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class vslmVClockInfo : DynamicData {
        
        private long vClockTimeField;
        
        public long vClockTime {
            get {
                return this.vClockTimeField;
            }
            set {
                this.vClockTimeField = value;
            }
        }
    }
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class VStorageObject : DynamicData {
        
        private VStorageObjectConfigInfo configField;
        
        public VStorageObjectConfigInfo config {
            get {
                return this.configField;
            }
            set {
                this.configField = value;
            }
        }
    }
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class BaseConfigInfo : DynamicData {
        
        private ID idField;
        
        private string nameField;
        
        private System.DateTime createTimeField;
        
        private bool keepAfterDeleteVmField;
        
        private bool keepAfterDeleteVmFieldSpecified;
        
        private bool relocationDisabledField;
        
        private bool relocationDisabledFieldSpecified;
        
        private bool nativeSnapshotSupportedField;
        
        private bool nativeSnapshotSupportedFieldSpecified;
        
        private bool changedBlockTrackingEnabledField;
        
        private bool changedBlockTrackingEnabledFieldSpecified;
        
        private BaseConfigInfoBackingInfo backingField;
        
        private KeyValue[] metadataField;
        
        private vslmVClockInfo vclockField;
        
        private string[] iofilterField;
        
        public ID id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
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
        
        public System.DateTime createTime {
            get {
                return this.createTimeField;
            }
            set {
                this.createTimeField = value;
            }
        }
        
        public bool keepAfterDeleteVm {
            get {
                return this.keepAfterDeleteVmField;
            }
            set {
                this.keepAfterDeleteVmField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool keepAfterDeleteVmSpecified {
            get {
                return this.keepAfterDeleteVmFieldSpecified;
            }
            set {
                this.keepAfterDeleteVmFieldSpecified = value;
            }
        }
        
        public bool relocationDisabled {
            get {
                return this.relocationDisabledField;
            }
            set {
                this.relocationDisabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool relocationDisabledSpecified {
            get {
                return this.relocationDisabledFieldSpecified;
            }
            set {
                this.relocationDisabledFieldSpecified = value;
            }
        }
        
        public bool nativeSnapshotSupported {
            get {
                return this.nativeSnapshotSupportedField;
            }
            set {
                this.nativeSnapshotSupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nativeSnapshotSupportedSpecified {
            get {
                return this.nativeSnapshotSupportedFieldSpecified;
            }
            set {
                this.nativeSnapshotSupportedFieldSpecified = value;
            }
        }
        
        public bool changedBlockTrackingEnabled {
            get {
                return this.changedBlockTrackingEnabledField;
            }
            set {
                this.changedBlockTrackingEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool changedBlockTrackingEnabledSpecified {
            get {
                return this.changedBlockTrackingEnabledFieldSpecified;
            }
            set {
                this.changedBlockTrackingEnabledFieldSpecified = value;
            }
        }
        
        public BaseConfigInfoBackingInfo backing {
            get {
                return this.backingField;
            }
            set {
                this.backingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("metadata")]
        public KeyValue[] metadata {
            get {
                return this.metadataField;
            }
            set {
                this.metadataField = value;
            }
        }
        
        public vslmVClockInfo vclock {
            get {
                return this.vclockField;
            }
            set {
                this.vclockField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("iofilter")]
        public string[] iofilter {
            get {
                return this.iofilterField;
            }
            set {
                this.iofilterField = value;
            }
        }
    }
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class BaseConfigInfoBackingInfo : DynamicData {
        
        private ManagedObjectReference datastoreField;
        
        public ManagedObjectReference datastore {
            get {
                return this.datastoreField;
            }
            set {
                this.datastoreField = value;
            }
        }
    }
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class BaseConfigInfoFileBackingInfo : BaseConfigInfoBackingInfo {
        
        private string filePathField;
        
        private string backingObjectIdField;
        
        private BaseConfigInfoFileBackingInfo parentField;
        
        private long deltaSizeInMBField;
        
        private bool deltaSizeInMBFieldSpecified;
        
        private CryptoKeyId keyIdField;
        
        public string filePath {
            get {
                return this.filePathField;
            }
            set {
                this.filePathField = value;
            }
        }
        
        public string backingObjectId {
            get {
                return this.backingObjectIdField;
            }
            set {
                this.backingObjectIdField = value;
            }
        }
        
        public BaseConfigInfoFileBackingInfo parent {
            get {
                return this.parentField;
            }
            set {
                this.parentField = value;
            }
        }
        
        public long deltaSizeInMB {
            get {
                return this.deltaSizeInMBField;
            }
            set {
                this.deltaSizeInMBField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deltaSizeInMBSpecified {
            get {
                return this.deltaSizeInMBFieldSpecified;
            }
            set {
                this.deltaSizeInMBFieldSpecified = value;
            }
        }
        
        public CryptoKeyId keyId {
            get {
                return this.keyIdField;
            }
            set {
                this.keyIdField = value;
            }
        }
    }
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class BaseConfigInfoRawDiskMappingBackingInfo : BaseConfigInfoFileBackingInfo {
        
        private string lunUuidField;
        
        private string compatibilityModeField;
        
        public string lunUuid {
            get {
                return this.lunUuidField;
            }
            set {
                this.lunUuidField = value;
            }
        }
        
        public string compatibilityMode {
            get {
                return this.compatibilityModeField;
            }
            set {
                this.compatibilityModeField = value;
            }
        }
    }
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class BaseConfigInfoDiskFileBackingInfo : BaseConfigInfoFileBackingInfo {
        
        private string provisioningTypeField;
        
        public string provisioningType {
            get {
                return this.provisioningTypeField;
            }
            set {
                this.provisioningTypeField = value;
            }
        }
    }
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class VStorageObjectStateInfo : DynamicData {
        
        private bool tentativeField;
        
        private bool tentativeFieldSpecified;
        
        public bool tentative {
            get {
                return this.tentativeField;
            }
            set {
                this.tentativeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool tentativeSpecified {
            get {
                return this.tentativeFieldSpecified;
            }
            set {
                this.tentativeFieldSpecified = value;
            }
        }
    }
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class VsanHostClusterStatusStateCompletionEstimate : DynamicData {
        
        private System.DateTime completeTimeField;
        
        private bool completeTimeFieldSpecified;
        
        private int percentCompleteField;
        
        private bool percentCompleteFieldSpecified;
        
        public System.DateTime completeTime {
            get {
                return this.completeTimeField;
            }
            set {
                this.completeTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool completeTimeSpecified {
            get {
                return this.completeTimeFieldSpecified;
            }
            set {
                this.completeTimeFieldSpecified = value;
            }
        }
        
        public int percentComplete {
            get {
                return this.percentCompleteField;
            }
            set {
                this.percentCompleteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool percentCompleteSpecified {
            get {
                return this.percentCompleteFieldSpecified;
            }
            set {
                this.percentCompleteFieldSpecified = value;
            }
        }
    }
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class VsanHostClusterStatusState : DynamicData {
        
        private string stateField;
        
        private VsanHostClusterStatusStateCompletionEstimate completionField;
        
        public string state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        public VsanHostClusterStatusStateCompletionEstimate completion {
            get {
                return this.completionField;
            }
            set {
                this.completionField = value;
            }
        }
    }
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class VsanHostClusterStatus : DynamicData {
        
        private string uuidField;
        
        private string nodeUuidField;
        
        private string healthField;
        
        private VsanHostClusterStatusState nodeStateField;
        
        private string[] memberUuidField;
        
        public string uuid {
            get {
                return this.uuidField;
            }
            set {
                this.uuidField = value;
            }
        }
        
        public string nodeUuid {
            get {
                return this.nodeUuidField;
            }
            set {
                this.nodeUuidField = value;
            }
        }
        
        public string health {
            get {
                return this.healthField;
            }
            set {
                this.healthField = value;
            }
        }
        
        public VsanHostClusterStatusState nodeState {
            get {
                return this.nodeStateField;
            }
            set {
                this.nodeStateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("memberUuid")]
        public string[] memberUuid {
            get {
                return this.memberUuidField;
            }
            set {
                this.memberUuidField = value;
            }
        }
    }
}

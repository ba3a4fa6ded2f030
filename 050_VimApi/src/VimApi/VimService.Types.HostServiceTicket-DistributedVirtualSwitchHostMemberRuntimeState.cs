namespace VimApi {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostServiceTicket : DynamicData {
        
        private string hostField;
        
        private int portField;
        
        private bool portFieldSpecified;
        
        private string sslThumbprintField;
        
        private string serviceField;
        
        private string serviceVersionField;
        
        private string sessionIdField;
        
        public string host {
            get {
                return this.hostField;
            }
            set {
                this.hostField = value;
            }
        }
        
        public int port {
            get {
                return this.portField;
            }
            set {
                this.portField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool portSpecified {
            get {
                return this.portFieldSpecified;
            }
            set {
                this.portFieldSpecified = value;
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
        
        public string service {
            get {
                return this.serviceField;
            }
            set {
                this.serviceField = value;
            }
        }
        
        public string serviceVersion {
            get {
                return this.serviceVersionField;
            }
            set {
                this.serviceVersionField = value;
            }
        }
        
        public string sessionId {
            get {
                return this.sessionIdField;
            }
            set {
                this.sessionIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class ReplicationVmProgressInfo : DynamicData {
        
        private int progressField;
        
        private long bytesTransferredField;
        
        private long bytesToTransferField;
        
        private long checksumTotalBytesField;
        
        private bool checksumTotalBytesFieldSpecified;
        
        private long checksumComparedBytesField;
        
        private bool checksumComparedBytesFieldSpecified;
        
        public int progress {
            get {
                return this.progressField;
            }
            set {
                this.progressField = value;
            }
        }
        
        public long bytesTransferred {
            get {
                return this.bytesTransferredField;
            }
            set {
                this.bytesTransferredField = value;
            }
        }
        
        public long bytesToTransfer {
            get {
                return this.bytesToTransferField;
            }
            set {
                this.bytesToTransferField = value;
            }
        }
        
        public long checksumTotalBytes {
            get {
                return this.checksumTotalBytesField;
            }
            set {
                this.checksumTotalBytesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool checksumTotalBytesSpecified {
            get {
                return this.checksumTotalBytesFieldSpecified;
            }
            set {
                this.checksumTotalBytesFieldSpecified = value;
            }
        }
        
        public long checksumComparedBytes {
            get {
                return this.checksumComparedBytesField;
            }
            set {
                this.checksumComparedBytesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool checksumComparedBytesSpecified {
            get {
                return this.checksumComparedBytesFieldSpecified;
            }
            set {
                this.checksumComparedBytesFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HbrManagerReplicationVmInfo : DynamicData {
        
        private string stateField;
        
        private ReplicationVmProgressInfo progressInfoField;
        
        private string imageIdField;
        
        private LocalizedMethodFault lastErrorField;
        
        public string state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        public ReplicationVmProgressInfo progressInfo {
            get {
                return this.progressInfoField;
            }
            set {
                this.progressInfoField = value;
            }
        }
        
        public string imageId {
            get {
                return this.imageIdField;
            }
            set {
                this.imageIdField = value;
            }
        }
        
        public LocalizedMethodFault lastError {
            get {
                return this.lastErrorField;
            }
            set {
                this.lastErrorField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class FolderBatchAddHostsToClusterResult : DynamicData {
        
        private ManagedObjectReference[] hostsAddedToClusterField;
        
        private FolderFailedHostResult[] hostsFailedInventoryAddField;
        
        private FolderFailedHostResult[] hostsFailedMoveToClusterField;
        
        [System.Xml.Serialization.XmlElementAttribute("hostsAddedToCluster")]
        public ManagedObjectReference[] hostsAddedToCluster {
            get {
                return this.hostsAddedToClusterField;
            }
            set {
                this.hostsAddedToClusterField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("hostsFailedInventoryAdd")]
        public FolderFailedHostResult[] hostsFailedInventoryAdd {
            get {
                return this.hostsFailedInventoryAddField;
            }
            set {
                this.hostsFailedInventoryAddField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("hostsFailedMoveToCluster")]
        public FolderFailedHostResult[] hostsFailedMoveToCluster {
            get {
                return this.hostsFailedMoveToClusterField;
            }
            set {
                this.hostsFailedMoveToClusterField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class FolderFailedHostResult : DynamicData {
        
        private string hostNameField;
        
        private ManagedObjectReference hostField;
        
        private LocalizableMessage contextField;
        
        private LocalizedMethodFault faultField;
        
        public string hostName {
            get {
                return this.hostNameField;
            }
            set {
                this.hostNameField = value;
            }
        }
        
        public ManagedObjectReference host {
            get {
                return this.hostField;
            }
            set {
                this.hostField = value;
            }
        }
        
        public LocalizableMessage context {
            get {
                return this.contextField;
            }
            set {
                this.contextField = value;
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
    public class FolderBatchAddStandaloneHostsResult : DynamicData {
        
        private ManagedObjectReference[] addedHostsField;
        
        private FolderFailedHostResult[] hostsFailedInventoryAddField;
        
        [System.Xml.Serialization.XmlElementAttribute("addedHosts")]
        public ManagedObjectReference[] addedHosts {
            get {
                return this.addedHostsField;
            }
            set {
                this.addedHostsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("hostsFailedInventoryAdd")]
        public FolderFailedHostResult[] hostsFailedInventoryAdd {
            get {
                return this.hostsFailedInventoryAddField;
            }
            set {
                this.hostsFailedInventoryAddField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class FileLockInfoResult : DynamicData {
        
        private FileLockInfo[] lockInfoField;
        
        private LocalizedMethodFault faultField;
        
        [System.Xml.Serialization.XmlElementAttribute("lockInfo")]
        public FileLockInfo[] lockInfo {
            get {
                return this.lockInfoField;
            }
            set {
                this.lockInfoField = value;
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
    public class FileLockInfo : DynamicData {
        
        private string filePathField;
        
        private string hostField;
        
        private string macField;

        private string idField;
        
        private string worldNameField;
        
        private string ownerIdField;
        
        private string lockModeField;
        
        private System.DateTime acquiredField;
        
        private bool acquiredFieldSpecified;
        
        private System.DateTime heartbeatField;
        
        private bool heartbeatFieldSpecified;
        
        private int refCountField;
        
        private bool refCountFieldSpecified;
        
        public string filePath {
            get {
                return this.filePathField;
            }
            set {
                this.filePathField = value;
            }
        }
        
        public string host {
            get {
                return this.hostField;
            }
            set {
                this.hostField = value;
            }
        }
        
        public string mac {
            get {
                return this.macField;
            }
            set {
                this.macField = value;
            }
        }
        
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public string worldName {
            get {
                return this.worldNameField;
            }
            set {
                this.worldNameField = value;
            }
        }
        
        public string ownerId {
            get {
                return this.ownerIdField;
            }
            set {
                this.ownerIdField = value;
            }
        }
        
        public string lockMode {
            get {
                return this.lockModeField;
            }
            set {
                this.lockModeField = value;
            }
        }
        
        public System.DateTime acquired {
            get {
                return this.acquiredField;
            }
            set {
                this.acquiredField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool acquiredSpecified {
            get {
                return this.acquiredFieldSpecified;
            }
            set {
                this.acquiredFieldSpecified = value;
            }
        }
        
        public System.DateTime heartbeat {
            get {
                return this.heartbeatField;
            }
            set {
                this.heartbeatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool heartbeatSpecified {
            get {
                return this.heartbeatFieldSpecified;
            }
            set {
                this.heartbeatFieldSpecified = value;
            }
        }
        
        public int refCount {
            get {
                return this.refCountField;
            }
            set {
                this.refCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool refCountSpecified {
            get {
                return this.refCountFieldSpecified;
            }
            set {
                this.refCountFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class DVSRuntimeInfo : DynamicData {
        
        private HostMemberRuntimeInfo[] hostMemberRuntimeField;

        private DvsResourceRuntimeInfo resourceRuntimeInfoField;
        
        [System.Xml.Serialization.XmlElementAttribute("hostMemberRuntime")]
        public HostMemberRuntimeInfo[] hostMemberRuntime {
            get {
                return this.hostMemberRuntimeField;
            }
            set {
                this.hostMemberRuntimeField = value;
            }
        }
        
        public DvsResourceRuntimeInfo resourceRuntimeInfo {
            get {
                return this.resourceRuntimeInfoField;
            }
            set {
                this.resourceRuntimeInfoField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostMemberRuntimeInfo : DynamicData {
        
        private ManagedObjectReference hostField;
        
        private string statusField;
        
        private string statusDetailField;
        
        private string nsxtStatusField;
        
        private string nsxtStatusDetailField;
        
        private HostMemberHealthCheckResult[] healthCheckResultField;
        
        public ManagedObjectReference host {
            get {
                return this.hostField;
            }
            set {
                this.hostField = value;
            }
        }
        
        public string status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        public string statusDetail {
            get {
                return this.statusDetailField;
            }
            set {
                this.statusDetailField = value;
            }
        }
        
        public string nsxtStatus {
            get {
                return this.nsxtStatusField;
            }
            set {
                this.nsxtStatusField = value;
            }
        }
        
        public string nsxtStatusDetail {
            get {
                return this.nsxtStatusDetailField;
            }
            set {
                this.nsxtStatusDetailField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("healthCheckResult")]
        public HostMemberHealthCheckResult[] healthCheckResult {
            get {
                return this.healthCheckResultField;
            }
            set {
                this.healthCheckResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class DvsResourceRuntimeInfo : DynamicData {
        
        private int capacityField;
        
        private bool capacityFieldSpecified;
        
        private int usageField;
        
        private bool usageFieldSpecified;
        
        private int availableField;
        
        private bool availableFieldSpecified;
        
        private DvsVnicAllocatedResource[] allocatedResourceField;
        
        private DvsVmVnicNetworkResourcePoolRuntimeInfo[] vmVnicNetworkResourcePoolRuntimeField;
        
        public int capacity {
            get {
                return this.capacityField;
            }
            set {
                this.capacityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool capacitySpecified {
            get {
                return this.capacityFieldSpecified;
            }
            set {
                this.capacityFieldSpecified = value;
            }
        }
        
        public int usage {
            get {
                return this.usageField;
            }
            set {
                this.usageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool usageSpecified {
            get {
                return this.usageFieldSpecified;
            }
            set {
                this.usageFieldSpecified = value;
            }
        }
        
        public int available {
            get {
                return this.availableField;
            }
            set {
                this.availableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool availableSpecified {
            get {
                return this.availableFieldSpecified;
            }
            set {
                this.availableFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("allocatedResource")]
        public DvsVnicAllocatedResource[] allocatedResource {
            get {
                return this.allocatedResourceField;
            }
            set {
                this.allocatedResourceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("vmVnicNetworkResourcePoolRuntime")]
        public DvsVmVnicNetworkResourcePoolRuntimeInfo[] vmVnicNetworkResourcePoolRuntime {
            get {
                return this.vmVnicNetworkResourcePoolRuntimeField;
            }
            set {
                this.vmVnicNetworkResourcePoolRuntimeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class DvsVnicAllocatedResource : DynamicData {
        
        private ManagedObjectReference vmField;
        
        private string vnicKeyField;
        
        private long reservationField;
        
        private bool reservationFieldSpecified;
        
        public ManagedObjectReference vm {
            get {
                return this.vmField;
            }
            set {
                this.vmField = value;
            }
        }
        
        public string vnicKey {
            get {
                return this.vnicKeyField;
            }
            set {
                this.vnicKeyField = value;
            }
        }
        
        public long reservation {
            get {
                return this.reservationField;
            }
            set {
                this.reservationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool reservationSpecified {
            get {
                return this.reservationFieldSpecified;
            }
            set {
                this.reservationFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class DvsVmVnicNetworkResourcePoolRuntimeInfo : DynamicData {
        
        private string keyField;
        
        private string nameField;
        
        private int capacityField;
        
        private bool capacityFieldSpecified;
        
        private int usageField;
        
        private bool usageFieldSpecified;
        
        private int availableField;
        
        private bool availableFieldSpecified;
        
        private string statusField;

        private DvsVnicAllocatedResource[] allocatedResourceField;
        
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
        
        public int capacity {
            get {
                return this.capacityField;
            }
            set {
                this.capacityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool capacitySpecified {
            get {
                return this.capacityFieldSpecified;
            }
            set {
                this.capacityFieldSpecified = value;
            }
        }
        
        public int usage {
            get {
                return this.usageField;
            }
            set {
                this.usageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool usageSpecified {
            get {
                return this.usageFieldSpecified;
            }
            set {
                this.usageFieldSpecified = value;
            }
        }
        
        public int available {
            get {
                return this.availableField;
            }
            set {
                this.availableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool availableSpecified {
            get {
                return this.availableFieldSpecified;
            }
            set {
                this.availableFieldSpecified = value;
            }
        }
        
        public string status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("allocatedResource")]
        public DvsVnicAllocatedResource[] allocatedResource {
            get {
                return this.allocatedResourceField;
            }
            set {
                this.allocatedResourceField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class DVSConfigInfo : DynamicData {
        
        private string uuidField;
        
        private string nameField;
        
        private int numStandalonePortsField;
        
        private int numPortsField;
        
        private int maxPortsField;
        
        private DVSUplinkPortPolicy uplinkPortPolicyField;
        
        private ManagedObjectReference[] uplinkPortgroupField;
        
        private DVPortSetting defaultPortConfigField;
        
        private DistributedVirtualSwitchHostMember[] hostField;
        
        private DistributedVirtualSwitchProductSpec productInfoField;
        
        private DistributedVirtualSwitchProductSpec targetInfoField;
        
        private string extensionKeyField;
        
        private DistributedVirtualSwitchKeyedOpaqueBlob[] vendorSpecificConfigField;
        
        private DVSPolicy policyField;
        
        private string descriptionField;
        
        private string configVersionField;
        
        private DVSContactInfo contactField;
        
        private string switchIpAddressField;
        
        private System.DateTime createTimeField;
        
        private bool networkResourceManagementEnabledField;
        
        private bool networkResourceManagementEnabledFieldSpecified;
        
        private int defaultProxySwitchMaxNumPortsField;
        
        private bool defaultProxySwitchMaxNumPortsFieldSpecified;
        
        private DVSHealthCheckConfig[] healthCheckConfigField;
        
        private DvsHostInfrastructureTrafficResource[] infrastructureTrafficResourceConfigField;
        
        private DvsHostInfrastructureTrafficResource[] netResourcePoolTrafficResourceConfigField;
        
        private string networkResourceControlVersionField;
        
        private DVSVmVnicNetworkResourcePool[] vmVnicNetworkResourcePoolField;
        
        private int pnicCapacityRatioForReservationField;
        
        private bool pnicCapacityRatioForReservationFieldSpecified;
        
        public string uuid {
            get {
                return this.uuidField;
            }
            set {
                this.uuidField = value;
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
        
        public int numStandalonePorts {
            get {
                return this.numStandalonePortsField;
            }
            set {
                this.numStandalonePortsField = value;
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
        
        public int maxPorts {
            get {
                return this.maxPortsField;
            }
            set {
                this.maxPortsField = value;
            }
        }
        
        public DVSUplinkPortPolicy uplinkPortPolicy {
            get {
                return this.uplinkPortPolicyField;
            }
            set {
                this.uplinkPortPolicyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("uplinkPortgroup")]
        public ManagedObjectReference[] uplinkPortgroup {
            get {
                return this.uplinkPortgroupField;
            }
            set {
                this.uplinkPortgroupField = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute("host")]
        public DistributedVirtualSwitchHostMember[] host {
            get {
                return this.hostField;
            }
            set {
                this.hostField = value;
            }
        }
        
        public DistributedVirtualSwitchProductSpec productInfo {
            get {
                return this.productInfoField;
            }
            set {
                this.productInfoField = value;
            }
        }
        
        public DistributedVirtualSwitchProductSpec targetInfo {
            get {
                return this.targetInfoField;
            }
            set {
                this.targetInfoField = value;
            }
        }
        
        public string extensionKey {
            get {
                return this.extensionKeyField;
            }
            set {
                this.extensionKeyField = value;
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
        
        public DVSPolicy policy {
            get {
                return this.policyField;
            }
            set {
                this.policyField = value;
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
        
        public string configVersion {
            get {
                return this.configVersionField;
            }
            set {
                this.configVersionField = value;
            }
        }
        
        public DVSContactInfo contact {
            get {
                return this.contactField;
            }
            set {
                this.contactField = value;
            }
        }
        
        public string switchIpAddress {
            get {
                return this.switchIpAddressField;
            }
            set {
                this.switchIpAddressField = value;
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
        
        public bool networkResourceManagementEnabled {
            get {
                return this.networkResourceManagementEnabledField;
            }
            set {
                this.networkResourceManagementEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool networkResourceManagementEnabledSpecified {
            get {
                return this.networkResourceManagementEnabledFieldSpecified;
            }
            set {
                this.networkResourceManagementEnabledFieldSpecified = value;
            }
        }
        
        public int defaultProxySwitchMaxNumPorts {
            get {
                return this.defaultProxySwitchMaxNumPortsField;
            }
            set {
                this.defaultProxySwitchMaxNumPortsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool defaultProxySwitchMaxNumPortsSpecified {
            get {
                return this.defaultProxySwitchMaxNumPortsFieldSpecified;
            }
            set {
                this.defaultProxySwitchMaxNumPortsFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("healthCheckConfig")]
        public DVSHealthCheckConfig[] healthCheckConfig {
            get {
                return this.healthCheckConfigField;
            }
            set {
                this.healthCheckConfigField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("infrastructureTrafficResourceConfig")]
        public DvsHostInfrastructureTrafficResource[] infrastructureTrafficResourceConfig {
            get {
                return this.infrastructureTrafficResourceConfigField;
            }
            set {
                this.infrastructureTrafficResourceConfigField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("netResourcePoolTrafficResourceConfig")]
        public DvsHostInfrastructureTrafficResource[] netResourcePoolTrafficResourceConfig {
            get {
                return this.netResourcePoolTrafficResourceConfigField;
            }
            set {
                this.netResourcePoolTrafficResourceConfigField = value;
            }
        }
        
        public string networkResourceControlVersion {
            get {
                return this.networkResourceControlVersionField;
            }
            set {
                this.networkResourceControlVersionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("vmVnicNetworkResourcePool")]
        public DVSVmVnicNetworkResourcePool[] vmVnicNetworkResourcePool {
            get {
                return this.vmVnicNetworkResourcePoolField;
            }
            set {
                this.vmVnicNetworkResourcePoolField = value;
            }
        }
        
        public int pnicCapacityRatioForReservation {
            get {
                return this.pnicCapacityRatioForReservationField;
            }
            set {
                this.pnicCapacityRatioForReservationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pnicCapacityRatioForReservationSpecified {
            get {
                return this.pnicCapacityRatioForReservationFieldSpecified;
            }
            set {
                this.pnicCapacityRatioForReservationFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class DistributedVirtualSwitchHostMember : DynamicData {
        
        private DistributedVirtualSwitchHostMemberRuntimeState runtimeStateField;
        
        private DistributedVirtualSwitchHostMemberConfigInfo configField;
        
        private DistributedVirtualSwitchProductSpec productInfoField;
        
        private string[] uplinkPortKeyField;
        
        private string statusField;
        
        private string statusDetailField;
        
        public DistributedVirtualSwitchHostMemberRuntimeState runtimeState {
            get {
                return this.runtimeStateField;
            }
            set {
                this.runtimeStateField = value;
            }
        }
        
        public DistributedVirtualSwitchHostMemberConfigInfo config {
            get {
                return this.configField;
            }
            set {
                this.configField = value;
            }
        }
        
        public DistributedVirtualSwitchProductSpec productInfo {
            get {
                return this.productInfoField;
            }
            set {
                this.productInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("uplinkPortKey")]
        public string[] uplinkPortKey {
            get {
                return this.uplinkPortKeyField;
            }
            set {
                this.uplinkPortKeyField = value;
            }
        }
        
        public string status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        public string statusDetail {
            get {
                return this.statusDetailField;
            }
            set {
                this.statusDetailField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class DistributedVirtualSwitchHostMemberRuntimeState : DynamicData {
        
        private int currentMaxProxySwitchPortsField;
        
        public int currentMaxProxySwitchPorts {
            get {
                return this.currentMaxProxySwitchPortsField;
            }
            set {
                this.currentMaxProxySwitchPortsField = value;
            }
        }
    }
}

namespace VimApi {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Web.Services;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.SerializableAttribute()]
    public partial class HostRdmaTargetTransport : HostTargetTransport {
    } 
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.SerializableAttribute()]
    public partial class HostPcieTargetTransport : HostTargetTransport {
    }
    
    /// <summary>
    /// Remarks:
    /// Handle target transport for a Fibre Channel HBA target. The unique identifier for the target is
    /// the World Wide Port Number (WWPN) which is a Fibre Channel name. The optional World Wide Node Number
    /// (WWNN) is another Fibre Channel name associated with the target that may be reported when found.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.SerializableAttribute()]
    public partial class HostFibreChannelTargetTransport : HostTargetTransport {
        
        private long portWorldWideNameField;
        
        private long nodeWorldWideNameField;
        
        /// <summary>
        /// Remarks:
        /// A 64 bit value specifying the World Wide Port Number (WWPN).
        /// </summary>
        public long portWorldWideName {
            get {
                return this.portWorldWideNameField;
            }
            set {
                this.portWorldWideNameField = value;
            }
        }
        
        /// <summary>
        /// Remarks:
        /// An optional 64 bit value specifying the World Wide Node Number (WWNN), sometimes called the World Wide
        /// Device Identifier (WWDI).
        /// </summary>
        public long nodeWorldWideName {
            get {
                return this.nodeWorldWideNameField;
            }
            set {
                this.nodeWorldWideNameField = value;
            }
        }
    }
    
    /// <summary>
    /// Remarks:
    /// Fibre Channel over Ethernet transport information about a target.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.SerializableAttribute()]
    public partial class HostFibreChannelOverEthernetTargetTransport : HostFibreChannelTargetTransport {
        
        private string vnportMacField;
        
        private string fcfMacField;
        
        private int vlanIdField;
        
        /// <summary>
        /// Remarks:
        /// A value specifying the Host VN_Port ENode MAC address.
        /// </summary>
        public string vnportMac {
            get {
                return this.vnportMacField;
            }
            set {
                this.vnportMacField = value;
            }
        }
        
        /// <summary>
        /// Remarks:
        /// The Fibre Channel Forwarder MAC address.
        /// </summary>
        public string fcfMac {
            get {
                return this.fcfMacField;
            }
            set {
                this.fcfMacField = value;
            }
        }
        
        /// <summary>
        /// Remarks:
        /// A VLAN id expected by the Host in 802.1Q tagging mode. 0 if untagged mode.
        /// </summary>
        public int vlanId {
            get {
                return this.vlanIdField;
            }
            set {
                this.vlanIdField = value;
            }
        }
    }
    
    /// <summary>
    /// Remarks:
    /// Target transport specific to a serial attached SCSI target.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.SerializableAttribute()]
    public partial class HostSerialAttachedTargetTransport : HostTargetTransport {
    }
    
    /// <summary>
    /// Remarks:
    /// Target transport specific to a block adapter. A block adapter does not have any other well defined
    /// physical path binding other than the adapter name.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.SerializableAttribute()]
    public partial class HostBlockAdapterTargetTransport : HostTargetTransport {
    }
    
    /// <summary>
    /// Remarks:
    /// Target transport specific to a parallel SCSI target.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.SerializableAttribute()]
    public partial class HostParallelScsiTargetTransport : HostTargetTransport {
    }
    
    /// <summary>
    /// Remarks:
    /// List of NVMe adapters.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.SerializableAttribute()]
    public partial class HostNvmeTopology : DynamicData {
        
        private HostNvmeTopologyInterface[] adapterField;
        
        [System.Xml.Serialization.XmlElementAttribute("adapter")]
        public HostNvmeTopologyInterface[] adapter {
            get {
                return this.adapterField;
            }
            set {
                this.adapterField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.SerializableAttribute()]
    public partial class HostNvmeTopologyInterface : DynamicData {
        
        private string keyField;
        
        private string adapterField;
        
        private HostNvmeController[] connectedControllerField;
        
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        /// <summary>
        /// Remarks:
        /// Adapter name, e.g, vmhba1.
        /// </summary>
        public string adapter {
            get {
                return this.adapterField;
            }
            set {
                this.adapterField = value;
            }
        }
        
        /// <summary>
        /// Remarks:
        /// List of NVM controllers.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("connectedController")]
        public HostNvmeController[] connectedController {
            get {
                return this.connectedControllerField;
            }
            set {
                this.connectedControllerField = value;
            }
        }
    }
    
    /// <summary>
    /// Remarks:
    /// A nmve controller.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.SerializableAttribute()]
    public partial class HostNvmeController : DynamicData {
        
        private string keyField;
        
        private int controllerNumberField;
        
        private string subnqnField;
        
        private string nameField;
        
        private string associatedAdapterField;
        
        private string transportTypeField;
        
        private bool fusedOperationSupportedField;
        
        private int numberOfQueuesField;
        
        private int queueSizeField;
        
        private HostNvmeNamespace[] attachedNamespaceField;
        
        private string vendorIdField;
        
        private string modelField;
        
        private string serialNumberField;
        
        private string firmwareVersionField;
        
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        public int controllerNumber {
            get {
                return this.controllerNumberField;
            }
            set {
                this.controllerNumberField = value;
            }
        }
        
        public string subnqn {
            get {
                return this.subnqnField;
            }
            set {
                this.subnqnField = value;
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
        
        /// <summary>
        /// Remarks:
        /// Associated adapter (i.e. vmhba1)
        /// </summary>
        public string associatedAdapter {
            get {
                return this.associatedAdapterField;
            }
            set {
                this.associatedAdapterField = value;
            }
        }
        
        public string transportType {
            get {
                return this.transportTypeField;
            }
            set {
                this.transportTypeField = value;
            }
        }
        
        public bool fusedOperationSupported {
            get {
                return this.fusedOperationSupportedField;
            }
            set {
                this.fusedOperationSupportedField = value;
            }
        }
        
        /// <summary>
        /// Remarks:
        /// Maximum number of queues
        /// </summary>
        public int numberOfQueues {
            get {
                return this.numberOfQueuesField;
            }
            set {
                this.numberOfQueuesField = value;
            }
        }
        
        /// <summary>
        /// Remarks:
        /// Maximum size of the queue
        /// </summary>
        public int queueSize {
            get {
                return this.queueSizeField;
            }
            set {
                this.queueSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("attachedNamespace")]
        public HostNvmeNamespace[] attachedNamespace {
            get {
                return this.attachedNamespaceField;
            }
            set {
                this.attachedNamespaceField = value;
            }
        }
        
        public string vendorId {
            get {
                return this.vendorIdField;
            }
            set {
                this.vendorIdField = value;
            }
        }
        
        public string model {
            get {
                return this.modelField;
            }
            set {
                this.modelField = value;
            }
        }
        
        public string serialNumber {
            get {
                return this.serialNumberField;
            }
            set {
                this.serialNumberField = value;
            }
        }
        
        public string firmwareVersion {
            get {
                return this.firmwareVersionField;
            }
            set {
                this.firmwareVersionField = value;
            }
        }
    }
    
    /// <summary>
    /// Remarks:
    /// A nmve namespace.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.SerializableAttribute()]
    public partial class HostNvmeNamespace : DynamicData {
        
        private string keyField;
        
        private string nameField;
        
        private int idField;
        
        private int blockSizeField;
        
        private long capacityInBlocksField;
        
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        /// <summary>
        /// Remarks:
        /// runtimeName format: &lt;vmhba#&gt;:C&lt;controller-number&gt;:N&lt;id&gt; (e.g. vmhba15:C0:N1)
        /// </summary>
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public int blockSize {
            get {
                return this.blockSizeField;
            }
            set {
                this.blockSizeField = value;
            }
        }
        
        public long capacityInBlocks {
            get {
                return this.capacityInBlocksField;
            }
            set {
                this.capacityInBlocksField = value;
            }
        }
    }
    
    /// <summary>
    /// Remarks:
    /// The HostMultipathInfo data object type provides information about the multiple paths available to access storage on an ESX
    /// host.  The HostConfigManager has a storageDevice property of type HostStorageDeviceInfo that can be used for retrieving
    /// this information.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.SerializableAttribute()]
    public partial class HostMultipathInfo : DynamicData {
        
        private HostMultipathInfoLogicalUnit[] lunField;
        
        /// <summary>
        /// Remarks:
        /// The array of available logical units on an ESX host.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("lun")]
        public HostMultipathInfoLogicalUnit[] lun {
            get {
                return this.lunField;
            }
            set {
                this.lunField = value;
            }
        }
    }
    
    /// <summary>
    /// Remarks:
    /// HostMultipathInfoLogicalUnit provides information about one Logical Unit Number (LUN) as multiple paths.  LUNs for server-class
    /// systems such as an ESX host are typically formed by the target device such as a RAID array or a tape device on a shared Storage
    /// Area Network (SAN).  Each LUN is presented by the target with several paths to the target. Each target is typically connected
    /// through two or more controllers or HostHostBusAdapter instances to the ESX host.  Each combination of these paths and
    /// controllers contribute to one path.  All such paths to the target are listed in the paths property.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.SerializableAttribute()]
    public partial class HostMultipathInfoLogicalUnit : DynamicData {
        
        private string keyField;
        
        private string idField;
        
        private string lunField;
        
        private HostMultipathInfoPath[] pathField;
        
        private HostMultipathInfoLogicalUnitPolicy policyField;
        
        private HostMultipathInfoLogicalUnitStorageArrayTypePolicy storageArrayTypePolicyField;
        
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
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
        
        public string lun {
            get {
                return this.lunField;
            }
            set {
                this.lunField = value;
            }
        }
        
        /// <summary>
        /// Remarks:
        /// The multiple paths to access the same storage LUN identified in the lun property.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("path")]
        public HostMultipathInfoPath[] path {
            get {
                return this.pathField;
            }
            set {
                this.pathField = value;
            }
        }
        
        /// <summary>
        /// Remarks:
        /// The multipath policy for this LUN.
        /// </summary>
        public HostMultipathInfoLogicalUnitPolicy policy {
            get {
                return this.policyField;
            }
            set {
                this.policyField = value;
            }
        }
        
        /// <summary>
        /// Remarks:
        /// The storage array type policy for this LUN.
        /// </summary>
        public HostMultipathInfoLogicalUnitStorageArrayTypePolicy storageArrayTypePolicy {
            get {
                return this.storageArrayTypePolicyField;
            }
            set {
                this.storageArrayTypePolicyField = value;
            }
        }
    }
    
    /// <summary>
    /// Remarks:
    /// HostMultipathInfoPath provides information about one of the paths to a specific LUN, including the path state.
    /// The unique identifier key for the path names the controller, bus, SCSI target ID, and SCSI LUN.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.SerializableAttribute()]
    public partial class HostMultipathInfoPath : DynamicData {
        
        private string keyField;
        
        private string nameField;
        
        private string pathStateField;
        
        private string stateField;
        
        private bool isWorkingPathField;
        
        private bool isWorkingPathFieldSpecified;
        
        private string adapterField;
        
        private string lunField;
        
        private HostTargetTransport transportField;
        
        /// <summary>
        /// Remarks:
        /// This key identifies the path. This uses the format &lt;hba-Id&gt;:&lt;bus-num&gt;:&lt;target-id&gt;:&lt;os-lun&gt;,
        /// for example vmhba1:C0:T2:L1.
        /// </summary>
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
        
        /// <summary>
        /// Remarks:
        /// Current Path status. Legal values are: 'active' (I/O can be  issued to the LUN on this path successfully),
        /// 'standBy' (I/O cannot be issued normally, but can be used if all other active paths are unavailable),
        /// 'disabled' (The path is disabled and can not be used for I/O), and 'dead' (the software cannot
        /// connect to the disk via this path).
        /// </summary>
        public string pathState {
            get {
                return this.pathStateField;
            }
            set {
                this.pathStateField = value;
            }
        }
        
        public string state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        /// <summary>
        /// Remarks:
        /// Path is selected right now to communicate with the LUN. If not available, this property will not be set.
        /// </summary>
        public bool isWorkingPath {
            get {
                return this.isWorkingPathField;
            }
            set {
                this.isWorkingPathField = value;
            }
        }
        
        /// <summary>
        /// Remarks:
        /// Specifies whether or not the isWorkingPath property is set.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isWorkingPathSpecified {
            get {
                return this.isWorkingPathFieldSpecified;
            }
            set {
                this.isWorkingPathFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// Remarks:
        /// Identifier for the host bus adapter connected to this path.
        /// </summary>
        public string adapter {
            get {
                return this.adapterField;
            }
            set {
                this.adapterField = value;
            }
        }
        
        /// <summary>
        /// Remarks:
        /// Key of the LUN reached by this path.
        /// </summary>
        public string lun {
            get {
                return this.lunField;
            }
            set {
                this.lunField = value;
            }
        }
        
        /// <summary>
        /// Remarks:
        /// The target transport configuration for the storage device. Based on the value of the transport,
        /// the user can cast the transport class to configuration specific to that transport.
        /// </summary>
        public HostTargetTransport transport {
            get {
                return this.transportField;
            }
            set {
                this.transportField = value;
            }
        }
    }
    
    /// <summary>
    /// Remarks:
    /// A multipath policy controls the process for failover
    /// and failback of paths to LUNs.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.SerializableAttribute()]
    public partial class HostMultipathInfoLogicalUnitPolicy : DynamicData {
        
        private string policyField;
        
        /// <summary>
        /// Remarks:
        /// The Path Selection Policy (PSP) the (VMkernel) Pluggable Storage Architecture (PSA) will use for
        /// this logical unit. The standard policies are "VELLATRO_PSP_MRU", "VELLATRO_PSP_FIXED", and "VELLATRO_PSP_RR"
        /// for Most-Recently Used, Fixed, and Round-Robin, respectively.
        /// </summary>
        public string policy {
            get {
                return this.policyField;
            }
            set {
                this.policyField = value;
            }
        }
    }
    
    /// <summary>
    /// Remarks:
    /// A fixed multipath policy uses one preferred path to the LUN while it is available.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.SerializableAttribute()]
    public partial class HostMultipathInfoFixedLogicalUnitPolicy : HostMultipathInfoLogicalUnitPolicy {
        
        private string preferField;
        
        /// <summary>
        /// Remarks:
        /// Identify the path to be selected if it is operational. If unavailable, the path will fallback to any available working
        /// path. And when the preferred path is available again, the system will switch back to use this preferred path.
        /// </summary>
        public string prefer {
            get {
                return this.preferField;
            }
            set {
                this.preferField = value;
            }
        }
    }
    
    /// <summary>
    /// Remarks:
    /// Logical unit policy of the high performance plugin.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.SerializableAttribute()]
    public partial class HostMultipathInfoHppLogicalUnitPolicy : HostMultipathInfoLogicalUnitPolicy {
        
        private long bytesField;
        
        private bool bytesFieldSpecified;
        
        private long iopsField;
        
        private bool iopsFieldSpecified;
        
        private string pathField;
        
        private long latencyEvalTimeField;
        
        private bool latencyEvalTimeFieldSpecified;
        
        private long samplingIosPerPathField;
        
        private bool samplingIosPerPathFieldSpecified;
        
        /// <summary>
        /// Remarks:
        /// The Logical Unit Policy is based on bytes.
        /// </summary>
        public long bytes {
            get {
                return this.bytesField;
            }
            set {
                this.bytesField = value;
            }
        }
        
        /// <summary>
        /// Remarks:
        /// Specifies whether or not the bytes property is set.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool bytesSpecified {
            get {
                return this.bytesFieldSpecified;
            }
            set {
                this.bytesFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// Remarks:
        /// The Logical Unit Policy is based on input/output operations per second (IOPS).
        /// </summary>
        public long iops {
            get {
                return this.iopsField;
            }
            set {
                this.iopsField = value;
            }
        }
        
        /// <summary>
        /// Remarks:
        /// Specifies whether or not the iops property is set.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool iopsSpecified {
            get {
                return this.iopsFieldSpecified;
            }
            set {
                this.iopsFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// Remarks:
        /// The path to use to send input/output operations per second (IOPS) to a Logical Unit Number (LUN).
        /// </summary>
        public string path {
            get {
                return this.pathField;
            }
            set {
                this.pathField = value;
            }
        }
        
        /// <summary>
        /// Remarks:
        /// The interval at which latency is evaluated across all paths to a given Logical Unit Number (LUN).
        /// </summary>
        public long latencyEvalTime {
            get {
                return this.latencyEvalTimeField;
            }
            set {
                this.latencyEvalTimeField = value;
            }
        }
        
        /// <summary>
        /// Remarks:
        /// Specifies whether or not the latencyEvalTime property is set.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool latencyEvalTimeSpecified {
            get {
                return this.latencyEvalTimeFieldSpecified;
            }
            set {
                this.latencyEvalTimeFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// Remarks:
        /// After sending IOPs to a Logical Unit Number (LUN), the sampling of the latency on paths
        /// begins after sending samplingIosPerPath.
        /// </summary>
        public long samplingIosPerPath {
            get {
                return this.samplingIosPerPathField;
            }
            set {
                this.samplingIosPerPathField = value;
            }
        }
        
        /// <summary>
        /// Remarks:
        /// Specifies whether or not the samplingIosPerPath property is set.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool samplingIosPerPathSpecified {
            get {
                return this.samplingIosPerPathFieldSpecified;
            }
            set {
                this.samplingIosPerPathFieldSpecified = value;
            }
        }
    }
    
    /// <summary>
    /// Remarks:
    /// A storage array type policy for a  host multipath logical unit.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.SerializableAttribute()]
    public partial class HostMultipathInfoLogicalUnitStorageArrayTypePolicy : DynamicData {
        
        private string policyField;
        
        /// <summary>
        /// Remarks:
        /// This property determines what SATP the PSA will associate with the path for a given storage device.
        /// Standard SATPs include "VELLATRO_SATP_LOCAL", "VELLATRO_SATP_DEFAULT_AA", and "VELLATRO_SATP_DEFAULT_AP".
        /// </summary>
        public string policy {
            get {
                return this.policyField;
            }
            set {
                this.policyField = value;
            }
        }
    }
    
    /// <summary>
    /// Remarks:
    /// A dedicated class for providing information about the paths between storage
    /// adapters and SCSI targets.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.SerializableAttribute()]
    public partial class HostPlugStoreTopology : DynamicData {
        
        private HostPlugStoreTopologyAdapter[] adapterField;
        
        private HostPlugStoreTopologyPath[] pathField;
        
        private HostPlugStoreTopologyTarget[] targetField;
        
        private HostPlugStoreTopologyDevice[] deviceField;
        
        private HostPlugStoreTopologyPlugin[] pluginField;
        
        /// <summary>
        /// Remarks:
        /// The array of adapters bound to storage device paths or in the state of  path claiming.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("adapter")]
        public HostPlugStoreTopologyAdapter[] adapter {
            get {
                return this.adapterField;
            }
            set {
                this.adapterField = value;
            }
        }
        
        /// <summary>
        /// Remarks:
        /// Array of the storage device I/O paths that are under control of plugable storage architecture.
        /// Each path is distinguished by &lt;SCSI host number, SCSI channel number, SCSI target number,
        /// SCSI LUN number&gt; tuple, with LUN number in linux format.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("path")]
        public HostPlugStoreTopologyPath[] path {
            get {
                return this.pathField;
            }
            set {
                this.pathField = value;
            }
        }
        
        /// <summary>
        /// Remarks:
        /// Array of the Transport-specific storage targets in the system.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("target")]
        public HostPlugStoreTopologyTarget[] target {
            get {
                return this.targetField;
            }
            set {
                this.targetField = value;
            }
        }
        
        /// <summary>
        /// Remarks:
        /// Array of the storage devices in the system.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("device")]
        public HostPlugStoreTopologyDevice[] device {
            get {
                return this.deviceField;
            }
            set {
                this.deviceField = value;
            }
        }
        
        /// <summary>
        /// Remarks:
        /// Array of the storage plugins in the system.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("plugin")]
        public HostPlugStoreTopologyPlugin[] plugin {
            get {
                return this.pluginField;
            }
            set {
                this.pluginField = value;
            }
        }
    }
    
    /// <summary>
    /// Remarks:
    /// Object representing a physical storage adapter on the host.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.SerializableAttribute()]
    public partial class HostPlugStoreTopologyAdapter : DynamicData {
        
        private string keyField;
        
        private string adapterField;
        
        private string[] pathField;
        
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        /// <summary>
        /// Remarks:
        /// Adapter name, i.e, vmhba#.
        /// </summary>
        public string adapter {
            get {
                return this.adapterField;
            }
            set {
                this.adapterField = value;
            }
        }
        
        /// <summary>
        /// Remarks:
        /// I/O paths connected to the adapter.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("path")]
        public string[] path {
            get {
                return this.pathField;
            }
            set {
                this.pathField = value;
            }
        }
    }
    
    /// <summary>
    /// Remarks:
    /// Object representing an I/O path from an ESX server to a storage device.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.SerializableAttribute()]
    public partial class HostPlugStoreTopologyPath : DynamicData {
        
        private string keyField;
        
        private string nameField;
        
        private int channelNumberField;
        
        private bool channelNumberFieldSpecified;
        
        private int targetNumberField;
        
        private bool targetNumberFieldSpecified;
        
        private int lunNumberField;
        
        private bool lunNumberFieldSpecified;
        
        private string adapterField;
        
        private string targetField;
        
        private string deviceField;
        
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        /// <summary>
        /// Remarks:
        /// Path name based on runtimeName property of LogicalUnit.
        /// </summary>
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public int channelNumber {
            get {
                return this.channelNumberField;
            }
            set {
                this.channelNumberField = value;
            }
        }
        
        /// <summary>
        /// Remarks:
        /// Specifies whether or not the channelNumber property is set.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool channelNumberSpecified {
            get {
                return this.channelNumberFieldSpecified;
            }
            set {
                this.channelNumberFieldSpecified = value;
            }
        }
        
        public int targetNumber {
            get {
                return this.targetNumberField;
            }
            set {
                this.targetNumberField = value;
            }
        }
        
        /// <summary>
        /// Remarks:
        /// Specifies whether or not the targetNumber property is set.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool targetNumberSpecified {
            get {
                return this.targetNumberFieldSpecified;
            }
            set {
                this.targetNumberFieldSpecified = value;
            }
        }
        
        public int lunNumber {
            get {
                return this.lunNumberField;
            }
            set {
                this.lunNumberField = value;
            }
        }
        
        /// <summary>
        /// Remarks:
        /// Specifies whether or not the lunNumber property is set.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lunNumberSpecified {
            get {
                return this.lunNumberFieldSpecified;
            }
            set {
                this.lunNumberFieldSpecified = value;
            }
        }
        
        public string adapter {
            get {
                return this.adapterField;
            }
            set {
                this.adapterField = value;
            }
        }
        
        public string target {
            get {
                return this.targetField;
            }
            set {
                this.targetField = value;
            }
        }
        
        public string device {
            get {
                return this.deviceField;
            }
            set {
                this.deviceField = value;
            }
        }
    }
    
    /// <summary>
    /// Remarks:
    /// Object representing a target port on a storage array.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.SerializableAttribute()]
    public partial class HostPlugStoreTopologyTarget : DynamicData {
        
        private string keyField;
        
        private HostTargetTransport transportField;
        
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        /// <summary>
        /// Remarks:
        /// Structure describing transport-specific properties of the target.
        /// </summary>
        public HostTargetTransport transport {
            get {
                return this.transportField;
            }
            set {
                this.transportField = value;
            }
        }
    }
    
    /// <summary>
    /// Remarks:
    /// Object representing a storage device.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.SerializableAttribute()]
    public partial class HostPlugStoreTopologyDevice : DynamicData {
        
        private string keyField;
        
        private string lunField;
        
        private string[] pathField;
        
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        /// <summary>
        /// Remarks:
        /// Key for corresponding LogicalUnit.
        /// </summary>
        public string lun {
            get {
                return this.lunField;
            }
            set {
                this.lunField = value;
            }
        }
        
        /// <summary>
        /// Remarks:
        /// List of available IO paths for the storage device.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("path")]
        public string[] path {
            get {
                return this.pathField;
            }
            set {
                this.pathField = value;
            }
        }
    }
    
    /// <summary>
    /// Remarks:
    /// Object representing a storage plugin.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.SerializableAttribute()]
    public partial class HostPlugStoreTopologyPlugin : DynamicData {
        
        private string keyField;
        
        private string nameField;
        
        private string[] deviceField;
        
        private string[] claimedPathField;
        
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
        
        /// <summary>
        /// Remarks:
        /// Devices controlled and opened by the plugin.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("device")]
        public string[] device {
            get {
                return this.deviceField;
            }
            set {
                this.deviceField = value;
            }
        }
        
        /// <summary>
        /// Remarks:
        /// Array of device paths that are controlled by the specified plugin.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("claimedPath")]
        public string[] claimedPath {
            get {
                return this.claimedPathField;
            }
            set {
                this.claimedPathField = value;
            }
        }
    }
    
    /// <summary>
    /// Remarks:
    /// Security specification for the ESX host configuration.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.SerializableAttribute()]
    public partial class HostSecuritySpec : DynamicData {
        
        private string adminPasswordField;
        
        private Permission[] removePermissionField;
        
        private Permission[] addPermissionField;
        
        public string adminPassword {
            get {
                return this.adminPasswordField;
            }
            set {
                this.adminPasswordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("removePermission")]
        public Permission[] removePermission {
            get {
                return this.removePermissionField;
            }
            set {
                this.removePermissionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("addPermission")]
        public Permission[] addPermission {
            get {
                return this.addPermissionField;
            }
            set {
                this.addPermissionField = value;
            }
        }
    }
    
    /// <summary>
    /// Remarks:
    /// Memory specification for the ESX host configuration.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.SerializableAttribute()]
    public partial class HostMemorySpec : DynamicData {
        
        private long serviceConsoleReservationField;
        
        private bool serviceConsoleReservationFieldSpecified;
        
        /// <summary>
        /// Remarks:
        /// Memory reserved for the console.
        /// </summary>
        public long serviceConsoleReservation {
            get {
                return this.serviceConsoleReservationField;
            }
            set {
                this.serviceConsoleReservationField = value;
            }
        }
        
        /// <summary>
        /// Remarks:
        /// Specifies whether or not the serviceConsoleReservation property is set.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool serviceConsoleReservationSpecified {
            get {
                return this.serviceConsoleReservationFieldSpecified;
            }
            set {
                this.serviceConsoleReservationFieldSpecified = value;
            }
        }
    }
    
    /// <summary>
    /// Remarks:
    /// Active directory data object type returned when querying the status
    /// of the active directory configuration of an ESX host.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.SerializableAttribute()]
    public partial class HostActiveDirectory : DynamicData {
        
        private string changeOperationField;
        
        private HostActiveDirectorySpec specField;
        
        public string changeOperation {
            get {
                return this.changeOperationField;
            }
            set {
                this.changeOperationField = value;
            }
        }
        
        public HostActiveDirectorySpec spec {
            get {
                return this.specField;
            }
            set {
                this.specField = value;
            }
        }
    }
    
    /// <summary>
    /// Remarks:
    /// Active directory specification data object returned when querying the status of
    /// an ESX host's active directory configuration.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.SerializableAttribute()]
    public partial class HostActiveDirectorySpec : DynamicData {
        
        private string domainNameField;
        
        private string userNameField;
        
        private string passwordField;
        
        private string camServerField;
        
        private string thumbprintField;
        
        private bool smartCardAuthenticationEnabledField;
        
        private bool smartCardAuthenticationEnabledFieldSpecified;
        
        private string[] smartCardTrustAnchorsField;
        
        public string domainName {
            get {
                return this.domainNameField;
            }
            set {
                this.domainNameField = value;
            }
        }
        
        public string userName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
        
        public string password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        public string camServer {
            get {
                return this.camServerField;
            }
            set {
                this.camServerField = value;
            }
        }
        
        public string thumbprint {
            get {
                return this.thumbprintField;
            }
            set {
                this.thumbprintField = value;
            }
        }
        
        public bool smartCardAuthenticationEnabled {
            get {
                return this.smartCardAuthenticationEnabledField;
            }
            set {
                this.smartCardAuthenticationEnabledField = value;
            }
        }
        
        /// <summary>
        /// Remarks:
        /// Specifies whether or not the smartCardAuthenticationEnabled property is set.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool smartCardAuthenticationEnabledSpecified {
            get {
                return this.smartCardAuthenticationEnabledFieldSpecified;
            }
            set {
                this.smartCardAuthenticationEnabledFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("smartCardTrustAnchors")]
        public string[] smartCardTrustAnchors {
            get {
                return this.smartCardTrustAnchorsField;
            }
            set {
                this.smartCardTrustAnchorsField = value;
            }
        }
    }
}

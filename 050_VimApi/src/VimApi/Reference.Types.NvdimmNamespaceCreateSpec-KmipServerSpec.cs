namespace VimApi {
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class NvdimmNamespaceCreateSpec : DynamicData {
        
        private string friendlyNameField;
        private long blockSizeField;
        private long blockCountField;
        private string typeField;
        private int locationIDField;

        public string friendlyName {
            get {
                return this.friendlyNameField;
            }
            set {
                this.friendlyNameField = value;
            }
        }

        public long blockSize {
            get {
                return this.blockSizeField;
            }
            set {
                this.blockSizeField = value;
            }
        }

        public long blockCount {
            get {
                return this.blockCountField;
            }
            set {
                this.blockCountField = value;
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

        public int locationID {
            get {
                return this.locationIDField;
            }
            set {
                this.locationIDField = value;
            }
        }
    }

    [GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class VirtualMachineMemoryReservationSpec : DynamicData {
        
        private long virtualMachineReservedField;
        
        private bool virtualMachineReservedFieldSpecified;
        private string allocationPolicyField;

        public long virtualMachineReserved {
            get {
                return this.virtualMachineReservedField;
            }
            set {
                this.virtualMachineReservedField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool virtualMachineReservedSpecified {
            get {
                return this.virtualMachineReservedFieldSpecified;
            }
            set {
                this.virtualMachineReservedFieldSpecified = value;
            }
        }

        public string allocationPolicy {
            get {
                return this.allocationPolicyField;
            }
            set {
                this.allocationPolicyField = value;
            }
        }
    }

    [GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostEsxAgentHostManagerConfigInfo : DynamicData {
        
        private ManagedObjectReference agentVmDatastoreField;
        private ManagedObjectReference agentVmNetworkField;

        public ManagedObjectReference agentVmDatastore {
            get {
                return this.agentVmDatastoreField;
            }
            set {
                this.agentVmDatastoreField = value;
            }
        }

        public ManagedObjectReference agentVmNetwork {
            get {
                return this.agentVmNetworkField;
            }
            set {
                this.agentVmNetworkField = value;
            }
        }
    }

    [GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostUnresolvedVmfsResignatureSpec : DynamicData {
        
        private string[] extentDevicePathField;

        [XmlElementAttribute("extentDevicePath")]
        public string[] extentDevicePath {
            get {
                return this.extentDevicePathField;
            }
            set {
                this.extentDevicePathField = value;
            }
        }
    }

    [GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostDatastoreSystemVvolDatastoreSpec : DynamicData {
        
        private string nameField;
        private string scIdField;

        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        public string scId {
            get {
                return this.scIdField;
            }
            set {
                this.scIdField = value;
            }
        }
    }

    [GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class FileQueryFlags : DynamicData {
        
        private bool fileTypeField;
        private bool fileSizeField;
        private bool modificationField;
        private bool fileOwnerField;
        
        private bool fileOwnerFieldSpecified;

        public bool fileType {
            get {
                return this.fileTypeField;
            }
            set {
                this.fileTypeField = value;
            }
        }

        public bool fileSize {
            get {
                return this.fileSizeField;
            }
            set {
                this.fileSizeField = value;
            }
        }

        public bool modification {
            get {
                return this.modificationField;
            }
            set {
                this.modificationField = value;
            }
        }

        public bool fileOwner {
            get {
                return this.fileOwnerField;
            }
            set {
                this.fileOwnerField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool fileOwnerSpecified {
            get {
                return this.fileOwnerFieldSpecified;
            }
            set {
                this.fileOwnerFieldSpecified = value;
            }
        }
    }

    [GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostDatastoreBrowserSearchSpec : DynamicData {
        
        private FileQuery[] queryField;
        private FileQueryFlags detailsField;
        private bool searchCaseInsensitiveField;
        
        private bool searchCaseInsensitiveFieldSpecified;
        private string[] matchPatternField;
        private bool sortFoldersFirstField;
        
        private bool sortFoldersFirstFieldSpecified;

        [XmlElementAttribute("query")]
        public FileQuery[] query {
            get {
                return this.queryField;
            }
            set {
                this.queryField = value;
            }
        }

        public FileQueryFlags details {
            get {
                return this.detailsField;
            }
            set {
                this.detailsField = value;
            }
        }

        public bool searchCaseInsensitive {
            get {
                return this.searchCaseInsensitiveField;
            }
            set {
                this.searchCaseInsensitiveField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool searchCaseInsensitiveSpecified {
            get {
                return this.searchCaseInsensitiveFieldSpecified;
            }
            set {
                this.searchCaseInsensitiveFieldSpecified = value;
            }
        }

        [XmlElementAttribute("matchPattern")]
        public string[] matchPattern {
            get {
                return this.matchPatternField;
            }
            set {
                this.matchPatternField = value;
            }
        }

        public bool sortFoldersFirst {
            get {
                return this.sortFoldersFirstField;
            }
            set {
                this.sortFoldersFirstField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool sortFoldersFirstSpecified {
            get {
                return this.sortFoldersFirstFieldSpecified;
            }
            set {
                this.sortFoldersFirstFieldSpecified = value;
            }
        }
    }

    [GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class FileQuery : DynamicData {
    }

    [GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class VmLogFileQuery : FileQuery {
    }

    [GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class VmNvramFileQuery : FileQuery {
    }

    [GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class FloppyImageFileQuery : FileQuery {
    }

    [GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class IsoImageFileQuery : FileQuery {
    }

    [GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class VmSnapshotFileQuery : FileQuery {
    }

    [GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class FolderFileQuery : FileQuery {
    }

    [GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class VmDiskFileQuery : FileQuery {
        
        private VmDiskFileQueryFilter filterField;
        private VmDiskFileQueryFlags detailsField;

        public VmDiskFileQueryFilter filter {
            get {
                return this.filterField;
            }
            set {
                this.filterField = value;
            }
        }

        public VmDiskFileQueryFlags details {
            get {
                return this.detailsField;
            }
            set {
                this.detailsField = value;
            }
        }
    }

    [GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class VmDiskFileQueryFilter : DynamicData {
        
        private string[] diskTypeField;
        private int[] matchHardwareVersionField;
        private string[] controllerTypeField;
        private bool thinField;
        
        private bool thinFieldSpecified;
        private bool encryptedField;
        
        private bool encryptedFieldSpecified;

        [XmlElementAttribute("diskType")]
        public string[] diskType {
            get {
                return this.diskTypeField;
            }
            set {
                this.diskTypeField = value;
            }
        }

        [XmlElementAttribute("matchHardwareVersion")]
        public int[] matchHardwareVersion {
            get {
                return this.matchHardwareVersionField;
            }
            set {
                this.matchHardwareVersionField = value;
            }
        }

        [XmlElementAttribute("controllerType")]
        public string[] controllerType {
            get {
                return this.controllerTypeField;
            }
            set {
                this.controllerTypeField = value;
            }
        }

        public bool thin {
            get {
                return this.thinField;
            }
            set {
                this.thinField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool thinSpecified {
            get {
                return this.thinFieldSpecified;
            }
            set {
                this.thinFieldSpecified = value;
            }
        }

        public bool encrypted {
            get {
                return this.encryptedField;
            }
            set {
                this.encryptedField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool encryptedSpecified {
            get {
                return this.encryptedFieldSpecified;
            }
            set {
                this.encryptedFieldSpecified = value;
            }
        }
    }

    [GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class VmDiskFileQueryFlags : DynamicData {
        
        private bool diskTypeField;
        private bool capacityKbField;
        private bool hardwareVersionField;
        private bool controllerTypeField;
        
        private bool controllerTypeFieldSpecified;
        private bool diskExtentsField;
        
        private bool diskExtentsFieldSpecified;
        private bool thinField;
        
        private bool thinFieldSpecified;
        private bool encryptionField;
        
        private bool encryptionFieldSpecified;

        public bool diskType {
            get {
                return this.diskTypeField;
            }
            set {
                this.diskTypeField = value;
            }
        }

        public bool capacityKb {
            get {
                return this.capacityKbField;
            }
            set {
                this.capacityKbField = value;
            }
        }

        public bool hardwareVersion {
            get {
                return this.hardwareVersionField;
            }
            set {
                this.hardwareVersionField = value;
            }
        }

        public bool controllerType {
            get {
                return this.controllerTypeField;
            }
            set {
                this.controllerTypeField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool controllerTypeSpecified {
            get {
                return this.controllerTypeFieldSpecified;
            }
            set {
                this.controllerTypeFieldSpecified = value;
            }
        }

        public bool diskExtents {
            get {
                return this.diskExtentsField;
            }
            set {
                this.diskExtentsField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool diskExtentsSpecified {
            get {
                return this.diskExtentsFieldSpecified;
            }
            set {
                this.diskExtentsFieldSpecified = value;
            }
        }

        public bool thin {
            get {
                return this.thinField;
            }
            set {
                this.thinField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool thinSpecified {
            get {
                return this.thinFieldSpecified;
            }
            set {
                this.thinFieldSpecified = value;
            }
        }

        public bool encryption {
            get {
                return this.encryptionField;
            }
            set {
                this.encryptionField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool encryptionSpecified {
            get {
                return this.encryptionFieldSpecified;
            }
            set {
                this.encryptionFieldSpecified = value;
            }
        }
    }

    [GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class VmConfigFileQuery : FileQuery {
        
        private VmConfigFileQueryFilter filterField;
        private VmConfigFileQueryFlags detailsField;

        public VmConfigFileQueryFilter filter {
            get {
                return this.filterField;
            }
            set {
                this.filterField = value;
            }
        }

        public VmConfigFileQueryFlags details {
            get {
                return this.detailsField;
            }
            set {
                this.detailsField = value;
            }
        }
    }

    [GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class VmConfigFileQueryFilter : DynamicData {
        
        private int[] matchConfigVersionField;
        private bool encryptedField;
        
        private bool encryptedFieldSpecified;

        [XmlElementAttribute("matchConfigVersion")]
        public int[] matchConfigVersion {
            get {
                return this.matchConfigVersionField;
            }
            set {
                this.matchConfigVersionField = value;
            }
        }

        public bool encrypted {
            get {
                return this.encryptedField;
            }
            set {
                this.encryptedField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool encryptedSpecified {
            get {
                return this.encryptedFieldSpecified;
            }
            set {
                this.encryptedFieldSpecified = value;
            }
        }
    }

    [GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class VmConfigFileQueryFlags : DynamicData {
        
        private bool configVersionField;
        private bool encryptionField;
        
        private bool encryptionFieldSpecified;

        public bool configVersion {
            get {
                return this.configVersionField;
            }
            set {
                this.configVersionField = value;
            }
        }

        public bool encryption {
            get {
                return this.encryptionField;
            }
            set {
                this.encryptionField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool encryptionSpecified {
            get {
                return this.encryptionFieldSpecified;
            }
            set {
                this.encryptionFieldSpecified = value;
            }
        }
    }

    [GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class TemplateConfigFileQuery : VmConfigFileQuery {
    }

    [GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostCertificateManagerCertificateSpec : DynamicData {
        
        private string kindField;

        public string kind {
            get {
                return this.kindField;
            }
            set {
                this.kindField = value;
            }
        }
    }

    [GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostCacheConfigurationSpec : DynamicData {
        
        private ManagedObjectReference datastoreField;
        private long swapSizeField;

        public ManagedObjectReference datastore {
            get {
                return this.datastoreField;
            }
            set {
                this.datastoreField = value;
            }
        }

        public long swapSize {
            get {
                return this.swapSizeField;
            }
            set {
                this.swapSizeField = value;
            }
        }
    }

    [GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class EventFilterSpecByUsername : DynamicData {
        
        private bool systemUserField;
        private string[] userListField;

        public bool systemUser {
            get {
                return this.systemUserField;
            }
            set {
                this.systemUserField = value;
            }
        }

        [XmlElementAttribute("userList")]
        public string[] userList {
            get {
                return this.userListField;
            }
            set {
                this.userListField = value;
            }
        }
    }

    [GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class EventFilterSpecByTime : DynamicData {
        
        private System.DateTime beginTimeField;
        
        private bool beginTimeFieldSpecified;
        private System.DateTime endTimeField;
        
        private bool endTimeFieldSpecified;

        public System.DateTime beginTime {
            get {
                return this.beginTimeField;
            }
            set {
                this.beginTimeField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool beginTimeSpecified {
            get {
                return this.beginTimeFieldSpecified;
            }
            set {
                this.beginTimeFieldSpecified = value;
            }
        }

        public System.DateTime endTime {
            get {
                return this.endTimeField;
            }
            set {
                this.endTimeField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool endTimeSpecified {
            get {
                return this.endTimeFieldSpecified;
            }
            set {
                this.endTimeFieldSpecified = value;
            }
        }
    }

    [GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class EventFilterSpecByEntity : DynamicData {
        
        private ManagedObjectReference entityField;
        private EventFilterSpecRecursionOption recursionField;

        public ManagedObjectReference entity {
            get {
                return this.entityField;
            }
            set {
                this.entityField = value;
            }
        }

        public EventFilterSpecRecursionOption recursion {
            get {
                return this.recursionField;
            }
            set {
                this.recursionField = value;
            }
        }
    }

    [GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class EventFilterSpec : DynamicData {
        
        private EventFilterSpecByEntity entityField;
        private EventFilterSpecByTime timeField;
        private EventFilterSpecByUsername userNameField;
        private int eventChainIdField;
        
        private bool eventChainIdFieldSpecified;
        private ManagedObjectReference alarmField;
        private ManagedObjectReference scheduledTaskField;
        private bool disableFullMessageField;
        
        private bool disableFullMessageFieldSpecified;
        private string[] categoryField;
        private string[] typeField;
        private string[] tagField;
        private string[] eventTypeIdField;
        private int maxCountField;
        
        private bool maxCountFieldSpecified;

        public EventFilterSpecByEntity entity {
            get {
                return this.entityField;
            }
            set {
                this.entityField = value;
            }
        }

        public EventFilterSpecByTime time {
            get {
                return this.timeField;
            }
            set {
                this.timeField = value;
            }
        }

        public EventFilterSpecByUsername userName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }

        public int eventChainId {
            get {
                return this.eventChainIdField;
            }
            set {
                this.eventChainIdField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool eventChainIdSpecified {
            get {
                return this.eventChainIdFieldSpecified;
            }
            set {
                this.eventChainIdFieldSpecified = value;
            }
        }

        public ManagedObjectReference alarm {
            get {
                return this.alarmField;
            }
            set {
                this.alarmField = value;
            }
        }

        public ManagedObjectReference scheduledTask {
            get {
                return this.scheduledTaskField;
            }
            set {
                this.scheduledTaskField = value;
            }
        }

        public bool disableFullMessage {
            get {
                return this.disableFullMessageField;
            }
            set {
                this.disableFullMessageField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool disableFullMessageSpecified {
            get {
                return this.disableFullMessageFieldSpecified;
            }
            set {
                this.disableFullMessageFieldSpecified = value;
            }
        }

        [XmlElementAttribute("category")]
        public string[] category {
            get {
                return this.categoryField;
            }
            set {
                this.categoryField = value;
            }
        }

        [XmlElementAttribute("type")]
        public string[] type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }

        [XmlElementAttribute("tag")]
        public string[] tag {
            get {
                return this.tagField;
            }
            set {
                this.tagField = value;
            }
        }

        [XmlElementAttribute("eventTypeId")]
        public string[] eventTypeId {
            get {
                return this.eventTypeIdField;
            }
            set {
                this.eventTypeIdField = value;
            }
        }

        public int maxCount {
            get {
                return this.maxCountField;
            }
            set {
                this.maxCountField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool maxCountSpecified {
            get {
                return this.maxCountFieldSpecified;
            }
            set {
                this.maxCountFieldSpecified = value;
            }
        }
    }

    [GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class CryptoManagerKmipCertSignRequest : DynamicData {
        
        private string commonNameField;
        private string organizationField;
        private string organizationUnitField;
        private string localityField;
        private string stateField;
        private string countryField;
        private string emailField;

        public string commonName {
            get {
                return this.commonNameField;
            }
            set {
                this.commonNameField = value;
            }
        }

        public string organization {
            get {
                return this.organizationField;
            }
            set {
                this.organizationField = value;
            }
        }

        public string organizationUnit {
            get {
                return this.organizationUnitField;
            }
            set {
                this.organizationUnitField = value;
            }
        }

        public string locality {
            get {
                return this.localityField;
            }
            set {
                this.localityField = value;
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

        public string country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
            }
        }

        public string email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
    }

    [GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class CryptoManagerKmipCustomAttributeSpec : DynamicData {
        
        private KeyValue[] attributesField;

        [XmlElementAttribute("attributes")]
        public KeyValue[] attributes {
            get {
                return this.attributesField;
            }
            set {
                this.attributesField = value;
            }
        }
    }

    [GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class KmipServerSpec : DynamicData {
        
        private KeyProviderId clusterIdField;
        private KmipServerInfo infoField;
        private string passwordField;

        public KeyProviderId clusterId {
            get {
                return this.clusterIdField;
            }
            set {
                this.clusterIdField = value;
            }
        }

        public KmipServerInfo info {
            get {
                return this.infoField;
            }
            set {
                this.infoField = value;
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
    }
}

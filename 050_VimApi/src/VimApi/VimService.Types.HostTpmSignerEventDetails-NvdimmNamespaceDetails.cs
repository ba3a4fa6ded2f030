namespace VimApi {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostTpmSignerEventDetails : HostTpmBootSecurityOptionEventDetails {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostTpmNvTagEventDetails : HostTpmBootSecurityOptionEventDetails {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostTpmBootCompleteEventDetails : HostTpmEventDetails {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostSnmpSystemAgentLimits : DynamicData {
        
        private int maxReadOnlyCommunitiesField;
        
        private int maxTrapDestinationsField;
        
        private int maxCommunityLengthField;
        
        private int maxBufferSizeField;
        
        private HostSnmpAgentCapability capabilityField;
        
        private bool capabilityFieldSpecified;
        
        public int maxReadOnlyCommunities {
            get {
                return this.maxReadOnlyCommunitiesField;
            }
            set {
                this.maxReadOnlyCommunitiesField = value;
            }
        }
        
        public int maxTrapDestinations {
            get {
                return this.maxTrapDestinationsField;
            }
            set {
                this.maxTrapDestinationsField = value;
            }
        }
        
        public int maxCommunityLength {
            get {
                return this.maxCommunityLengthField;
            }
            set {
                this.maxCommunityLengthField = value;
            }
        }
        
        public int maxBufferSize {
            get {
                return this.maxBufferSizeField;
            }
            set {
                this.maxBufferSizeField = value;
            }
        }
        
        public HostSnmpAgentCapability capability {
            get {
                return this.capabilityField;
            }
            set {
                this.capabilityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool capabilitySpecified {
            get {
                return this.capabilityFieldSpecified;
            }
            set {
                this.capabilityFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostResignatureRescanResult : DynamicData {
        
        private HostVmfsRescanResult[] rescanField;
        
        private ManagedObjectReference resultField;
        
        [System.Xml.Serialization.XmlElementAttribute("rescan")]
        public HostVmfsRescanResult[] rescan {
            get {
                return this.rescanField;
            }
            set {
                this.rescanField = value;
            }
        }
        
        public ManagedObjectReference result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostVmfsRescanResult : DynamicData {
        
        private ManagedObjectReference hostField;
        
        private LocalizedMethodFault faultField;
        
        public ManagedObjectReference host {
            get {
                return this.hostField;
            }
            set {
                this.hostField = value;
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
    public class HostPatchManagerResult : DynamicData {
        
        private string versionField;
        
        private HostPatchManagerStatus[] statusField;
        
        private string xmlResultField;
        
        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("status")]
        public HostPatchManagerStatus[] status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        public string xmlResult {
            get {
                return this.xmlResultField;
            }
            set {
                this.xmlResultField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostPatchManagerStatus : DynamicData {
        
        private string idField;
        
        private bool applicableField;
        
        private string[] reasonField;
        
        private string integrityField;
        
        private bool installedField;
        
        private string[] installStateField;
        
        private HostPatchManagerStatusPrerequisitePatch[] prerequisitePatchField;
        
        private bool restartRequiredField;
        
        private bool reconnectRequiredField;
        
        private bool vmOffRequiredField;
        
        private string[] supersededPatchIdsField;
        
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public bool applicable {
            get {
                return this.applicableField;
            }
            set {
                this.applicableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("reason")]
        public string[] reason {
            get {
                return this.reasonField;
            }
            set {
                this.reasonField = value;
            }
        }
        
        public string integrity {
            get {
                return this.integrityField;
            }
            set {
                this.integrityField = value;
            }
        }
        
        public bool installed {
            get {
                return this.installedField;
            }
            set {
                this.installedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("installState")]
        public string[] installState {
            get {
                return this.installStateField;
            }
            set {
                this.installStateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("prerequisitePatch")]
        public HostPatchManagerStatusPrerequisitePatch[] prerequisitePatch {
            get {
                return this.prerequisitePatchField;
            }
            set {
                this.prerequisitePatchField = value;
            }
        }
        
        public bool restartRequired {
            get {
                return this.restartRequiredField;
            }
            set {
                this.restartRequiredField = value;
            }
        }
        
        public bool reconnectRequired {
            get {
                return this.reconnectRequiredField;
            }
            set {
                this.reconnectRequiredField = value;
            }
        }
        
        public bool vmOffRequired {
            get {
                return this.vmOffRequiredField;
            }
            set {
                this.vmOffRequiredField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("supersededPatchIds")]
        public string[] supersededPatchIds {
            get {
                return this.supersededPatchIdsField;
            }
            set {
                this.supersededPatchIdsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostPatchManagerStatusPrerequisitePatch : DynamicData {
        
        private string idField;
        
        private string[] installStateField;
        
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("installState")]
        public string[] installState {
            get {
                return this.installStateField;
            }
            set {
                this.installStateField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostNvmeDiscoveryLog : DynamicData {
        
        private HostNvmeDiscoveryLogEntry[] entryField;
        
        private bool completeField;
        
        [System.Xml.Serialization.XmlElementAttribute("entry")]
        public HostNvmeDiscoveryLogEntry[] entry {
            get {
                return this.entryField;
            }
            set {
                this.entryField = value;
            }
        }
        
        public bool complete {
            get {
                return this.completeField;
            }
            set {
                this.completeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostNvmeDiscoveryLogEntry : DynamicData {
        
        private string subnqnField;
        
        private string subsystemTypeField;
        
        private int subsystemPortIdField;
        
        private int controllerIdField;
        
        private int adminQueueMaxSizeField;
        
        private HostNvmeTransportParameters transportParametersField;
        
        private string transportRequirementsField;
        
        private bool connectedField;
        
        public string subnqn {
            get {
                return this.subnqnField;
            }
            set {
                this.subnqnField = value;
            }
        }
        
        public string subsystemType {
            get {
                return this.subsystemTypeField;
            }
            set {
                this.subsystemTypeField = value;
            }
        }
        
        public int subsystemPortId {
            get {
                return this.subsystemPortIdField;
            }
            set {
                this.subsystemPortIdField = value;
            }
        }
        
        public int controllerId {
            get {
                return this.controllerIdField;
            }
            set {
                this.controllerIdField = value;
            }
        }
        
        public int adminQueueMaxSize {
            get {
                return this.adminQueueMaxSizeField;
            }
            set {
                this.adminQueueMaxSizeField = value;
            }
        }
        
        public HostNvmeTransportParameters transportParameters {
            get {
                return this.transportParametersField;
            }
            set {
                this.transportParametersField = value;
            }
        }
        
        public string transportRequirements {
            get {
                return this.transportRequirementsField;
            }
            set {
                this.transportRequirementsField = value;
            }
        }
        
        public bool connected {
            get {
                return this.connectedField;
            }
            set {
                this.connectedField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostNvmeTransportParameters : DynamicData {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostNvmeOpaqueTransportParameters : HostNvmeTransportParameters {
        
        private string trtypeField;
        
        private string traddrField;
        
        private string adrfamField;
        
        private string trsvcidField;
        
        private byte[] tsasField;
        
        public string trtype {
            get {
                return this.trtypeField;
            }
            set {
                this.trtypeField = value;
            }
        }
        
        public string traddr {
            get {
                return this.traddrField;
            }
            set {
                this.traddrField = value;
            }
        }
        
        public string adrfam {
            get {
                return this.adrfamField;
            }
            set {
                this.adrfamField = value;
            }
        }
        
        public string trsvcid {
            get {
                return this.trsvcidField;
            }
            set {
                this.trsvcidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] tsas {
            get {
                return this.tsasField;
            }
            set {
                this.tsasField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostNvmeOverTcpParameters : HostNvmeTransportParameters {
        
        private string addressField;
        
        private int portNumberField;
        
        private bool portNumberFieldSpecified;
        
        private string digestVerificationField;
        
        public string address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }
        
        public int portNumber {
            get {
                return this.portNumberField;
            }
            set {
                this.portNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool portNumberSpecified {
            get {
                return this.portNumberFieldSpecified;
            }
            set {
                this.portNumberFieldSpecified = value;
            }
        }
        
        public string digestVerification {
            get {
                return this.digestVerificationField;
            }
            set {
                this.digestVerificationField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostNvmeOverRdmaParameters : HostNvmeTransportParameters {
        
        private string addressField;
        
        private string addressFamilyField;
        
        private int portNumberField;
        
        private bool portNumberFieldSpecified;
        
        public string address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }
        
        public string addressFamily {
            get {
                return this.addressFamilyField;
            }
            set {
                this.addressFamilyField = value;
            }
        }
        
        public int portNumber {
            get {
                return this.portNumberField;
            }
            set {
                this.portNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool portNumberSpecified {
            get {
                return this.portNumberFieldSpecified;
            }
            set {
                this.portNumberFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostNvmeOverFibreChannelParameters : HostNvmeTransportParameters {
        
        private long nodeWorldWideNameField;
        
        private long portWorldWideNameField;
        
        public long nodeWorldWideName {
            get {
                return this.nodeWorldWideNameField;
            }
            set {
                this.nodeWorldWideNameField = value;
            }
        }
        
        public long portWorldWideName {
            get {
                return this.portWorldWideNameField;
            }
            set {
                this.portWorldWideNameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class NvdimmSystemInfo : DynamicData {
        
        private NvdimmSummary summaryField;
        
        private int[] dimmsField;
        
        private NvdimmDimmInfo[] dimmInfoField;
        
        private int[] interleaveSetField;
        
        private NvdimmInterleaveSetInfo[] iSetInfoField;
        
        private NvdimmGuid[] namespaceField;
        
        private NvdimmNamespaceInfo[] nsInfoField;
        
        private NvdimmNamespaceDetails[] nsDetailsField;
        
        public NvdimmSummary summary {
            get {
                return this.summaryField;
            }
            set {
                this.summaryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("dimms")]
        public int[] dimms {
            get {
                return this.dimmsField;
            }
            set {
                this.dimmsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("dimmInfo")]
        public NvdimmDimmInfo[] dimmInfo {
            get {
                return this.dimmInfoField;
            }
            set {
                this.dimmInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("interleaveSet")]
        public int[] interleaveSet {
            get {
                return this.interleaveSetField;
            }
            set {
                this.interleaveSetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("iSetInfo")]
        public NvdimmInterleaveSetInfo[] iSetInfo {
            get {
                return this.iSetInfoField;
            }
            set {
                this.iSetInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("namespace")]
        public NvdimmGuid[] @namespace {
            get {
                return this.namespaceField;
            }
            set {
                this.namespaceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("nsInfo")]
        public NvdimmNamespaceInfo[] nsInfo {
            get {
                return this.nsInfoField;
            }
            set {
                this.nsInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("nsDetails")]
        public NvdimmNamespaceDetails[] nsDetails {
            get {
                return this.nsDetailsField;
            }
            set {
                this.nsDetailsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class NvdimmSummary : DynamicData {
        
        private int numDimmsField;
        
        private string healthStatusField;
        
        private long totalCapacityField;
        
        private long persistentCapacityField;
        
        private long blockCapacityField;
        
        private long availableCapacityField;
        
        private int numInterleavesetsField;
        
        private int numNamespacesField;
        
        public int numDimms {
            get {
                return this.numDimmsField;
            }
            set {
                this.numDimmsField = value;
            }
        }
        
        public string healthStatus {
            get {
                return this.healthStatusField;
            }
            set {
                this.healthStatusField = value;
            }
        }
        
        public long totalCapacity {
            get {
                return this.totalCapacityField;
            }
            set {
                this.totalCapacityField = value;
            }
        }
        
        public long persistentCapacity {
            get {
                return this.persistentCapacityField;
            }
            set {
                this.persistentCapacityField = value;
            }
        }
        
        public long blockCapacity {
            get {
                return this.blockCapacityField;
            }
            set {
                this.blockCapacityField = value;
            }
        }
        
        public long availableCapacity {
            get {
                return this.availableCapacityField;
            }
            set {
                this.availableCapacityField = value;
            }
        }
        
        public int numInterleavesets {
            get {
                return this.numInterleavesetsField;
            }
            set {
                this.numInterleavesetsField = value;
            }
        }
        
        public int numNamespaces {
            get {
                return this.numNamespacesField;
            }
            set {
                this.numNamespacesField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class NvdimmDimmInfo : DynamicData {
        
        private int dimmHandleField;
        
        private NvdimmHealthInfo healthInfoField;
        
        private long totalCapacityField;
        
        private long persistentCapacityField;
        
        private long availablePersistentCapacityField;
        
        private long volatileCapacityField;
        
        private long availableVolatileCapacityField;
        
        private long blockCapacityField;
        
        private NvdimmRegionInfo[] regionInfoField;
        
        private string representationStringField;
        
        public int dimmHandle {
            get {
                return this.dimmHandleField;
            }
            set {
                this.dimmHandleField = value;
            }
        }
        
        public NvdimmHealthInfo healthInfo {
            get {
                return this.healthInfoField;
            }
            set {
                this.healthInfoField = value;
            }
        }
        
        public long totalCapacity {
            get {
                return this.totalCapacityField;
            }
            set {
                this.totalCapacityField = value;
            }
        }
        
        public long persistentCapacity {
            get {
                return this.persistentCapacityField;
            }
            set {
                this.persistentCapacityField = value;
            }
        }
        
        public long availablePersistentCapacity {
            get {
                return this.availablePersistentCapacityField;
            }
            set {
                this.availablePersistentCapacityField = value;
            }
        }
        
        public long volatileCapacity {
            get {
                return this.volatileCapacityField;
            }
            set {
                this.volatileCapacityField = value;
            }
        }
        
        public long availableVolatileCapacity {
            get {
                return this.availableVolatileCapacityField;
            }
            set {
                this.availableVolatileCapacityField = value;
            }
        }
        
        public long blockCapacity {
            get {
                return this.blockCapacityField;
            }
            set {
                this.blockCapacityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("regionInfo")]
        public NvdimmRegionInfo[] regionInfo {
            get {
                return this.regionInfoField;
            }
            set {
                this.regionInfoField = value;
            }
        }
        
        public string representationString {
            get {
                return this.representationStringField;
            }
            set {
                this.representationStringField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class NvdimmHealthInfo : DynamicData {
        
        private string healthStatusField;
        
        private string healthInformationField;
        
        private string[] stateFlagInfoField;
        
        private int dimmTemperatureField;
        
        private int dimmTemperatureThresholdField;
        
        private int spareBlocksPercentageField;
        
        private int spareBlockThresholdField;
        
        private int dimmLifespanPercentageField;
        
        private int esTemperatureField;
        
        private bool esTemperatureFieldSpecified;
        
        private int esTemperatureThresholdField;
        
        private bool esTemperatureThresholdFieldSpecified;
        
        private int esLifespanPercentageField;
        
        private bool esLifespanPercentageFieldSpecified;
        
        public string healthStatus {
            get {
                return this.healthStatusField;
            }
            set {
                this.healthStatusField = value;
            }
        }
        
        public string healthInformation {
            get {
                return this.healthInformationField;
            }
            set {
                this.healthInformationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("stateFlagInfo")]
        public string[] stateFlagInfo {
            get {
                return this.stateFlagInfoField;
            }
            set {
                this.stateFlagInfoField = value;
            }
        }
        
        public int dimmTemperature {
            get {
                return this.dimmTemperatureField;
            }
            set {
                this.dimmTemperatureField = value;
            }
        }
        
        public int dimmTemperatureThreshold {
            get {
                return this.dimmTemperatureThresholdField;
            }
            set {
                this.dimmTemperatureThresholdField = value;
            }
        }
        
        public int spareBlocksPercentage {
            get {
                return this.spareBlocksPercentageField;
            }
            set {
                this.spareBlocksPercentageField = value;
            }
        }
        
        public int spareBlockThreshold {
            get {
                return this.spareBlockThresholdField;
            }
            set {
                this.spareBlockThresholdField = value;
            }
        }
        
        public int dimmLifespanPercentage {
            get {
                return this.dimmLifespanPercentageField;
            }
            set {
                this.dimmLifespanPercentageField = value;
            }
        }
        
        public int esTemperature {
            get {
                return this.esTemperatureField;
            }
            set {
                this.esTemperatureField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool esTemperatureSpecified {
            get {
                return this.esTemperatureFieldSpecified;
            }
            set {
                this.esTemperatureFieldSpecified = value;
            }
        }
        
        public int esTemperatureThreshold {
            get {
                return this.esTemperatureThresholdField;
            }
            set {
                this.esTemperatureThresholdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool esTemperatureThresholdSpecified {
            get {
                return this.esTemperatureThresholdFieldSpecified;
            }
            set {
                this.esTemperatureThresholdFieldSpecified = value;
            }
        }
        
        public int esLifespanPercentage {
            get {
                return this.esLifespanPercentageField;
            }
            set {
                this.esLifespanPercentageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool esLifespanPercentageSpecified {
            get {
                return this.esLifespanPercentageFieldSpecified;
            }
            set {
                this.esLifespanPercentageFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class NvdimmRegionInfo : DynamicData {
        
        private int regionIdField;
        
        private int setIdField;
        
        private string rangeTypeField;
        
        private long startAddrField;
        
        private long sizeField;
        
        private long offsetField;
        
        public int regionId {
            get {
                return this.regionIdField;
            }
            set {
                this.regionIdField = value;
            }
        }
        
        public int setId {
            get {
                return this.setIdField;
            }
            set {
                this.setIdField = value;
            }
        }
        
        public string rangeType {
            get {
                return this.rangeTypeField;
            }
            set {
                this.rangeTypeField = value;
            }
        }
        
        public long startAddr {
            get {
                return this.startAddrField;
            }
            set {
                this.startAddrField = value;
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
        
        public long offset {
            get {
                return this.offsetField;
            }
            set {
                this.offsetField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class NvdimmInterleaveSetInfo : DynamicData {
        
        private int setIdField;
        
        private string rangeTypeField;
        
        private long baseAddressField;
        
        private long sizeField;
        
        private long availableSizeField;
        
        private int[] deviceListField;
        
        private string stateField;
        
        public int setId {
            get {
                return this.setIdField;
            }
            set {
                this.setIdField = value;
            }
        }
        
        public string rangeType {
            get {
                return this.rangeTypeField;
            }
            set {
                this.rangeTypeField = value;
            }
        }
        
        public long baseAddress {
            get {
                return this.baseAddressField;
            }
            set {
                this.baseAddressField = value;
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
        
        public long availableSize {
            get {
                return this.availableSizeField;
            }
            set {
                this.availableSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("deviceList")]
        public int[] deviceList {
            get {
                return this.deviceListField;
            }
            set {
                this.deviceListField = value;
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
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class NvdimmGuid : DynamicData {
        
        private string uuidField;
        
        public string uuid {
            get {
                return this.uuidField;
            }
            set {
                this.uuidField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class NvdimmNamespaceInfo : DynamicData {
        
        private string uuidField;
        
        private string friendlyNameField;
        
        private long blockSizeField;
        
        private long blockCountField;
        
        private string typeField;
        
        private string namespaceHealthStatusField;
        
        private int locationIDField;
        
        private string stateField;
        
        public string uuid {
            get {
                return this.uuidField;
            }
            set {
                this.uuidField = value;
            }
        }
        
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
        
        public string namespaceHealthStatus {
            get {
                return this.namespaceHealthStatusField;
            }
            set {
                this.namespaceHealthStatusField = value;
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
        
        public string state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class NvdimmNamespaceDetails : DynamicData {
        
        private string uuidField;
        
        private string friendlyNameField;
        
        private long sizeField;
        
        private string typeField;
        
        private string namespaceHealthStatusField;
        
        private int interleavesetIDField;
        
        private string stateField;
        
        public string uuid {
            get {
                return this.uuidField;
            }
            set {
                this.uuidField = value;
            }
        }
        
        public string friendlyName {
            get {
                return this.friendlyNameField;
            }
            set {
                this.friendlyNameField = value;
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
        
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        public string namespaceHealthStatus {
            get {
                return this.namespaceHealthStatusField;
            }
            set {
                this.namespaceHealthStatusField = value;
            }
        }
        
        public int interleavesetID {
            get {
                return this.interleavesetIDField;
            }
            set {
                this.interleavesetIDField = value;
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
    }
}

namespace VimApi {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.SerializableAttribute()]
    public class GuestRegKeySpec : DynamicData {
        
        private GuestRegKeyNameSpec keyNameField;
        
        private string classTypeField;
        
        private System.DateTime lastWrittenField;

        public GuestRegKeyNameSpec keyName {
            get {
                return this.keyNameField;
            }
            set {
                this.keyNameField = value;
            }
        }

        public string classType {
            get {
                return this.classTypeField;
            }
            set {
                this.classTypeField = value;
            }
        }

        public System.DateTime lastWritten {
            get {
                return this.lastWrittenField;
            }
            set {
                this.lastWrittenField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.SerializableAttribute()]
    public class GuestRegKeyRecordSpec : DynamicData {
        
        private GuestRegKeySpec keyField;
        
        private LocalizedMethodFault faultField;

        public GuestRegKeySpec key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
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
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.SerializableAttribute()]
    public class GuestProcessInfo : DynamicData {
        
        private string nameField;
        
        private long pidField;
        
        private string ownerField;
        
        private string cmdLineField;
        
        private System.DateTime startTimeField;
        
        private System.DateTime endTimeField;
        
        private bool endTimeFieldSpecified;
        
        private int exitCodeField;
        
        private bool exitCodeFieldSpecified;

        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        public long pid {
            get {
                return this.pidField;
            }
            set {
                this.pidField = value;
            }
        }

        public string owner {
            get {
                return this.ownerField;
            }
            set {
                this.ownerField = value;
            }
        }

        public string cmdLine {
            get {
                return this.cmdLineField;
            }
            set {
                this.cmdLineField = value;
            }
        }

        public System.DateTime startTime {
            get {
                return this.startTimeField;
            }
            set {
                this.startTimeField = value;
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

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool endTimeSpecified {
            get {
                return this.endTimeFieldSpecified;
            }
            set {
                this.endTimeFieldSpecified = value;
            }
        }

        public int exitCode {
            get {
                return this.exitCodeField;
            }
            set {
                this.exitCodeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool exitCodeSpecified {
            get {
                return this.exitCodeFieldSpecified;
            }
            set {
                this.exitCodeFieldSpecified = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.SerializableAttribute()]
    public class GuestMappedAliases : DynamicData {
        
        private string base64CertField;
        
        private string usernameField;
        
        private GuestAuthSubject[] subjectsField;

        public string base64Cert {
            get {
                return this.base64CertField;
            }
            set {
                this.base64CertField = value;
            }
        }

        public string username {
            get {
                return this.usernameField;
            }
            set {
                this.usernameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("subjects")]
        public GuestAuthSubject[] subjects {
            get {
                return this.subjectsField;
            }
            set {
                this.subjectsField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.SerializableAttribute()]
    public class GuestAuthSubject : DynamicData {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.SerializableAttribute()]
    public class GuestAuthNamedSubject : GuestAuthSubject {
        
        private string nameField;

        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.SerializableAttribute()]
    public class GuestAuthAnySubject : GuestAuthSubject {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.SerializableAttribute()]
    public class GuestAliases : DynamicData {
        
        private string base64CertField;
        
        private GuestAuthAliasInfo[] aliasesField;

        public string base64Cert {
            get {
                return this.base64CertField;
            }
            set {
                this.base64CertField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("aliases")]
        public GuestAuthAliasInfo[] aliases {
            get {
                return this.aliasesField;
            }
            set {
                this.aliasesField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.SerializableAttribute()]
    public class GuestAuthAliasInfo : DynamicData {
        
        private GuestAuthSubject subjectField;
        
        private string commentField;

        public GuestAuthSubject subject {
            get {
                return this.subjectField;
            }
            set {
                this.subjectField = value;
            }
        }

        public string comment {
            get {
                return this.commentField;
            }
            set {
                this.commentField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.SerializableAttribute()]
    public class CheckResult : DynamicData {
        
        private ManagedObjectReference vmField;
        
        private ManagedObjectReference hostField;
        
        private LocalizedMethodFault[] warningField;
        
        private LocalizedMethodFault[] errorField;

        public ManagedObjectReference vm {
            get {
                return this.vmField;
            }
            set {
                this.vmField = value;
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

        [System.Xml.Serialization.XmlElementAttribute("warning")]
        public LocalizedMethodFault[] warning {
            get {
                return this.warningField;
            }
            set {
                this.warningField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("error")]
        public LocalizedMethodFault[] error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.SerializableAttribute()]
    public class VirtualMachineMetadataManagerVmMetadataResult : DynamicData {
        
        private VirtualMachineMetadataManagerVmMetadata vmMetadataField;
        
        private LocalizedMethodFault errorField;

        public VirtualMachineMetadataManagerVmMetadata vmMetadata {
            get {
                return this.vmMetadataField;
            }
            set {
                this.vmMetadataField = value;
            }
        }

        public LocalizedMethodFault error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.SerializableAttribute()]
    public class VirtualMachineMetadataManagerVmMetadata : DynamicData {
        
        private string vmIdField;
        
        private string metadataField;

        public string vmId {
            get {
                return this.vmIdField;
            }
            set {
                this.vmIdField = value;
            }
        }

        public string metadata {
            get {
                return this.metadataField;
            }
            set {
                this.metadataField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.SerializableAttribute()]
    public class VirtualMachineMetadataManagerVmMetadataInput : DynamicData {
        
        private string operationField;
        
        private VirtualMachineMetadataManagerVmMetadata vmMetadataField;

        public string operation {
            get {
                return this.operationField;
            }
            set {
                this.operationField = value;
            }
        }

        public VirtualMachineMetadataManagerVmMetadata vmMetadata {
            get {
                return this.vmMetadataField;
            }
            set {
                this.vmMetadataField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.SerializableAttribute()]
    public class VirtualMachineConfigOptionDescriptor : DynamicData {
        
        private string keyField;
        
        private string descriptionField;
        
        private ManagedObjectReference[] hostField;
        
        private bool createSupportedField;
        
        private bool createSupportedFieldSpecified;
        
        private bool defaultConfigOptionField;
        
        private bool defaultConfigOptionFieldSpecified;
        
        private bool runSupportedField;
        
        private bool runSupportedFieldSpecified;
        
        private bool upgradeSupportedField;
        
        private bool upgradeSupportedFieldSpecified;

        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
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

        [System.Xml.Serialization.XmlElementAttribute("host")]
        public ManagedObjectReference[] host {
            get {
                return this.hostField;
            }
            set {
                this.hostField = value;
            }
        }

        public bool createSupported {
            get {
                return this.createSupportedField;
            }
            set {
                this.createSupportedField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool createSupportedSpecified {
            get {
                return this.createSupportedFieldSpecified;
            }
            set {
                this.createSupportedFieldSpecified = value;
            }
        }

        public bool defaultConfigOption {
            get {
                return this.defaultConfigOptionField;
            }
            set {
                this.defaultConfigOptionField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool defaultConfigOptionSpecified {
            get {
                return this.defaultConfigOptionFieldSpecified;
            }
            set {
                this.defaultConfigOptionFieldSpecified = value;
            }
        }

        public bool runSupported {
            get {
                return this.runSupportedField;
            }
            set {
                this.runSupportedField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool runSupportedSpecified {
            get {
                return this.runSupportedFieldSpecified;
            }
            set {
                this.runSupportedFieldSpecified = value;
            }
        }

        public bool upgradeSupported {
            get {
                return this.upgradeSupportedField;
            }
            set {
                this.upgradeSupportedField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool upgradeSupportedSpecified {
            get {
                return this.upgradeSupportedFieldSpecified;
            }
            set {
                this.upgradeSupportedFieldSpecified = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.SerializableAttribute()]
    public class IpPoolAssociation : DynamicData {
        
        private ManagedObjectReference networkField;
        
        private string networkNameField;

        public ManagedObjectReference network {
            get {
                return this.networkField;
            }
            set {
                this.networkField = value;
            }
        }

        public string networkName {
            get {
                return this.networkNameField;
            }
            set {
                this.networkNameField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.SerializableAttribute()]
    public class IpPoolIpPoolConfigInfo : DynamicData {
        
        private string subnetAddressField;
        
        private string netmaskField;
        
        private string gatewayField;
        
        private string rangeField;
        
        private string[] dnsField;
        
        private bool dhcpServerAvailableField;
        
        private bool dhcpServerAvailableFieldSpecified;
        
        private bool ipPoolEnabledField;
        
        private bool ipPoolEnabledFieldSpecified;

        public string subnetAddress {
            get {
                return this.subnetAddressField;
            }
            set {
                this.subnetAddressField = value;
            }
        }

        public string netmask {
            get {
                return this.netmaskField;
            }
            set {
                this.netmaskField = value;
            }
        }

        public string gateway {
            get {
                return this.gatewayField;
            }
            set {
                this.gatewayField = value;
            }
        }

        public string range {
            get {
                return this.rangeField;
            }
            set {
                this.rangeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("dns")]
        public string[] dns {
            get {
                return this.dnsField;
            }
            set {
                this.dnsField = value;
            }
        }

        public bool dhcpServerAvailable {
            get {
                return this.dhcpServerAvailableField;
            }
            set {
                this.dhcpServerAvailableField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dhcpServerAvailableSpecified {
            get {
                return this.dhcpServerAvailableFieldSpecified;
            }
            set {
                this.dhcpServerAvailableFieldSpecified = value;
            }
        }

        public bool ipPoolEnabled {
            get {
                return this.ipPoolEnabledField;
            }
            set {
                this.ipPoolEnabledField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ipPoolEnabledSpecified {
            get {
                return this.ipPoolEnabledFieldSpecified;
            }
            set {
                this.ipPoolEnabledFieldSpecified = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.SerializableAttribute()]
    public class IpPool : DynamicData {
        
        private int idField;
        
        private bool idFieldSpecified;
        
        private string nameField;
        
        private IpPoolIpPoolConfigInfo ipv4ConfigField;
        
        private IpPoolIpPoolConfigInfo ipv6ConfigField;
        
        private string dnsDomainField;
        
        private string dnsSearchPathField;
        
        private string hostPrefixField;
        
        private string httpProxyField;
        
        private IpPoolAssociation[] networkAssociationField;
        
        private int availableIpv4AddressesField;
        
        private bool availableIpv4AddressesFieldSpecified;
        
        private int availableIpv6AddressesField;
        
        private bool availableIpv6AddressesFieldSpecified;
        
        private int allocatedIpv4AddressesField;
        
        private bool allocatedIpv4AddressesFieldSpecified;
        
        private int allocatedIpv6AddressesField;
        
        private bool allocatedIpv6AddressesFieldSpecified;

        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool idSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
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

        public IpPoolIpPoolConfigInfo ipv4Config {
            get {
                return this.ipv4ConfigField;
            }
            set {
                this.ipv4ConfigField = value;
            }
        }

        public IpPoolIpPoolConfigInfo ipv6Config {
            get {
                return this.ipv6ConfigField;
            }
            set {
                this.ipv6ConfigField = value;
            }
        }

        public string dnsDomain {
            get {
                return this.dnsDomainField;
            }
            set {
                this.dnsDomainField = value;
            }
        }

        public string dnsSearchPath {
            get {
                return this.dnsSearchPathField;
            }
            set {
                this.dnsSearchPathField = value;
            }
        }

        public string hostPrefix {
            get {
                return this.hostPrefixField;
            }
            set {
                this.hostPrefixField = value;
            }
        }

        public string httpProxy {
            get {
                return this.httpProxyField;
            }
            set {
                this.httpProxyField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("networkAssociation")]
        public IpPoolAssociation[] networkAssociation {
            get {
                return this.networkAssociationField;
            }
            set {
                this.networkAssociationField = value;
            }
        }

        public int availableIpv4Addresses {
            get {
                return this.availableIpv4AddressesField;
            }
            set {
                this.availableIpv4AddressesField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool availableIpv4AddressesSpecified {
            get {
                return this.availableIpv4AddressesFieldSpecified;
            }
            set {
                this.availableIpv4AddressesFieldSpecified = value;
            }
        }

        public int availableIpv6Addresses {
            get {
                return this.availableIpv6AddressesField;
            }
            set {
                this.availableIpv6AddressesField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool availableIpv6AddressesSpecified {
            get {
                return this.availableIpv6AddressesFieldSpecified;
            }
            set {
                this.availableIpv6AddressesFieldSpecified = value;
            }
        }

        public int allocatedIpv4Addresses {
            get {
                return this.allocatedIpv4AddressesField;
            }
            set {
                this.allocatedIpv4AddressesField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool allocatedIpv4AddressesSpecified {
            get {
                return this.allocatedIpv4AddressesFieldSpecified;
            }
            set {
                this.allocatedIpv4AddressesFieldSpecified = value;
            }
        }

        public int allocatedIpv6Addresses {
            get {
                return this.allocatedIpv6AddressesField;
            }
            set {
                this.allocatedIpv6AddressesField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool allocatedIpv6AddressesSpecified {
            get {
                return this.allocatedIpv6AddressesFieldSpecified;
            }
            set {
                this.allocatedIpv6AddressesFieldSpecified = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.SerializableAttribute()]
    public class ApplyHostProfileConfigurationResult : DynamicData {
        
        private System.DateTime startTimeField;
        
        private System.DateTime completeTimeField;
        
        private ManagedObjectReference hostField;
        
        private string statusField;
        
        private LocalizedMethodFault[] errorsField;

        public System.DateTime startTime {
            get {
                return this.startTimeField;
            }
            set {
                this.startTimeField = value;
            }
        }

        public System.DateTime completeTime {
            get {
                return this.completeTimeField;
            }
            set {
                this.completeTimeField = value;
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

        public string status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("errors")]
        public LocalizedMethodFault[] errors {
            get {
                return this.errorsField;
            }
            set {
                this.errorsField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.SerializableAttribute()]
    public class ProfileExecuteResult : DynamicData {
        
        private string statusField;
        
        private HostConfigSpec configSpecField;
        
        private string[] inapplicablePathField;
        
        private ProfileDeferredPolicyOptionParameter[] requireInputField;
        
        private ProfileExecuteError[] errorField;

        public string status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }

        public HostConfigSpec configSpec {
            get {
                return this.configSpecField;
            }
            set {
                this.configSpecField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("inapplicablePath")]
        public string[] inapplicablePath {
            get {
                return this.inapplicablePathField;
            }
            set {
                this.inapplicablePathField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("requireInput")]
        public ProfileDeferredPolicyOptionParameter[] requireInput {
            get {
                return this.requireInputField;
            }
            set {
                this.requireInputField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("error")]
        public ProfileExecuteError[] error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.SerializableAttribute()]
    public class ProfileExecuteError : DynamicData {
        
        private ProfilePropertyPath pathField;
        
        private LocalizableMessage messageField;

        public ProfilePropertyPath path {
            get {
                return this.pathField;
            }
            set {
                this.pathField = value;
            }
        }

        public LocalizableMessage message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.SerializableAttribute()]
    public class ApplyHostProfileConfigurationSpec : ProfileExecuteResult {
        
        private ManagedObjectReference hostField;
        
        private string[] taskListRequirementField;
        
        private LocalizableMessage[] taskDescriptionField;
        
        private bool rebootStatelessField;
        
        private bool rebootStatelessFieldSpecified;
        
        private bool rebootHostField;
        
        private bool rebootHostFieldSpecified;
        
        private LocalizedMethodFault faultDataField;

        public ManagedObjectReference host {
            get {
                return this.hostField;
            }
            set {
                this.hostField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("taskListRequirement")]
        public string[] taskListRequirement {
            get {
                return this.taskListRequirementField;
            }
            set {
                this.taskListRequirementField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("taskDescription")]
        public LocalizableMessage[] taskDescription {
            get {
                return this.taskDescriptionField;
            }
            set {
                this.taskDescriptionField = value;
            }
        }

        public bool rebootStateless {
            get {
                return this.rebootStatelessField;
            }
            set {
                this.rebootStatelessField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rebootStatelessSpecified {
            get {
                return this.rebootStatelessFieldSpecified;
            }
            set {
                this.rebootStatelessFieldSpecified = value;
            }
        }

        public bool rebootHost {
            get {
                return this.rebootHostField;
            }
            set {
                this.rebootHostField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rebootHostSpecified {
            get {
                return this.rebootHostFieldSpecified;
            }
            set {
                this.rebootHostFieldSpecified = value;
            }
        }

        public LocalizedMethodFault faultData {
            get {
                return this.faultDataField;
            }
            set {
                this.faultDataField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.SerializableAttribute()]
    public class AnswerFile : DynamicData {
        
        private ProfileDeferredPolicyOptionParameter[] userInputField;
        
        private System.DateTime createdTimeField;
        
        private System.DateTime modifiedTimeField;

        [System.Xml.Serialization.XmlElementAttribute("userInput")]
        public ProfileDeferredPolicyOptionParameter[] userInput {
            get {
                return this.userInputField;
            }
            set {
                this.userInputField = value;
            }
        }

        public System.DateTime createdTime {
            get {
                return this.createdTimeField;
            }
            set {
                this.createdTimeField = value;
            }
        }

        public System.DateTime modifiedTime {
            get {
                return this.modifiedTimeField;
            }
            set {
                this.modifiedTimeField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.SerializableAttribute()]
    public class HostProfilesEntityCustomizations : DynamicData {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.SerializableAttribute()]
    public class StructuredCustomizations : HostProfilesEntityCustomizations {
        
        private ManagedObjectReference entityField;
        
        private AnswerFile customizationsField;

        public ManagedObjectReference entity {
            get {
                return this.entityField;
            }
            set {
                this.entityField = value;
            }
        }

        public AnswerFile customizations {
            get {
                return this.customizationsField;
            }
            set {
                this.customizationsField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.SerializableAttribute()]
    public class AnswerFileStatusError : DynamicData {
        
        private ProfilePropertyPath userInputPathField;
        
        private LocalizableMessage errMsgField;

        public ProfilePropertyPath userInputPath {
            get {
                return this.userInputPathField;
            }
            set {
                this.userInputPathField = value;
            }
        }

        public LocalizableMessage errMsg {
            get {
                return this.errMsgField;
            }
            set {
                this.errMsgField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.SerializableAttribute()]
    public class AnswerFileStatusResult : DynamicData {
        
        private System.DateTime checkedTimeField;
        
        private ManagedObjectReference hostField;
        
        private string statusField;
        
        private AnswerFileStatusError[] errorField;

        public System.DateTime checkedTime {
            get {
                return this.checkedTimeField;
            }
            set {
                this.checkedTimeField = value;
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

        public string status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("error")]
        public AnswerFileStatusError[] error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.SerializableAttribute()]
    public class ProfileProfileStructure : DynamicData {
        
        private string profileTypeNameField;
        
        private ProfileProfileStructureProperty[] childField;

        public string profileTypeName {
            get {
                return this.profileTypeNameField;
            }
            set {
                this.profileTypeNameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("child")]
        public ProfileProfileStructureProperty[] child {
            get {
                return this.childField;
            }
            set {
                this.childField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.SerializableAttribute()]
    public class ProfileProfileStructureProperty : DynamicData {
        
        private string propertyNameField;
        
        private bool arrayField;
        
        private ProfileProfileStructure elementField;

        public string propertyName {
            get {
                return this.propertyNameField;
            }
            set {
                this.propertyNameField = value;
            }
        }

        public bool array {
            get {
                return this.arrayField;
            }
            set {
                this.arrayField = value;
            }
        }

        public ProfileProfileStructure element {
            get {
                return this.elementField;
            }
            set {
                this.elementField = value;
            }
        }
    }
}

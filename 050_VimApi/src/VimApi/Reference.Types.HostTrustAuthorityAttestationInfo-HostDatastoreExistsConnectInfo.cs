namespace VimApi {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HostTrustAuthorityAttestationInfo : DynamicData {
        
        private string attestationStatusField;
        
        private string serviceIdField;
        
        private System.DateTime attestedAtField;

        private bool attestedAtFieldSpecified;
        
        private System.DateTime attestedUntilField;

        private bool attestedUntilFieldSpecified;
        
        private LocalizableMessage[] messagesField;
        
        public string attestationStatus {
            get {
                return this.attestationStatusField;
            }
            set {
                this.attestationStatusField = value;
            }
        }
        
        public string serviceId {
            get {
                return this.serviceIdField;
            }
            set {
                this.serviceIdField = value;
            }
        }
        
        public System.DateTime attestedAt {
            get {
                return this.attestedAtField;
            }
            set {
                this.attestedAtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool attestedAtSpecified {
            get {
                return this.attestedAtFieldSpecified;
            }
            set {
                this.attestedAtFieldSpecified = value;
            }
        }
        
        public System.DateTime attestedUntil {
            get {
                return this.attestedUntilField;
            }
            set {
                this.attestedUntilField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool attestedUntilSpecified {
            get {
                return this.attestedUntilFieldSpecified;
            }
            set {
                this.attestedUntilFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("messages")]
        public LocalizableMessage[] messages {
            get {
                return this.messagesField;
            }
            set {
                this.messagesField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HostConnectInfo : DynamicData {
        
        private string serverIpField;
        
        private bool inDasClusterField;
        
        private bool inDasClusterFieldSpecified;
        
        private HostListSummary hostField;
        
        private VirtualMachineSummary[] vmField;
        
        private bool vimAccountNameRequiredField;
        
        private bool vimAccountNameRequiredFieldSpecified;
        
        private bool clusterSupportedField;
        
        private bool clusterSupportedFieldSpecified;
        
        private HostConnectInfoNetworkInfo[] networkField;
        
        private HostDatastoreConnectInfo[] datastoreField;
        
        private HostLicenseConnectInfo licenseField;
        
        private HostCapability capabilityField;
        
        public string serverIp {
            get {
                return this.serverIpField;
            }
            set {
                this.serverIpField = value;
            }
        }
        
        public bool inDasCluster {
            get {
                return this.inDasClusterField;
            }
            set {
                this.inDasClusterField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool inDasClusterSpecified {
            get {
                return this.inDasClusterFieldSpecified;
            }
            set {
                this.inDasClusterFieldSpecified = value;
            }
        }
        
        public HostListSummary host {
            get {
                return this.hostField;
            }
            set {
                this.hostField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("vm")]
        public VirtualMachineSummary[] vm {
            get {
                return this.vmField;
            }
            set {
                this.vmField = value;
            }
        }
        
        public bool vimAccountNameRequired {
            get {
                return this.vimAccountNameRequiredField;
            }
            set {
                this.vimAccountNameRequiredField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vimAccountNameRequiredSpecified {
            get {
                return this.vimAccountNameRequiredFieldSpecified;
            }
            set {
                this.vimAccountNameRequiredFieldSpecified = value;
            }
        }
        
        public bool clusterSupported {
            get {
                return this.clusterSupportedField;
            }
            set {
                this.clusterSupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool clusterSupportedSpecified {
            get {
                return this.clusterSupportedFieldSpecified;
            }
            set {
                this.clusterSupportedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("network")]
        public HostConnectInfoNetworkInfo[] network {
            get {
                return this.networkField;
            }
            set {
                this.networkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("datastore")]
        public HostDatastoreConnectInfo[] datastore {
            get {
                return this.datastoreField;
            }
            set {
                this.datastoreField = value;
            }
        }
        
        public HostLicenseConnectInfo license {
            get {
                return this.licenseField;
            }
            set {
                this.licenseField = value;
            }
        }
        
        public HostCapability capability {
            get {
                return this.capabilityField;
            }
            set {
                this.capabilityField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HostConnectInfoNetworkInfo : DynamicData {
        
        private NetworkSummary summaryField;
        
        public NetworkSummary summary {
            get {
                return this.summaryField;
            }
            set {
                this.summaryField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HostNewNetworkConnectInfo : HostConnectInfoNetworkInfo {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HostDatastoreConnectInfo : DynamicData {
        
        private DatastoreSummary summaryField;
        
        public DatastoreSummary summary {
            get {
                return this.summaryField;
            }
            set {
                this.summaryField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HostDatastoreNameConflictConnectInfo : HostDatastoreConnectInfo {
        
        private string newDatastoreNameField;
        
        public string newDatastoreName {
            get {
                return this.newDatastoreNameField;
            }
            set {
                this.newDatastoreNameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HostDatastoreExistsConnectInfo : HostDatastoreConnectInfo {
        
        private string newDatastoreNameField;
        
        public string newDatastoreName {
            get {
                return this.newDatastoreNameField;
            }
            set {
                this.newDatastoreNameField = value;
            }
        }
    }
}

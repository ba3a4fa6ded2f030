namespace VimApi {
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCode("wsdl", "4.6.1590.0")]
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(Namespace="urn:vim25")]
    public class HostConfigSpec : DynamicData {
        private HostNasVolumeConfig[] nasDatastoreField;
        
        private HostNetworkConfig networkField;
        
        private HostVirtualNicManagerNicTypeSelection[] nicTypeSelectionField;
        
        private HostServiceConfig[] serviceField;
        
        private HostFirewallConfig firewallField;
        
        private OptionValue[] optionField;
        
        private string datastorePrincipalField;
        
        private string datastorePrincipalPasswdField;
        
        private HostDateTimeConfig datetimeField;
        
        private HostStorageDeviceInfo storageDeviceField;
        
        private HostLicenseSpec licenseField;
        
        private HostSecuritySpec securityField;
        
        private HostAccountSpec[] userAccountField;
        
        private HostAccountSpec[] usergroupAccountField;
        
        private HostMemorySpec memoryField;
        
        private HostActiveDirectory[] activeDirectoryField;
        
        private KeyAnyValue[] genericConfigField;
        
        private HostGraphicsConfig graphicsConfigField;
        
        private HostAssignableHardwareConfig assignableHardwareConfigField;
        
        [XmlElement("nasDatastore")]
        public HostNasVolumeConfig[] nasDatastore {
            get {
                return this.nasDatastoreField;
            }
            set {
                this.nasDatastoreField = value;
            }
        }
        
        public HostNetworkConfig network {
            get {
                return this.networkField;
            }
            set {
                this.networkField = value;
            }
        }
        
        [XmlElement("nicTypeSelection")]
        public HostVirtualNicManagerNicTypeSelection[] nicTypeSelection {
            get {
                return this.nicTypeSelectionField;
            }
            set {
                this.nicTypeSelectionField = value;
            }
        }
        
        [XmlElement("service")]
        public HostServiceConfig[] service {
            get {
                return this.serviceField;
            }
            set {
                this.serviceField = value;
            }
        }
        
        public HostFirewallConfig firewall {
            get {
                return this.firewallField;
            }
            set {
                this.firewallField = value;
            }
        }
        
        [XmlElement("option")]
        public OptionValue[] option {
            get {
                return this.optionField;
            }
            set {
                this.optionField = value;
            }
        }
        
        public string datastorePrincipal {
            get {
                return this.datastorePrincipalField;
            }
            set {
                this.datastorePrincipalField = value;
            }
        }
        
        public string datastorePrincipalPasswd {
            get {
                return this.datastorePrincipalPasswdField;
            }
            set {
                this.datastorePrincipalPasswdField = value;
            }
        }
        
        public HostDateTimeConfig datetime {
            get {
                return this.datetimeField;
            }
            set {
                this.datetimeField = value;
            }
        }
        
        public HostStorageDeviceInfo storageDevice {
            get {
                return this.storageDeviceField;
            }
            set {
                this.storageDeviceField = value;
            }
        }
        
        public HostLicenseSpec license {
            get {
                return this.licenseField;
            }
            set {
                this.licenseField = value;
            }
        }
        
        public HostSecuritySpec security {
            get {
                return this.securityField;
            }
            set {
                this.securityField = value;
            }
        }
        
        [XmlElement("userAccount")]
        public HostAccountSpec[] userAccount {
            get {
                return this.userAccountField;
            }
            set {
                this.userAccountField = value;
            }
        }
        
        [XmlElement("usergroupAccount")]
        public HostAccountSpec[] usergroupAccount {
            get {
                return this.usergroupAccountField;
            }
            set {
                this.usergroupAccountField = value;
            }
        }
        
        public HostMemorySpec memory {
            get {
                return this.memoryField;
            }
            set {
                this.memoryField = value;
            }
        }
        
        [XmlElement("activeDirectory")]
        public HostActiveDirectory[] activeDirectory {
            get {
                return this.activeDirectoryField;
            }
            set {
                this.activeDirectoryField = value;
            }
        }
        
        [XmlElement("genericConfig")]
        public KeyAnyValue[] genericConfig {
            get {
                return this.genericConfigField;
            }
            set {
                this.genericConfigField = value;
            }
        }
        
        public HostGraphicsConfig graphicsConfig {
            get {
                return this.graphicsConfigField;
            }
            set {
                this.graphicsConfigField = value;
            }
        }
        
        public HostAssignableHardwareConfig assignableHardwareConfig {
            get {
                return this.assignableHardwareConfigField;
            }
            set {
                this.assignableHardwareConfigField = value;
            }
        }
    }
}

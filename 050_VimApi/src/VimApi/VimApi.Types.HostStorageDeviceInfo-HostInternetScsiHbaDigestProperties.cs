namespace VimApi {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostStorageDeviceInfo : DynamicData {
        
        private HostHostBusAdapter[] hostBusAdapterField;
        
        private ScsiLun[] scsiLunField;
        
        private HostScsiTopology scsiTopologyField;
        
        private HostNvmeTopology nvmeTopologyField;
        
        private HostMultipathInfo multipathInfoField;
        
        private HostPlugStoreTopology plugStoreTopologyField;
        
        private bool softwareInternetScsiEnabledField;

        [System.Xml.Serialization.XmlElementAttribute("hostBusAdapter")]
        public HostHostBusAdapter[] hostBusAdapter {
            get {
                return this.hostBusAdapterField;
            }
            set {
                this.hostBusAdapterField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("scsiLun")]
        public ScsiLun[] scsiLun {
            get {
                return this.scsiLunField;
            }
            set {
                this.scsiLunField = value;
            }
        }
        
        public HostScsiTopology scsiTopology {
            get {
                return this.scsiTopologyField;
            }
            set {
                this.scsiTopologyField = value;
            }
        }
        
        public HostNvmeTopology nvmeTopology {
            get {
                return this.nvmeTopologyField;
            }
            set {
                this.nvmeTopologyField = value;
            }
        }
        
        public HostMultipathInfo multipathInfo {
            get {
                return this.multipathInfoField;
            }
            set {
                this.multipathInfoField = value;
            }
        }
        
        public HostPlugStoreTopology plugStoreTopology {
            get {
                return this.plugStoreTopologyField;
            }
            set {
                this.plugStoreTopologyField = value;
            }
        }
        
        public bool softwareInternetScsiEnabled {
            get {
                return this.softwareInternetScsiEnabledField;
            }
            set {
                this.softwareInternetScsiEnabledField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostTcpHba : HostHostBusAdapter {
        
        private string associatedPnicField;

        public string associatedPnic {
            get {
                return this.associatedPnicField;
            }
            set {
                this.associatedPnicField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostRdmaHba : HostHostBusAdapter {
        
        private string associatedRdmaDeviceField;

        public string associatedRdmaDevice {
            get {
                return this.associatedRdmaDeviceField;
            }
            set {
                this.associatedRdmaDeviceField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostPcieHba : HostHostBusAdapter {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostInternetScsiHbaDigestProperties : DynamicData {
        
        private string headerDigestTypeField;
        
        private bool headerDigestInheritedField;
        
        private bool headerDigestInheritedFieldSpecified;
        
        private string dataDigestTypeField;
        
        private bool dataDigestInheritedField;
        
        private bool dataDigestInheritedFieldSpecified;

        public string headerDigestType {
            get {
                return this.headerDigestTypeField;
            }
            set {
                this.headerDigestTypeField = value;
            }
        }
        
        public bool headerDigestInherited {
            get {
                return this.headerDigestInheritedField;
            }
            set {
                this.headerDigestInheritedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool headerDigestInheritedSpecified {
            get {
                return this.headerDigestInheritedFieldSpecified;
            }
            set {
                this.headerDigestInheritedFieldSpecified = value;
            }
        }
        
        public string dataDigestType {
            get {
                return this.dataDigestTypeField;
            }
            set {
                this.dataDigestTypeField = value;
            }
        }
        
        public bool dataDigestInherited {
            get {
                return this.dataDigestInheritedField;
            }
            set {
                this.dataDigestInheritedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dataDigestInheritedSpecified {
            get {
                return this.dataDigestInheritedFieldSpecified;
            }
            set {
                this.dataDigestInheritedFieldSpecified = value;
            }
        }
    }
}

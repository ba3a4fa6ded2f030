namespace VimApi {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostOpaqueSwitch : DynamicData {
        
        private string keyField;
        
        private string nameField;
        
        private string[] pnicField;
        
        private HostOpaqueSwitchPhysicalNicZone[] pnicZoneField;
        
        private string statusField;
        
        private HostVirtualNic[] vtepField;
        
        private OptionValue[] extraConfigField;
        
        private HostFeatureCapability[] featureCapabilityField;
        
        /// <remarks/>
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        /// <remarks/>
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("pnic")]
        public string[] pnic {
            get {
                return this.pnicField;
            }
            set {
                this.pnicField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("pnicZone")]
        public HostOpaqueSwitchPhysicalNicZone[] pnicZone {
            get {
                return this.pnicZoneField;
            }
            set {
                this.pnicZoneField = value;
            }
        }
        
        /// <remarks/>
        public string status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("vtep")]
        public HostVirtualNic[] vtep {
            get {
                return this.vtepField;
            }
            set {
                this.vtepField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("extraConfig")]
        public OptionValue[] extraConfig {
            get {
                return this.extraConfigField;
            }
            set {
                this.extraConfigField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("featureCapability")]
        public HostFeatureCapability[] featureCapability {
            get {
                return this.featureCapabilityField;
            }
            set {
                this.featureCapabilityField = value;
            }
        }
    }
}

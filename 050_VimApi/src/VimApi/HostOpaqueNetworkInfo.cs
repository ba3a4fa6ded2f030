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
    public partial class HostOpaqueNetworkInfo : DynamicData {
        
        private string opaqueNetworkIdField;
        
        private string opaqueNetworkNameField;
        
        private string opaqueNetworkTypeField;
        
        private string[] pnicZoneField;
        
        private OpaqueNetworkCapability capabilityField;
        
        private OptionValue[] extraConfigField;
        
        /// <remarks/>
        public string opaqueNetworkId {
            get {
                return this.opaqueNetworkIdField;
            }
            set {
                this.opaqueNetworkIdField = value;
            }
        }
        
        /// <remarks/>
        public string opaqueNetworkName {
            get {
                return this.opaqueNetworkNameField;
            }
            set {
                this.opaqueNetworkNameField = value;
            }
        }
        
        /// <remarks/>
        public string opaqueNetworkType {
            get {
                return this.opaqueNetworkTypeField;
            }
            set {
                this.opaqueNetworkTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("pnicZone")]
        public string[] pnicZone {
            get {
                return this.pnicZoneField;
            }
            set {
                this.pnicZoneField = value;
            }
        }
        
        /// <remarks/>
        public OpaqueNetworkCapability capability {
            get {
                return this.capabilityField;
            }
            set {
                this.capabilityField = value;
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
    }
}

using System.Xml.Serialization;

namespace VimApi {
    using System.Diagnostics;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class PhysicalNicHintInfo : DynamicData {
        
        private string deviceField;
        
        private PhysicalNicIpHint[] subnetField;
        
        private PhysicalNicNameHint[] networkField;
        
        private PhysicalNicCdpInfo connectedSwitchPortField;
        
        private LinkLayerDiscoveryProtocolInfo lldpInfoField;
        
        /// <remarks/>
        public string device {
            get {
                return this.deviceField;
            }
            set {
                this.deviceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("subnet")]
        public PhysicalNicIpHint[] subnet {
            get {
                return this.subnetField;
            }
            set {
                this.subnetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("network")]
        public PhysicalNicNameHint[] network {
            get {
                return this.networkField;
            }
            set {
                this.networkField = value;
            }
        }
        
        /// <remarks/>
        public PhysicalNicCdpInfo connectedSwitchPort {
            get {
                return this.connectedSwitchPortField;
            }
            set {
                this.connectedSwitchPortField = value;
            }
        }
        
        /// <remarks/>
        public LinkLayerDiscoveryProtocolInfo lldpInfo {
            get {
                return this.lldpInfoField;
            }
            set {
                this.lldpInfoField = value;
            }
        }
    }
}

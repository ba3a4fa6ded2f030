namespace VimApi {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCode("wsdl", "4.6.1590.0")]
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(Namespace="urn:vim25")]
    public class HostVirtualSwitchBondBridge : HostVirtualSwitchBridge {
        private string[] nicDeviceField;
        
        private HostVirtualSwitchBeaconConfig beaconField;
        
        private LinkDiscoveryProtocolConfig linkDiscoveryProtocolConfigField;
        
        [XmlElement("nicDevice")]
        public string[] nicDevice {
            get {
                return this.nicDeviceField;
            }
            set {
                this.nicDeviceField = value;
            }
        }
        
        public HostVirtualSwitchBeaconConfig beacon {
            get {
                return this.beaconField;
            }
            set {
                this.beaconField = value;
            }
        }
        
        public LinkDiscoveryProtocolConfig linkDiscoveryProtocolConfig {
            get {
                return this.linkDiscoveryProtocolConfigField;
            }
            set {
                this.linkDiscoveryProtocolConfigField = value;
            }
        }
    }
}

namespace VimApi {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostNatServiceSpec : DynamicData {
        
        private string virtualSwitchField;
        
        private bool activeFtpField;
        
        private bool allowAnyOuiField;
        
        private bool configPortField;
        
        private string ipGatewayAddressField;
        
        private int udpTimeoutField;
        
        private HostNatServicePortForwardSpec[] portForwardField;
        
        private HostNatServiceNameServiceSpec nameServiceField;
        
        /// <remarks/>
        public string virtualSwitch {
            get {
                return this.virtualSwitchField;
            }
            set {
                this.virtualSwitchField = value;
            }
        }
        
        /// <remarks/>
        public bool activeFtp {
            get {
                return this.activeFtpField;
            }
            set {
                this.activeFtpField = value;
            }
        }
        
        /// <remarks/>
        public bool allowAnyOui {
            get {
                return this.allowAnyOuiField;
            }
            set {
                this.allowAnyOuiField = value;
            }
        }
        
        /// <remarks/>
        public bool configPort {
            get {
                return this.configPortField;
            }
            set {
                this.configPortField = value;
            }
        }
        
        /// <remarks/>
        public string ipGatewayAddress {
            get {
                return this.ipGatewayAddressField;
            }
            set {
                this.ipGatewayAddressField = value;
            }
        }
        
        /// <remarks/>
        public int udpTimeout {
            get {
                return this.udpTimeoutField;
            }
            set {
                this.udpTimeoutField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("portForward")]
        public HostNatServicePortForwardSpec[] portForward {
            get {
                return this.portForwardField;
            }
            set {
                this.portForwardField = value;
            }
        }
        
        /// <remarks/>
        public HostNatServiceNameServiceSpec nameService {
            get {
                return this.nameServiceField;
            }
            set {
                this.nameServiceField = value;
            }
        }
    }
}

namespace VimApi {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCode("wsdl", "4.6.1590.0")]
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(Namespace="urn:vim25")]
    public class VirtualSwitchProfile : ApplyProfile {
        private string keyField;
        
        private string nameField;
        
        private LinkProfile linkField;
        
        private NumPortsProfile numPortsField;
        
        private NetworkPolicyProfile networkPolicyField;
        
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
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
        
        public LinkProfile link {
            get {
                return this.linkField;
            }
            set {
                this.linkField = value;
            }
        }
        
        public NumPortsProfile numPorts {
            get {
                return this.numPortsField;
            }
            set {
                this.numPortsField = value;
            }
        }
        
        public NetworkPolicyProfile networkPolicy {
            get {
                return this.networkPolicyField;
            }
            set {
                this.networkPolicyField = value;
            }
        }
    }
}

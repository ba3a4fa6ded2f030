namespace VimApi {
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCode("wsdl", "4.6.1590.0")]
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(Namespace="urn:vim25")]
    public class PortGroupProfile : ApplyProfile {
        private string keyField;
        
        private string nameField;
        
        private VlanProfile vlanField;
        
        private VirtualSwitchSelectionProfile vswitchField;
        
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
        
        public VlanProfile vlan {
            get {
                return this.vlanField;
            }
            set {
                this.vlanField = value;
            }
        }
        
        public VirtualSwitchSelectionProfile vswitch {
            get {
                return this.vswitchField;
            }
            set {
                this.vswitchField = value;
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

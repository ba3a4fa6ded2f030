namespace VimApi {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostNatServicePortForwardSpec : DynamicData {
        
        private string typeField;
        
        private string nameField;
        
        private int hostPortField;
        
        private int guestPortField;
        
        private string guestIpAddressField;
        
        /// <remarks/>
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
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
        public int hostPort {
            get {
                return this.hostPortField;
            }
            set {
                this.hostPortField = value;
            }
        }
        
        /// <remarks/>
        public int guestPort {
            get {
                return this.guestPortField;
            }
            set {
                this.guestPortField = value;
            }
        }
        
        /// <remarks/>
        public string guestIpAddress {
            get {
                return this.guestIpAddressField;
            }
            set {
                this.guestIpAddressField = value;
            }
        }
    }
}

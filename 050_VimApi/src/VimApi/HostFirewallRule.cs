namespace VimApi {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostFirewallRule : VimApi.DynamicData {
        
        private int portField;
        
        private int endPortField;
        
        private bool endPortFieldSpecified;
        
        private HostFirewallRuleDirection directionField;
        
        private HostFirewallRulePortType portTypeField;
        
        private bool portTypeFieldSpecified;
        
        private string protocolField;
        
        /// <remarks/>
        public int port {
            get { return this.portField; }
            set { this.portField = value; }
        }
        
        /// <remarks/>
        public int endPort {
            get { return this.endPortField; }
            set { this.endPortField = value; }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool endPortSpecified {
            get { return this.endPortFieldSpecified; }
            set { this.endPortFieldSpecified = value; }
        }
        
        /// <remarks/>
        public HostFirewallRuleDirection direction {
            get { return this.directionField; }
            set { this.directionField = value; }
        }
        
        /// <remarks/>
        public HostFirewallRulePortType portType {
            get { return this.portTypeField; }
            set { this.portTypeField = value; }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool portTypeSpecified {
            get { return this.portTypeFieldSpecified; }
            set { this.portTypeFieldSpecified = value; }
        }
        
        /// <remarks/>
        public string protocol {
            get { return this.protocolField; }
            set { this.protocolField = value; }
        }
    }
}

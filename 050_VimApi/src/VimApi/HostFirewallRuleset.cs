namespace VimApi {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostFirewallRuleset : VimApi.DynamicData {
        
        private string keyField;
        
        private string labelField;
        
        private bool requiredField;
        
        private HostFirewallRule[] ruleField;
        
        private string serviceField;
        
        private bool enabledField;
        
        private HostFirewallRulesetIpList allowedHostsField;
        
        private bool userControllableField;
        
        private bool userControllableFieldSpecified;
        
        private bool ipListUserConfigurableField;
        
        private bool ipListUserConfigurableFieldSpecified;
        
        /// <remarks/>
        public string key {
            get { return this.keyField; }
            set { this.keyField = value; }
        }
        
        /// <remarks/>
        public string label {
            get { return this.labelField; }
            set { this.labelField = value; }
        }
        
        /// <remarks/>
        public bool @required {
            get { return this.requiredField; }
            set { this.requiredField = value; }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("rule")]
        public HostFirewallRule[] rule {
            get { return this.ruleField; }
            set { this.ruleField = value; }
        }
        
        /// <remarks/>
        public string service {
            get { return this.serviceField; }
            set { this.serviceField = value; }
        }
        
        /// <remarks/>
        public bool enabled {
            get { return this.enabledField; }
            set { this.enabledField = value; }
        }
        
        /// <remarks/>
        public HostFirewallRulesetIpList allowedHosts {
            get { return this.allowedHostsField; }
            set { this.allowedHostsField = value; }
        }
        
        /// <remarks/>
        public bool userControllable {
            get { return this.userControllableField; }
            set { this.userControllableField = value; }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool userControllableSpecified {
            get { return this.userControllableFieldSpecified; }
            set { this.userControllableFieldSpecified = value; }
        }
        
        /// <remarks/>
        public bool ipListUserConfigurable {
            get { return this.ipListUserConfigurableField; }
            set { this.ipListUserConfigurableField = value; }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ipListUserConfigurableSpecified {
            get { return this.ipListUserConfigurableFieldSpecified; }
            set { this.ipListUserConfigurableFieldSpecified = value; }
        }
    }
}

namespace VimApi {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostFirewallInfo : VimApi.DynamicData {
        
        private HostFirewallDefaultPolicy defaultPolicyField;
        
        private HostFirewallRuleset[] rulesetField;
        
        /// <remarks/>
        public HostFirewallDefaultPolicy defaultPolicy {
            get { return this.defaultPolicyField; }
            set { this.defaultPolicyField = value; }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ruleset")]
        public HostFirewallRuleset[] ruleset {
            get { return this.rulesetField; }
            set { this.rulesetField = value; }
        }
    }
}

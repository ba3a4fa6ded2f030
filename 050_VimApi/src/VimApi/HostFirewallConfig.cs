using System.Xml.Serialization;

namespace VimApi
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    public partial class HostFirewallConfig : DynamicData
    {

        private HostFirewallConfigRuleSetConfig[] ruleField;

        private HostFirewallDefaultPolicy defaultBlockingPolicyField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("rule")]
        public HostFirewallConfigRuleSetConfig[] rule
        {
            get
            {
                return this.ruleField;
            }
            set
            {
                this.ruleField = value;
            }
        }

        /// <remarks/>
        public HostFirewallDefaultPolicy defaultBlockingPolicy
        {
            get
            {
                return this.defaultBlockingPolicyField;
            }
            set
            {
                this.defaultBlockingPolicyField = value;
            }
        }
    }
}

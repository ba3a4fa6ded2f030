using System.Xml.Serialization;

namespace VimApi
{

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    public partial class HostFirewallConfigRuleSetConfig : DynamicData
    {

        private string rulesetIdField;

        private bool enabledField;

        private HostFirewallRulesetIpList allowedHostsField;

        /// <remarks/>
        public string rulesetId
        {
            get
            {
                return this.rulesetIdField;
            }
            set
            {
                this.rulesetIdField = value;
            }
        }

        /// <remarks/>
        public bool enabled
        {
            get
            {
                return this.enabledField;
            }
            set
            {
                this.enabledField = value;
            }
        }

        /// <remarks/>
        public HostFirewallRulesetIpList allowedHosts
        {
            get
            {
                return this.allowedHostsField;
            }
            set
            {
                this.allowedHostsField = value;
            }
        }
    }
}

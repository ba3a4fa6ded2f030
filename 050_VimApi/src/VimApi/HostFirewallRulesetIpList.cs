using System.Xml.Serialization;

namespace VimApi
{

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    public partial class HostFirewallRulesetIpList : DynamicData
    {

        private string[] ipAddressField;

        private HostFirewallRulesetIpNetwork[] ipNetworkField;

        private bool allIpField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ipAddress")]
        public string[] ipAddress
        {
            get
            {
                return this.ipAddressField;
            }
            set
            {
                this.ipAddressField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ipNetwork")]
        public HostFirewallRulesetIpNetwork[] ipNetwork
        {
            get
            {
                return this.ipNetworkField;
            }
            set
            {
                this.ipNetworkField = value;
            }
        }

        /// <remarks/>
        public bool allIp
        {
            get
            {
                return this.allIpField;
            }
            set
            {
                this.allIpField = value;
            }
        }
    }
}

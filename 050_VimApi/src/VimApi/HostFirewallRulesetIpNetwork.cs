using System.Xml.Serialization;

namespace VimApi
{

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    public partial class HostFirewallRulesetIpNetwork : DynamicData
    {

        private string networkField;

        private int prefixLengthField;

        /// <remarks/>
        public string network
        {
            get
            {
                return this.networkField;
            }
            set
            {
                this.networkField = value;
            }
        }

        /// <remarks/>
        public int prefixLength
        {
            get
            {
                return this.prefixLengthField;
            }
            set
            {
                this.prefixLengthField = value;
            }
        }
    }
}

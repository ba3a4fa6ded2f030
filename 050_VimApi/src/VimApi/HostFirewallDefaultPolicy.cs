using System.Xml.Serialization;

namespace VimApi
{

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    public partial class HostFirewallDefaultPolicy : DynamicData
    {

        private bool incomingBlockedField;

        private bool incomingBlockedFieldSpecified;

        private bool outgoingBlockedField;

        private bool outgoingBlockedFieldSpecified;

        /// <remarks/>
        public bool incomingBlocked
        {
            get
            {
                return this.incomingBlockedField;
            }
            set
            {
                this.incomingBlockedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool incomingBlockedSpecified
        {
            get
            {
                return this.incomingBlockedFieldSpecified;
            }
            set
            {
                this.incomingBlockedFieldSpecified = value;
            }
        }

        /// <remarks/>
        public bool outgoingBlocked
        {
            get
            {
                return this.outgoingBlockedField;
            }
            set
            {
                this.outgoingBlockedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool outgoingBlockedSpecified
        {
            get
            {
                return this.outgoingBlockedFieldSpecified;
            }
            set
            {
                this.outgoingBlockedFieldSpecified = value;
            }
        }
    }
}

namespace VimApi {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostPtpConfig : DynamicData {
        
        private int domainField;
        
        private bool domainFieldSpecified;
        
        private HostPtpConfigPtpPort[] portField;
        
        /// <remarks/>
        public int domain {
            get {
                return this.domainField;
            }
            set {
                this.domainField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool domainSpecified {
            get {
                return this.domainFieldSpecified;
            }
            set {
                this.domainFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("port")]
        public HostPtpConfigPtpPort[] port {
            get {
                return this.portField;
            }
            set {
                this.portField = value;
            }
        }
    }
}

namespace VimApi {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostNatServiceNameServiceSpec : DynamicData {
        
        private bool dnsAutoDetectField;
        
        private string dnsPolicyField;
        
        private int dnsRetriesField;
        
        private int dnsTimeoutField;
        
        private string[] dnsNameServerField;
        
        private int nbdsTimeoutField;
        
        private int nbnsRetriesField;
        
        private int nbnsTimeoutField;
        
        /// <remarks/>
        public bool dnsAutoDetect {
            get {
                return this.dnsAutoDetectField;
            }
            set {
                this.dnsAutoDetectField = value;
            }
        }
        
        /// <remarks/>
        public string dnsPolicy {
            get {
                return this.dnsPolicyField;
            }
            set {
                this.dnsPolicyField = value;
            }
        }
        
        /// <remarks/>
        public int dnsRetries {
            get {
                return this.dnsRetriesField;
            }
            set {
                this.dnsRetriesField = value;
            }
        }
        
        /// <remarks/>
        public int dnsTimeout {
            get {
                return this.dnsTimeoutField;
            }
            set {
                this.dnsTimeoutField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("dnsNameServer")]
        public string[] dnsNameServer {
            get {
                return this.dnsNameServerField;
            }
            set {
                this.dnsNameServerField = value;
            }
        }
        
        /// <remarks/>
        public int nbdsTimeout {
            get {
                return this.nbdsTimeoutField;
            }
            set {
                this.nbdsTimeoutField = value;
            }
        }
        
        /// <remarks/>
        public int nbnsRetries {
            get {
                return this.nbnsRetriesField;
            }
            set {
                this.nbnsRetriesField = value;
            }
        }
        
        /// <remarks/>
        public int nbnsTimeout {
            get {
                return this.nbnsTimeoutField;
            }
            set {
                this.nbnsTimeoutField = value;
            }
        }
    }
}

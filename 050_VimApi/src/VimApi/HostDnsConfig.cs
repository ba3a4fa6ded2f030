namespace VimApi {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostDnsConfig : DynamicData {
        
        private bool dhcpField;
        
        private string virtualNicDeviceField;
        
        private string ipv6VirtualNicDeviceField;
        
        private string hostNameField;
        
        private string domainNameField;
        
        private string[] addressField;
        
        private string[] searchDomainField;
        
        /// <remarks/>
        public bool dhcp {
            get {
                return this.dhcpField;
            }
            set {
                this.dhcpField = value;
            }
        }
        
        /// <remarks/>
        public string virtualNicDevice {
            get {
                return this.virtualNicDeviceField;
            }
            set {
                this.virtualNicDeviceField = value;
            }
        }
        
        /// <remarks/>
        public string ipv6VirtualNicDevice {
            get {
                return this.ipv6VirtualNicDeviceField;
            }
            set {
                this.ipv6VirtualNicDeviceField = value;
            }
        }
        
        /// <remarks/>
        public string hostName {
            get {
                return this.hostNameField;
            }
            set {
                this.hostNameField = value;
            }
        }
        
        /// <remarks/>
        public string domainName {
            get {
                return this.domainNameField;
            }
            set {
                this.domainNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("address")]
        public string[] address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("searchDomain")]
        public string[] searchDomain {
            get {
                return this.searchDomainField;
            }
            set {
                this.searchDomainField = value;
            }
        }
    }
}

namespace VimApi {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostDhcpServiceSpec : DynamicData {
        
        private string virtualSwitchField;
        
        private int defaultLeaseDurationField;
        
        private string leaseBeginIpField;
        
        private string leaseEndIpField;
        
        private int maxLeaseDurationField;
        
        private bool unlimitedLeaseField;
        
        private string ipSubnetAddrField;
        
        private string ipSubnetMaskField;
        
        /// <remarks/>
        public string virtualSwitch {
            get {
                return this.virtualSwitchField;
            }
            set {
                this.virtualSwitchField = value;
            }
        }
        
        /// <remarks/>
        public int defaultLeaseDuration {
            get {
                return this.defaultLeaseDurationField;
            }
            set {
                this.defaultLeaseDurationField = value;
            }
        }
        
        /// <remarks/>
        public string leaseBeginIp {
            get {
                return this.leaseBeginIpField;
            }
            set {
                this.leaseBeginIpField = value;
            }
        }
        
        /// <remarks/>
        public string leaseEndIp {
            get {
                return this.leaseEndIpField;
            }
            set {
                this.leaseEndIpField = value;
            }
        }
        
        /// <remarks/>
        public int maxLeaseDuration {
            get {
                return this.maxLeaseDurationField;
            }
            set {
                this.maxLeaseDurationField = value;
            }
        }
        
        /// <remarks/>
        public bool unlimitedLease {
            get {
                return this.unlimitedLeaseField;
            }
            set {
                this.unlimitedLeaseField = value;
            }
        }
        
        /// <remarks/>
        public string ipSubnetAddr {
            get {
                return this.ipSubnetAddrField;
            }
            set {
                this.ipSubnetAddrField = value;
            }
        }
        
        /// <remarks/>
        public string ipSubnetMask {
            get {
                return this.ipSubnetMaskField;
            }
            set {
                this.ipSubnetMaskField = value;
            }
        }
    }
}

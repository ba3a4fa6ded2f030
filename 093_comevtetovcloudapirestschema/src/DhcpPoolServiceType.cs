namespace com.evteto.vcloud.api.rest.schema {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    public class DhcpPoolServiceType : VCloudExtensibleType {
        
        private bool isEnabledField;
        
        private bool isEnabledFieldSpecified;
        
        private ReferenceType networkField;
        
        private int defaultLeaseTimeField;
        
        private bool defaultLeaseTimeFieldSpecified;
        
        private int maxLeaseTimeField;
        
        private bool maxLeaseTimeFieldSpecified;
        
        private string lowIpAddressField;
        
        private string highIpAddressField;
        
        /// <remarks/>
        public bool IsEnabled {
            get {
                return this.isEnabledField;
            }
            set {
                this.isEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsEnabledSpecified {
            get {
                return this.isEnabledFieldSpecified;
            }
            set {
                this.isEnabledFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ReferenceType Network {
            get {
                return this.networkField;
            }
            set {
                this.networkField = value;
            }
        }
        
        /// <remarks/>
        public int DefaultLeaseTime {
            get {
                return this.defaultLeaseTimeField;
            }
            set {
                this.defaultLeaseTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DefaultLeaseTimeSpecified {
            get {
                return this.defaultLeaseTimeFieldSpecified;
            }
            set {
                this.defaultLeaseTimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int MaxLeaseTime {
            get {
                return this.maxLeaseTimeField;
            }
            set {
                this.maxLeaseTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxLeaseTimeSpecified {
            get {
                return this.maxLeaseTimeFieldSpecified;
            }
            set {
                this.maxLeaseTimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string LowIpAddress {
            get {
                return this.lowIpAddressField;
            }
            set {
                this.lowIpAddressField = value;
            }
        }
        
        /// <remarks/>
        public string HighIpAddress {
            get {
                return this.highIpAddressField;
            }
            set {
                this.highIpAddressField = value;
            }
        }
    }
}

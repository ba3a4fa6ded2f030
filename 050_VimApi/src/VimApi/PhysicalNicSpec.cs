namespace VimApi {
    
    /// <remarks/>
    [System.Serializable]
    [System.Xml.Serialization.XmlType(Namespace = "urn:vim25")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCode("wsdl", "4.6.1590.0")]
    [System.Diagnostics.DebuggerStepThrough]
    public class PhysicalNicSpec : DynamicData {
        private HostIpConfig ipField;
        
        private PhysicalNicLinkInfo linkSpeedField;
        
        private bool enableEnhancedNetworkingStackField;
        
        private bool enableEnhancedNetworkingStackFieldSpecified;
        
        private bool ensInterruptEnabledField;
        
        private bool ensInterruptEnabledFieldSpecified;
        
        /// <remarks/>
        public HostIpConfig ip {
            get {
                return this.ipField;
            }
            set {
                this.ipField = value;
            }
        }
        
        /// <remarks/>
        public PhysicalNicLinkInfo linkSpeed {
            get {
                return this.linkSpeedField;
            }
            set {
                this.linkSpeedField = value;
            }
        }
        
        /// <remarks/>
        public bool enableEnhancedNetworkingStack {
            get {
                return this.enableEnhancedNetworkingStackField;
            }
            set {
                this.enableEnhancedNetworkingStackField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool enableEnhancedNetworkingStackSpecified {
            get {
                return this.enableEnhancedNetworkingStackFieldSpecified;
            }
            set {
                this.enableEnhancedNetworkingStackFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool ensInterruptEnabled {
            get {
                return this.ensInterruptEnabledField;
            }
            set {
                this.ensInterruptEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ensInterruptEnabledSpecified {
            get {
                return this.ensInterruptEnabledFieldSpecified;
            }
            set {
                this.ensInterruptEnabledFieldSpecified = value;
            }
        }
    }
}

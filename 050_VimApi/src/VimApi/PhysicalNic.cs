namespace VimApi {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class PhysicalNic : DynamicData {
        
        private string keyField;
        
        private string deviceField;
        
        private string pciField;
        
        private string driverField;
        
        private string driverVersionField;
        
        private string firmwareVersionField;
        
        private PhysicalNicLinkInfo linkSpeedField;
        
        private PhysicalNicLinkInfo[] validLinkSpecificationField;
        
        private PhysicalNicSpec specField;
        
        private bool wakeOnLanSupportedField;
        
        private string macField;
        
        private FcoeConfig fcoeConfigurationField;
        
        private bool vmDirectPathGen2SupportedField;
        
        private bool vmDirectPathGen2SupportedFieldSpecified;
        
        private string vmDirectPathGen2SupportedModeField;
        
        private bool resourcePoolSchedulerAllowedField;
        
        private bool resourcePoolSchedulerAllowedFieldSpecified;
        
        private string[] resourcePoolSchedulerDisallowedReasonField;
        
        private bool autoNegotiateSupportedField;
        
        private bool autoNegotiateSupportedFieldSpecified;
        
        private bool enhancedNetworkingStackSupportedField;
        
        private bool enhancedNetworkingStackSupportedFieldSpecified;
        
        private bool ensInterruptSupportedField;
        
        private bool ensInterruptSupportedFieldSpecified;
        
        private string rdmaDeviceField;
        
        private string dpuIdField;
        
        /// <remarks/>
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        /// <remarks/>
        public string device {
            get {
                return this.deviceField;
            }
            set {
                this.deviceField = value;
            }
        }
        
        /// <remarks/>
        public string pci {
            get {
                return this.pciField;
            }
            set {
                this.pciField = value;
            }
        }
        
        /// <remarks/>
        public string driver {
            get {
                return this.driverField;
            }
            set {
                this.driverField = value;
            }
        }
        
        /// <remarks/>
        public string driverVersion {
            get {
                return this.driverVersionField;
            }
            set {
                this.driverVersionField = value;
            }
        }
        
        /// <remarks/>
        public string firmwareVersion {
            get {
                return this.firmwareVersionField;
            }
            set {
                this.firmwareVersionField = value;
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
        [System.Xml.Serialization.XmlElementAttribute("validLinkSpecification")]
        public PhysicalNicLinkInfo[] validLinkSpecification {
            get {
                return this.validLinkSpecificationField;
            }
            set {
                this.validLinkSpecificationField = value;
            }
        }
        
        /// <remarks/>
        public PhysicalNicSpec spec {
            get {
                return this.specField;
            }
            set {
                this.specField = value;
            }
        }
        
        /// <remarks/>
        public bool wakeOnLanSupported {
            get {
                return this.wakeOnLanSupportedField;
            }
            set {
                this.wakeOnLanSupportedField = value;
            }
        }
        
        /// <remarks/>
        public string mac {
            get {
                return this.macField;
            }
            set {
                this.macField = value;
            }
        }
        
        /// <remarks/>
        public FcoeConfig fcoeConfiguration {
            get {
                return this.fcoeConfigurationField;
            }
            set {
                this.fcoeConfigurationField = value;
            }
        }
        
        /// <remarks/>
        public bool vmDirectPathGen2Supported {
            get {
                return this.vmDirectPathGen2SupportedField;
            }
            set {
                this.vmDirectPathGen2SupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vmDirectPathGen2SupportedSpecified {
            get {
                return this.vmDirectPathGen2SupportedFieldSpecified;
            }
            set {
                this.vmDirectPathGen2SupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string vmDirectPathGen2SupportedMode {
            get {
                return this.vmDirectPathGen2SupportedModeField;
            }
            set {
                this.vmDirectPathGen2SupportedModeField = value;
            }
        }
        
        /// <remarks/>
        public bool resourcePoolSchedulerAllowed {
            get {
                return this.resourcePoolSchedulerAllowedField;
            }
            set {
                this.resourcePoolSchedulerAllowedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool resourcePoolSchedulerAllowedSpecified {
            get {
                return this.resourcePoolSchedulerAllowedFieldSpecified;
            }
            set {
                this.resourcePoolSchedulerAllowedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("resourcePoolSchedulerDisallowedReason")]
        public string[] resourcePoolSchedulerDisallowedReason {
            get {
                return this.resourcePoolSchedulerDisallowedReasonField;
            }
            set {
                this.resourcePoolSchedulerDisallowedReasonField = value;
            }
        }
        
        /// <remarks/>
        public bool autoNegotiateSupported {
            get {
                return this.autoNegotiateSupportedField;
            }
            set {
                this.autoNegotiateSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool autoNegotiateSupportedSpecified {
            get {
                return this.autoNegotiateSupportedFieldSpecified;
            }
            set {
                this.autoNegotiateSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool enhancedNetworkingStackSupported {
            get {
                return this.enhancedNetworkingStackSupportedField;
            }
            set {
                this.enhancedNetworkingStackSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool enhancedNetworkingStackSupportedSpecified {
            get {
                return this.enhancedNetworkingStackSupportedFieldSpecified;
            }
            set {
                this.enhancedNetworkingStackSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool ensInterruptSupported {
            get {
                return this.ensInterruptSupportedField;
            }
            set {
                this.ensInterruptSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ensInterruptSupportedSpecified {
            get {
                return this.ensInterruptSupportedFieldSpecified;
            }
            set {
                this.ensInterruptSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string rdmaDevice {
            get {
                return this.rdmaDeviceField;
            }
            set {
                this.rdmaDeviceField = value;
            }
        }
        
        /// <remarks/>
        public string dpuId {
            get {
                return this.dpuIdField;
            }
            set {
                this.dpuIdField = value;
            }
        }
    }
}

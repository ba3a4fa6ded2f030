namespace VimApi {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostDateTimeConfig : DynamicData {
        
        private string timeZoneField;
        
        private HostNtpConfig ntpConfigField;
        
        private HostPtpConfig ptpConfigField;
        
        private string protocolField;
        
        private bool enabledField;
        
        private bool enabledFieldSpecified;
        
        private bool disableEventsField;
        
        private bool disableEventsFieldSpecified;
        
        private bool disableFallbackField;
        
        private bool disableFallbackFieldSpecified;
        
        private bool resetToFactoryDefaultsField;
        
        private bool resetToFactoryDefaultsFieldSpecified;
        
        /// <remarks/>
        public string timeZone {
            get {
                return this.timeZoneField;
            }
            set {
                this.timeZoneField = value;
            }
        }
        
        /// <remarks/>
        public HostNtpConfig ntpConfig {
            get {
                return this.ntpConfigField;
            }
            set {
                this.ntpConfigField = value;
            }
        }
        
        /// <remarks/>
        public HostPtpConfig ptpConfig {
            get {
                return this.ptpConfigField;
            }
            set {
                this.ptpConfigField = value;
            }
        }
        
        /// <remarks/>
        public string protocol {
            get {
                return this.protocolField;
            }
            set {
                this.protocolField = value;
            }
        }
        
        /// <remarks/>
        public bool enabled {
            get {
                return this.enabledField;
            }
            set {
                this.enabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool enabledSpecified {
            get {
                return this.enabledFieldSpecified;
            }
            set {
                this.enabledFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool disableEvents {
            get {
                return this.disableEventsField;
            }
            set {
                this.disableEventsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool disableEventsSpecified {
            get {
                return this.disableEventsFieldSpecified;
            }
            set {
                this.disableEventsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool disableFallback {
            get {
                return this.disableFallbackField;
            }
            set {
                this.disableFallbackField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool disableFallbackSpecified {
            get {
                return this.disableFallbackFieldSpecified;
            }
            set {
                this.disableFallbackFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool resetToFactoryDefaults {
            get {
                return this.resetToFactoryDefaultsField;
            }
            set {
                this.resetToFactoryDefaultsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool resetToFactoryDefaultsSpecified {
            get {
                return this.resetToFactoryDefaultsFieldSpecified;
            }
            set {
                this.resetToFactoryDefaultsFieldSpecified = value;
            }
        }
    }
}

namespace VimApi {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostDateTimeInfo : VimApi.DynamicData {
        
        private VimApi.HostDateTimeSystemTimeZone timeZoneField;
        
        private string systemClockProtocolField;
        
        private VimApi.HostNtpConfig ntpConfigField;
        
        private VimApi.HostPtpConfig ptpConfigField;
        
        private bool enabledField;
        
        private bool enabledFieldSpecified;
        
        private bool disableEventsField;
        
        private bool disableEventsFieldSpecified;
        
        private bool disableFallbackField;
        
        private bool disableFallbackFieldSpecified;
        
        private bool inFallbackStateField;
        
        private bool inFallbackStateFieldSpecified;
        
        private bool serviceSyncField;
        
        private bool serviceSyncFieldSpecified;
        
        private System.DateTime lastSyncTimeField;
        
        private bool lastSyncTimeFieldSpecified;
        
        private string remoteNtpServerField;
        
        private long ntpRunTimeField;
        
        private bool ntpRunTimeFieldSpecified;
        
        private long ptpRunTimeField;
        
        private bool ptpRunTimeFieldSpecified;
        
        private string ntpDurationField;
        
        private string ptpDurationField;
        
        /// <remarks/>
        public VimApi.HostDateTimeSystemTimeZone timeZone {
            get { return this.timeZoneField; }
            set { this.timeZoneField = value; }
        }
        
        /// <remarks/>
        public string systemClockProtocol {
            get { return this.systemClockProtocolField; }
            set { this.systemClockProtocolField = value; }
        }
        
        /// <remarks/>
        public VimApi.HostNtpConfig ntpConfig {
            get { return this.ntpConfigField; }
            set { this.ntpConfigField = value; }
        }
        
        /// <remarks/>
        public VimApi.HostPtpConfig ptpConfig {
            get { return this.ptpConfigField; }
            set { this.ptpConfigField = value; }
        }
        
        /// <remarks/>
        public bool enabled {
            get { return this.enabledField; }
            set { this.enabledField = value; }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool enabledSpecified {
            get { return this.enabledFieldSpecified; }
            set { this.enabledFieldSpecified = value; }
        }
        
        /// <remarks/>
        public bool disableEvents {
            get { return this.disableEventsField; }
            set { this.disableEventsField = value; }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool disableEventsSpecified {
            get { return this.disableEventsFieldSpecified; }
            set { this.disableEventsFieldSpecified = value; }
        }
        
        /// <remarks/>
        public bool disableFallback {
            get { return this.disableFallbackField; }
            set { this.disableFallbackField = value; }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool disableFallbackSpecified {
            get { return this.disableFallbackFieldSpecified; }
            set { this.disableFallbackFieldSpecified = value; }
        }
        
        /// <remarks/>
        public bool inFallbackState {
            get { return this.inFallbackStateField; }
            set { this.inFallbackStateField = value; }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool inFallbackStateSpecified {
            get { return this.inFallbackStateFieldSpecified; }
            set { this.inFallbackStateFieldSpecified = value; }
        }
        
        /// <remarks/>
        public bool serviceSync {
            get { return this.serviceSyncField; }
            set { this.serviceSyncField = value; }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool serviceSyncSpecified {
            get { return this.serviceSyncFieldSpecified; }
            set { this.serviceSyncFieldSpecified = value; }
        }
        
        /// <remarks/>
        public System.DateTime lastSyncTime {
            get { return this.lastSyncTimeField; }
            set { this.lastSyncTimeField = value; }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lastSyncTimeSpecified {
            get { return this.lastSyncTimeFieldSpecified; }
            set { this.lastSyncTimeFieldSpecified = value; }
        }
        
        /// <remarks/>
        public string remoteNtpServer {
            get { return this.remoteNtpServerField; }
            set { this.remoteNtpServerField = value; }
        }
        
        /// <remarks/>
        public long ntpRunTime {
            get { return this.ntpRunTimeField; }
            set { this.ntpRunTimeField = value; }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ntpRunTimeSpecified {
            get { return this.ntpRunTimeFieldSpecified; }
            set { this.ntpRunTimeFieldSpecified = value; }
        }
        
        /// <remarks/>
        public long ptpRunTime {
            get { return this.ptpRunTimeField; }
            set { this.ptpRunTimeField = value; }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ptpRunTimeSpecified {
            get { return this.ptpRunTimeFieldSpecified; }
            set { this.ptpRunTimeFieldSpecified = value; }
        }
        
        /// <remarks/>
        public string ntpDuration {
            get { return this.ntpDurationField; }
            set { this.ntpDurationField = value; }
        }
        
        /// <remarks/>
        public string ptpDuration {
            get { return this.ptpDurationField; }
            set { this.ptpDurationField = value; }
        }
    }
}

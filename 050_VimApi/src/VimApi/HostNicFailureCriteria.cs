namespace VimApi {
    
    /// <remarks/>
    [System.Serializable]
    [System.Xml.Serialization.XmlType(Namespace = "urn:vim25")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCode("wsdl", "4.6.1590.0")]
    [System.Diagnostics.DebuggerStepThrough]
    public class HostNicFailureCriteria : DynamicData {
        private string checkSpeedField;
        
        private int speedField;
        
        private bool speedFieldSpecified;
        
        private bool checkDuplexField;
        
        private bool checkDuplexFieldSpecified;
        
        private bool fullDuplexField;
        
        private bool fullDuplexFieldSpecified;
        
        private bool checkErrorPercentField;
        
        private bool checkErrorPercentFieldSpecified;
        
        private int percentageField;
        
        private bool percentageFieldSpecified;
        
        private bool checkBeaconField;
        
        private bool checkBeaconFieldSpecified;
        
        /// <remarks/>
        public string checkSpeed {
            get {
                return this.checkSpeedField;
            }
            set {
                this.checkSpeedField = value;
            }
        }
        
        /// <remarks/>
        public int speed {
            get {
                return this.speedField;
            }
            set {
                this.speedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool speedSpecified {
            get {
                return this.speedFieldSpecified;
            }
            set {
                this.speedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool checkDuplex {
            get {
                return this.checkDuplexField;
            }
            set {
                this.checkDuplexField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool checkDuplexSpecified {
            get {
                return this.checkDuplexFieldSpecified;
            }
            set {
                this.checkDuplexFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool fullDuplex {
            get {
                return this.fullDuplexField;
            }
            set {
                this.fullDuplexField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fullDuplexSpecified {
            get {
                return this.fullDuplexFieldSpecified;
            }
            set {
                this.fullDuplexFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool checkErrorPercent {
            get {
                return this.checkErrorPercentField;
            }
            set {
                this.checkErrorPercentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool checkErrorPercentSpecified {
            get {
                return this.checkErrorPercentFieldSpecified;
            }
            set {
                this.checkErrorPercentFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int percentage {
            get {
                return this.percentageField;
            }
            set {
                this.percentageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool percentageSpecified {
            get {
                return this.percentageFieldSpecified;
            }
            set {
                this.percentageFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool checkBeacon {
            get {
                return this.checkBeaconField;
            }
            set {
                this.checkBeaconField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool checkBeaconSpecified {
            get {
                return this.checkBeaconFieldSpecified;
            }
            set {
                this.checkBeaconFieldSpecified = value;
            }
        }
    }
}

namespace VimApi {
    
    /// <remarks/>
    [System.Serializable]
    [System.Xml.Serialization.XmlType(Namespace = "urn:vim25")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCode("wsdl", "4.6.1590.0")]
    [System.Diagnostics.DebuggerStepThrough]
    public class HostNetworkSecurityPolicy : DynamicData {
        private bool allowPromiscuousField;
        
        private bool allowPromiscuousFieldSpecified;
        
        private bool macChangesField;
        
        private bool macChangesFieldSpecified;
        
        private bool forgedTransmitsField;
        
        private bool forgedTransmitsFieldSpecified;
        
        /// <remarks/>
        public bool allowPromiscuous {
            get {
                return this.allowPromiscuousField;
            }
            set {
                this.allowPromiscuousField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool allowPromiscuousSpecified {
            get {
                return this.allowPromiscuousFieldSpecified;
            }
            set {
                this.allowPromiscuousFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool macChanges {
            get {
                return this.macChangesField;
            }
            set {
                this.macChangesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool macChangesSpecified {
            get {
                return this.macChangesFieldSpecified;
            }
            set {
                this.macChangesFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool forgedTransmits {
            get {
                return this.forgedTransmitsField;
            }
            set {
                this.forgedTransmitsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool forgedTransmitsSpecified {
            get {
                return this.forgedTransmitsFieldSpecified;
            }
            set {
                this.forgedTransmitsFieldSpecified = value;
            }
        }
    }
}

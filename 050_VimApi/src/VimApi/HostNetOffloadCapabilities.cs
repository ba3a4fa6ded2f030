namespace VimApi {
    
    /// <remarks/>
    [System.Serializable]
    [System.Xml.Serialization.XmlType(Namespace = "urn:vim25")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCode("wsdl", "4.6.1590.0")]
    [System.Diagnostics.DebuggerStepThrough]
    public class HostNetOffloadCapabilities : DynamicData {
        private bool csumOffloadField;
        
        private bool csumOffloadFieldSpecified;
        
        private bool tcpSegmentationField;
        
        private bool tcpSegmentationFieldSpecified;
        
        private bool zeroCopyXmitField;
        
        private bool zeroCopyXmitFieldSpecified;
        
        /// <remarks/>
        public bool csumOffload {
            get {
                return this.csumOffloadField;
            }
            set {
                this.csumOffloadField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool csumOffloadSpecified {
            get {
                return this.csumOffloadFieldSpecified;
            }
            set {
                this.csumOffloadFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool tcpSegmentation {
            get {
                return this.tcpSegmentationField;
            }
            set {
                this.tcpSegmentationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool tcpSegmentationSpecified {
            get {
                return this.tcpSegmentationFieldSpecified;
            }
            set {
                this.tcpSegmentationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool zeroCopyXmit {
            get {
                return this.zeroCopyXmitField;
            }
            set {
                this.zeroCopyXmitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool zeroCopyXmitSpecified {
            get {
                return this.zeroCopyXmitFieldSpecified;
            }
            set {
                this.zeroCopyXmitFieldSpecified = value;
            }
        }
    }
}

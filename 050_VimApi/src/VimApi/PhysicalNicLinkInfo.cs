namespace VimApi {
    
    /// <remarks/>
    [System.Serializable]
    [System.Xml.Serialization.XmlType(Namespace = "urn:vim25")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCode("wsdl", "4.6.1590.0")]
    [System.Diagnostics.DebuggerStepThrough]
    public class PhysicalNicLinkInfo : DynamicData {
        private int speedMbField;
        
        private bool duplexField;
        
        /// <remarks/>
        public int speedMb {
            get {
                return this.speedMbField;
            }
            set {
                this.speedMbField = value;
            }
        }
        
        /// <remarks/>
        public bool duplex {
            get {
                return this.duplexField;
            }
            set {
                this.duplexField = value;
            }
        }
    }
}

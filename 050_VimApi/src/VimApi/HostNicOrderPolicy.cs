namespace VimApi {
    
    /// <remarks/>
    [System.Serializable]
    [System.Xml.Serialization.XmlType(Namespace = "urn:vim25")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCode("wsdl", "4.6.1590.0")]
    [System.Diagnostics.DebuggerStepThrough]
    public class HostNicOrderPolicy : DynamicData {
        private string[] activeNicField;
        
        private string[] standbyNicField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("activeNic")]
        public string[] activeNic {
            get {
                return this.activeNicField;
            }
            set {
                this.activeNicField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("standbyNic")]
        public string[] standbyNic {
            get {
                return this.standbyNicField;
            }
            set {
                this.standbyNicField = value;
            }
        }
    }
}

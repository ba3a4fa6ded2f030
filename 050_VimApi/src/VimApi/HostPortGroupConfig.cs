namespace VimApi {
    
    /// <remarks/>
    [System.Serializable]
    [System.Xml.Serialization.XmlType(Namespace = "urn:vim25")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCode("wsdl", "4.6.1590.0")]
    [System.Diagnostics.DebuggerStepThrough]
    public class HostPortGroupConfig : DynamicData {
        private string changeOperationField;
        
        private HostPortGroupSpec specField;
        
        /// <remarks/>
        public string changeOperation {
            get {
                return this.changeOperationField;
            }
            set {
                this.changeOperationField = value;
            }
        }
        
        /// <remarks/>
        public HostPortGroupSpec spec {
            get {
                return this.specField;
            }
            set {
                this.specField = value;
            }
        }
    }
}

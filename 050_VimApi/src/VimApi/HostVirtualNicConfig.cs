namespace VimApi {
    
    /// <remarks/>
    [System.Serializable]
    [System.Xml.Serialization.XmlType(Namespace = "urn:vim25")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCode("wsdl", "4.6.1590.0")]
    [System.Diagnostics.DebuggerStepThrough]
    public class HostVirtualNicConfig : DynamicData {
        private string changeOperationField;
        
        private string deviceField;
        
        private string portgroupField;
        
        private HostVirtualNicSpec specField;
        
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
        public string device {
            get {
                return this.deviceField;
            }
            set {
                this.deviceField = value;
            }
        }
        
        /// <remarks/>
        public string portgroup {
            get {
                return this.portgroupField;
            }
            set {
                this.portgroupField = value;
            }
        }
        
        /// <remarks/>
        public HostVirtualNicSpec spec {
            get {
                return this.specField;
            }
            set {
                this.specField = value;
            }
        }
    }
}

namespace VimApi {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCode("wsdl", "4.6.1590.0")]
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(Namespace="urn:vim25")]
    public class HostVirtualSwitchConfig : DynamicData {
        private string changeOperationField;
        
        private string nameField;
        
        private HostVirtualSwitchSpec specField;
        
        public string changeOperation {
            get {
                return this.changeOperationField;
            }
            set {
                this.changeOperationField = value;
            }
        }
        
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public HostVirtualSwitchSpec spec {
            get {
                return this.specField;
            }
            set {
                this.specField = value;
            }
        }
    }
}

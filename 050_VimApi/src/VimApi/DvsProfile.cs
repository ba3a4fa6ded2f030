namespace VimApi {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCode("wsdl", "4.6.1590.0")]
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(Namespace="urn:vim25")]
    public class DvsProfile : ApplyProfile {
        private string keyField;
        
        private string nameField;
        
        private PnicUplinkProfile[] uplinkField;
        
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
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
        
        [XmlElement("uplink")]
        public PnicUplinkProfile[] uplink {
            get {
                return this.uplinkField;
            }
            set {
                this.uplinkField = value;
            }
        }
    }
}

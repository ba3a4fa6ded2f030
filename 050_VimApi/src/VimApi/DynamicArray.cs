namespace VimApi {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class DynamicArray {
        
        private string dynamicTypeField;
        
        private object[] valField;
        
        public string dynamicType {
            get {
                return this.dynamicTypeField;
            }
            set {
                this.dynamicTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("val")]
        public object[] val {
            get {
                return this.valField;
            }
            set {
                this.valField = value;
            }
        }
    }
}

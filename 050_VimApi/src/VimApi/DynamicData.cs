namespace VimApi {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class DynamicData {
        
        private string dynamicTypeField;
        
        private DynamicProperty[] dynamicPropertyField;
        
        public string dynamicType {
            get {
                return this.dynamicTypeField;
            }
            set {
                this.dynamicTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("dynamicProperty")]
        public DynamicProperty[] dynamicProperty {
            get {
                return this.dynamicPropertyField;
            }
            set {
                this.dynamicPropertyField = value;
            }
        }
    }
}

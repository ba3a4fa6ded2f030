namespace com.evteto.vcloud.api.rest.schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("ProductSectionList", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class ProductSectionListType : ResourceType {
        
        private ProductSection_Type[] productSectionField;

        [System.Xml.Serialization.XmlElementAttribute("ProductSection", Namespace="http://schemas.dmtf.org/ovf/envelope/1")]
        public ProductSection_Type[] ProductSection {
            get {
                return this.productSectionField;
            }
            set {
                this.productSectionField = value;
            }
        }
    }
}

namespace com.evteto.vcloud.api.rest.schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("OrgList", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class OrgListType : ResourceType {
        
        private ReferenceType[] orgField;

        [System.Xml.Serialization.XmlElementAttribute("Org")]
        public ReferenceType[] Org {
            get {
                return this.orgField;
            }
            set {
                this.orgField = value;
            }
        }
    }
}

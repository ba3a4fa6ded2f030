namespace com.evteto.vcloud.api.rest.schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("Vms", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class VmsType : ResourceType {
        
        private ReferenceType[] vmReferenceField;

        [System.Xml.Serialization.XmlElementAttribute("VmReference")]
        public ReferenceType[] VmReference {
            get {
                return this.vmReferenceField;
            }
            set {
                this.vmReferenceField = value;
            }
        }
    }
}

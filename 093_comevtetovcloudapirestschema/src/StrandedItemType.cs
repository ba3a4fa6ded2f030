namespace com.evteto.vcloud.api.rest.schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/extension/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("StrandedItem", Namespace="http://www.evteto.com/vcloud/extension/v1.5", IsNullable=false)]
    public class StrandedItemType : EntityType {
        
        private string entityType1Field;
        
        private System.DateTime deletionDateField;
        
        private bool deletionDateFieldSpecified;
        
        private string errorMessageField;
        
        private ReferenceType parentField;
        
        private StrandedItemVimObjectType[] strandedItemVimObjectsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("EntityType")]
        public string EntityType1 {
            get {
                return this.entityType1Field;
            }
            set {
                this.entityType1Field = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime DeletionDate {
            get {
                return this.deletionDateField;
            }
            set {
                this.deletionDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DeletionDateSpecified {
            get {
                return this.deletionDateFieldSpecified;
            }
            set {
                this.deletionDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string ErrorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
            }
        }
        
        /// <remarks/>
        public ReferenceType Parent {
            get {
                return this.parentField;
            }
            set {
                this.parentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("StrandedItemVimObject", IsNullable=false)]
        public StrandedItemVimObjectType[] StrandedItemVimObjects {
            get {
                return this.strandedItemVimObjectsField;
            }
            set {
                this.strandedItemVimObjectsField = value;
            }
        }
    }
}

namespace VimApi {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostDateTimeSystemTimeZone : VimApi.DynamicData {
        
        private string keyField;
        
        private string nameField;
        
        private string descriptionField;
        
        private int gmtOffsetField;
        
        /// <remarks/>
        public string key {
            get { return this.keyField; }
            set { this.keyField = value; }
        }
        
        /// <remarks/>
        public string name {
            get { return this.nameField; }
            set { this.nameField = value; }
        }
        
        /// <remarks/>
        public string description {
            get { return this.descriptionField; }
            set { this.descriptionField = value; }
        }
        
        /// <remarks/>
        public int gmtOffset {
            get { return this.gmtOffsetField; }
            set { this.gmtOffsetField = value; }
        }
    }
}

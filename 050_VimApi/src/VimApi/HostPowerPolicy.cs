namespace VimApi {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostPowerPolicy : VimApi.DynamicData {
        
        private int keyField;
        
        private string nameField;
        
        private string shortNameField;
        
        private string descriptionField;
        
        /// <remarks/>
        public int key {
            get { return this.keyField; }
            set { this.keyField = value; }
        }
        
        /// <remarks/>
        public string name {
            get { return this.nameField; }
            set { this.nameField = value; }
        }
        
        /// <remarks/>
        public string shortName {
            get { return this.shortNameField; }
            set { this.shortNameField = value; }
        }
        
        /// <remarks/>
        public string description {
            get { return this.descriptionField; }
            set { this.descriptionField = value; }
        }
    }
}

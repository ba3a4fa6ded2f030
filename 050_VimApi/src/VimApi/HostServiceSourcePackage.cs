namespace VimApi {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostServiceSourcePackage : VimApi.DynamicData {
        
        private string sourcePackageNameField;
        
        private string descriptionField;
        
        /// <remarks/>
        public string sourcePackageName {
            get { return this.sourcePackageNameField; }
            set { this.sourcePackageNameField = value; }
        }
        
        /// <remarks/>
        public string description {
            get { return this.descriptionField; }
            set { this.descriptionField = value; }
        }
    }
}

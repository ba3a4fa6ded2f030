namespace VimApi {
    using System.Xml.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class QueryHostProfileMetadataRequestType {
        
        private ManagedObjectReference _thisField;
        
        private string[] profileNameField;
        
        private ManagedObjectReference profileField;
        
        /// <remarks/>
        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("profileName")]
        public string[] profileName {
            get {
                return this.profileNameField;
            }
            set {
                this.profileNameField = value;
            }
        }
        
        /// <remarks/>
        public ManagedObjectReference profile {
            get {
                return this.profileField;
            }
            set {
                this.profileField = value;
            }
        }
    }
}

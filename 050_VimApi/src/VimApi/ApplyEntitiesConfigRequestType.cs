namespace VimApi {
    using System.Xml.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ApplyEntitiesConfigRequestType {
        
        private ManagedObjectReference _thisField;
        
        private ApplyHostProfileConfigurationSpec[] applyConfigSpecsField;
        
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
        [System.Xml.Serialization.XmlElementAttribute("applyConfigSpecs")]
        public ApplyHostProfileConfigurationSpec[] applyConfigSpecs {
            get {
                return this.applyConfigSpecsField;
            }
            set {
                this.applyConfigSpecsField = value;
            }
        }
    }
}

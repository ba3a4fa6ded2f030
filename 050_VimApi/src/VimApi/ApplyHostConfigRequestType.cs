namespace VimApi {
    using System.Xml.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ApplyHostConfigRequestType {
        
        private ManagedObjectReference _thisField;
        
        private ManagedObjectReference hostField;
        
        private HostConfigSpec configSpecField;
        
        private ProfileDeferredPolicyOptionParameter[] userInputField;
        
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
        public ManagedObjectReference host {
            get {
                return this.hostField;
            }
            set {
                this.hostField = value;
            }
        }
        
        /// <remarks/>
        public HostConfigSpec configSpec {
            get {
                return this.configSpecField;
            }
            set {
                this.configSpecField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("userInput")]
        public ProfileDeferredPolicyOptionParameter[] userInput {
            get {
                return this.userInputField;
            }
            set {
                this.userInputField = value;
            }
        }
    }
}

namespace VimApi {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostServiceConfig : DynamicData {
        
        private string serviceIdField;
        
        private string startupPolicyField;
        
        /// <remarks/>
        public string serviceId {
            get {
                return this.serviceIdField;
            }
            set {
                this.serviceIdField = value;
            }
        }
        
        /// <remarks/>
        public string startupPolicy {
            get {
                return this.startupPolicyField;
            }
            set {
                this.startupPolicyField = value;
            }
        }
    }
}

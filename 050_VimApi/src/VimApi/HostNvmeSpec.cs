using System.Xml.Serialization;

namespace VimApi {
    using System.Diagnostics;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostNvmeSpec : DynamicData {
        
        private string hbaNameField;
        
        private HostNvmeTransportParameters transportParametersField;
        
        /// <remarks/>
        public string hbaName {
            get {
                return this.hbaNameField;
            }
            set {
                this.hbaNameField = value;
            }
        }
        
        /// <remarks/>
        public HostNvmeTransportParameters transportParameters {
            get {
                return this.transportParametersField;
            }
            set {
                this.transportParametersField = value;
            }
        }
    }
}

using System.Xml.Serialization;

namespace VimApi {
    using System.Diagnostics;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostSriovConfig : HostPciPassthruConfig {
        
        private bool sriovEnabledField;
        
        private int numVirtualFunctionField;
        
        /// <remarks/>
        public bool sriovEnabled {
            get {
                return this.sriovEnabledField;
            }
            set {
                this.sriovEnabledField = value;
            }
        }
        
        /// <remarks/>
        public int numVirtualFunction {
            get {
                return this.numVirtualFunctionField;
            }
            set {
                this.numVirtualFunctionField = value;
            }
        }
    }
}

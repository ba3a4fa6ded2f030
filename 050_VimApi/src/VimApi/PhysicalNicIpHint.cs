using System.Xml.Serialization;

namespace VimApi {
    using System.Diagnostics;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class PhysicalNicIpHint : PhysicalNicHint {
        
        private string ipSubnetField;
        
        /// <remarks/>
        public string ipSubnet {
            get {
                return this.ipSubnetField;
            }
            set {
                this.ipSubnetField = value;
            }
        }
    }
}

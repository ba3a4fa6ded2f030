using System.Xml.Serialization;

namespace VimApi {
    using System.Diagnostics;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostNvmeDisconnectSpec : DynamicData {
        
        private string hbaNameField;
        
        private string subnqnField;
        
        private int controllerNumberField;
        
        private bool controllerNumberFieldSpecified;
        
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
        public string subnqn {
            get {
                return this.subnqnField;
            }
            set {
                this.subnqnField = value;
            }
        }
        
        /// <remarks/>
        public int controllerNumber {
            get {
                return this.controllerNumberField;
            }
            set {
                this.controllerNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool controllerNumberSpecified {
            get {
                return this.controllerNumberFieldSpecified;
            }
            set {
                this.controllerNumberFieldSpecified = value;
            }
        }
    }
}

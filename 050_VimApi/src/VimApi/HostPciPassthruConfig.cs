using System.Xml.Serialization;

namespace VimApi {
    using System.Diagnostics;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostPciPassthruConfig : DynamicData {
        
        private string idField;
        
        private bool passthruEnabledField;
        
        private bool applyNowField;
        
        private bool applyNowFieldSpecified;
        
        private string hardwareLabelField;
        
        /// <remarks/>
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        public bool passthruEnabled {
            get {
                return this.passthruEnabledField;
            }
            set {
                this.passthruEnabledField = value;
            }
        }
        
        /// <remarks/>
        public bool applyNow {
            get {
                return this.applyNowField;
            }
            set {
                this.applyNowField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool applyNowSpecified {
            get {
                return this.applyNowFieldSpecified;
            }
            set {
                this.applyNowFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string hardwareLabel {
            get {
                return this.hardwareLabelField;
            }
            set {
                this.hardwareLabelField = value;
            }
        }
    }
}

namespace VimApi {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class FcoeConfig : DynamicData {
        
        private int priorityClassField;
        
        private string sourceMacField;
        
        private FcoeConfigVlanRange[] vlanRangeField;
        
        private FcoeConfigFcoeCapabilities capabilitiesField;
        
        private bool fcoeActiveField;
        
        /// <remarks/>
        public int priorityClass {
            get {
                return this.priorityClassField;
            }
            set {
                this.priorityClassField = value;
            }
        }
        
        /// <remarks/>
        public string sourceMac {
            get {
                return this.sourceMacField;
            }
            set {
                this.sourceMacField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("vlanRange")]
        public FcoeConfigVlanRange[] vlanRange {
            get {
                return this.vlanRangeField;
            }
            set {
                this.vlanRangeField = value;
            }
        }
        
        /// <remarks/>
        public FcoeConfigFcoeCapabilities capabilities {
            get {
                return this.capabilitiesField;
            }
            set {
                this.capabilitiesField = value;
            }
        }
        
        /// <remarks/>
        public bool fcoeActive {
            get {
                return this.fcoeActiveField;
            }
            set {
                this.fcoeActiveField = value;
            }
        }
    }
}

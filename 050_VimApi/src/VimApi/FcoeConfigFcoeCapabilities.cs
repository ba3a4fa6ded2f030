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
    public partial class FcoeConfigFcoeCapabilities : DynamicData {
        
        private bool priorityClassField;
        
        private bool sourceMacAddressField;
        
        private bool vlanRangeField;
        
        /// <remarks/>
        public bool priorityClass {
            get {
                return this.priorityClassField;
            }
            set {
                this.priorityClassField = value;
            }
        }
        
        /// <remarks/>
        public bool sourceMacAddress {
            get {
                return this.sourceMacAddressField;
            }
            set {
                this.sourceMacAddressField = value;
            }
        }
        
        /// <remarks/>
        public bool vlanRange {
            get {
                return this.vlanRangeField;
            }
            set {
                this.vlanRangeField = value;
            }
        }
    }
}

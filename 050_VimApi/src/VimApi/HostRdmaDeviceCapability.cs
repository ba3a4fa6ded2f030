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
    public partial class HostRdmaDeviceCapability : DynamicData {
        
        private bool roceV1CapableField;
        
        private bool roceV2CapableField;
        
        private bool iWarpCapableField;
        
        /// <remarks/>
        public bool roceV1Capable {
            get {
                return this.roceV1CapableField;
            }
            set {
                this.roceV1CapableField = value;
            }
        }
        
        /// <remarks/>
        public bool roceV2Capable {
            get {
                return this.roceV2CapableField;
            }
            set {
                this.roceV2CapableField = value;
            }
        }
        
        /// <remarks/>
        public bool iWarpCapable {
            get {
                return this.iWarpCapableField;
            }
            set {
                this.iWarpCapableField = value;
            }
        }
    }
}

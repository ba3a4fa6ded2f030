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
    public partial class HostRdmaDeviceConnectionInfo : DynamicData {
        
        private string stateField;
        
        private int mtuField;
        
        private int speedInMbpsField;
        
        /// <remarks/>
        public string state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        /// <remarks/>
        public int mtu {
            get {
                return this.mtuField;
            }
            set {
                this.mtuField = value;
            }
        }
        
        /// <remarks/>
        public int speedInMbps {
            get {
                return this.speedInMbpsField;
            }
            set {
                this.speedInMbpsField = value;
            }
        }
    }
}

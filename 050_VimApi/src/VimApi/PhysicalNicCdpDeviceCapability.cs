using System.Xml.Serialization;

namespace VimApi {
    using System.Diagnostics;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class PhysicalNicCdpDeviceCapability : DynamicData {
        
        private bool routerField;
        
        private bool transparentBridgeField;
        
        private bool sourceRouteBridgeField;
        
        private bool networkSwitchField;
        
        private bool hostField;
        
        private bool igmpEnabledField;
        
        private bool repeaterField;
        
        /// <remarks/>
        public bool router {
            get {
                return this.routerField;
            }
            set {
                this.routerField = value;
            }
        }
        
        /// <remarks/>
        public bool transparentBridge {
            get {
                return this.transparentBridgeField;
            }
            set {
                this.transparentBridgeField = value;
            }
        }
        
        /// <remarks/>
        public bool sourceRouteBridge {
            get {
                return this.sourceRouteBridgeField;
            }
            set {
                this.sourceRouteBridgeField = value;
            }
        }
        
        /// <remarks/>
        public bool networkSwitch {
            get {
                return this.networkSwitchField;
            }
            set {
                this.networkSwitchField = value;
            }
        }
        
        /// <remarks/>
        public bool host {
            get {
                return this.hostField;
            }
            set {
                this.hostField = value;
            }
        }
        
        /// <remarks/>
        public bool igmpEnabled {
            get {
                return this.igmpEnabledField;
            }
            set {
                this.igmpEnabledField = value;
            }
        }
        
        /// <remarks/>
        public bool repeater {
            get {
                return this.repeaterField;
            }
            set {
                this.repeaterField = value;
            }
        }
    }
}

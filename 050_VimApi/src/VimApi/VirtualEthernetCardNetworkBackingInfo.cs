namespace VimApi {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualEthernetCardNetworkBackingInfo : VirtualDeviceDeviceBackingInfo {
        
        private ManagedObjectReference networkField;
        
        private bool inPassthroughModeField;
        
        private bool inPassthroughModeFieldSpecified;
        
        public ManagedObjectReference network {
            get {
                return this.networkField;
            }
            set {
                this.networkField = value;
            }
        }
        
        public bool inPassthroughMode {
            get {
                return this.inPassthroughModeField;
            }
            set {
                this.inPassthroughModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool inPassthroughModeSpecified {
            get {
                return this.inPassthroughModeFieldSpecified;
            }
            set {
                this.inPassthroughModeFieldSpecified = value;
            }
        }
    }
}

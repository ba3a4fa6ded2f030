namespace VimApi {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class VirtualPCIPassthroughDynamicBackingInfo : VirtualDeviceDeviceBackingInfo {
        
        private VirtualPCIPassthroughAllowedDevice[] allowedDeviceField;
        
        private string customLabelField;
        
        private string assignedIdField;
        
        [System.Xml.Serialization.XmlElementAttribute("allowedDevice")]
        public VirtualPCIPassthroughAllowedDevice[] allowedDevice {
            get {
                return this.allowedDeviceField;
            }
            set {
                this.allowedDeviceField = value;
            }
        }
        
        public string customLabel {
            get {
                return this.customLabelField;
            }
            set {
                this.customLabelField = value;
            }
        }
        
        public string assignedId {
            get {
                return this.assignedIdField;
            }
            set {
                this.assignedIdField = value;
            }
        }
    }
}

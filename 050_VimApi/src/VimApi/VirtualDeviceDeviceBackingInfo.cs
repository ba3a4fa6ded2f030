namespace VimApi {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualDeviceDeviceBackingInfo : VirtualDeviceBackingInfo {
        
        private string deviceNameField;
        
        private bool useAutoDetectField;
        
        private bool useAutoDetectFieldSpecified;
        
        public string deviceName {
            get {
                return this.deviceNameField;
            }
            set {
                this.deviceNameField = value;
            }
        }
        
        public bool useAutoDetect {
            get {
                return this.useAutoDetectField;
            }
            set {
                this.useAutoDetectField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool useAutoDetectSpecified {
            get {
                return this.useAutoDetectFieldSpecified;
            }
            set {
                this.useAutoDetectFieldSpecified = value;
            }
        }
    }
}

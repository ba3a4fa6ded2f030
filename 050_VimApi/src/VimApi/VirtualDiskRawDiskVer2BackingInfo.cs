namespace VimApi {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class VirtualDiskRawDiskVer2BackingInfo : VirtualDeviceDeviceBackingInfo {
        
        private string descriptorFileNameField;
        
        private string uuidField;
        
        private string changeIdField;
        
        private string sharingField;
        
        public string descriptorFileName {
            get {
                return this.descriptorFileNameField;
            }
            set {
                this.descriptorFileNameField = value;
            }
        }
        
        public string uuid {
            get {
                return this.uuidField;
            }
            set {
                this.uuidField = value;
            }
        }
        
        public string changeId {
            get {
                return this.changeIdField;
            }
            set {
                this.changeIdField = value;
            }
        }
        
        public string sharing {
            get {
                return this.sharingField;
            }
            set {
                this.sharingField = value;
            }
        }
    }
}

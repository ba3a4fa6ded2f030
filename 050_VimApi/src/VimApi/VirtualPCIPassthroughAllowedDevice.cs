namespace VimApi {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualPCIPassthroughAllowedDevice : DynamicData {
        
        private int vendorIdField;
        
        private int deviceIdField;
        
        private int subVendorIdField;
        
        private bool subVendorIdFieldSpecified;
        
        private int subDeviceIdField;
        
        private bool subDeviceIdFieldSpecified;
        
        private short revisionIdField;
        
        private bool revisionIdFieldSpecified;
        
        public int vendorId {
            get {
                return this.vendorIdField;
            }
            set {
                this.vendorIdField = value;
            }
        }
        
        public int deviceId {
            get {
                return this.deviceIdField;
            }
            set {
                this.deviceIdField = value;
            }
        }
        
        public int subVendorId {
            get {
                return this.subVendorIdField;
            }
            set {
                this.subVendorIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool subVendorIdSpecified {
            get {
                return this.subVendorIdFieldSpecified;
            }
            set {
                this.subVendorIdFieldSpecified = value;
            }
        }
        
        public int subDeviceId {
            get {
                return this.subDeviceIdField;
            }
            set {
                this.subDeviceIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool subDeviceIdSpecified {
            get {
                return this.subDeviceIdFieldSpecified;
            }
            set {
                this.subDeviceIdFieldSpecified = value;
            }
        }
        
        public short revisionId {
            get {
                return this.revisionIdField;
            }
            set {
                this.revisionIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool revisionIdSpecified {
            get {
                return this.revisionIdFieldSpecified;
            }
            set {
                this.revisionIdFieldSpecified = value;
            }
        }
    }
}

namespace VimApi {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class VirtualSriovEthernetCardSriovBackingInfo : VirtualDeviceBackingInfo {
        
        private VirtualPCIPassthroughDeviceBackingInfo physicalFunctionBackingField;
        
        private VirtualPCIPassthroughDeviceBackingInfo virtualFunctionBackingField;
        
        private int virtualFunctionIndexField;
        
        private bool virtualFunctionIndexFieldSpecified;
        
        public VirtualPCIPassthroughDeviceBackingInfo physicalFunctionBacking {
            get {
                return this.physicalFunctionBackingField;
            }
            set {
                this.physicalFunctionBackingField = value;
            }
        }
        
        public VirtualPCIPassthroughDeviceBackingInfo virtualFunctionBacking {
            get {
                return this.virtualFunctionBackingField;
            }
            set {
                this.virtualFunctionBackingField = value;
            }
        }
        
        public int virtualFunctionIndex {
            get {
                return this.virtualFunctionIndexField;
            }
            set {
                this.virtualFunctionIndexField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool virtualFunctionIndexSpecified {
            get {
                return this.virtualFunctionIndexFieldSpecified;
            }
            set {
                this.virtualFunctionIndexFieldSpecified = value;
            }
        }
    }
}

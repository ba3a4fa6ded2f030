namespace VimApi {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VrpResourceAllocationInfo : ResourceAllocationInfo {
        
        private long reservationLimitField;
        
        private bool reservationLimitFieldSpecified;
        
        public long reservationLimit {
            get {
                return this.reservationLimitField;
            }
            set {
                this.reservationLimitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool reservationLimitSpecified {
            get {
                return this.reservationLimitFieldSpecified;
            }
            set {
                this.reservationLimitFieldSpecified = value;
            }
        }
    }
}

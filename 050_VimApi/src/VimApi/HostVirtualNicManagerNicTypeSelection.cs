namespace VimApi {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostVirtualNicManagerNicTypeSelection : DynamicData {
        
        private HostVirtualNicConnection vnicField;
        
        private string[] nicTypeField;
        
        /// <remarks/>
        public HostVirtualNicConnection vnic {
            get {
                return this.vnicField;
            }
            set {
                this.vnicField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("nicType")]
        public string[] nicType {
            get {
                return this.nicTypeField;
            }
            set {
                this.nicTypeField = value;
            }
        }
    }
}

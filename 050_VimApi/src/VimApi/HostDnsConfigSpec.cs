namespace VimApi {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostDnsConfigSpec : HostDnsConfig {
        
        private HostVirtualNicConnection virtualNicConnectionField;
        
        private HostVirtualNicConnection virtualNicConnectionV6Field;
        
        /// <remarks/>
        public HostVirtualNicConnection virtualNicConnection {
            get {
                return this.virtualNicConnectionField;
            }
            set {
                this.virtualNicConnectionField = value;
            }
        }
        
        /// <remarks/>
        public HostVirtualNicConnection virtualNicConnectionV6 {
            get {
                return this.virtualNicConnectionV6Field;
            }
            set {
                this.virtualNicConnectionV6Field = value;
            }
        }
    }
}

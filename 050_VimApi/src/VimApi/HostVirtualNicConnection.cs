namespace VimApi {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostVirtualNicConnection : DynamicData {
        
        private string portgroupField;
        
        private DistributedVirtualSwitchPortConnection dvPortField;
        
        private HostVirtualNicOpaqueNetworkSpec opNetworkField;
        
        /// <remarks/>
        public string portgroup {
            get {
                return this.portgroupField;
            }
            set {
                this.portgroupField = value;
            }
        }
        
        /// <remarks/>
        public DistributedVirtualSwitchPortConnection dvPort {
            get {
                return this.dvPortField;
            }
            set {
                this.dvPortField = value;
            }
        }
        
        /// <remarks/>
        public HostVirtualNicOpaqueNetworkSpec opNetwork {
            get {
                return this.opNetworkField;
            }
            set {
                this.opNetworkField = value;
            }
        }
    }
}

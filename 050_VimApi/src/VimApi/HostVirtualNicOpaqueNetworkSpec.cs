namespace VimApi {
    
    /// <remarks/>
    [System.Serializable]
    [System.Xml.Serialization.XmlType(Namespace = "urn:vim25")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCode("wsdl", "4.6.1590.0")]
    [System.Diagnostics.DebuggerStepThrough]
    public class HostVirtualNicOpaqueNetworkSpec : DynamicData {
        private string opaqueNetworkIdField;
        
        private string opaqueNetworkTypeField;
        
        /// <remarks/>
        public string opaqueNetworkId {
            get {
                return this.opaqueNetworkIdField;
            }
            set {
                this.opaqueNetworkIdField = value;
            }
        }
        
        /// <remarks/>
        public string opaqueNetworkType {
            get {
                return this.opaqueNetworkTypeField;
            }
            set {
                this.opaqueNetworkTypeField = value;
            }
        }
    }
}

namespace VimApi {
    
    /// <remarks/>
    [System.Serializable]
    [System.Xml.Serialization.XmlType(Namespace = "urn:vim25")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCode("wsdl", "4.6.1590.0")]
    [System.Diagnostics.DebuggerStepThrough]
    public class HostVirtualSwitchAutoBridge : HostVirtualSwitchBridge {
        private string[] excludedNicDeviceField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("excludedNicDevice")]
        public string[] excludedNicDevice {
            get {
                return this.excludedNicDeviceField;
            }
            set {
                this.excludedNicDeviceField = value;
            }
        }
    }
}

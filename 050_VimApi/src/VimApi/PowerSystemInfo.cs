namespace VimApi {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class PowerSystemInfo : VimApi.DynamicData {
        
        private VimApi.HostPowerPolicy currentPolicyField;
        
        /// <remarks/>
        public VimApi.HostPowerPolicy currentPolicy {
            get { return this.currentPolicyField; }
            set { this.currentPolicyField = value; }
        }
    }
}

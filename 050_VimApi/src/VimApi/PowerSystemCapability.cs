namespace VimApi {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class PowerSystemCapability : VimApi.DynamicData {
        
        private HostPowerPolicy[] availablePolicyField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("availablePolicy")]
        public HostPowerPolicy[] availablePolicy {
            get { return this.availablePolicyField; }
            set { this.availablePolicyField = value; }
        }
    }
}

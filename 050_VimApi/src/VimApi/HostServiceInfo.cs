namespace VimApi {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostServiceInfo : VimApi.DynamicData {
        
        private HostService[] serviceField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("service")]
        public HostService[] service {
            get { return this.serviceField; }
            set { this.serviceField = value; }
        }
    }
}

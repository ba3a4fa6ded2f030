namespace VimApi
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.ComponentModel.Design;
    
    
    /// <remarks/>
    [GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [DesignerCategoryAttribute("code")]
    [DebuggerStepThroughAttribute()]
    [XmlType(Namespace="urn:vim25")]
    [SerializableAttribute()]
    public partial class HostAuthenticationManagerInfo: DynamicData {
        
        private HostAuthenticationStoreInfo[] authConfigField;
        
        /// <remarks/>
        [XmlElementAttribute("authConfig")]
        public HostAuthenticationStoreInfo[] authConfig {
            get {
                return this.authConfigField;
            }
            set {
                this.authConfigField = value;
            }
        }
    }
}

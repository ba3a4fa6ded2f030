namespace VimApi
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel.Design;
    
    
    /// <remarks/>
    [GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [DesignerCategoryAttribute("code")]
    [DebuggerStepThroughAttribute()]
    [XmlType(Namespace="urn:vim25")]
    [SerializableAttribute()]
    public partial class VsanHostConfigInfoNetworkInfo: DynamicData {
        
        private VsanHostConfigInfoNetworkInfoPortConfig[] portField;
        
        /// <remarks/>
        [XmlElementAttribute("port")]
        public VsanHostConfigInfoNetworkInfoPortConfig[] port {
            get {
                return this.portField;
            }
            set {
                this.portField = value;
            }
        }
    }
}

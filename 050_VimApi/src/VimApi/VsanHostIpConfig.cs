namespace VimApi
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    
    
    /// <remarks/>
    [GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [DesignerCategoryAttribute("code")]
    [DebuggerStepThroughAttribute()]
    [XmlType(Namespace="urn:vim25")]
    [SerializableAttribute()]
    public partial class VsanHostIpConfig: DynamicData {
        
        private string upstreamIpAddressField;
        
        private string downstreamIpAddressField;
        
        /// <remarks/>
        public string upstreamIpAddress {
            get {
                return this.upstreamIpAddressField;
            }
            set {
                this.upstreamIpAddressField = value;
            }
        }
        
        /// <remarks/>
        public string downstreamIpAddress {
            get {
                return this.downstreamIpAddressField;
            }
            set {
                this.downstreamIpAddressField = value;
            }
        }
    }
}

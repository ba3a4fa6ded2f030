namespace VimApi
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.ComponentModel.Design;
    
    
    /// <remarks/>
    [GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [DesignerCategoryAttribute("code")]
    [DebuggerStepThroughAttribute()]
    [XmlType(Namespace="urn:vim25")]
    [SerializableAttribute()]
    public partial class HostBootDevice: DynamicData {
        
        private string keyField;
        
        private string descriptionField;
        
        /// <remarks/>
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        /// <remarks/>
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
    }
}

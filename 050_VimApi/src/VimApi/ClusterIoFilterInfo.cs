namespace VimApi
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.ComponentModel.Design;
    
    
    /// <remarks/>
    [GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [DesignerCategoryAttribute("code")]
    [DebuggerStepThroughAttribute()]
    [XmlType(Namespace="urn:vim25")]
    [SerializableAttribute()]
    public partial class ClusterIoFilterInfo: IoFilterInfo {
        
        private string opTypeField;
        
        private string vibUrlField;
        
        /// <remarks/>
        public string opType {
            get {
                return this.opTypeField;
            }
            set {
                this.opTypeField = value;
            }
        }
        
        /// <remarks/>
        public string vibUrl {
            get {
                return this.vibUrlField;
            }
            set {
                this.vibUrlField = value;
            }
        }
    }
}

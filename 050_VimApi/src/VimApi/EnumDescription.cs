namespace VimApi
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;
    using System.Diagnostics;
    using System.ComponentModel;
    using System.Web.Services;
    using System.ComponentModel.Design;
    
    
    /// <remarks/>
    [GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [DesignerCategoryAttribute("code")]
    [DebuggerStepThroughAttribute()]
    [XmlType(Namespace="urn:vim25")]
    [SerializableAttribute()]
    public partial class EnumDescription: DynamicData {
        
        private string keyField;
        
        private ElementDescription[] tagsField;
        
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
        [XmlElementAttribute("tags")]
        public ElementDescription[] tags {
            get {
                return this.tagsField;
            }
            set {
                this.tagsField = value;
            }
        }
    }
}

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
    public partial class EventDescription: DynamicData {
        
        private ElementDescription[] categoryField;
        
        private EventDescriptionEventDetail[] eventInfoField;
        
        private EnumDescription[] enumeratedTypesField;
        
        /// <remarks/>
        [XmlElementAttribute("category")]
        public ElementDescription[] category {
            get {
                return this.categoryField;
            }
            set {
                this.categoryField = value;
            }
        }
        
        /// <remarks/>
        [XmlElementAttribute("eventInfo")]
        public EventDescriptionEventDetail[] eventInfo {
            get {
                return this.eventInfoField;
            }
            set {
                this.eventInfoField = value;
            }
        }
        
        /// <remarks/>
        [XmlElementAttribute("enumeratedTypes")]
        public EnumDescription[] enumeratedTypes {
            get {
                return this.enumeratedTypesField;
            }
            set {
                this.enumeratedTypesField = value;
            }
        }
    }
}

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
    public partial class EventDescriptionEventDetail: DynamicData {
        
        private string keyField;
        
        private string descriptionField;
        
        private string categoryField;
        
        private string formatOnDatacenterField;
        
        private string formatOnComputeResourceField;
        
        private string formatOnHostField;
        
        private string formatOnVmField;
        
        private string fullFormatField;

        private string longDescriptionField;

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
        
        /// <remarks/>
        public string category {
            get {
                return this.categoryField;
            }
            set {
                this.categoryField = value;
            }
        }
        
        /// <remarks/>
        public string formatOnDatacenter {
            get {
                return this.formatOnDatacenterField;
            }
            set {
                this.formatOnDatacenterField = value;
            }
        }
        
        /// <remarks/>
        public string formatOnComputeResource {
            get {
                return this.formatOnComputeResourceField;
            }
            set {
                this.formatOnComputeResourceField = value;
            }
        }
        
        /// <remarks/>
        public string formatOnHost {
            get {
                return this.formatOnHostField;
            }
            set {
                this.formatOnHostField = value;
            }
        }
        
        /// <remarks/>
        public string formatOnVm {
            get {
                return this.formatOnVmField;
            }
            set {
                this.formatOnVmField = value;
            }
        }
        
        /// <remarks/>
        public string fullFormat {
            get {
                return this.fullFormatField;
            }
            set {
                this.fullFormatField = value;
            }
        }

        /// <remarks/>
        public string longDescription {
            get {
                return this.longDescriptionField;
            }
            set {
                this.longDescriptionField = value;
            }
        }
    }
}

namespace VimApi {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostDatastoreSystemCapabilities : VimApi.DynamicData {
        
        private bool nfsMountCreationRequiredField;
        
        private bool nfsMountCreationSupportedField;
        
        private bool localDatastoreSupportedField;
        
        private bool vmfsExtentExpansionSupportedField;
        
        private bool vmfsExtentExpansionSupportedFieldSpecified;
        
        /// <remarks/>
        public bool nfsMountCreationRequired {
            get { return this.nfsMountCreationRequiredField; }
            set { this.nfsMountCreationRequiredField = value; }
        }
        
        /// <remarks/>
        public bool nfsMountCreationSupported {
            get { return this.nfsMountCreationSupportedField; }
            set { this.nfsMountCreationSupportedField = value; }
        }
        
        /// <remarks/>
        public bool localDatastoreSupported {
            get { return this.localDatastoreSupportedField; }
            set { this.localDatastoreSupportedField = value; }
        }
        
        /// <remarks/>
        public bool vmfsExtentExpansionSupported {
            get { return this.vmfsExtentExpansionSupportedField; }
            set { this.vmfsExtentExpansionSupportedField = value; }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vmfsExtentExpansionSupportedSpecified {
            get { return this.vmfsExtentExpansionSupportedFieldSpecified; }
            set { this.vmfsExtentExpansionSupportedFieldSpecified = value; }
        }
    }
}

namespace VimApi {
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DatastoreCapability : DynamicData {
        
        private bool directoryHierarchySupportedField;
        
        private bool rawDiskMappingsSupportedField;
        
        private bool perFileThinProvisioningSupportedField;
        
        private bool storageIORMSupportedField;
        
        private bool storageIORMSupportedFieldSpecified;
        
        private bool nativeSnapshotSupportedField;
        
        private bool nativeSnapshotSupportedFieldSpecified;
        
        private bool topLevelDirectoryCreateSupportedField;
        
        private bool topLevelDirectoryCreateSupportedFieldSpecified;
        
        private bool seSparseSupportedField;
        
        private bool seSparseSupportedFieldSpecified;
        
        private bool vmfsSparseSupportedField;
        
        private bool vmfsSparseSupportedFieldSpecified;
        
        private bool vsanSparseSupportedField;
        
        private bool vsanSparseSupportedFieldSpecified;
        
        private bool upitSupportedField;
        
        private bool upitSupportedFieldSpecified;
        
        private bool vmdkExpandSupportedField;
        
        private bool vmdkExpandSupportedFieldSpecified;
        
        private bool clusteredVmdkSupportedField;
        
        private bool clusteredVmdkSupportedFieldSpecified;
        
        /// <remarks/>
        public bool directoryHierarchySupported {
            get {
                return this.directoryHierarchySupportedField;
            }
            set {
                this.directoryHierarchySupportedField = value;
            }
        }
        
        /// <remarks/>
        public bool rawDiskMappingsSupported {
            get {
                return this.rawDiskMappingsSupportedField;
            }
            set {
                this.rawDiskMappingsSupportedField = value;
            }
        }
        
        /// <remarks/>
        public bool perFileThinProvisioningSupported {
            get {
                return this.perFileThinProvisioningSupportedField;
            }
            set {
                this.perFileThinProvisioningSupportedField = value;
            }
        }
        
        /// <remarks/>
        public bool storageIORMSupported {
            get {
                return this.storageIORMSupportedField;
            }
            set {
                this.storageIORMSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool storageIORMSupportedSpecified {
            get {
                return this.storageIORMSupportedFieldSpecified;
            }
            set {
                this.storageIORMSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool nativeSnapshotSupported {
            get {
                return this.nativeSnapshotSupportedField;
            }
            set {
                this.nativeSnapshotSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nativeSnapshotSupportedSpecified {
            get {
                return this.nativeSnapshotSupportedFieldSpecified;
            }
            set {
                this.nativeSnapshotSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool topLevelDirectoryCreateSupported {
            get {
                return this.topLevelDirectoryCreateSupportedField;
            }
            set {
                this.topLevelDirectoryCreateSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool topLevelDirectoryCreateSupportedSpecified {
            get {
                return this.topLevelDirectoryCreateSupportedFieldSpecified;
            }
            set {
                this.topLevelDirectoryCreateSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool seSparseSupported {
            get {
                return this.seSparseSupportedField;
            }
            set {
                this.seSparseSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool seSparseSupportedSpecified {
            get {
                return this.seSparseSupportedFieldSpecified;
            }
            set {
                this.seSparseSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool vmfsSparseSupported {
            get {
                return this.vmfsSparseSupportedField;
            }
            set {
                this.vmfsSparseSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vmfsSparseSupportedSpecified {
            get {
                return this.vmfsSparseSupportedFieldSpecified;
            }
            set {
                this.vmfsSparseSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool vsanSparseSupported {
            get {
                return this.vsanSparseSupportedField;
            }
            set {
                this.vsanSparseSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vsanSparseSupportedSpecified {
            get {
                return this.vsanSparseSupportedFieldSpecified;
            }
            set {
                this.vsanSparseSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool upitSupported {
            get {
                return this.upitSupportedField;
            }
            set {
                this.upitSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool upitSupportedSpecified {
            get {
                return this.upitSupportedFieldSpecified;
            }
            set {
                this.upitSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool vmdkExpandSupported {
            get {
                return this.vmdkExpandSupportedField;
            }
            set {
                this.vmdkExpandSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vmdkExpandSupportedSpecified {
            get {
                return this.vmdkExpandSupportedFieldSpecified;
            }
            set {
                this.vmdkExpandSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool clusteredVmdkSupported {
            get {
                return this.clusteredVmdkSupportedField;
            }
            set {
                this.clusteredVmdkSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool clusteredVmdkSupportedSpecified {
            get {
                return this.clusteredVmdkSupportedFieldSpecified;
            }
            set {
                this.clusteredVmdkSupportedFieldSpecified = value;
            }
        }
    }
}

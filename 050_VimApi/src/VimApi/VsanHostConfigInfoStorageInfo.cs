namespace VimApi
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    using System.Diagnostics;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.ComponentModel.Design;
    
    
    /// <remarks/>
    [GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [DesignerCategoryAttribute("code")]
    [DebuggerStepThroughAttribute()]
    [XmlType(Namespace="urn:vim25")]
    [SerializableAttribute()]
    public partial class VsanHostConfigInfoStorageInfo: DynamicData {
        
        private bool autoClaimStorageField;
        
        private bool autoClaimStorageFieldSpecified;
        
        private VsanHostDiskMapping[] diskMappingField;
        
        private VsanHostDiskMapInfo[] diskMapInfoField;
        
        private bool checksumEnabledField;
        
        private bool checksumEnabledFieldSpecified;
        
        /// <remarks/>
        public bool autoClaimStorage {
            get {
                return this.autoClaimStorageField;
            }
            set {
                this.autoClaimStorageField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool autoClaimStorageSpecified {
            get {
                return this.autoClaimStorageFieldSpecified;
            }
            set {
                this.autoClaimStorageFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [XmlElementAttribute("diskMapping")]
        public VsanHostDiskMapping[] diskMapping {
            get {
                return this.diskMappingField;
            }
            set {
                this.diskMappingField = value;
            }
        }
        
        /// <remarks/>
        [XmlElementAttribute("diskMapInfo")]
        public VsanHostDiskMapInfo[] diskMapInfo {
            get {
                return this.diskMapInfoField;
            }
            set {
                this.diskMapInfoField = value;
            }
        }
        
        /// <remarks/>
        public bool checksumEnabled {
            get {
                return this.checksumEnabledField;
            }
            set {
                this.checksumEnabledField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool checksumEnabledSpecified {
            get {
                return this.checksumEnabledFieldSpecified;
            }
            set {
                this.checksumEnabledFieldSpecified = value;
            }
        }
    }
}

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
    public partial class HostVFlashManagerVFlashCacheConfigInfoVFlashModuleConfigOption : DynamicData {
        
        private string vFlashModuleField;
        
        private string vFlashModuleVersionField;
        
        private string minSupportedModuleVersionField;
        
        private ChoiceOption cacheConsistencyTypeField;
        
        private ChoiceOption cacheModeField;
        
        private LongOption blockSizeInKBOptionField;
        
        private LongOption reservationInMBOptionField;
        
        private long maxDiskSizeInKBField;
        
        /// <remarks/>
        public string vFlashModule {
            get {
                return this.vFlashModuleField;
            }
            set {
                this.vFlashModuleField = value;
            }
        }
        
        /// <remarks/>
        public string vFlashModuleVersion {
            get {
                return this.vFlashModuleVersionField;
            }
            set {
                this.vFlashModuleVersionField = value;
            }
        }
        
        /// <remarks/>
        public string minSupportedModuleVersion {
            get {
                return this.minSupportedModuleVersionField;
            }
            set {
                this.minSupportedModuleVersionField = value;
            }
        }
        
        /// <remarks/>
        public ChoiceOption cacheConsistencyType {
            get {
                return this.cacheConsistencyTypeField;
            }
            set {
                this.cacheConsistencyTypeField = value;
            }
        }
        
        /// <remarks/>
        public ChoiceOption cacheMode {
            get {
                return this.cacheModeField;
            }
            set {
                this.cacheModeField = value;
            }
        }
        
        /// <remarks/>
        public LongOption blockSizeInKBOption {
            get {
                return this.blockSizeInKBOptionField;
            }
            set {
                this.blockSizeInKBOptionField = value;
            }
        }
        
        /// <remarks/>
        public LongOption reservationInMBOption {
            get {
                return this.reservationInMBOptionField;
            }
            set {
                this.reservationInMBOptionField = value;
            }
        }
        
        /// <remarks/>
        public long maxDiskSizeInKB {
            get {
                return this.maxDiskSizeInKBField;
            }
            set {
                this.maxDiskSizeInKBField = value;
            }
        }
    }
}

using System.Xml.Serialization;

namespace VimApi {
    using System.Diagnostics;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class SoftwarePackageCapability : DynamicData {
        
        private bool liveInstallAllowedField;
        
        private bool liveInstallAllowedFieldSpecified;
        
        private bool liveRemoveAllowedField;
        
        private bool liveRemoveAllowedFieldSpecified;
        
        private bool statelessReadyField;
        
        private bool statelessReadyFieldSpecified;
        
        private bool overlayField;
        
        private bool overlayFieldSpecified;
        
        /// <remarks/>
        public bool liveInstallAllowed {
            get {
                return this.liveInstallAllowedField;
            }
            set {
                this.liveInstallAllowedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool liveInstallAllowedSpecified {
            get {
                return this.liveInstallAllowedFieldSpecified;
            }
            set {
                this.liveInstallAllowedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool liveRemoveAllowed {
            get {
                return this.liveRemoveAllowedField;
            }
            set {
                this.liveRemoveAllowedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool liveRemoveAllowedSpecified {
            get {
                return this.liveRemoveAllowedFieldSpecified;
            }
            set {
                this.liveRemoveAllowedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool statelessReady {
            get {
                return this.statelessReadyField;
            }
            set {
                this.statelessReadyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool statelessReadySpecified {
            get {
                return this.statelessReadyFieldSpecified;
            }
            set {
                this.statelessReadyFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool overlay {
            get {
                return this.overlayField;
            }
            set {
                this.overlayField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool overlaySpecified {
            get {
                return this.overlayFieldSpecified;
            }
            set {
                this.overlayFieldSpecified = value;
            }
        }
    }
}

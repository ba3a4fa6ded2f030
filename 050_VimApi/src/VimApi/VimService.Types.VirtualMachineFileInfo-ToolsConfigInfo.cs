namespace VimApi {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualMachineFileInfo : DynamicData {
        
        private string vmPathNameField;
        
        private string snapshotDirectoryField;
        
        private string suspendDirectoryField;
        
        private string logDirectoryField;
        
        private string ftMetadataDirectoryField;
        
        /// <remarks/>
        public string vmPathName {
            get {
                return this.vmPathNameField;
            }
            set {
                this.vmPathNameField = value;
            }
        }
        
        /// <remarks/>
        public string snapshotDirectory {
            get {
                return this.snapshotDirectoryField;
            }
            set {
                this.snapshotDirectoryField = value;
            }
        }
        
        /// <remarks/>
        public string suspendDirectory {
            get {
                return this.suspendDirectoryField;
            }
            set {
                this.suspendDirectoryField = value;
            }
        }
        
        /// <remarks/>
        public string logDirectory {
            get {
                return this.logDirectoryField;
            }
            set {
                this.logDirectoryField = value;
            }
        }
        
        /// <remarks/>
        public string ftMetadataDirectory {
            get {
                return this.ftMetadataDirectoryField;
            }
            set {
                this.ftMetadataDirectoryField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ToolsConfigInfo : DynamicData {
        
        private int toolsVersionField;
        
        private bool toolsVersionFieldSpecified;
        
        private string toolsInstallTypeField;
        
        private bool afterPowerOnField;
        
        private bool afterPowerOnFieldSpecified;
        
        private bool afterResumeField;
        
        private bool afterResumeFieldSpecified;
        
        private bool beforeGuestStandbyField;
        
        private bool beforeGuestStandbyFieldSpecified;
        
        private bool beforeGuestShutdownField;
        
        private bool beforeGuestShutdownFieldSpecified;
        
        private bool beforeGuestRebootField;
        
        private bool beforeGuestRebootFieldSpecified;
        
        private string toolsUpgradePolicyField;
        
        private string pendingCustomizationField;
        
        private CryptoKeyId customizationKeyIdField;
        
        private bool syncTimeWithHostAllowedField;
        
        private bool syncTimeWithHostAllowedFieldSpecified;
        
        private bool syncTimeWithHostField;
        
        private bool syncTimeWithHostFieldSpecified;
        
        private ToolsConfigInfoToolsLastInstallInfo lastInstallInfoField;
        
        /// <remarks/>
        public int toolsVersion {
            get {
                return this.toolsVersionField;
            }
            set {
                this.toolsVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool toolsVersionSpecified {
            get {
                return this.toolsVersionFieldSpecified;
            }
            set {
                this.toolsVersionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string toolsInstallType {
            get {
                return this.toolsInstallTypeField;
            }
            set {
                this.toolsInstallTypeField = value;
            }
        }
        
        /// <remarks/>
        public bool afterPowerOn {
            get {
                return this.afterPowerOnField;
            }
            set {
                this.afterPowerOnField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool afterPowerOnSpecified {
            get {
                return this.afterPowerOnFieldSpecified;
            }
            set {
                this.afterPowerOnFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool afterResume {
            get {
                return this.afterResumeField;
            }
            set {
                this.afterResumeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool afterResumeSpecified {
            get {
                return this.afterResumeFieldSpecified;
            }
            set {
                this.afterResumeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool beforeGuestStandby {
            get {
                return this.beforeGuestStandbyField;
            }
            set {
                this.beforeGuestStandbyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool beforeGuestStandbySpecified {
            get {
                return this.beforeGuestStandbyFieldSpecified;
            }
            set {
                this.beforeGuestStandbyFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool beforeGuestShutdown {
            get {
                return this.beforeGuestShutdownField;
            }
            set {
                this.beforeGuestShutdownField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool beforeGuestShutdownSpecified {
            get {
                return this.beforeGuestShutdownFieldSpecified;
            }
            set {
                this.beforeGuestShutdownFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool beforeGuestReboot {
            get {
                return this.beforeGuestRebootField;
            }
            set {
                this.beforeGuestRebootField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool beforeGuestRebootSpecified {
            get {
                return this.beforeGuestRebootFieldSpecified;
            }
            set {
                this.beforeGuestRebootFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string toolsUpgradePolicy {
            get {
                return this.toolsUpgradePolicyField;
            }
            set {
                this.toolsUpgradePolicyField = value;
            }
        }
        
        /// <remarks/>
        public string pendingCustomization {
            get {
                return this.pendingCustomizationField;
            }
            set {
                this.pendingCustomizationField = value;
            }
        }
        
        /// <remarks/>
        public CryptoKeyId customizationKeyId {
            get {
                return this.customizationKeyIdField;
            }
            set {
                this.customizationKeyIdField = value;
            }
        }
        
        /// <remarks/>
        public bool syncTimeWithHostAllowed {
            get {
                return this.syncTimeWithHostAllowedField;
            }
            set {
                this.syncTimeWithHostAllowedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool syncTimeWithHostAllowedSpecified {
            get {
                return this.syncTimeWithHostAllowedFieldSpecified;
            }
            set {
                this.syncTimeWithHostAllowedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool syncTimeWithHost {
            get {
                return this.syncTimeWithHostField;
            }
            set {
                this.syncTimeWithHostField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool syncTimeWithHostSpecified {
            get {
                return this.syncTimeWithHostFieldSpecified;
            }
            set {
                this.syncTimeWithHostFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ToolsConfigInfoToolsLastInstallInfo lastInstallInfo {
            get {
                return this.lastInstallInfoField;
            }
            set {
                this.lastInstallInfoField = value;
            }
        }
    }
}

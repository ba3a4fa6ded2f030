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
    public partial class VirtualMachineSummary : DynamicData {
        
        private ManagedObjectReference vmField;
        
        private VirtualMachineRuntimeInfo runtimeField;
        
        private VirtualMachineGuestSummary guestField;
        
        private VirtualMachineConfigSummary configField;
        
        private VirtualMachineStorageSummary storageField;
        
        private VirtualMachineQuickStats quickStatsField;
        
        private ManagedEntityStatus overallStatusField;
        
        private CustomFieldValue[] customValueField;
        
        /// <remarks/>
        public ManagedObjectReference vm {
            get {
                return this.vmField;
            }
            set {
                this.vmField = value;
            }
        }
        
        /// <remarks/>
        public VirtualMachineRuntimeInfo runtime {
            get {
                return this.runtimeField;
            }
            set {
                this.runtimeField = value;
            }
        }
        
        /// <remarks/>
        public VirtualMachineGuestSummary guest {
            get {
                return this.guestField;
            }
            set {
                this.guestField = value;
            }
        }
        
        /// <remarks/>
        public VirtualMachineConfigSummary config {
            get {
                return this.configField;
            }
            set {
                this.configField = value;
            }
        }
        
        /// <remarks/>
        public VirtualMachineStorageSummary storage {
            get {
                return this.storageField;
            }
            set {
                this.storageField = value;
            }
        }
        
        /// <remarks/>
        public VirtualMachineQuickStats quickStats {
            get {
                return this.quickStatsField;
            }
            set {
                this.quickStatsField = value;
            }
        }
        
        /// <remarks/>
        public ManagedEntityStatus overallStatus {
            get {
                return this.overallStatusField;
            }
            set {
                this.overallStatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("customValue")]
        public CustomFieldValue[] customValue {
            get {
                return this.customValueField;
            }
            set {
                this.customValueField = value;
            }
        }
    }
}

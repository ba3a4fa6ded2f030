namespace VimApi {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualMachineVgpuProfileInfo : VirtualMachineTargetInfo {
        
        private string profileNameField;
        
        private long deviceVendorIdField;
        
        private long fbSizeInGibField;
        
        private string profileSharingField;
        
        private string profileClassField;
        
        private VirtualMachineVMotionStunTimeInfo[] stunTimeEstimatesField;
        
        /// <remarks/>
        public string profileName {
            get {
                return this.profileNameField;
            }
            set {
                this.profileNameField = value;
            }
        }
        
        /// <remarks/>
        public long deviceVendorId {
            get {
                return this.deviceVendorIdField;
            }
            set {
                this.deviceVendorIdField = value;
            }
        }
        
        /// <remarks/>
        public long fbSizeInGib {
            get {
                return this.fbSizeInGibField;
            }
            set {
                this.fbSizeInGibField = value;
            }
        }
        
        /// <remarks/>
        public string profileSharing {
            get {
                return this.profileSharingField;
            }
            set {
                this.profileSharingField = value;
            }
        }
        
        /// <remarks/>
        public string profileClass {
            get {
                return this.profileClassField;
            }
            set {
                this.profileClassField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("stunTimeEstimates")]
        public VirtualMachineVMotionStunTimeInfo[] stunTimeEstimates {
            get {
                return this.stunTimeEstimatesField;
            }
            set {
                this.stunTimeEstimatesField = value;
            }
        }
    }
}

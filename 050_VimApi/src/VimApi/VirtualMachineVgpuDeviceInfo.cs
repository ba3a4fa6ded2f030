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
    public partial class VirtualMachineVgpuDeviceInfo : VirtualMachineTargetInfo {
        
        private string deviceNameField;
        
        private long deviceVendorIdField;
        
        private long maxFbSizeInGibField;
        
        private bool timeSlicedCapableField;
        
        private bool migCapableField;
        
        private bool computeProfileCapableField;
        
        private bool quadroProfileCapableField;
        
        /// <remarks/>
        public string deviceName {
            get {
                return this.deviceNameField;
            }
            set {
                this.deviceNameField = value;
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
        public long maxFbSizeInGib {
            get {
                return this.maxFbSizeInGibField;
            }
            set {
                this.maxFbSizeInGibField = value;
            }
        }
        
        /// <remarks/>
        public bool timeSlicedCapable {
            get {
                return this.timeSlicedCapableField;
            }
            set {
                this.timeSlicedCapableField = value;
            }
        }
        
        /// <remarks/>
        public bool migCapable {
            get {
                return this.migCapableField;
            }
            set {
                this.migCapableField = value;
            }
        }
        
        /// <remarks/>
        public bool computeProfileCapable {
            get {
                return this.computeProfileCapableField;
            }
            set {
                this.computeProfileCapableField = value;
            }
        }
        
        /// <remarks/>
        public bool quadroProfileCapable {
            get {
                return this.quadroProfileCapableField;
            }
            set {
                this.quadroProfileCapableField = value;
            }
        }
    }
}

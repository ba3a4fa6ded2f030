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
    public partial class VirtualMachineVendorDeviceGroupInfo : VirtualMachineTargetInfo {
        
        private string deviceGroupNameField;
        
        private string deviceGroupDescriptionField;
        
        private VirtualMachineVendorDeviceGroupInfoComponentDeviceInfo[] componentDeviceInfoField;
        
        /// <remarks/>
        public string deviceGroupName {
            get {
                return this.deviceGroupNameField;
            }
            set {
                this.deviceGroupNameField = value;
            }
        }
        
        /// <remarks/>
        public string deviceGroupDescription {
            get {
                return this.deviceGroupDescriptionField;
            }
            set {
                this.deviceGroupDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("componentDeviceInfo")]
        public VirtualMachineVendorDeviceGroupInfoComponentDeviceInfo[] componentDeviceInfo {
            get {
                return this.componentDeviceInfoField;
            }
            set {
                this.componentDeviceInfoField = value;
            }
        }
    }
}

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
    public partial class HostSriovNetworkDevicePoolInfo: HostSriovDevicePoolInfo {
        
        private string switchKeyField;
        
        private string switchUuidField;
        
        private PhysicalNic[] pnicField;
        
        /// <remarks/>
        public string switchKey {
            get {
                return this.switchKeyField;
            }
            set {
                this.switchKeyField = value;
            }
        }
        
        /// <remarks/>
        public string switchUuid {
            get {
                return this.switchUuidField;
            }
            set {
                this.switchUuidField = value;
            }
        }
        
        /// <remarks/>
        [XmlElementAttribute("pnic")]
        public PhysicalNic[] pnic {
            get {
                return this.pnicField;
            }
            set {
                this.pnicField = value;
            }
        }
    }
}

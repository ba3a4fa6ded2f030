namespace VimApi
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;
    using System.Diagnostics;
    using System.ComponentModel;
    using System.Web.Services;
    using System.ComponentModel.Design;
    
    
    /// <remarks/>
    [GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [DesignerCategoryAttribute("code")]
    [DebuggerStepThroughAttribute()]
    [XmlType(Namespace="urn:vim25")]
    [SerializableAttribute()]
    public partial class HostBootDeviceInfo: DynamicData {
        
        private HostBootDevice[] bootDevicesField;
        
        private string currentBootDeviceKeyField;
        
        /// <remarks/>
        [XmlElementAttribute("bootDevices")]
        public HostBootDevice[] bootDevices {
            get {
                return this.bootDevicesField;
            }
            set {
                this.bootDevicesField = value;
            }
        }
        
        /// <remarks/>
        public string currentBootDeviceKey {
            get {
                return this.currentBootDeviceKeyField;
            }
            set {
                this.currentBootDeviceKeyField = value;
            }
        }
    }
}

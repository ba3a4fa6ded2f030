using System.Xml.Serialization;

namespace VimApi {
    using System.Diagnostics;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostUnresolvedVmfsResolutionSpec : DynamicData {
        
        private string[] extentDevicePathField;
        
        private string uuidResolutionField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("extentDevicePath")]
        public string[] extentDevicePath {
            get {
                return this.extentDevicePathField;
            }
            set {
                this.extentDevicePathField = value;
            }
        }
        
        /// <remarks/>
        public string uuidResolution {
            get {
                return this.uuidResolutionField;
            }
            set {
                this.uuidResolutionField = value;
            }
        }
    }
}

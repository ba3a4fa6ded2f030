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
    public partial class VirtualMachineVFlashModuleInfo : VirtualMachineTargetInfo {
        
        private HostVFlashManagerVFlashCacheConfigInfoVFlashModuleConfigOption vFlashModuleField;
        
        /// <remarks/>
        public HostVFlashManagerVFlashCacheConfigInfoVFlashModuleConfigOption vFlashModule {
            get {
                return this.vFlashModuleField;
            }
            set {
                this.vFlashModuleField = value;
            }
        }
    }
}

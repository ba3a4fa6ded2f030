namespace VimApi {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostVFlashManagerVFlashConfigInfo : VimApi.DynamicData {
        
        private VimApi.HostVFlashManagerVFlashResourceConfigInfo vFlashResourceConfigInfoField;
        
        private VimApi.HostVFlashManagerVFlashCacheConfigInfo vFlashCacheConfigInfoField;
        
        /// <remarks/>
        public VimApi.HostVFlashManagerVFlashResourceConfigInfo vFlashResourceConfigInfo {
            get { return this.vFlashResourceConfigInfoField; }
            set { this.vFlashResourceConfigInfoField = value; }
        }
        
        /// <remarks/>
        public VimApi.HostVFlashManagerVFlashCacheConfigInfo vFlashCacheConfigInfo {
            get { return this.vFlashCacheConfigInfoField; }
            set { this.vFlashCacheConfigInfoField = value; }
        }
    }
}

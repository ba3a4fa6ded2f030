namespace VimApi {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostVFlashManagerVFlashResourceConfigInfo : VimApi.DynamicData {
        
        private VimApi.HostVffsVolume vffsField;
        
        private long capacityField;
        
        /// <remarks/>
        public VimApi.HostVffsVolume vffs {
            get { return this.vffsField; }
            set { this.vffsField = value; }
        }
        
        /// <remarks/>
        public long capacity {
            get { return this.capacityField; }
            set { this.capacityField = value; }
        }
    }
}

namespace VimApi {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostVFlashManagerVFlashCacheConfigInfo : VimApi.DynamicData {
        
        private HostVFlashManagerVFlashCacheConfigInfoVFlashModuleConfigOption[] vFlashModuleConfigOptionField;
        
        private string defaultVFlashModuleField;
        
        private long swapCacheReservationInGBField;
        
        private bool swapCacheReservationInGBFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("vFlashModuleConfigOption")]
        public HostVFlashManagerVFlashCacheConfigInfoVFlashModuleConfigOption[] vFlashModuleConfigOption {
            get { return this.vFlashModuleConfigOptionField; }
            set { this.vFlashModuleConfigOptionField = value; }
        }
        
        /// <remarks/>
        public string defaultVFlashModule {
            get { return this.defaultVFlashModuleField; }
            set { this.defaultVFlashModuleField = value; }
        }
        
        /// <remarks/>
        public long swapCacheReservationInGB {
            get { return this.swapCacheReservationInGBField; }
            set { this.swapCacheReservationInGBField = value; }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool swapCacheReservationInGBSpecified {
            get { return this.swapCacheReservationInGBFieldSpecified; }
            set { this.swapCacheReservationInGBFieldSpecified = value; }
        }
    }
}

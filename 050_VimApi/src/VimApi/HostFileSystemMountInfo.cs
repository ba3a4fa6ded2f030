namespace VimApi {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostFileSystemMountInfo : DynamicData {
        
        private HostMountInfo mountInfoField;
        
        private HostFileSystemVolume volumeField;
        
        private string vStorageSupportField;
        
        /// <remarks/>
        public HostMountInfo mountInfo {
            get {
                return this.mountInfoField;
            }
            set {
                this.mountInfoField = value;
            }
        }
        
        /// <remarks/>
        public HostFileSystemVolume volume {
            get {
                return this.volumeField;
            }
            set {
                this.volumeField = value;
            }
        }
        
        /// <remarks/>
        public string vStorageSupport {
            get {
                return this.vStorageSupportField;
            }
            set {
                this.vStorageSupportField = value;
            }
        }
    }
}

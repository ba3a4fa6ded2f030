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
    public partial class HostFileSystemVolumeInfo : DynamicData {
        
        private string[] volumeTypeListField;
        
        private HostFileSystemMountInfo[] mountInfoField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("volumeTypeList")]
        public string[] volumeTypeList {
            get {
                return this.volumeTypeListField;
            }
            set {
                this.volumeTypeListField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("mountInfo")]
        public HostFileSystemMountInfo[] mountInfo {
            get {
                return this.mountInfoField;
            }
            set {
                this.mountInfoField = value;
            }
        }
    }
}

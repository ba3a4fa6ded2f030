using System.Xml.Serialization;

namespace VimApi {
    using System.Diagnostics;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostUnresolvedVmfsExtent : DynamicData {
        
        private HostScsiDiskPartition deviceField;
        
        private string devicePathField;
        
        private string vmfsUuidField;
        
        private bool isHeadExtentField;
        
        private int ordinalField;
        
        private int startBlockField;
        
        private int endBlockField;
        
        private string reasonField;
        
        /// <remarks/>
        public HostScsiDiskPartition device {
            get {
                return this.deviceField;
            }
            set {
                this.deviceField = value;
            }
        }
        
        /// <remarks/>
        public string devicePath {
            get {
                return this.devicePathField;
            }
            set {
                this.devicePathField = value;
            }
        }
        
        /// <remarks/>
        public string vmfsUuid {
            get {
                return this.vmfsUuidField;
            }
            set {
                this.vmfsUuidField = value;
            }
        }
        
        /// <remarks/>
        public bool isHeadExtent {
            get {
                return this.isHeadExtentField;
            }
            set {
                this.isHeadExtentField = value;
            }
        }
        
        /// <remarks/>
        public int ordinal {
            get {
                return this.ordinalField;
            }
            set {
                this.ordinalField = value;
            }
        }
        
        /// <remarks/>
        public int startBlock {
            get {
                return this.startBlockField;
            }
            set {
                this.startBlockField = value;
            }
        }
        
        /// <remarks/>
        public int endBlock {
            get {
                return this.endBlockField;
            }
            set {
                this.endBlockField = value;
            }
        }
        
        /// <remarks/>
        public string reason {
            get {
                return this.reasonField;
            }
            set {
                this.reasonField = value;
            }
        }
    }
}

using System.Xml.Serialization;

namespace VimApi {
    using System.Diagnostics;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class SystemEventInfo : DynamicData {
        
        private long recordIdField;
        
        private string whenField;
        
        private long selTypeField;
        
        private string messageField;
        
        private long sensorNumberField;
        
        /// <remarks/>
        public long recordId {
            get {
                return this.recordIdField;
            }
            set {
                this.recordIdField = value;
            }
        }
        
        /// <remarks/>
        public string when {
            get {
                return this.whenField;
            }
            set {
                this.whenField = value;
            }
        }
        
        /// <remarks/>
        public long selType {
            get {
                return this.selTypeField;
            }
            set {
                this.selTypeField = value;
            }
        }
        
        /// <remarks/>
        public string message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
        
        /// <remarks/>
        public long sensorNumber {
            get {
                return this.sensorNumberField;
            }
            set {
                this.sensorNumberField = value;
            }
        }
    }
}

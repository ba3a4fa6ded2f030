using System.Xml.Serialization;

namespace VimApi {
    using System.Diagnostics;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostNvmeConnectSpec : HostNvmeSpec {
        
        private string subnqnField;
        
        private int controllerIdField;
        
        private bool controllerIdFieldSpecified;
        
        private int adminQueueSizeField;
        
        private bool adminQueueSizeFieldSpecified;
        
        private int keepAliveTimeoutField;
        
        private bool keepAliveTimeoutFieldSpecified;
        
        /// <remarks/>
        public string subnqn {
            get {
                return this.subnqnField;
            }
            set {
                this.subnqnField = value;
            }
        }
        
        /// <remarks/>
        public int controllerId {
            get {
                return this.controllerIdField;
            }
            set {
                this.controllerIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool controllerIdSpecified {
            get {
                return this.controllerIdFieldSpecified;
            }
            set {
                this.controllerIdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int adminQueueSize {
            get {
                return this.adminQueueSizeField;
            }
            set {
                this.adminQueueSizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool adminQueueSizeSpecified {
            get {
                return this.adminQueueSizeFieldSpecified;
            }
            set {
                this.adminQueueSizeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int keepAliveTimeout {
            get {
                return this.keepAliveTimeoutField;
            }
            set {
                this.keepAliveTimeoutField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool keepAliveTimeoutSpecified {
            get {
                return this.keepAliveTimeoutFieldSpecified;
            }
            set {
                this.keepAliveTimeoutFieldSpecified = value;
            }
        }
    }
}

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
    public partial class HostMountInfo : DynamicData {
        
        private string pathField;
        
        private string accessModeField;
        
        private bool mountedField;
        
        private bool mountedFieldSpecified;
        
        private bool accessibleField;
        
        private bool accessibleFieldSpecified;
        
        private string inaccessibleReasonField;
        
        private string vmknicNameField;
        
        private bool vmknicActiveField;
        
        private bool vmknicActiveFieldSpecified;
        
        private string mountFailedReasonField;
        
        private int numTcpConnectionsField;
        
        private bool numTcpConnectionsFieldSpecified;
        
        /// <remarks/>
        public string path {
            get {
                return this.pathField;
            }
            set {
                this.pathField = value;
            }
        }
        
        /// <remarks/>
        public string accessMode {
            get {
                return this.accessModeField;
            }
            set {
                this.accessModeField = value;
            }
        }
        
        /// <remarks/>
        public bool mounted {
            get {
                return this.mountedField;
            }
            set {
                this.mountedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mountedSpecified {
            get {
                return this.mountedFieldSpecified;
            }
            set {
                this.mountedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool accessible {
            get {
                return this.accessibleField;
            }
            set {
                this.accessibleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool accessibleSpecified {
            get {
                return this.accessibleFieldSpecified;
            }
            set {
                this.accessibleFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string inaccessibleReason {
            get {
                return this.inaccessibleReasonField;
            }
            set {
                this.inaccessibleReasonField = value;
            }
        }
        
        /// <remarks/>
        public string vmknicName {
            get {
                return this.vmknicNameField;
            }
            set {
                this.vmknicNameField = value;
            }
        }
        
        /// <remarks/>
        public bool vmknicActive {
            get {
                return this.vmknicActiveField;
            }
            set {
                this.vmknicActiveField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vmknicActiveSpecified {
            get {
                return this.vmknicActiveFieldSpecified;
            }
            set {
                this.vmknicActiveFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string mountFailedReason {
            get {
                return this.mountFailedReasonField;
            }
            set {
                this.mountFailedReasonField = value;
            }
        }
        
        /// <remarks/>
        public int numTcpConnections {
            get {
                return this.numTcpConnectionsField;
            }
            set {
                this.numTcpConnectionsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numTcpConnectionsSpecified {
            get {
                return this.numTcpConnectionsFieldSpecified;
            }
            set {
                this.numTcpConnectionsFieldSpecified = value;
            }
        }
    }
}

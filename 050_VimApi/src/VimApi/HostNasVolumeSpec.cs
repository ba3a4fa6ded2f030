namespace VimApi {
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCode("wsdl", "4.6.1590.0")]
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(Namespace="urn:vim25")]
    public class HostNasVolumeSpec : DynamicData {
        private string remoteHostField;
        
        private string remotePathField;
        
        private string localPathField;
        
        private string accessModeField;
        
        private string typeField;
        
        private string userNameField;
        
        private string passwordField;
        
        private string[] remoteHostNamesField;
        
        private string securityTypeField;
        
        private string vmknicToBindField;
        
        private bool vmknicBoundField;
        
        private bool vmknicBoundFieldSpecified;
        
        private int connectionsField;
        
        private bool connectionsFieldSpecified;
        
        public string remoteHost {
            get {
                return this.remoteHostField;
            }
            set {
                this.remoteHostField = value;
            }
        }
        
        public string remotePath {
            get {
                return this.remotePathField;
            }
            set {
                this.remotePathField = value;
            }
        }
        
        public string localPath {
            get {
                return this.localPathField;
            }
            set {
                this.localPathField = value;
            }
        }
        
        public string accessMode {
            get {
                return this.accessModeField;
            }
            set {
                this.accessModeField = value;
            }
        }
        
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        public string userName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
        
        public string password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        [XmlElement("remoteHostNames")]
        public string[] remoteHostNames {
            get {
                return this.remoteHostNamesField;
            }
            set {
                this.remoteHostNamesField = value;
            }
        }
        
        public string securityType {
            get {
                return this.securityTypeField;
            }
            set {
                this.securityTypeField = value;
            }
        }
        
        public string vmknicToBind {
            get {
                return this.vmknicToBindField;
            }
            set {
                this.vmknicToBindField = value;
            }
        }
        
        public bool vmknicBound {
            get {
                return this.vmknicBoundField;
            }
            set {
                this.vmknicBoundField = value;
            }
        }
        
        [XmlIgnore()]
        public bool vmknicBoundSpecified {
            get {
                return this.vmknicBoundFieldSpecified;
            }
            set {
                this.vmknicBoundFieldSpecified = value;
            }
        }
        
        public int connections {
            get {
                return this.connectionsField;
            }
            set {
                this.connectionsField = value;
            }
        }
        
        [XmlIgnore()]
        public bool connectionsSpecified {
            get {
                return this.connectionsFieldSpecified;
            }
            set {
                this.connectionsFieldSpecified = value;
            }
        }
    }
}

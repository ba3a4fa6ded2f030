namespace VimApi {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class AddGuestAliasRequestType {
        
        private ManagedObjectReference _thisField;
        
        private ManagedObjectReference vmField;
        
        private GuestAuthentication authField;
        
        private string usernameField;
        
        private bool mapCertField;
        
        private string base64CertField;
        
        private GuestAuthAliasInfo aliasInfoField;
        
        /// <remarks/>
        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }
        
        /// <remarks/>
        public ManagedObjectReference vm {
            get {
                return this.vmField;
            }
            set {
                this.vmField = value;
            }
        }
        
        /// <remarks/>
        public GuestAuthentication auth {
            get {
                return this.authField;
            }
            set {
                this.authField = value;
            }
        }
        
        /// <remarks/>
        public string username {
            get {
                return this.usernameField;
            }
            set {
                this.usernameField = value;
            }
        }
        
        /// <remarks/>
        public bool mapCert {
            get {
                return this.mapCertField;
            }
            set {
                this.mapCertField = value;
            }
        }
        
        /// <remarks/>
        public string base64Cert {
            get {
                return this.base64CertField;
            }
            set {
                this.base64CertField = value;
            }
        }
        
        /// <remarks/>
        public GuestAuthAliasInfo aliasInfo {
            get {
                return this.aliasInfoField;
            }
            set {
                this.aliasInfoField = value;
            }
        }
    }
}

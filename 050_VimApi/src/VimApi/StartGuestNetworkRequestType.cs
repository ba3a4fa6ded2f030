namespace VimApi {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class StartGuestNetworkRequestType {
        
        private ManagedObjectReference _thisField;
        
        private ManagedObjectReference vmField;
        
        private GuestAuthentication authField;
        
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
    }
}

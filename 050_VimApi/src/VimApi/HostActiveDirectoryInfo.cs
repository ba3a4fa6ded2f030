namespace VimApi
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.ComponentModel.Design;
    
    
    /// <remarks/>
    [GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [DesignerCategoryAttribute("code")]
    [DebuggerStepThroughAttribute()]
    [XmlType(Namespace="urn:vim25")]
    [SerializableAttribute()]
    public partial class HostActiveDirectoryInfo: HostDirectoryStoreInfo {
        
        private string joinedDomainField;
        
        private string[] trustedDomainField;
        
        private string domainMembershipStatusField;
        
        private bool smartCardAuthenticationEnabledField;
        
        private bool smartCardAuthenticationEnabledFieldSpecified;
        
        /// <remarks/>
        public string joinedDomain {
            get {
                return this.joinedDomainField;
            }
            set {
                this.joinedDomainField = value;
            }
        }
        
        /// <remarks/>
        [XmlElementAttribute("trustedDomain")]
        public string[] trustedDomain {
            get {
                return this.trustedDomainField;
            }
            set {
                this.trustedDomainField = value;
            }
        }
        
        /// <remarks/>
        public string domainMembershipStatus {
            get {
                return this.domainMembershipStatusField;
            }
            set {
                this.domainMembershipStatusField = value;
            }
        }
        
        /// <remarks/>
        public bool smartCardAuthenticationEnabled {
            get {
                return this.smartCardAuthenticationEnabledField;
            }
            set {
                this.smartCardAuthenticationEnabledField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool smartCardAuthenticationEnabledSpecified {
            get {
                return this.smartCardAuthenticationEnabledFieldSpecified;
            }
            set {
                this.smartCardAuthenticationEnabledFieldSpecified = value;
            }
        }
    }
}

namespace VimApi
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    
    
    /// <remarks/>
    [GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [DesignerCategoryAttribute("code")]
    [DebuggerStepThroughAttribute()]
    [XmlType(Namespace="urn:vim25")]
    [SerializableAttribute()]
    public partial class CryptoManagerKmipServerCertInfo: DynamicData {
        
        private string certificateField;
        
        private CryptoManagerKmipCertificateInfo certInfoField;
        
        private bool clientTrustServerField;
        
        private bool clientTrustServerFieldSpecified;
        
        /// <remarks/>
        public string certificate {
            get {
                return this.certificateField;
            }
            set {
                this.certificateField = value;
            }
        }
        
        /// <remarks/>
        public CryptoManagerKmipCertificateInfo certInfo {
            get {
                return this.certInfoField;
            }
            set {
                this.certInfoField = value;
            }
        }
        
        /// <remarks/>
        public bool clientTrustServer {
            get {
                return this.clientTrustServerField;
            }
            set {
                this.clientTrustServerField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool clientTrustServerSpecified {
            get {
                return this.clientTrustServerFieldSpecified;
            }
            set {
                this.clientTrustServerFieldSpecified = value;
            }
        }
    }
}

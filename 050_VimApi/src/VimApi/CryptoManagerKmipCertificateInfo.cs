namespace VimApi
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    
    
    /// <remarks/>
    [GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [DesignerCategoryAttribute("code")]
    [DebuggerStepThroughAttribute()]
    [XmlType(Namespace="urn:vim25")]
    [SerializableAttribute()]
    public partial class CryptoManagerKmipCertificateInfo: DynamicData {
        
        private string subjectField;
        
        private string issuerField;
        
        private string serialNumberField;
        
        private System.DateTime notBeforeField;
        
        private System.DateTime notAfterField;
        
        private string fingerprintField;
        
        private System.DateTime checkTimeField;
        
        private int secondsSinceValidField;
        
        private bool secondsSinceValidFieldSpecified;
        
        private int secondsBeforeExpireField;
        
        private bool secondsBeforeExpireFieldSpecified;
        
        /// <remarks/>
        public string subject {
            get {
                return this.subjectField;
            }
            set {
                this.subjectField = value;
            }
        }
        
        /// <remarks/>
        public string issuer {
            get {
                return this.issuerField;
            }
            set {
                this.issuerField = value;
            }
        }
        
        /// <remarks/>
        public string serialNumber {
            get {
                return this.serialNumberField;
            }
            set {
                this.serialNumberField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime notBefore {
            get {
                return this.notBeforeField;
            }
            set {
                this.notBeforeField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime notAfter {
            get {
                return this.notAfterField;
            }
            set {
                this.notAfterField = value;
            }
        }
        
        /// <remarks/>
        public string fingerprint {
            get {
                return this.fingerprintField;
            }
            set {
                this.fingerprintField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime checkTime {
            get {
                return this.checkTimeField;
            }
            set {
                this.checkTimeField = value;
            }
        }
        
        /// <remarks/>
        public int secondsSinceValid {
            get {
                return this.secondsSinceValidField;
            }
            set {
                this.secondsSinceValidField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool secondsSinceValidSpecified {
            get {
                return this.secondsSinceValidFieldSpecified;
            }
            set {
                this.secondsSinceValidFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int secondsBeforeExpire {
            get {
                return this.secondsBeforeExpireField;
            }
            set {
                this.secondsBeforeExpireField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool secondsBeforeExpireSpecified {
            get {
                return this.secondsBeforeExpireFieldSpecified;
            }
            set {
                this.secondsBeforeExpireFieldSpecified = value;
            }
        }
    }
}

namespace VimApi
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.ComponentModel.Design;
    
    
    /// <remarks/>
    [GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [DesignerCategoryAttribute("code")]
    [DebuggerStepThroughAttribute()]
    [XmlType(Namespace="urn:vim25")]
    [SerializableAttribute()]
    public partial class VsanHostConfigInfo: DynamicData {
        
        private bool enabledField;
        
        private bool enabledFieldSpecified;
        
        private ManagedObjectReference hostSystemField;
        
        private VsanHostConfigInfoClusterInfo clusterInfoField;
        
        private VsanHostConfigInfoStorageInfo storageInfoField;
        
        private VsanHostConfigInfoNetworkInfo networkInfoField;
        
        private VsanHostFaultDomainInfo faultDomainInfoField;
        
        private bool vsanEsaEnabledField;
        
        private bool vsanEsaEnabledFieldSpecified;
        
        /// <remarks/>
        public bool enabled {
            get {
                return this.enabledField;
            }
            set {
                this.enabledField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool enabledSpecified {
            get {
                return this.enabledFieldSpecified;
            }
            set {
                this.enabledFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ManagedObjectReference hostSystem {
            get {
                return this.hostSystemField;
            }
            set {
                this.hostSystemField = value;
            }
        }
        
        /// <remarks/>
        public VsanHostConfigInfoClusterInfo clusterInfo {
            get {
                return this.clusterInfoField;
            }
            set {
                this.clusterInfoField = value;
            }
        }
        
        /// <remarks/>
        public VsanHostConfigInfoStorageInfo storageInfo {
            get {
                return this.storageInfoField;
            }
            set {
                this.storageInfoField = value;
            }
        }
        
        /// <remarks/>
        public VsanHostConfigInfoNetworkInfo networkInfo {
            get {
                return this.networkInfoField;
            }
            set {
                this.networkInfoField = value;
            }
        }
        
        /// <remarks/>
        public VsanHostFaultDomainInfo faultDomainInfo {
            get {
                return this.faultDomainInfoField;
            }
            set {
                this.faultDomainInfoField = value;
            }
        }
        
        /// <remarks/>
        public bool vsanEsaEnabled {
            get {
                return this.vsanEsaEnabledField;
            }
            set {
                this.vsanEsaEnabledField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool vsanEsaEnabledSpecified {
            get {
                return this.vsanEsaEnabledFieldSpecified;
            }
            set {
                this.vsanEsaEnabledFieldSpecified = value;
            }
        }
    }
}

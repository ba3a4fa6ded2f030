namespace VimApi {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostNetStackInstance : DynamicData {
        
        private string keyField;
        
        private string nameField;
        
        private HostDnsConfig dnsConfigField;
        
        private HostIpRouteConfig ipRouteConfigField;
        
        private int requestedMaxNumberOfConnectionsField;
        
        private bool requestedMaxNumberOfConnectionsFieldSpecified;
        
        private string congestionControlAlgorithmField;
        
        private bool ipV6EnabledField;
        
        private bool ipV6EnabledFieldSpecified;
        
        private HostIpRouteTableConfig routeTableConfigField;
        
        /// <remarks/>
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        /// <remarks/>
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public HostDnsConfig dnsConfig {
            get {
                return this.dnsConfigField;
            }
            set {
                this.dnsConfigField = value;
            }
        }
        
        /// <remarks/>
        public HostIpRouteConfig ipRouteConfig {
            get {
                return this.ipRouteConfigField;
            }
            set {
                this.ipRouteConfigField = value;
            }
        }
        
        /// <remarks/>
        public int requestedMaxNumberOfConnections {
            get {
                return this.requestedMaxNumberOfConnectionsField;
            }
            set {
                this.requestedMaxNumberOfConnectionsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool requestedMaxNumberOfConnectionsSpecified {
            get {
                return this.requestedMaxNumberOfConnectionsFieldSpecified;
            }
            set {
                this.requestedMaxNumberOfConnectionsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string congestionControlAlgorithm {
            get {
                return this.congestionControlAlgorithmField;
            }
            set {
                this.congestionControlAlgorithmField = value;
            }
        }
        
        /// <remarks/>
        public bool ipV6Enabled {
            get {
                return this.ipV6EnabledField;
            }
            set {
                this.ipV6EnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ipV6EnabledSpecified {
            get {
                return this.ipV6EnabledFieldSpecified;
            }
            set {
                this.ipV6EnabledFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public HostIpRouteTableConfig routeTableConfig {
            get {
                return this.routeTableConfigField;
            }
            set {
                this.routeTableConfigField = value;
            }
        }
    }
}

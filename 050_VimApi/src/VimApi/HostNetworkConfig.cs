namespace VimApi {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCode("wsdl", "4.6.1590.0")]
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(Namespace="urn:vim25")]
    public class HostNetworkConfig : DynamicData {
        private HostVirtualSwitchConfig[] vswitchField;
        
        private HostProxySwitchConfig[] proxySwitchField;
        
        private HostPortGroupConfig[] portgroupField;
        
        private PhysicalNicConfig[] pnicField;
        
        private HostVirtualNicConfig[] vnicField;
        
        private HostVirtualNicConfig[] consoleVnicField;
        
        private HostDnsConfig dnsConfigField;
        
        private HostIpRouteConfig ipRouteConfigField;
        
        private HostIpRouteConfig consoleIpRouteConfigField;
        
        private HostIpRouteTableConfig routeTableConfigField;
        
        private HostDhcpServiceConfig[] dhcpField;
        
        private HostNatServiceConfig[] natField;
        
        private bool ipV6EnabledField;
        
        private bool ipV6EnabledFieldSpecified;
        
        private HostNetworkConfigNetStackSpec[] netStackSpecField;
        
        private string migrationStatusField;
        
        [XmlElement("vswitch")]
        public HostVirtualSwitchConfig[] vswitch {
            get {
                return this.vswitchField;
            }
            set {
                this.vswitchField = value;
            }
        }
        
        [XmlElement("proxySwitch")]
        public HostProxySwitchConfig[] proxySwitch {
            get {
                return this.proxySwitchField;
            }
            set {
                this.proxySwitchField = value;
            }
        }
        
        [XmlElement("portgroup")]
        public HostPortGroupConfig[] portgroup {
            get {
                return this.portgroupField;
            }
            set {
                this.portgroupField = value;
            }
        }
        
        [XmlElement("pnic")]
        public PhysicalNicConfig[] pnic {
            get {
                return this.pnicField;
            }
            set {
                this.pnicField = value;
            }
        }
        
        [XmlElement("vnic")]
        public HostVirtualNicConfig[] vnic {
            get {
                return this.vnicField;
            }
            set {
                this.vnicField = value;
            }
        }
        
        [XmlElement("consoleVnic")]
        public HostVirtualNicConfig[] consoleVnic {
            get {
                return this.consoleVnicField;
            }
            set {
                this.consoleVnicField = value;
            }
        }
        
        public HostDnsConfig dnsConfig {
            get {
                return this.dnsConfigField;
            }
            set {
                this.dnsConfigField = value;
            }
        }
        
        public HostIpRouteConfig ipRouteConfig {
            get {
                return this.ipRouteConfigField;
            }
            set {
                this.ipRouteConfigField = value;
            }
        }
        
        public HostIpRouteConfig consoleIpRouteConfig {
            get {
                return this.consoleIpRouteConfigField;
            }
            set {
                this.consoleIpRouteConfigField = value;
            }
        }
        
        public HostIpRouteTableConfig routeTableConfig {
            get {
                return this.routeTableConfigField;
            }
            set {
                this.routeTableConfigField = value;
            }
        }
        
        [XmlElement("dhcp")]
        public HostDhcpServiceConfig[] dhcp {
            get {
                return this.dhcpField;
            }
            set {
                this.dhcpField = value;
            }
        }
        
        [XmlElement("nat")]
        public HostNatServiceConfig[] nat {
            get {
                return this.natField;
            }
            set {
                this.natField = value;
            }
        }
        
        public bool ipV6Enabled {
            get {
                return this.ipV6EnabledField;
            }
            set {
                this.ipV6EnabledField = value;
            }
        }
        
        [XmlIgnore()]
        public bool ipV6EnabledSpecified {
            get {
                return this.ipV6EnabledFieldSpecified;
            }
            set {
                this.ipV6EnabledFieldSpecified = value;
            }
        }
        
        [XmlElement("netStackSpec")]
        public HostNetworkConfigNetStackSpec[] netStackSpec {
            get {
                return this.netStackSpecField;
            }
            set {
                this.netStackSpecField = value;
            }
        }
        
        public string migrationStatus {
            get {
                return this.migrationStatusField;
            }
            set {
                this.migrationStatusField = value;
            }
        }
    }
}

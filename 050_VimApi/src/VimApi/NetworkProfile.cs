namespace VimApi {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCode("wsdl", "4.6.1590.0")]
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(Namespace="urn:vim25")]
    public class NetworkProfile : ApplyProfile {
        private VirtualSwitchProfile[] vswitchField;
        
        private VmPortGroupProfile[] vmPortGroupField;
        
        private HostPortGroupProfile[] hostPortGroupField;
        
        private ServiceConsolePortGroupProfile[] serviceConsolePortGroupField;
        
        private NetworkProfileDnsConfigProfile dnsConfigField;
        
        private IpRouteProfile ipRouteConfigField;
        
        private IpRouteProfile consoleIpRouteConfigField;
        
        private PhysicalNicProfile[] pnicField;
        
        private DvsProfile[] dvswitchField;
        
        private DvsServiceConsoleVNicProfile[] dvsServiceConsoleNicField;
        
        private DvsHostVNicProfile[] dvsHostNicField;
        
        private NsxHostVNicProfile[] nsxHostNicField;
        
        private NetStackInstanceProfile[] netStackInstanceField;
        
        private OpaqueSwitchProfile opaqueSwitchField;
        
        [XmlElement("vswitch")]
        public VirtualSwitchProfile[] vswitch {
            get {
                return this.vswitchField;
            }
            set {
                this.vswitchField = value;
            }
        }
        
        [XmlElement("vmPortGroup")]
        public VmPortGroupProfile[] vmPortGroup {
            get {
                return this.vmPortGroupField;
            }
            set {
                this.vmPortGroupField = value;
            }
        }
        
        [XmlElement("hostPortGroup")]
        public HostPortGroupProfile[] hostPortGroup {
            get {
                return this.hostPortGroupField;
            }
            set {
                this.hostPortGroupField = value;
            }
        }
        
        [XmlElement("serviceConsolePortGroup")]
        public ServiceConsolePortGroupProfile[] serviceConsolePortGroup {
            get {
                return this.serviceConsolePortGroupField;
            }
            set {
                this.serviceConsolePortGroupField = value;
            }
        }
        
        public NetworkProfileDnsConfigProfile dnsConfig {
            get {
                return this.dnsConfigField;
            }
            set {
                this.dnsConfigField = value;
            }
        }
        
        public IpRouteProfile ipRouteConfig {
            get {
                return this.ipRouteConfigField;
            }
            set {
                this.ipRouteConfigField = value;
            }
        }
        
        public IpRouteProfile consoleIpRouteConfig {
            get {
                return this.consoleIpRouteConfigField;
            }
            set {
                this.consoleIpRouteConfigField = value;
            }
        }
        
        [XmlElement("pnic")]
        public PhysicalNicProfile[] pnic {
            get {
                return this.pnicField;
            }
            set {
                this.pnicField = value;
            }
        }
        
        [XmlElement("dvswitch")]
        public DvsProfile[] dvswitch {
            get {
                return this.dvswitchField;
            }
            set {
                this.dvswitchField = value;
            }
        }
        
        [XmlElement("dvsServiceConsoleNic")]
        public DvsServiceConsoleVNicProfile[] dvsServiceConsoleNic {
            get {
                return this.dvsServiceConsoleNicField;
            }
            set {
                this.dvsServiceConsoleNicField = value;
            }
        }
        
        [XmlElement("dvsHostNic")]
        public DvsHostVNicProfile[] dvsHostNic {
            get {
                return this.dvsHostNicField;
            }
            set {
                this.dvsHostNicField = value;
            }
        }
        
        [XmlElement("nsxHostNic")]
        public NsxHostVNicProfile[] nsxHostNic {
            get {
                return this.nsxHostNicField;
            }
            set {
                this.nsxHostNicField = value;
            }
        }
        
        [XmlElement("netStackInstance")]
        public NetStackInstanceProfile[] netStackInstance {
            get {
                return this.netStackInstanceField;
            }
            set {
                this.netStackInstanceField = value;
            }
        }
        
        public OpaqueSwitchProfile opaqueSwitch {
            get {
                return this.opaqueSwitchField;
            }
            set {
                this.opaqueSwitchField = value;
            }
        }
    }
}

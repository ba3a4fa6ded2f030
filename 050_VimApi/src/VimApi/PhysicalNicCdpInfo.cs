using System.Xml.Serialization;

namespace VimApi {
    using System.Diagnostics;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class PhysicalNicCdpInfo : DynamicData {
        
        private int cdpVersionField;
        
        private bool cdpVersionFieldSpecified;
        
        private int timeoutField;
        
        private bool timeoutFieldSpecified;
        
        private int ttlField;
        
        private bool ttlFieldSpecified;
        
        private int samplesField;
        
        private bool samplesFieldSpecified;
        
        private string devIdField;
        
        private string addressField;
        
        private string portIdField;
        
        private PhysicalNicCdpDeviceCapability deviceCapabilityField;
        
        private string softwareVersionField;
        
        private string hardwarePlatformField;
        
        private string ipPrefixField;
        
        private int ipPrefixLenField;
        
        private bool ipPrefixLenFieldSpecified;
        
        private int vlanField;
        
        private bool vlanFieldSpecified;
        
        private bool fullDuplexField;
        
        private bool fullDuplexFieldSpecified;
        
        private int mtuField;
        
        private bool mtuFieldSpecified;
        
        private string systemNameField;
        
        private string systemOIDField;
        
        private string mgmtAddrField;
        
        private string locationField;
        
        /// <remarks/>
        public int cdpVersion {
            get {
                return this.cdpVersionField;
            }
            set {
                this.cdpVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cdpVersionSpecified {
            get {
                return this.cdpVersionFieldSpecified;
            }
            set {
                this.cdpVersionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int timeout {
            get {
                return this.timeoutField;
            }
            set {
                this.timeoutField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool timeoutSpecified {
            get {
                return this.timeoutFieldSpecified;
            }
            set {
                this.timeoutFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int ttl {
            get {
                return this.ttlField;
            }
            set {
                this.ttlField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ttlSpecified {
            get {
                return this.ttlFieldSpecified;
            }
            set {
                this.ttlFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int samples {
            get {
                return this.samplesField;
            }
            set {
                this.samplesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool samplesSpecified {
            get {
                return this.samplesFieldSpecified;
            }
            set {
                this.samplesFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string devId {
            get {
                return this.devIdField;
            }
            set {
                this.devIdField = value;
            }
        }
        
        /// <remarks/>
        public string address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }
        
        /// <remarks/>
        public string portId {
            get {
                return this.portIdField;
            }
            set {
                this.portIdField = value;
            }
        }
        
        /// <remarks/>
        public PhysicalNicCdpDeviceCapability deviceCapability {
            get {
                return this.deviceCapabilityField;
            }
            set {
                this.deviceCapabilityField = value;
            }
        }
        
        /// <remarks/>
        public string softwareVersion {
            get {
                return this.softwareVersionField;
            }
            set {
                this.softwareVersionField = value;
            }
        }
        
        /// <remarks/>
        public string hardwarePlatform {
            get {
                return this.hardwarePlatformField;
            }
            set {
                this.hardwarePlatformField = value;
            }
        }
        
        /// <remarks/>
        public string ipPrefix {
            get {
                return this.ipPrefixField;
            }
            set {
                this.ipPrefixField = value;
            }
        }
        
        /// <remarks/>
        public int ipPrefixLen {
            get {
                return this.ipPrefixLenField;
            }
            set {
                this.ipPrefixLenField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ipPrefixLenSpecified {
            get {
                return this.ipPrefixLenFieldSpecified;
            }
            set {
                this.ipPrefixLenFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int vlan {
            get {
                return this.vlanField;
            }
            set {
                this.vlanField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vlanSpecified {
            get {
                return this.vlanFieldSpecified;
            }
            set {
                this.vlanFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool fullDuplex {
            get {
                return this.fullDuplexField;
            }
            set {
                this.fullDuplexField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fullDuplexSpecified {
            get {
                return this.fullDuplexFieldSpecified;
            }
            set {
                this.fullDuplexFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int mtu {
            get {
                return this.mtuField;
            }
            set {
                this.mtuField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mtuSpecified {
            get {
                return this.mtuFieldSpecified;
            }
            set {
                this.mtuFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string systemName {
            get {
                return this.systemNameField;
            }
            set {
                this.systemNameField = value;
            }
        }
        
        /// <remarks/>
        public string systemOID {
            get {
                return this.systemOIDField;
            }
            set {
                this.systemOIDField = value;
            }
        }
        
        /// <remarks/>
        public string mgmtAddr {
            get {
                return this.mgmtAddrField;
            }
            set {
                this.mgmtAddrField = value;
            }
        }
        
        /// <remarks/>
        public string location {
            get {
                return this.locationField;
            }
            set {
                this.locationField = value;
            }
        }
    }
}

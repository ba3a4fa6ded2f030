namespace com.evteto.vcloud.api.rest.schema {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    public class IpsecVpnTunnelType : VCloudExtensibleType {
        
        private string nameField;
        
        private string descriptionField;
        
        private IpsecVpnPeerType ipsecVpnPeerField;
        
        private string peerIpAddressField;
        
        private string peerNetworkAddressField;
        
        private string peerNetworkMaskField;
        
        private string sharedSecretField;
        
        private string encryptionProtocolField;
        
        private int mtuField;
        
        private bool isEnabledField;
        
        private bool isOperationalField;
        
        private bool isOperationalFieldSpecified;
        
        private string errorDetailsField;
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("IpsecVpnLocalPeer", typeof(IpsecVpnLocalPeerType))]
        [System.Xml.Serialization.XmlElementAttribute("IpsecVpnRemotePeer", typeof(IpsecVpnRemotePeerType))]
        [System.Xml.Serialization.XmlElementAttribute("IpsecVpnThirdPartyPeer", typeof(IpsecVpnThirdPartyPeerType))]
        public IpsecVpnPeerType IpsecVpnPeer {
            get {
                return this.ipsecVpnPeerField;
            }
            set {
                this.ipsecVpnPeerField = value;
            }
        }
        
        /// <remarks/>
        public string PeerIpAddress {
            get {
                return this.peerIpAddressField;
            }
            set {
                this.peerIpAddressField = value;
            }
        }
        
        /// <remarks/>
        public string PeerNetworkAddress {
            get {
                return this.peerNetworkAddressField;
            }
            set {
                this.peerNetworkAddressField = value;
            }
        }
        
        /// <remarks/>
        public string PeerNetworkMask {
            get {
                return this.peerNetworkMaskField;
            }
            set {
                this.peerNetworkMaskField = value;
            }
        }
        
        /// <remarks/>
        public string SharedSecret {
            get {
                return this.sharedSecretField;
            }
            set {
                this.sharedSecretField = value;
            }
        }
        
        /// <remarks/>
        public string EncryptionProtocol {
            get {
                return this.encryptionProtocolField;
            }
            set {
                this.encryptionProtocolField = value;
            }
        }
        
        /// <remarks/>
        public int Mtu {
            get {
                return this.mtuField;
            }
            set {
                this.mtuField = value;
            }
        }
        
        /// <remarks/>
        public bool IsEnabled {
            get {
                return this.isEnabledField;
            }
            set {
                this.isEnabledField = value;
            }
        }
        
        /// <remarks/>
        public bool IsOperational {
            get {
                return this.isOperationalField;
            }
            set {
                this.isOperationalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsOperationalSpecified {
            get {
                return this.isOperationalFieldSpecified;
            }
            set {
                this.isOperationalFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string ErrorDetails {
            get {
                return this.errorDetailsField;
            }
            set {
                this.errorDetailsField = value;
            }
        }
    }
}

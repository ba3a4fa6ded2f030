namespace VimApi {
    
    /// <remarks/>
    [System.Serializable]
    [System.Xml.Serialization.XmlType(Namespace = "urn:vim25")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCode("wsdl", "4.6.1590.0")]
    [System.Diagnostics.DebuggerStepThrough]
    public class HostNetworkPolicy : DynamicData {
        private HostNetworkSecurityPolicy securityField;
        
        private HostNicTeamingPolicy nicTeamingField;
        
        private HostNetOffloadCapabilities offloadPolicyField;
        
        private HostNetworkTrafficShapingPolicy shapingPolicyField;
        
        /// <remarks/>
        public HostNetworkSecurityPolicy security {
            get {
                return this.securityField;
            }
            set {
                this.securityField = value;
            }
        }
        
        /// <remarks/>
        public HostNicTeamingPolicy nicTeaming {
            get {
                return this.nicTeamingField;
            }
            set {
                this.nicTeamingField = value;
            }
        }
        
        /// <remarks/>
        public HostNetOffloadCapabilities offloadPolicy {
            get {
                return this.offloadPolicyField;
            }
            set {
                this.offloadPolicyField = value;
            }
        }
        
        /// <remarks/>
        public HostNetworkTrafficShapingPolicy shapingPolicy {
            get {
                return this.shapingPolicyField;
            }
            set {
                this.shapingPolicyField = value;
            }
        }
    }
}

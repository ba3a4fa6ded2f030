namespace com.evteto.vcloud.api.rest.schema {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    public class StaticRouteType : VCloudExtensibleType {
        
        private string nameField;
        
        private string networkField;
        
        private string nextHopIpField;
        
        private string interfaceField;
        
        private ReferenceType gatewayInterfaceField;
        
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
        public string Network {
            get {
                return this.networkField;
            }
            set {
                this.networkField = value;
            }
        }
        
        /// <remarks/>
        public string NextHopIp {
            get {
                return this.nextHopIpField;
            }
            set {
                this.nextHopIpField = value;
            }
        }
        
        /// <remarks/>
        public string Interface {
            get {
                return this.interfaceField;
            }
            set {
                this.interfaceField = value;
            }
        }
        
        /// <remarks/>
        public ReferenceType GatewayInterface {
            get {
                return this.gatewayInterfaceField;
            }
            set {
                this.gatewayInterfaceField = value;
            }
        }
    }
}

namespace com.evteto.vcloud.api.rest.schema {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    public class NatVmRuleType : VCloudExtensibleType {
        
        private string externalIpAddressField;
        
        private int externalPortField;
        
        private string vAppScopedVmIdField;
        
        private int vmNicIdField;
        
        private int internalPortField;
        
        private string protocolField;
        
        /// <remarks/>
        public string ExternalIpAddress {
            get {
                return this.externalIpAddressField;
            }
            set {
                this.externalIpAddressField = value;
            }
        }
        
        /// <remarks/>
        public int ExternalPort {
            get {
                return this.externalPortField;
            }
            set {
                this.externalPortField = value;
            }
        }
        
        /// <remarks/>
        public string VAppScopedVmId {
            get {
                return this.vAppScopedVmIdField;
            }
            set {
                this.vAppScopedVmIdField = value;
            }
        }
        
        /// <remarks/>
        public int VmNicId {
            get {
                return this.vmNicIdField;
            }
            set {
                this.vmNicIdField = value;
            }
        }
        
        /// <remarks/>
        public int InternalPort {
            get {
                return this.internalPortField;
            }
            set {
                this.internalPortField = value;
            }
        }
        
        /// <remarks/>
        public string Protocol {
            get {
                return this.protocolField;
            }
            set {
                this.protocolField = value;
            }
        }
    }
}

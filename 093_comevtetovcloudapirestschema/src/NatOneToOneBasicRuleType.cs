namespace com.evteto.vcloud.api.rest.schema {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    public class NatOneToOneBasicRuleType : VCloudExtensibleType {
        
        private string mappingModeField;
        
        private string externalIpAddressField;
        
        private string internalIpAddressField;
        
        /// <remarks/>
        public string MappingMode {
            get {
                return this.mappingModeField;
            }
            set {
                this.mappingModeField = value;
            }
        }
        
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
        public string InternalIpAddress {
            get {
                return this.internalIpAddressField;
            }
            set {
                this.internalIpAddressField = value;
            }
        }
    }
}

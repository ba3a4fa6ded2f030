namespace com.evteto.vcloud.api.rest.schema {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    public class GatewayNatRuleType : VCloudExtensibleType {
        
        private ReferenceType interfaceField;
        
        private string originalIpField;
        
        private string originalPortField;
        
        private string translatedIpField;

        private string translatedPortField;
        
        private string protocolField;

        private string icmpSubTypeField;

        /// <remarks/>
        public ReferenceType Interface {
            get {
                return this.interfaceField;
            }
            set {
                this.interfaceField = value;
            }
        }
        
        /// <remarks/>
        public string OriginalIp {
            get {
                return this.originalIpField;
            }
            set {
                this.originalIpField = value;
            }
        }
        
        /// <remarks/>
        public string OriginalPort {
            get {
                return this.originalPortField;
            }
            set {
                this.originalPortField = value;
            }
        }
        
        /// <remarks/>
        public string TranslatedIp {
            get {
                return this.translatedIpField;
            }
            set {
                this.translatedIpField = value;
            }
        }
        
        /// <remarks/>
        public string TranslatedPort {
            get {
                return this.translatedPortField;
            }
            set {
                this.translatedPortField = value;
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
        
        /// <remarks/>
        public string IcmpSubType {
            get {
                return this.icmpSubTypeField;
            }
            set {
                this.icmpSubTypeField = value;
            }
        }
    }
}

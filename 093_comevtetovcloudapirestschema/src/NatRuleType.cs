namespace com.evteto.vcloud.api.rest.schema {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    public class NatRuleType : VCloudExtensibleType {
        
        private string descriptionField;
        
        private string ruleTypeField;
        
        private bool isEnabledField;
        
        private bool isEnabledFieldSpecified;
        
        private int idField;
        
        private bool idFieldSpecified;
        
        private VCloudExtensibleType itemField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Description")]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("RuleType")]
        public string RuleType {
            get {
                return this.ruleTypeField;
            }
            set {
                this.ruleTypeField = value;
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
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsEnabledSpecified {
            get {
                return this.isEnabledFieldSpecified;
            }
            set {
                this.isEnabledFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IdSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("GatewayNatRule", typeof(GatewayNatRuleType))]
        [System.Xml.Serialization.XmlElementAttribute("OneToOneBasicRule", typeof(NatOneToOneBasicRuleType))]
        [System.Xml.Serialization.XmlElementAttribute("PortForwardingRule", typeof(NatPortForwardingRuleType))]
        [System.Xml.Serialization.XmlElementAttribute("VmRule", typeof(NatVmRuleType))]
        [System.Xml.Serialization.XmlElementAttribute("OneToOneVmRule", typeof(NatOneToOneVmRuleType))]
        public VCloudExtensibleType Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
}

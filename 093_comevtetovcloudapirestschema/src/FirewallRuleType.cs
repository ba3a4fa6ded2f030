namespace com.evteto.vcloud.api.rest.schema {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    public class FirewallRuleType : VCloudExtensibleType {

        private string idField;

        private bool isEnabledField;

        private bool isEnabledFieldSpecified;

        private bool matchOnTranslateField;

        private bool matchOnTranslateFieldSpecified;

        private string descriptionField;

        private string policyField;

        private FirewallRuleTypeProtocols protocolsField;

        private string icmpSubTypeField;

        private int portField;

        private bool portFieldSpecified;

        private string destinationPortRangeField;

        private object itemField;

        private int sourcePortField;

        private bool sourcePortFieldSpecified;

        private string sourcePortRangeField;

        private object item1Field;

        private string directionField;

        private bool enableLoggingField;

        private bool enableLoggingFieldSpecified;

        /// <remarks/>
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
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
        public bool MatchOnTranslate {
            get {
                return this.matchOnTranslateField;
            }
            set {
                this.matchOnTranslateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MatchOnTranslateSpecified {
            get {
                return this.matchOnTranslateFieldSpecified;
            }
            set {
                this.matchOnTranslateFieldSpecified = value;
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
        public string Policy {
            get {
                return this.policyField;
            }
            set {
                this.policyField = value;
            }
        }

        /// <remarks/>
        public FirewallRuleTypeProtocols Protocols {
            get {
                return this.protocolsField;
            }
            set {
                this.protocolsField = value;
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

        /// <remarks/>
        public int Port {
            get {
                return this.portField;
            }
            set {
                this.portField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PortSpecified {
            get {
                return this.portFieldSpecified;
            }
            set {
                this.portFieldSpecified = value;
            }
        }

        /// <remarks/>
        public string DestinationPortRange {
            get {
                return this.destinationPortRangeField;
            }
            set {
                this.destinationPortRangeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DestinationIp", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("DestinationVm", typeof(VmSelectionType))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }

        /// <remarks/>
        public int SourcePort {
            get {
                return this.sourcePortField;
            }
            set {
                this.sourcePortField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SourcePortSpecified {
            get {
                return this.sourcePortFieldSpecified;
            }
            set {
                this.sourcePortFieldSpecified = value;
            }
        }

        /// <remarks/>
        public string SourcePortRange {
            get {
                return this.sourcePortRangeField;
            }
            set {
                this.sourcePortRangeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SourceIp", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("SourceVm", typeof(VmSelectionType))]
        public object Item1 {
            get {
                return this.item1Field;
            }
            set {
                this.item1Field = value;
            }
        }

        /// <remarks/>
        public string Direction {
            get {
                return this.directionField;
            }
            set {
                this.directionField = value;
            }
        }

        /// <remarks/>
        public bool EnableLogging {
            get {
                return this.enableLoggingField;
            }
            set {
                this.enableLoggingField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EnableLoggingSpecified {
            get {
                return this.enableLoggingFieldSpecified;
            }
            set {
                this.enableLoggingFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.evteto.com/vcloud/v1.5")]
    public class FirewallRuleTypeProtocols {

        private object[] itemsField;

        private ItemsChoiceType[] itemsElementNameField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Any", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("Icmp", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("Other", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("Tcp", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("Udp", typeof(bool))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType[] ItemsElementName {
            get {
                return this.itemsElementNameField;
            }
            set {
                this.itemsElementNameField = value;
            }
        }
    }
}

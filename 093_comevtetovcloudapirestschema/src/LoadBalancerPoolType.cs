namespace com.evteto.vcloud.api.rest.schema {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    public class LoadBalancerPoolType : VCloudExtensibleType {
        
        private string idField;
        
        private string nameField;
        
        private string descriptionField;
        
        private LBPoolServicePortType[] servicePortField;
        
        private LBPoolMemberType[] memberField;
        
        private bool operationalField;
        
        private bool operationalFieldSpecified;
        
        private string errorDetailsField;
        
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
        [System.Xml.Serialization.XmlElementAttribute("ServicePort")]
        public LBPoolServicePortType[] ServicePort {
            get {
                return this.servicePortField;
            }
            set {
                this.servicePortField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Member")]
        public LBPoolMemberType[] Member {
            get {
                return this.memberField;
            }
            set {
                this.memberField = value;
            }
        }
        
        /// <remarks/>
        public bool Operational {
            get {
                return this.operationalField;
            }
            set {
                this.operationalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OperationalSpecified {
            get {
                return this.operationalFieldSpecified;
            }
            set {
                this.operationalFieldSpecified = value;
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

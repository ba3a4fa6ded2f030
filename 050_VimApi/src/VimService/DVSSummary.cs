namespace VimService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class DVSSummary : DynamicData {
        
        private string nameField;
        
        private string uuidField;
        
        private int numPortsField;
        
        private DistributedVirtualSwitchProductSpec productInfoField;
        
        private ManagedObjectReference[] hostMemberField;
        
        private ManagedObjectReference[] vmField;
        
        private ManagedObjectReference[] hostField;
        
        private string[] portgroupNameField;
        
        private string descriptionField;
        
        private DVSContactInfo contactField;
        
        private int numHostsField;
        
        private bool numHostsFieldSpecified;
        
        /// <remarks/>
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public string uuid {
            get {
                return this.uuidField;
            }
            set {
                this.uuidField = value;
            }
        }
        
        /// <remarks/>
        public int numPorts {
            get {
                return this.numPortsField;
            }
            set {
                this.numPortsField = value;
            }
        }
        
        /// <remarks/>
        public DistributedVirtualSwitchProductSpec productInfo {
            get {
                return this.productInfoField;
            }
            set {
                this.productInfoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("hostMember")]
        public ManagedObjectReference[] hostMember {
            get {
                return this.hostMemberField;
            }
            set {
                this.hostMemberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("vm")]
        public ManagedObjectReference[] vm {
            get {
                return this.vmField;
            }
            set {
                this.vmField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("host")]
        public ManagedObjectReference[] host {
            get {
                return this.hostField;
            }
            set {
                this.hostField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("portgroupName")]
        public string[] portgroupName {
            get {
                return this.portgroupNameField;
            }
            set {
                this.portgroupNameField = value;
            }
        }
        
        /// <remarks/>
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        public DVSContactInfo contact {
            get {
                return this.contactField;
            }
            set {
                this.contactField = value;
            }
        }
        
        /// <remarks/>
        public int numHosts {
            get {
                return this.numHostsField;
            }
            set {
                this.numHostsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numHostsSpecified {
            get {
                return this.numHostsFieldSpecified;
            }
            set {
                this.numHostsFieldSpecified = value;
            }
        }
    }
}

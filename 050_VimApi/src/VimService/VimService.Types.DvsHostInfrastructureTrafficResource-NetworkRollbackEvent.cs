namespace VimService {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class DvsHostInfrastructureTrafficResource : DynamicData {
        
        private string keyField;
        
        private string descriptionField;
        
        private DvsHostInfrastructureTrafficResourceAllocation allocationInfoField;

        /// <remarks/>
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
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
        public DvsHostInfrastructureTrafficResourceAllocation allocationInfo {
            get {
                return this.allocationInfoField;
            }
            set {
                this.allocationInfoField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class EvteToVspanSession : DynamicData {
        
        private string keyField;
        
        private string nameField;
        
        private string descriptionField;
        
        private bool enabledField;
        
        private EvteToVspanPort sourcePortTransmittedField;
        
        private EvteToVspanPort sourcePortReceivedField;
        
        private EvteToVspanPort destinationPortField;
        
        private int encapsulationVlanIdField;
        
        private bool encapsulationVlanIdFieldSpecified;
        
        private bool stripOriginalVlanField;
        
        private int mirroredPacketLengthField;
        
        private bool mirroredPacketLengthFieldSpecified;
        
        private bool normalTrafficAllowedField;
        
        private string sessionTypeField;
        
        private int samplingRateField;
        
        private bool samplingRateFieldSpecified;
        
        private string encapTypeField;
        
        private int erspanIdField;
        
        private bool erspanIdFieldSpecified;
        
        private int erspanCOSField;
        
        private bool erspanCOSFieldSpecified;
        
        private bool erspanGraNanosecField;
        
        private bool erspanGraNanosecFieldSpecified;
        
        private string netstackField;

        /// <remarks/>
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }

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
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }

        /// <remarks/>
        public bool enabled {
            get {
                return this.enabledField;
            }
            set {
                this.enabledField = value;
            }
        }

        /// <remarks/>
        public EvteToVspanPort sourcePortTransmitted {
            get {
                return this.sourcePortTransmittedField;
            }
            set {
                this.sourcePortTransmittedField = value;
            }
        }

        /// <remarks/>
        public EvteToVspanPort sourcePortReceived {
            get {
                return this.sourcePortReceivedField;
            }
            set {
                this.sourcePortReceivedField = value;
            }
        }

        /// <remarks/>
        public EvteToVspanPort destinationPort {
            get {
                return this.destinationPortField;
            }
            set {
                this.destinationPortField = value;
            }
        }

        /// <remarks/>
        public int encapsulationVlanId {
            get {
                return this.encapsulationVlanIdField;
            }
            set {
                this.encapsulationVlanIdField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool encapsulationVlanIdSpecified {
            get {
                return this.encapsulationVlanIdFieldSpecified;
            }
            set {
                this.encapsulationVlanIdFieldSpecified = value;
            }
        }

        /// <remarks/>
        public bool stripOriginalVlan {
            get {
                return this.stripOriginalVlanField;
            }
            set {
                this.stripOriginalVlanField = value;
            }
        }

        /// <remarks/>
        public int mirroredPacketLength {
            get {
                return this.mirroredPacketLengthField;
            }
            set {
                this.mirroredPacketLengthField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mirroredPacketLengthSpecified {
            get {
                return this.mirroredPacketLengthFieldSpecified;
            }
            set {
                this.mirroredPacketLengthFieldSpecified = value;
            }
        }

        /// <remarks/>
        public bool normalTrafficAllowed {
            get {
                return this.normalTrafficAllowedField;
            }
            set {
                this.normalTrafficAllowedField = value;
            }
        }

        /// <remarks/>
        public string sessionType {
            get {
                return this.sessionTypeField;
            }
            set {
                this.sessionTypeField = value;
            }
        }

        /// <remarks/>
        public int samplingRate {
            get {
                return this.samplingRateField;
            }
            set {
                this.samplingRateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool samplingRateSpecified {
            get {
                return this.samplingRateFieldSpecified;
            }
            set {
                this.samplingRateFieldSpecified = value;
            }
        }

        /// <remarks/>
        public string encapType {
            get {
                return this.encapTypeField;
            }
            set {
                this.encapTypeField = value;
            }
        }

        /// <remarks/>
        public int erspanId {
            get {
                return this.erspanIdField;
            }
            set {
                this.erspanIdField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool erspanIdSpecified {
            get {
                return this.erspanIdFieldSpecified;
            }
            set {
                this.erspanIdFieldSpecified = value;
            }
        }

        /// <remarks/>
        public int erspanCOS {
            get {
                return this.erspanCOSField;
            }
            set {
                this.erspanCOSField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool erspanCOSSpecified {
            get {
                return this.erspanCOSFieldSpecified;
            }
            set {
                this.erspanCOSFieldSpecified = value;
            }
        }

        /// <remarks/>
        public bool erspanGraNanosec {
            get {
                return this.erspanGraNanosecField;
            }
            set {
                this.erspanGraNanosecField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool erspanGraNanosecSpecified {
            get {
                return this.erspanGraNanosecFieldSpecified;
            }
            set {
                this.erspanGraNanosecFieldSpecified = value;
            }
        }

        /// <remarks/>
        public string netstack {
            get {
                return this.netstackField;
            }
            set {
                this.netstackField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class NetworkRollbackEvent : Event {
        
        private string methodNameField;
        
        private string transactionIdField;

        /// <remarks/>
        public string methodName {
            get {
                return this.methodNameField;
            }
            set {
                this.methodNameField = value;
            }
        }

        /// <remarks/>
        public string transactionId {
            get {
                return this.transactionIdField;
            }
            set {
                this.transactionIdField = value;
            }
        }
    }
}

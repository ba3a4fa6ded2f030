#pragma warning disable 1591

namespace VimApi {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VStorageObjectSnapshot : DynamicData {
        
        private ID idField;
        
        private vslmVClockInfo vclockField;
        
        /// <remarks/>
        public ID id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        public vslmVClockInfo vclock {
            get {
                return this.vclockField;
            }
            set {
                this.vclockField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VStorageObjectConfigInfo : BaseConfigInfo {
        
        private int descriptorVersionField;
        
        private bool descriptorVersionFieldSpecified;
        
        private long capacityInMBField;
        
        private string[] consumptionTypeField;
        
        private ID[] consumerIdField;
        
        /// <remarks/>
        public int descriptorVersion {
            get {
                return this.descriptorVersionField;
            }
            set {
                this.descriptorVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool descriptorVersionSpecified {
            get {
                return this.descriptorVersionFieldSpecified;
            }
            set {
                this.descriptorVersionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public long capacityInMB {
            get {
                return this.capacityInMBField;
            }
            set {
                this.capacityInMBField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("consumptionType")]
        public string[] consumptionType {
            get {
                return this.consumptionTypeField;
            }
            set {
                this.consumptionTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("consumerId")]
        public ID[] consumerId {
            get {
                return this.consumerIdField;
            }
            set {
                this.consumerIdField = value;
            }
        }
    }
}

#pragma warning restore 1591

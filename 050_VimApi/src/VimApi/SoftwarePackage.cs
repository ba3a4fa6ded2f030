using System.Xml.Serialization;

namespace VimApi {
    using System.Diagnostics;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class SoftwarePackage : DynamicData {
        
        private string nameField;
        
        private string versionField;
        
        private string typeField;
        
        private string vendorField;
        
        private string acceptanceLevelField;
        
        private string summaryField;
        
        private string descriptionField;
        
        private string[] referenceURLField;
        
        private System.DateTime creationDateField;
        
        private bool creationDateFieldSpecified;
        
        private Relation[] dependsField;
        
        private Relation[] conflictsField;
        
        private Relation[] replacesField;
        
        private string[] providesField;
        
        private bool maintenanceModeRequiredField;
        
        private bool maintenanceModeRequiredFieldSpecified;
        
        private string[] hardwarePlatformsRequiredField;
        
        private SoftwarePackageCapability capabilityField;
        
        private string[] tagField;
        
        private string[] payloadField;
        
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
        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        /// <remarks/>
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        public string vendor {
            get {
                return this.vendorField;
            }
            set {
                this.vendorField = value;
            }
        }
        
        /// <remarks/>
        public string acceptanceLevel {
            get {
                return this.acceptanceLevelField;
            }
            set {
                this.acceptanceLevelField = value;
            }
        }
        
        /// <remarks/>
        public string summary {
            get {
                return this.summaryField;
            }
            set {
                this.summaryField = value;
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
        [System.Xml.Serialization.XmlElementAttribute("referenceURL")]
        public string[] referenceURL {
            get {
                return this.referenceURLField;
            }
            set {
                this.referenceURLField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime creationDate {
            get {
                return this.creationDateField;
            }
            set {
                this.creationDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool creationDateSpecified {
            get {
                return this.creationDateFieldSpecified;
            }
            set {
                this.creationDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("depends")]
        public Relation[] depends {
            get {
                return this.dependsField;
            }
            set {
                this.dependsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("conflicts")]
        public Relation[] conflicts {
            get {
                return this.conflictsField;
            }
            set {
                this.conflictsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("replaces")]
        public Relation[] replaces {
            get {
                return this.replacesField;
            }
            set {
                this.replacesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("provides")]
        public string[] provides {
            get {
                return this.providesField;
            }
            set {
                this.providesField = value;
            }
        }
        
        /// <remarks/>
        public bool maintenanceModeRequired {
            get {
                return this.maintenanceModeRequiredField;
            }
            set {
                this.maintenanceModeRequiredField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maintenanceModeRequiredSpecified {
            get {
                return this.maintenanceModeRequiredFieldSpecified;
            }
            set {
                this.maintenanceModeRequiredFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("hardwarePlatformsRequired")]
        public string[] hardwarePlatformsRequired {
            get {
                return this.hardwarePlatformsRequiredField;
            }
            set {
                this.hardwarePlatformsRequiredField = value;
            }
        }
        
        /// <remarks/>
        public SoftwarePackageCapability capability {
            get {
                return this.capabilityField;
            }
            set {
                this.capabilityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("tag")]
        public string[] tag {
            get {
                return this.tagField;
            }
            set {
                this.tagField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("payload")]
        public string[] payload {
            get {
                return this.payloadField;
            }
            set {
                this.payloadField = value;
            }
        }
    }
}

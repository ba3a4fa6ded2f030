namespace VimApi {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class VRPEditSpec : DynamicData {
        
        private string vrpIdField;
        
        private string descriptionField;
        
        private VrpResourceAllocationInfo cpuAllocationField;
        
        private VrpResourceAllocationInfo memoryAllocationField;
        
        private ManagedObjectReference[] addedHubsField;
        
        private ManagedObjectReference[] removedHubsField;
        
        private long changeVersionField;
        
        private bool changeVersionFieldSpecified;
        
        public string vrpId {
            get {
                return this.vrpIdField;
            }
            set {
                this.vrpIdField = value;
            }
        }
        
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        public VrpResourceAllocationInfo cpuAllocation {
            get {
                return this.cpuAllocationField;
            }
            set {
                this.cpuAllocationField = value;
            }
        }
        
        public VrpResourceAllocationInfo memoryAllocation {
            get {
                return this.memoryAllocationField;
            }
            set {
                this.memoryAllocationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("addedHubs")]
        public ManagedObjectReference[] addedHubs {
            get {
                return this.addedHubsField;
            }
            set {
                this.addedHubsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("removedHubs")]
        public ManagedObjectReference[] removedHubs {
            get {
                return this.removedHubsField;
            }
            set {
                this.removedHubsField = value;
            }
        }
        
        public long changeVersion {
            get {
                return this.changeVersionField;
            }
            set {
                this.changeVersionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool changeVersionSpecified {
            get {
                return this.changeVersionFieldSpecified;
            }
            set {
                this.changeVersionFieldSpecified = value;
            }
        }
    }
}

namespace VimApi {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualMachineRelocateSpecDiskLocator : DynamicData {
        
        private int diskIdField;
        
        private ManagedObjectReference datastoreField;
        
        private string diskMoveTypeField;
        
        private VirtualDeviceBackingInfo diskBackingInfoField;
        
        private VirtualMachineProfileSpec[] profileField;
        
        private VirtualMachineRelocateSpecDiskLocatorBackingSpec backingField;
        
        private VirtualMachineBaseIndependentFilterSpec[] filterSpecField;
        
        public int diskId {
            get {
                return this.diskIdField;
            }
            set {
                this.diskIdField = value;
            }
        }
        
        public ManagedObjectReference datastore {
            get {
                return this.datastoreField;
            }
            set {
                this.datastoreField = value;
            }
        }
        
        public string diskMoveType {
            get {
                return this.diskMoveTypeField;
            }
            set {
                this.diskMoveTypeField = value;
            }
        }
        
        public VirtualDeviceBackingInfo diskBackingInfo {
            get {
                return this.diskBackingInfoField;
            }
            set {
                this.diskBackingInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("profile")]
        public VirtualMachineProfileSpec[] profile {
            get {
                return this.profileField;
            }
            set {
                this.profileField = value;
            }
        }
        
        public VirtualMachineRelocateSpecDiskLocatorBackingSpec backing {
            get {
                return this.backingField;
            }
            set {
                this.backingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("filterSpec")]
        public VirtualMachineBaseIndependentFilterSpec[] filterSpec {
            get {
                return this.filterSpecField;
            }
            set {
                this.filterSpecField = value;
            }
        }
    }
}

namespace VimApi {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class VirtualMachineRelocateSpec : DynamicData {
        
        private ServiceLocator serviceField;
        
        private ManagedObjectReference folderField;
        
        private ManagedObjectReference datastoreField;
        
        private string diskMoveTypeField;
        
        private ManagedObjectReference poolField;
        
        private ManagedObjectReference hostField;
        
        private VirtualMachineRelocateSpecDiskLocator[] diskField;
        
        private VirtualMachineRelocateTransformation transformField;
        
        private bool transformFieldSpecified;
        
        private VirtualDeviceConfigSpec[] deviceChangeField;
        
        private VirtualMachineProfileSpec[] profileField;
        
        private CryptoSpec cryptoSpecField;
        
        public ServiceLocator service {
            get {
                return this.serviceField;
            }
            set {
                this.serviceField = value;
            }
        }
        
        public ManagedObjectReference folder {
            get {
                return this.folderField;
            }
            set {
                this.folderField = value;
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
        
        public ManagedObjectReference pool {
            get {
                return this.poolField;
            }
            set {
                this.poolField = value;
            }
        }
        
        public ManagedObjectReference host {
            get {
                return this.hostField;
            }
            set {
                this.hostField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("disk")]
        public VirtualMachineRelocateSpecDiskLocator[] disk {
            get {
                return this.diskField;
            }
            set {
                this.diskField = value;
            }
        }
        
        public VirtualMachineRelocateTransformation transform {
            get {
                return this.transformField;
            }
            set {
                this.transformField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool transformSpecified {
            get {
                return this.transformFieldSpecified;
            }
            set {
                this.transformFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("deviceChange")]
        public VirtualDeviceConfigSpec[] deviceChange {
            get {
                return this.deviceChangeField;
            }
            set {
                this.deviceChangeField = value;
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
        
        public CryptoSpec cryptoSpec {
            get {
                return this.cryptoSpecField;
            }
            set {
                this.cryptoSpecField = value;
            }
        }
    }
}

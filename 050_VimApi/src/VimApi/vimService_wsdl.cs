namespace VimApi {
    using System.Xml.Serialization;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class VirtualDisk : VirtualDevice {
        
        private long capacityInKBField;
        
        private long capacityInBytesField;

        private bool capacityInBytesFieldSpecified;
        
        private SharesInfo sharesField;
        
        private StorageIOAllocationInfo storageIOAllocationField;
        
        private string diskObjectIdField;

        private VirtualDiskVFlashCacheConfigInfo vFlashCacheConfigInfoField;

        private string[] iofilterField;
        
        private ID vDiskIdField;
        
        private int vDiskVersionField;

        private bool vDiskVersionFieldSpecified;
        
        private bool nativeUnmanagedLinkedCloneField;

        private bool nativeUnmanagedLinkedCloneFieldSpecified;
        
        private VirtualMachineBaseIndependentFilterSpec[] independentFiltersField;
        
        private bool guestReadOnlyField;

        private bool guestReadOnlyFieldSpecified;
        
        public long capacityInKB {
            get {
                return this.capacityInKBField;
            }
            set {
                this.capacityInKBField = value;
            }
        }
        
        public long capacityInBytes {
            get {
                return this.capacityInBytesField;
            }
            set {
                this.capacityInBytesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool capacityInBytesSpecified {
            get {
                return this.capacityInBytesFieldSpecified;
            }
            set {
                this.capacityInBytesFieldSpecified = value;
            }
        }
        
        public SharesInfo shares {
            get {
                return this.sharesField;
            }
            set {
                this.sharesField = value;
            }
        }
        
        public StorageIOAllocationInfo storageIOAllocation {
            get {
                return this.storageIOAllocationField;
            }
            set {
                this.storageIOAllocationField = value;
            }
        }
        
        public string diskObjectId {
            get {
                return this.diskObjectIdField;
            }
            set {
                this.diskObjectIdField = value;
            }
        }

        public VirtualDiskVFlashCacheConfigInfo vFlashCacheConfigInfo {
            get {
                return this.vFlashCacheConfigInfoField;
            }
            set {
                this.vFlashCacheConfigInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("iofilter")]
        public string[] iofilter {
            get {
                return this.iofilterField;
            }
            set {
                this.iofilterField = value;
            }
        }
        
        public ID vDiskId {
            get {
                return this.vDiskIdField;
            }
            set {
                this.vDiskIdField = value;
            }
        }
        
        public int vDiskVersion {
            get {
                return this.vDiskVersionField;
            }
            set {
                this.vDiskVersionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vDiskVersionSpecified {
            get {
                return this.vDiskVersionFieldSpecified;
            }
            set {
                this.vDiskVersionFieldSpecified = value;
            }
        }
        
        public bool nativeUnmanagedLinkedClone {
            get {
                return this.nativeUnmanagedLinkedCloneField;
            }
            set {
                this.nativeUnmanagedLinkedCloneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nativeUnmanagedLinkedCloneSpecified {
            get {
                return this.nativeUnmanagedLinkedCloneFieldSpecified;
            }
            set {
                this.nativeUnmanagedLinkedCloneFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("independentFilters")]
        public VirtualMachineBaseIndependentFilterSpec[] independentFilters {
            get {
                return this.independentFiltersField;
            }
            set {
                this.independentFiltersField = value;
            }
        }
        
        public bool guestReadOnly {
            get {
                return this.guestReadOnlyField;
            }
            set {
                this.guestReadOnlyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool guestReadOnlySpecified {
            get {
                return this.guestReadOnlyFieldSpecified;
            }
            set {
                this.guestReadOnlyFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class VirtualNVMEController : VirtualController {
        
        private string sharedBusField;
        
        public string sharedBus {
            get {
                return this.sharedBusField;
            }
            set {
                this.sharedBusField = value;
            }
        }
    }
}

namespace VimApi {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class ResourcePoolQuickStats : DynamicData {
        
        private long overallCpuUsageField;
        
        private bool overallCpuUsageFieldSpecified;
        
        private long overallCpuDemandField;
        
        private bool overallCpuDemandFieldSpecified;
        
        private long guestMemoryUsageField;
        
        private bool guestMemoryUsageFieldSpecified;
        
        private long hostMemoryUsageField;
        
        private bool hostMemoryUsageFieldSpecified;
        
        private long distributedCpuEntitlementField;
        
        private bool distributedCpuEntitlementFieldSpecified;
        
        private long distributedMemoryEntitlementField;
        
        private bool distributedMemoryEntitlementFieldSpecified;
        
        private int staticCpuEntitlementField;
        
        private bool staticCpuEntitlementFieldSpecified;
        
        private int staticMemoryEntitlementField;
        
        private bool staticMemoryEntitlementFieldSpecified;
        
        private long privateMemoryField;
        
        private bool privateMemoryFieldSpecified;
        
        private long sharedMemoryField;
        
        private bool sharedMemoryFieldSpecified;
        
        private long swappedMemoryField;
        
        private bool swappedMemoryFieldSpecified;
        
        private long balloonedMemoryField;
        
        private bool balloonedMemoryFieldSpecified;
        
        private long overheadMemoryField;
        
        private bool overheadMemoryFieldSpecified;
        
        private long consumedOverheadMemoryField;
        
        private bool consumedOverheadMemoryFieldSpecified;
        
        private long compressedMemoryField;
        
        private bool compressedMemoryFieldSpecified;
        
        public long overallCpuUsage {
            get {
                return this.overallCpuUsageField;
            }
            set {
                this.overallCpuUsageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool overallCpuUsageSpecified {
            get {
                return this.overallCpuUsageFieldSpecified;
            }
            set {
                this.overallCpuUsageFieldSpecified = value;
            }
        }
        
        public long overallCpuDemand {
            get {
                return this.overallCpuDemandField;
            }
            set {
                this.overallCpuDemandField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool overallCpuDemandSpecified {
            get {
                return this.overallCpuDemandFieldSpecified;
            }
            set {
                this.overallCpuDemandFieldSpecified = value;
            }
        }
        
        public long guestMemoryUsage {
            get {
                return this.guestMemoryUsageField;
            }
            set {
                this.guestMemoryUsageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool guestMemoryUsageSpecified {
            get {
                return this.guestMemoryUsageFieldSpecified;
            }
            set {
                this.guestMemoryUsageFieldSpecified = value;
            }
        }
        
        public long hostMemoryUsage {
            get {
                return this.hostMemoryUsageField;
            }
            set {
                this.hostMemoryUsageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hostMemoryUsageSpecified {
            get {
                return this.hostMemoryUsageFieldSpecified;
            }
            set {
                this.hostMemoryUsageFieldSpecified = value;
            }
        }
        
        public long distributedCpuEntitlement {
            get {
                return this.distributedCpuEntitlementField;
            }
            set {
                this.distributedCpuEntitlementField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool distributedCpuEntitlementSpecified {
            get {
                return this.distributedCpuEntitlementFieldSpecified;
            }
            set {
                this.distributedCpuEntitlementFieldSpecified = value;
            }
        }
        
        public long distributedMemoryEntitlement {
            get {
                return this.distributedMemoryEntitlementField;
            }
            set {
                this.distributedMemoryEntitlementField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool distributedMemoryEntitlementSpecified {
            get {
                return this.distributedMemoryEntitlementFieldSpecified;
            }
            set {
                this.distributedMemoryEntitlementFieldSpecified = value;
            }
        }
        
        public int staticCpuEntitlement {
            get {
                return this.staticCpuEntitlementField;
            }
            set {
                this.staticCpuEntitlementField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool staticCpuEntitlementSpecified {
            get {
                return this.staticCpuEntitlementFieldSpecified;
            }
            set {
                this.staticCpuEntitlementFieldSpecified = value;
            }
        }
        
        public int staticMemoryEntitlement {
            get {
                return this.staticMemoryEntitlementField;
            }
            set {
                this.staticMemoryEntitlementField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool staticMemoryEntitlementSpecified {
            get {
                return this.staticMemoryEntitlementFieldSpecified;
            }
            set {
                this.staticMemoryEntitlementFieldSpecified = value;
            }
        }
        
        public long privateMemory {
            get {
                return this.privateMemoryField;
            }
            set {
                this.privateMemoryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool privateMemorySpecified {
            get {
                return this.privateMemoryFieldSpecified;
            }
            set {
                this.privateMemoryFieldSpecified = value;
            }
        }
        
        public long sharedMemory {
            get {
                return this.sharedMemoryField;
            }
            set {
                this.sharedMemoryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sharedMemorySpecified {
            get {
                return this.sharedMemoryFieldSpecified;
            }
            set {
                this.sharedMemoryFieldSpecified = value;
            }
        }
        
        public long swappedMemory {
            get {
                return this.swappedMemoryField;
            }
            set {
                this.swappedMemoryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool swappedMemorySpecified {
            get {
                return this.swappedMemoryFieldSpecified;
            }
            set {
                this.swappedMemoryFieldSpecified = value;
            }
        }
        
        public long balloonedMemory {
            get {
                return this.balloonedMemoryField;
            }
            set {
                this.balloonedMemoryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool balloonedMemorySpecified {
            get {
                return this.balloonedMemoryFieldSpecified;
            }
            set {
                this.balloonedMemoryFieldSpecified = value;
            }
        }
        
        public long overheadMemory {
            get {
                return this.overheadMemoryField;
            }
            set {
                this.overheadMemoryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool overheadMemorySpecified {
            get {
                return this.overheadMemoryFieldSpecified;
            }
            set {
                this.overheadMemoryFieldSpecified = value;
            }
        }
        
        public long consumedOverheadMemory {
            get {
                return this.consumedOverheadMemoryField;
            }
            set {
                this.consumedOverheadMemoryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool consumedOverheadMemorySpecified {
            get {
                return this.consumedOverheadMemoryFieldSpecified;
            }
            set {
                this.consumedOverheadMemoryFieldSpecified = value;
            }
        }
        
        public long compressedMemory {
            get {
                return this.compressedMemoryField;
            }
            set {
                this.compressedMemoryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool compressedMemorySpecified {
            get {
                return this.compressedMemoryFieldSpecified;
            }
            set {
                this.compressedMemoryFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class ResourcePoolSummary : DynamicData {
        
        private string nameField;
        
        private ResourceConfigSpec configField;
        
        private ResourcePoolRuntimeInfo runtimeField;
        
        private ResourcePoolQuickStats quickStatsField;
        
        private int configuredMemoryMBField;
        
        private bool configuredMemoryMBFieldSpecified;
        
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public ResourceConfigSpec config {
            get {
                return this.configField;
            }
            set {
                this.configField = value;
            }
        }
        
        public ResourcePoolRuntimeInfo runtime {
            get {
                return this.runtimeField;
            }
            set {
                this.runtimeField = value;
            }
        }
        
        public ResourcePoolQuickStats quickStats {
            get {
                return this.quickStatsField;
            }
            set {
                this.quickStatsField = value;
            }
        }
        
        public int configuredMemoryMB {
            get {
                return this.configuredMemoryMBField;
            }
            set {
                this.configuredMemoryMBField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool configuredMemoryMBSpecified {
            get {
                return this.configuredMemoryMBFieldSpecified;
            }
            set {
                this.configuredMemoryMBFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class VirtualAppSummary : ResourcePoolSummary {
        
        private VAppProductInfo productField;
        
        private VirtualAppVAppState vAppStateField;
        
        private bool vAppStateFieldSpecified;
        
        private bool suspendedField;
        
        private bool suspendedFieldSpecified;
        
        private bool installBootRequiredField;
        
        private bool installBootRequiredFieldSpecified;
        
        private string instanceUuidField;
        
        public VAppProductInfo product {
            get {
                return this.productField;
            }
            set {
                this.productField = value;
            }
        }
        
        public VirtualAppVAppState vAppState {
            get {
                return this.vAppStateField;
            }
            set {
                this.vAppStateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vAppStateSpecified {
            get {
                return this.vAppStateFieldSpecified;
            }
            set {
                this.vAppStateFieldSpecified = value;
            }
        }
        
        public bool suspended {
            get {
                return this.suspendedField;
            }
            set {
                this.suspendedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool suspendedSpecified {
            get {
                return this.suspendedFieldSpecified;
            }
            set {
                this.suspendedFieldSpecified = value;
            }
        }
        
        public bool installBootRequired {
            get {
                return this.installBootRequiredField;
            }
            set {
                this.installBootRequiredField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool installBootRequiredSpecified {
            get {
                return this.installBootRequiredFieldSpecified;
            }
            set {
                this.installBootRequiredFieldSpecified = value;
            }
        }
        
        public string instanceUuid {
            get {
                return this.instanceUuidField;
            }
            set {
                this.instanceUuidField = value;
            }
        }
    }
}

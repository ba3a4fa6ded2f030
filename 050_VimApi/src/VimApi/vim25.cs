namespace VimApi {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Xml.Schema;
    using System.ComponentModel;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class InventoryDescription : DynamicData {
        
        private int numHostsField;
        
        private int numVirtualMachinesField;
        
        private int numResourcePoolsField;
        
        private bool numResourcePoolsFieldSpecified;
        
        private int numClustersField;
        
        private bool numClustersFieldSpecified;
        
        private int numCpuDevField;
        
        private bool numCpuDevFieldSpecified;
        
        private int numNetDevField;
        
        private bool numNetDevFieldSpecified;
        
        private int numDiskDevField;
        
        private bool numDiskDevFieldSpecified;
        
        private int numvCpuDevField;
        
        private bool numvCpuDevFieldSpecified;
        
        private int numvNetDevField;
        
        private bool numvNetDevFieldSpecified;
        
        private int numvDiskDevField;
        
        private bool numvDiskDevFieldSpecified;
        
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
        public int numVirtualMachines {
            get {
                return this.numVirtualMachinesField;
            }
            set {
                this.numVirtualMachinesField = value;
            }
        }
        
        /// <remarks/>
        public int numResourcePools {
            get {
                return this.numResourcePoolsField;
            }
            set {
                this.numResourcePoolsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numResourcePoolsSpecified {
            get {
                return this.numResourcePoolsFieldSpecified;
            }
            set {
                this.numResourcePoolsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int numClusters {
            get {
                return this.numClustersField;
            }
            set {
                this.numClustersField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numClustersSpecified {
            get {
                return this.numClustersFieldSpecified;
            }
            set {
                this.numClustersFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int numCpuDev {
            get {
                return this.numCpuDevField;
            }
            set {
                this.numCpuDevField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numCpuDevSpecified {
            get {
                return this.numCpuDevFieldSpecified;
            }
            set {
                this.numCpuDevFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int numNetDev {
            get {
                return this.numNetDevField;
            }
            set {
                this.numNetDevField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numNetDevSpecified {
            get {
                return this.numNetDevFieldSpecified;
            }
            set {
                this.numNetDevFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int numDiskDev {
            get {
                return this.numDiskDevField;
            }
            set {
                this.numDiskDevField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numDiskDevSpecified {
            get {
                return this.numDiskDevFieldSpecified;
            }
            set {
                this.numDiskDevFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int numvCpuDev {
            get {
                return this.numvCpuDevField;
            }
            set {
                this.numvCpuDevField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numvCpuDevSpecified {
            get {
                return this.numvCpuDevFieldSpecified;
            }
            set {
                this.numvCpuDevFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int numvNetDev {
            get {
                return this.numvNetDevField;
            }
            set {
                this.numvNetDevField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numvNetDevSpecified {
            get {
                return this.numvNetDevFieldSpecified;
            }
            set {
                this.numvNetDevFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int numvDiskDev {
            get {
                return this.numvDiskDevField;
            }
            set {
                this.numvDiskDevField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numvDiskDevSpecified {
            get {
                return this.numvDiskDevFieldSpecified;
            }
            set {
                this.numvDiskDevFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class DatabaseSizeParam : DynamicData {
        
        private InventoryDescription inventoryDescField;
        
        private PerformanceStatisticsDescription perfStatsDescField;
        
        /// <remarks/>
        public InventoryDescription inventoryDesc {
            get {
                return this.inventoryDescField;
            }
            set {
                this.inventoryDescField = value;
            }
        }
        
        /// <remarks/>
        public PerformanceStatisticsDescription perfStatsDesc {
            get {
                return this.perfStatsDescField;
            }
            set {
                this.perfStatsDescField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class OvfParseDescriptorParams : OvfManagerCommonParams {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class OvfValidateHostParams : OvfManagerCommonParams {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class VirtualMachineVirtualNumaInfo : DynamicData {
        
        private int coresPerNumaNodeField;
        
        private bool coresPerNumaNodeFieldSpecified;
        
        private bool autoCoresPerNumaNodeField;
        
        private bool autoCoresPerNumaNodeFieldSpecified;

        private bool vnumaOnCpuHotaddExposedField;
        
        private bool vnumaOnCpuHotaddExposedFieldSpecified;

        /// <remarks/>
        public int coresPerNumaNode {
            get {
                return this.coresPerNumaNodeField;
            }
            set {
                this.coresPerNumaNodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool coresPerNumaNodeSpecified {
            get {
                return this.coresPerNumaNodeFieldSpecified;
            }
            set {
                this.coresPerNumaNodeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool autoCoresPerNumaNode {
            get {
                return this.autoCoresPerNumaNodeField;
            }
            set {
                this.autoCoresPerNumaNodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool autoCoresPerNumaNodeSpecified {
            get {
                return this.autoCoresPerNumaNodeFieldSpecified;
            }
            set {
                this.autoCoresPerNumaNodeFieldSpecified = value;
            }
        }

        /// <remarks/>
        public bool vnumaOnCpuHotaddExposed {
            get {
                return this.vnumaOnCpuHotaddExposedField;
            }
            set {
                this.vnumaOnCpuHotaddExposedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vnumaOnCpuHotaddExposedSpecified {
            get {
                return this.vnumaOnCpuHotaddExposedFieldSpecified;
            }
            set {
                this.vnumaOnCpuHotaddExposedFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class VirtualMachineContentLibraryItemInfo : DynamicData {
        
        private string contentLibraryItemUuidField;
        
        private string contentLibraryItemVersionField;
        
        /// <remarks/>
        public string contentLibraryItemUuid {
            get {
                return this.contentLibraryItemUuidField;
            }
            set {
                this.contentLibraryItemUuidField = value;
            }
        }
        
        /// <remarks/>
        public string contentLibraryItemVersion {
            get {
                return this.contentLibraryItemVersionField;
            }
            set {
                this.contentLibraryItemVersionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class VirtualMachineGuestIntegrityInfo : DynamicData {
        
        private bool enabledField;
        
        private bool enabledFieldSpecified;
        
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
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool enabledSpecified {
            get {
                return this.enabledFieldSpecified;
            }
            set {
                this.enabledFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class VirtualMachineForkConfigInfo : DynamicData {
        
        private bool parentEnabledField;
        
        private bool parentEnabledFieldSpecified;
        
        private string childForkGroupIdField;

        private string parentForkGroupIdField;

        private string childTypeField;
        
        /// <remarks/>
        public bool parentEnabled {
            get {
                return this.parentEnabledField;
            }
            set {
                this.parentEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool parentEnabledSpecified {
            get {
                return this.parentEnabledFieldSpecified;
            }
            set {
                this.parentEnabledFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string childForkGroupId {
            get {
                return this.childForkGroupIdField;
            }
            set {
                this.childForkGroupIdField = value;
            }
        }
        
        /// <remarks/>
        public string parentForkGroupId {
            get {
                return this.parentForkGroupIdField;
            }
            set {
                this.parentForkGroupIdField = value;
            }
        }
        
        /// <remarks/>
        public string childType {
            get {
                return this.childTypeField;
            }
            set {
                this.childTypeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class VirtualMachineConfigInfoOverheadInfo : DynamicData {
        
        private long initialMemoryReservationField;
        
        private bool initialMemoryReservationFieldSpecified;
        
        private long initialSwapReservationField;
        
        private bool initialSwapReservationFieldSpecified;
        
        /// <remarks/>
        public long initialMemoryReservation {
            get {
                return this.initialMemoryReservationField;
            }
            set {
                this.initialMemoryReservationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool initialMemoryReservationSpecified {
            get {
                return this.initialMemoryReservationFieldSpecified;
            }
            set {
                this.initialMemoryReservationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public long initialSwapReservation {
            get {
                return this.initialSwapReservationField;
            }
            set {
                this.initialSwapReservationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool initialSwapReservationSpecified {
            get {
                return this.initialSwapReservationFieldSpecified;
            }
            set {
                this.initialSwapReservationFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class VmConfigInfo : DynamicData {
        
        private VAppProductInfo[] productField;
        
        private VAppPropertyInfo[] propertyField;
        
        private VAppIPAssignmentInfo ipAssignmentField;
        
        private string[] eulaField;
        
        private VAppOvfSectionInfo[] ovfSectionField;
        
        private string[] ovfEnvironmentTransportField;
        
        private bool installBootRequiredField;
        
        private int installBootStopDelayField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("product")]
        public VAppProductInfo[] product {
            get {
                return this.productField;
            }
            set {
                this.productField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("property")]
        public VAppPropertyInfo[] property {
            get {
                return this.propertyField;
            }
            set {
                this.propertyField = value;
            }
        }
        
        /// <remarks/>
        public VAppIPAssignmentInfo ipAssignment {
            get {
                return this.ipAssignmentField;
            }
            set {
                this.ipAssignmentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("eula")]
        public string[] eula {
            get {
                return this.eulaField;
            }
            set {
                this.eulaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ovfSection")]
        public VAppOvfSectionInfo[] ovfSection {
            get {
                return this.ovfSectionField;
            }
            set {
                this.ovfSectionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ovfEnvironmentTransport")]
        public string[] ovfEnvironmentTransport {
            get {
                return this.ovfEnvironmentTransportField;
            }
            set {
                this.ovfEnvironmentTransportField = value;
            }
        }
        
        /// <remarks/>
        public bool installBootRequired {
            get {
                return this.installBootRequiredField;
            }
            set {
                this.installBootRequiredField = value;
            }
        }
        
        /// <remarks/>
        public int installBootStopDelay {
            get {
                return this.installBootStopDelayField;
            }
            set {
                this.installBootStopDelayField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class VirtualHardware : DynamicData {
        
        private int numCPUField;
        
        private int numCoresPerSocketField;
        
        private bool numCoresPerSocketFieldSpecified;
        
        private bool autoCoresPerSocketField;
        
        private bool autoCoresPerSocketFieldSpecified;
        
        private int memoryMBField;
        
        private bool virtualICH7MPresentField;
        
        private bool virtualICH7MPresentFieldSpecified;
        
        private bool virtualSMCPresentField;
        
        private bool virtualSMCPresentFieldSpecified;
        
        private VirtualDevice[] deviceField;
        
        private string motherboardLayoutField;
        
        private int simultaneousThreadsField;
        
        private bool simultaneousThreadsFieldSpecified;
        
        /// <remarks/>
        public int numCPU {
            get {
                return this.numCPUField;
            }
            set {
                this.numCPUField = value;
            }
        }
        
        /// <remarks/>
        public int numCoresPerSocket {
            get {
                return this.numCoresPerSocketField;
            }
            set {
                this.numCoresPerSocketField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numCoresPerSocketSpecified {
            get {
                return this.numCoresPerSocketFieldSpecified;
            }
            set {
                this.numCoresPerSocketFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool autoCoresPerSocket {
            get {
                return this.autoCoresPerSocketField;
            }
            set {
                this.autoCoresPerSocketField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool autoCoresPerSocketSpecified {
            get {
                return this.autoCoresPerSocketFieldSpecified;
            }
            set {
                this.autoCoresPerSocketFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int memoryMB {
            get {
                return this.memoryMBField;
            }
            set {
                this.memoryMBField = value;
            }
        }

        /// <remarks/>
        public bool virtualICH7MPresent {
            get {
                return this.virtualICH7MPresentField;
            }
            set {
                this.virtualICH7MPresentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool virtualICH7MPresentSpecified {
            get {
                return this.virtualICH7MPresentFieldSpecified;
            }
            set {
                this.virtualICH7MPresentFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool virtualSMCPresent {
            get {
                return this.virtualSMCPresentField;
            }
            set {
                this.virtualSMCPresentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool virtualSMCPresentSpecified {
            get {
                return this.virtualSMCPresentFieldSpecified;
            }
            set {
                this.virtualSMCPresentFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("device")]
        public VirtualDevice[] device {
            get {
                return this.deviceField;
            }
            set {
                this.deviceField = value;
            }
        }
        
        /// <remarks/>
        public string motherboardLayout {
            get {
                return this.motherboardLayoutField;
            }
            set {
                this.motherboardLayoutField = value;
            }
        }
        
        /// <remarks/>
        public int simultaneousThreads {
            get {
                return this.simultaneousThreadsField;
            }
            set {
                this.simultaneousThreadsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool simultaneousThreadsSpecified {
            get {
                return this.simultaneousThreadsFieldSpecified;
            }
            set {
                this.simultaneousThreadsFieldSpecified = value;
            }
        }
    }
}

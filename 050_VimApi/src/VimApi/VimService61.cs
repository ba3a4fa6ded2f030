namespace VimApi {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class ModeInfo : DynamicData {
        
        private string browseField;
        
        private string readField;
        
        private string modifyField;
        
        private string useField;
        
        private string adminField;
        
        private string fullField;
        
        public string browse {
            get {
                return this.browseField;
            }
            set {
                this.browseField = value;
            }
        }
        
        public string read {
            get {
                return this.readField;
            }
            set {
                this.readField = value;
            }
        }
        
        public string modify {
            get {
                return this.modifyField;
            }
            set {
                this.modifyField = value;
            }
        }
        
        public string use {
            get {
                return this.useField;
            }
            set {
                this.useField = value;
            }
        }
        
        public string admin {
            get {
                return this.adminField;
            }
            set {
                this.adminField = value;
            }
        }
        
        public string full {
            get {
                return this.fullField;
            }
            set {
                this.fullField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostFileAccess : DynamicData {
        
        private string whoField;
        
        private string whatField;
        
        public string who {
            get {
                return this.whoField;
            }
            set {
                this.whoField = value;
            }
        }
        
        public string what {
            get {
                return this.whatField;
            }
            set {
                this.whatField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostFaultToleranceManagerComponentHealthInfo : DynamicData {
        
        private bool isStorageHealthyField;
        
        private bool isNetworkHealthyField;
        
        public bool isStorageHealthy {
            get {
                return this.isStorageHealthyField;
            }
            set {
                this.isStorageHealthyField = value;
            }
        }
        
        public bool isNetworkHealthy {
            get {
                return this.isNetworkHealthyField;
            }
            set {
                this.isNetworkHealthyField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostEnterMaintenanceResult : DynamicData {
        
        private FaultsByVM[] vmFaultsField;
        
        private FaultsByHost[] hostFaultsField;
        
        [System.Xml.Serialization.XmlElementAttribute("vmFaults")]
        public FaultsByVM[] vmFaults {
            get {
                return this.vmFaultsField;
            }
            set {
                this.vmFaultsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("hostFaults")]
        public FaultsByHost[] hostFaults {
            get {
                return this.hostFaultsField;
            }
            set {
                this.hostFaultsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class FaultsByVM : DynamicData {
        
        private ManagedObjectReference vmField;
        
        private LocalizedMethodFault[] faultsField;
        
        public ManagedObjectReference vm {
            get {
                return this.vmField;
            }
            set {
                this.vmField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("faults")]
        public LocalizedMethodFault[] faults {
            get {
                return this.faultsField;
            }
            set {
                this.faultsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class FaultsByHost : DynamicData {
        
        private ManagedObjectReference hostField;
        
        private LocalizedMethodFault[] faultsField;
        
        public ManagedObjectReference host {
            get {
                return this.hostField;
            }
            set {
                this.hostField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("faults")]
        public LocalizedMethodFault[] faults {
            get {
                return this.faultsField;
            }
            set {
                this.faultsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostDiskDimensions : DynamicData {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostDiagnosticPartitionCreateDescription : DynamicData {
        
        private HostDiskPartitionLayout layoutField;
        
        private string diskUuidField;
        
        private HostDiagnosticPartitionCreateSpec specField;
        
        public HostDiskPartitionLayout layout {
            get {
                return this.layoutField;
            }
            set {
                this.layoutField = value;
            }
        }
        
        public string diskUuid {
            get {
                return this.diskUuidField;
            }
            set {
                this.diskUuidField = value;
            }
        }
        
        public HostDiagnosticPartitionCreateSpec spec {
            get {
                return this.specField;
            }
            set {
                this.specField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostDiskPartitionLayout : DynamicData {
        
        private HostDiskDimensionsLba totalField;
        
        private HostDiskPartitionBlockRange[] partitionField;
        
        public HostDiskDimensionsLba total {
            get {
                return this.totalField;
            }
            set {
                this.totalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("partition")]
        public HostDiskPartitionBlockRange[] partition {
            get {
                return this.partitionField;
            }
            set {
                this.partitionField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostDiskPartitionBlockRange : DynamicData {
        
        private int partitionField;
        
        private bool partitionFieldSpecified;
        
        private string typeField;
        
        private HostDiskDimensionsLba startField;
        
        private HostDiskDimensionsLba endField;
        
        public int partition {
            get {
                return this.partitionField;
            }
            set {
                this.partitionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool partitionSpecified {
            get {
                return this.partitionFieldSpecified;
            }
            set {
                this.partitionFieldSpecified = value;
            }
        }
        
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        public HostDiskDimensionsLba start {
            get {
                return this.startField;
            }
            set {
                this.startField = value;
            }
        }
        
        public HostDiskDimensionsLba end {
            get {
                return this.endField;
            }
            set {
                this.endField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostDiagnosticPartitionCreateSpec : DynamicData {
        
        private string storageTypeField;
        
        private string diagnosticTypeField;
        
        private HostScsiDiskPartition idField;
        
        private HostDiskPartitionSpec partitionField;
        
        private bool activeField;
        
        private bool activeFieldSpecified;
        
        public string storageType {
            get {
                return this.storageTypeField;
            }
            set {
                this.storageTypeField = value;
            }
        }
        
        public string diagnosticType {
            get {
                return this.diagnosticTypeField;
            }
            set {
                this.diagnosticTypeField = value;
            }
        }
        
        public HostScsiDiskPartition id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public HostDiskPartitionSpec partition {
            get {
                return this.partitionField;
            }
            set {
                this.partitionField = value;
            }
        }
        
        public bool active {
            get {
                return this.activeField;
            }
            set {
                this.activeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool activeSpecified {
            get {
                return this.activeFieldSpecified;
            }
            set {
                this.activeFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostDiskPartitionSpec : DynamicData {
        
        private string partitionFormatField;
        
        private HostDiskDimensionsChs chsField;
        
        private long totalSectorsField;
        
        private bool totalSectorsFieldSpecified;
        
        private HostDiskPartitionAttributes[] partitionField;
        
        public string partitionFormat {
            get {
                return this.partitionFormatField;
            }
            set {
                this.partitionFormatField = value;
            }
        }
        
        public HostDiskDimensionsChs chs {
            get {
                return this.chsField;
            }
            set {
                this.chsField = value;
            }
        }
        
        public long totalSectors {
            get {
                return this.totalSectorsField;
            }
            set {
                this.totalSectorsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalSectorsSpecified {
            get {
                return this.totalSectorsFieldSpecified;
            }
            set {
                this.totalSectorsFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("partition")]
        public HostDiskPartitionAttributes[] partition {
            get {
                return this.partitionField;
            }
            set {
                this.partitionField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostDiskDimensionsChs : DynamicData {
        
        private long cylinderField;
        
        private int headField;
        
        private int sectorField;
        
        public long cylinder {
            get {
                return this.cylinderField;
            }
            set {
                this.cylinderField = value;
            }
        }
        
        public int head {
            get {
                return this.headField;
            }
            set {
                this.headField = value;
            }
        }
        
        public int sector {
            get {
                return this.sectorField;
            }
            set {
                this.sectorField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostDiskPartitionAttributes : DynamicData {
        
        private int partitionField;
        
        private long startSectorField;
        
        private long endSectorField;
        
        private string typeField;
        
        private string guidField;
        
        private bool logicalField;
        
        private sbyte attributesField;
        
        private long partitionAlignmentField;
        
        private bool partitionAlignmentFieldSpecified;
        
        public int partition {
            get {
                return this.partitionField;
            }
            set {
                this.partitionField = value;
            }
        }
        
        public long startSector {
            get {
                return this.startSectorField;
            }
            set {
                this.startSectorField = value;
            }
        }
        
        public long endSector {
            get {
                return this.endSectorField;
            }
            set {
                this.endSectorField = value;
            }
        }
        
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        public string guid {
            get {
                return this.guidField;
            }
            set {
                this.guidField = value;
            }
        }
        
        public bool logical {
            get {
                return this.logicalField;
            }
            set {
                this.logicalField = value;
            }
        }
        
        public sbyte attributes {
            get {
                return this.attributesField;
            }
            set {
                this.attributesField = value;
            }
        }
        
        public long partitionAlignment {
            get {
                return this.partitionAlignmentField;
            }
            set {
                this.partitionAlignmentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool partitionAlignmentSpecified {
            get {
                return this.partitionAlignmentFieldSpecified;
            }
            set {
                this.partitionAlignmentFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostDateTimeSystemServiceTestResult : DynamicData {
        
        private bool workingNormallyField;
        
        private string[] reportField;
        
        public bool workingNormally {
            get {
                return this.workingNormallyField;
            }
            set {
                this.workingNormallyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("report")]
        public string[] report {
            get {
                return this.reportField;
            }
            set {
                this.reportField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostDataTransportConnectionInfo : DynamicData {
        
        private long staticMemoryConsumedField;
        
        public long staticMemoryConsumed {
            get {
                return this.staticMemoryConsumedField;
            }
            set {
                this.staticMemoryConsumedField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostNfcConnectionInfo : HostDataTransportConnectionInfo {
        
        private long streamingMemoryConsumedField;
        
        private bool streamingMemoryConsumedFieldSpecified;
        
        public long streamingMemoryConsumed {
            get {
                return this.streamingMemoryConsumedField;
            }
            set {
                this.streamingMemoryConsumedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool streamingMemoryConsumedSpecified {
            get {
                return this.streamingMemoryConsumedFieldSpecified;
            }
            set {
                this.streamingMemoryConsumedFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class LicenseManagerLicenseInfo : DynamicData {
        
        private string licenseKeyField;
        
        private string editionKeyField;
        
        private string nameField;
        
        private int totalField;
        
        private int usedField;
        
        private bool usedFieldSpecified;
        
        private string costUnitField;
        
        private KeyAnyValue[] propertiesField;
        
        private KeyValue[] labelsField;
        
        public string licenseKey {
            get {
                return this.licenseKeyField;
            }
            set {
                this.licenseKeyField = value;
            }
        }
        
        public string editionKey {
            get {
                return this.editionKeyField;
            }
            set {
                this.editionKeyField = value;
            }
        }
        
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public int total {
            get {
                return this.totalField;
            }
            set {
                this.totalField = value;
            }
        }
        
        public int used {
            get {
                return this.usedField;
            }
            set {
                this.usedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool usedSpecified {
            get {
                return this.usedFieldSpecified;
            }
            set {
                this.usedFieldSpecified = value;
            }
        }
        
        public string costUnit {
            get {
                return this.costUnitField;
            }
            set {
                this.costUnitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("properties")]
        public KeyAnyValue[] properties {
            get {
                return this.propertiesField;
            }
            set {
                this.propertiesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("labels")]
        public KeyValue[] labels {
            get {
                return this.labelsField;
            }
            set {
                this.labelsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class LicenseManagerEvaluationInfo : DynamicData {
        
        private KeyAnyValue[] propertiesField;
        
        [System.Xml.Serialization.XmlElementAttribute("properties")]
        public KeyAnyValue[] properties {
            get {
                return this.propertiesField;
            }
            set {
                this.propertiesField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostTpmAttestationInfo : DynamicData {
        
        private System.DateTime timeField;
        
        private HostTpmAttestationInfoAcceptanceStatus statusField;
        
        private LocalizableMessage messageField;
        
        public System.DateTime time {
            get {
                return this.timeField;
            }
            set {
                this.timeField = value;
            }
        }
        
        public HostTpmAttestationInfoAcceptanceStatus status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        public LocalizableMessage message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostListSummaryQuickStats : DynamicData {
        
        private int overallCpuUsageField;
        
        private bool overallCpuUsageFieldSpecified;
        
        private int overallMemoryUsageField;
        
        private bool overallMemoryUsageFieldSpecified;
        
        private int distributedCpuFairnessField;
        
        private bool distributedCpuFairnessFieldSpecified;
        
        private int distributedMemoryFairnessField;
        
        private bool distributedMemoryFairnessFieldSpecified;
        
        private int availablePMemCapacityField;
        
        private bool availablePMemCapacityFieldSpecified;
        
        private int uptimeField;
        
        private bool uptimeFieldSpecified;
        
        public int overallCpuUsage {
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
        
        public int overallMemoryUsage {
            get {
                return this.overallMemoryUsageField;
            }
            set {
                this.overallMemoryUsageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool overallMemoryUsageSpecified {
            get {
                return this.overallMemoryUsageFieldSpecified;
            }
            set {
                this.overallMemoryUsageFieldSpecified = value;
            }
        }
        
        public int distributedCpuFairness {
            get {
                return this.distributedCpuFairnessField;
            }
            set {
                this.distributedCpuFairnessField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool distributedCpuFairnessSpecified {
            get {
                return this.distributedCpuFairnessFieldSpecified;
            }
            set {
                this.distributedCpuFairnessFieldSpecified = value;
            }
        }
        
        public int distributedMemoryFairness {
            get {
                return this.distributedMemoryFairnessField;
            }
            set {
                this.distributedMemoryFairnessField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool distributedMemoryFairnessSpecified {
            get {
                return this.distributedMemoryFairnessFieldSpecified;
            }
            set {
                this.distributedMemoryFairnessFieldSpecified = value;
            }
        }
        
        public int availablePMemCapacity {
            get {
                return this.availablePMemCapacityField;
            }
            set {
                this.availablePMemCapacityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool availablePMemCapacitySpecified {
            get {
                return this.availablePMemCapacityFieldSpecified;
            }
            set {
                this.availablePMemCapacityFieldSpecified = value;
            }
        }
        
        public int uptime {
            get {
                return this.uptimeField;
            }
            set {
                this.uptimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool uptimeSpecified {
            get {
                return this.uptimeFieldSpecified;
            }
            set {
                this.uptimeFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostConfigSummary : DynamicData {
        
        private string nameField;
        
        private int portField;
        
        private string sslThumbprintField;
        
        private AboutInfo productField;
        
        private bool vmotionEnabledField;
        
        private bool faultToleranceEnabledField;
        
        private bool faultToleranceEnabledFieldSpecified;
        
        private HostFeatureVersionInfo[] featureVersionField;
        
        private ManagedObjectReference agentVmDatastoreField;
        
        private ManagedObjectReference agentVmNetworkField;
        
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public int port {
            get {
                return this.portField;
            }
            set {
                this.portField = value;
            }
        }
        
        public string sslThumbprint {
            get {
                return this.sslThumbprintField;
            }
            set {
                this.sslThumbprintField = value;
            }
        }
        
        public AboutInfo product {
            get {
                return this.productField;
            }
            set {
                this.productField = value;
            }
        }
        
        public bool vmotionEnabled {
            get {
                return this.vmotionEnabledField;
            }
            set {
                this.vmotionEnabledField = value;
            }
        }
        
        public bool faultToleranceEnabled {
            get {
                return this.faultToleranceEnabledField;
            }
            set {
                this.faultToleranceEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool faultToleranceEnabledSpecified {
            get {
                return this.faultToleranceEnabledFieldSpecified;
            }
            set {
                this.faultToleranceEnabledFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("featureVersion")]
        public HostFeatureVersionInfo[] featureVersion {
            get {
                return this.featureVersionField;
            }
            set {
                this.featureVersionField = value;
            }
        }
        
        public ManagedObjectReference agentVmDatastore {
            get {
                return this.agentVmDatastoreField;
            }
            set {
                this.agentVmDatastoreField = value;
            }
        }
        
        public ManagedObjectReference agentVmNetwork {
            get {
                return this.agentVmNetworkField;
            }
            set {
                this.agentVmNetworkField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class AboutInfo : DynamicData {
        
        private string nameField;
        
        private string fullNameField;
        
        private string vendorField;
        
        private string versionField;
        
        private string patchLevelField;
        
        private string buildField;
        
        private string localeVersionField;
        
        private string localeBuildField;
        
        private string osTypeField;
        
        private string productLineIdField;
        
        private string apiTypeField;
        
        private string apiVersionField;
        
        private string instanceUuidField;
        
        private string licenseProductNameField;
        
        private string licenseProductVersionField;
        
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string fullName {
            get {
                return this.fullNameField;
            }
            set {
                this.fullNameField = value;
            }
        }
        
        public string vendor {
            get {
                return this.vendorField;
            }
            set {
                this.vendorField = value;
            }
        }
        
        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        public string patchLevel {
            get {
                return this.patchLevelField;
            }
            set {
                this.patchLevelField = value;
            }
        }
        
        public string build {
            get {
                return this.buildField;
            }
            set {
                this.buildField = value;
            }
        }
        
        public string localeVersion {
            get {
                return this.localeVersionField;
            }
            set {
                this.localeVersionField = value;
            }
        }
        
        public string localeBuild {
            get {
                return this.localeBuildField;
            }
            set {
                this.localeBuildField = value;
            }
        }
        
        public string osType {
            get {
                return this.osTypeField;
            }
            set {
                this.osTypeField = value;
            }
        }
        
        public string productLineId {
            get {
                return this.productLineIdField;
            }
            set {
                this.productLineIdField = value;
            }
        }
        
        public string apiType {
            get {
                return this.apiTypeField;
            }
            set {
                this.apiTypeField = value;
            }
        }
        
        public string apiVersion {
            get {
                return this.apiVersionField;
            }
            set {
                this.apiVersionField = value;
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
        
        public string licenseProductName {
            get {
                return this.licenseProductNameField;
            }
            set {
                this.licenseProductNameField = value;
            }
        }
        
        public string licenseProductVersion {
            get {
                return this.licenseProductVersionField;
            }
            set {
                this.licenseProductVersionField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostFeatureVersionInfo : DynamicData {
        
        private string keyField;
        
        private string valueField;
        
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        public string value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostRuntimeInfoStateEncryptionInfo : DynamicData {
        
        private string protectionModeField;
        
        private bool requireSecureBootField;
        
        private bool requireSecureBootFieldSpecified;
        
        private bool requireExecInstalledOnlyField;
        
        private bool requireExecInstalledOnlyFieldSpecified;
        
        public string protectionMode {
            get {
                return this.protectionModeField;
            }
            set {
                this.protectionModeField = value;
            }
        }
        
        public bool requireSecureBoot {
            get {
                return this.requireSecureBootField;
            }
            set {
                this.requireSecureBootField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool requireSecureBootSpecified {
            get {
                return this.requireSecureBootFieldSpecified;
            }
            set {
                this.requireSecureBootFieldSpecified = value;
            }
        }
        
        public bool requireExecInstalledOnly {
            get {
                return this.requireExecInstalledOnlyField;
            }
            set {
                this.requireExecInstalledOnlyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool requireExecInstalledOnlySpecified {
            get {
                return this.requireExecInstalledOnlyFieldSpecified;
            }
            set {
                this.requireExecInstalledOnlyFieldSpecified = value;
            }
        }
    }
}

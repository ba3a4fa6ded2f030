namespace VimApi {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class ClusterSystemVMsConfigInfo : DynamicData {
        
        private ManagedObjectReference[] allowedDatastoresField;
        
        private ManagedObjectReference[] notAllowedDatastoresField;
        
        private string[] dsTagCategoriesToExcludeField;
        
        private string deploymentModeField;
        
        [System.Xml.Serialization.XmlElementAttribute("allowedDatastores")]
        public ManagedObjectReference[] allowedDatastores {
            get {
                return this.allowedDatastoresField;
            }
            set {
                this.allowedDatastoresField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("notAllowedDatastores")]
        public ManagedObjectReference[] notAllowedDatastores {
            get {
                return this.notAllowedDatastoresField;
            }
            set {
                this.notAllowedDatastoresField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("dsTagCategoriesToExclude")]
        public string[] dsTagCategoriesToExclude {
            get {
                return this.dsTagCategoriesToExcludeField;
            }
            set {
                this.dsTagCategoriesToExcludeField = value;
            }
        }
        
        public string deploymentMode {
            get {
                return this.deploymentModeField;
            }
            set {
                this.deploymentModeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class ComputeResourceConfigInfo : DynamicData {
        
        private string vmSwapPlacementField;
        
        private bool spbmEnabledField;
        
        private bool spbmEnabledFieldSpecified;
        
        private string defaultHardwareVersionKeyField;
        
        private string maximumHardwareVersionKeyField;
        
        public string vmSwapPlacement {
            get {
                return this.vmSwapPlacementField;
            }
            set {
                this.vmSwapPlacementField = value;
            }
        }
        
        public bool spbmEnabled {
            get {
                return this.spbmEnabledField;
            }
            set {
                this.spbmEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool spbmEnabledSpecified {
            get {
                return this.spbmEnabledFieldSpecified;
            }
            set {
                this.spbmEnabledFieldSpecified = value;
            }
        }
        
        public string defaultHardwareVersionKey {
            get {
                return this.defaultHardwareVersionKeyField;
            }
            set {
                this.defaultHardwareVersionKeyField = value;
            }
        }
        
        public string maximumHardwareVersionKey {
            get {
                return this.maximumHardwareVersionKeyField;
            }
            set {
                this.maximumHardwareVersionKeyField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class ClusterConfigInfoEx : ComputeResourceConfigInfo {
        
        private ClusterSystemVMsConfigInfo systemVMsConfigField;
        
        private ClusterDasConfigInfo dasConfigField;
        
        private ClusterDasVmConfigInfo[] dasVmConfigField;
        
        private ClusterDrsConfigInfo drsConfigField;
        
        private ClusterDrsVmConfigInfo[] drsVmConfigField;
        
        private ClusterRuleInfo[] ruleField;
        
        private ClusterOrchestrationInfo orchestrationField;
        
        private ClusterVmOrchestrationInfo[] vmOrchestrationField;
        
        private ClusterDpmConfigInfo dpmConfigInfoField;
        
        private ClusterDpmHostConfigInfo[] dpmHostConfigField;
        
        private VsanClusterConfigInfo vsanConfigInfoField;
        
        private VsanHostConfigInfo[] vsanHostConfigField;
        
        private ClusterGroupInfo[] groupField;
        
        private ClusterInfraUpdateHaConfigInfo infraUpdateHaConfigField;
        
        private ClusterProactiveDrsConfigInfo proactiveDrsConfigField;
        
        private ClusterCryptoConfigInfo cryptoConfigField;
        
        public ClusterSystemVMsConfigInfo systemVMsConfig {
            get {
                return this.systemVMsConfigField;
            }
            set {
                this.systemVMsConfigField = value;
            }
        }
        
        public ClusterDasConfigInfo dasConfig {
            get {
                return this.dasConfigField;
            }
            set {
                this.dasConfigField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("dasVmConfig")]
        public ClusterDasVmConfigInfo[] dasVmConfig {
            get {
                return this.dasVmConfigField;
            }
            set {
                this.dasVmConfigField = value;
            }
        }
        
        public ClusterDrsConfigInfo drsConfig {
            get {
                return this.drsConfigField;
            }
            set {
                this.drsConfigField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("drsVmConfig")]
        public ClusterDrsVmConfigInfo[] drsVmConfig {
            get {
                return this.drsVmConfigField;
            }
            set {
                this.drsVmConfigField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("rule")]
        public ClusterRuleInfo[] rule {
            get {
                return this.ruleField;
            }
            set {
                this.ruleField = value;
            }
        }
        
        public ClusterOrchestrationInfo orchestration {
            get {
                return this.orchestrationField;
            }
            set {
                this.orchestrationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("vmOrchestration")]
        public ClusterVmOrchestrationInfo[] vmOrchestration {
            get {
                return this.vmOrchestrationField;
            }
            set {
                this.vmOrchestrationField = value;
            }
        }
        
        public ClusterDpmConfigInfo dpmConfigInfo {
            get {
                return this.dpmConfigInfoField;
            }
            set {
                this.dpmConfigInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("dpmHostConfig")]
        public ClusterDpmHostConfigInfo[] dpmHostConfig {
            get {
                return this.dpmHostConfigField;
            }
            set {
                this.dpmHostConfigField = value;
            }
        }
        
        public VsanClusterConfigInfo vsanConfigInfo {
            get {
                return this.vsanConfigInfoField;
            }
            set {
                this.vsanConfigInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("vsanHostConfig")]
        public VsanHostConfigInfo[] vsanHostConfig {
            get {
                return this.vsanHostConfigField;
            }
            set {
                this.vsanHostConfigField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("group")]
        public ClusterGroupInfo[] group {
            get {
                return this.groupField;
            }
            set {
                this.groupField = value;
            }
        }
        
        public ClusterInfraUpdateHaConfigInfo infraUpdateHaConfig {
            get {
                return this.infraUpdateHaConfigField;
            }
            set {
                this.infraUpdateHaConfigField = value;
            }
        }
        
        public ClusterProactiveDrsConfigInfo proactiveDrsConfig {
            get {
                return this.proactiveDrsConfigField;
            }
            set {
                this.proactiveDrsConfigField = value;
            }
        }
        
        public ClusterCryptoConfigInfo cryptoConfig {
            get {
                return this.cryptoConfigField;
            }
            set {
                this.cryptoConfigField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class ClusterOrchestrationInfo : DynamicData {
        
        private ClusterVmReadiness defaultVmReadinessField;
        
        public ClusterVmReadiness defaultVmReadiness {
            get {
                return this.defaultVmReadinessField;
            }
            set {
                this.defaultVmReadinessField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class ClusterDpmConfigInfo : DynamicData {
        
        private bool enabledField;
        
        private bool enabledFieldSpecified;
        
        private DpmBehavior defaultDpmBehaviorField;
        
        private bool defaultDpmBehaviorFieldSpecified;
        
        private int hostPowerActionRateField;
        
        private bool hostPowerActionRateFieldSpecified;
        
        private OptionValue[] optionField;
        
        public bool enabled {
            get {
                return this.enabledField;
            }
            set {
                this.enabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool enabledSpecified {
            get {
                return this.enabledFieldSpecified;
            }
            set {
                this.enabledFieldSpecified = value;
            }
        }
        
        public DpmBehavior defaultDpmBehavior {
            get {
                return this.defaultDpmBehaviorField;
            }
            set {
                this.defaultDpmBehaviorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool defaultDpmBehaviorSpecified {
            get {
                return this.defaultDpmBehaviorFieldSpecified;
            }
            set {
                this.defaultDpmBehaviorFieldSpecified = value;
            }
        }
        
        public int hostPowerActionRate {
            get {
                return this.hostPowerActionRateField;
            }
            set {
                this.hostPowerActionRateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hostPowerActionRateSpecified {
            get {
                return this.hostPowerActionRateFieldSpecified;
            }
            set {
                this.hostPowerActionRateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("option")]
        public OptionValue[] option {
            get {
                return this.optionField;
            }
            set {
                this.optionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class VsanClusterConfigInfo : DynamicData {
        
        private bool enabledField;
        
        private bool enabledFieldSpecified;
        
        private VsanClusterConfigInfoHostDefaultInfo defaultConfigField;
        
        private bool vsanEsaEnabledField;
        
        private bool vsanEsaEnabledFieldSpecified;
        
        public bool enabled {
            get {
                return this.enabledField;
            }
            set {
                this.enabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool enabledSpecified {
            get {
                return this.enabledFieldSpecified;
            }
            set {
                this.enabledFieldSpecified = value;
            }
        }
        
        public VsanClusterConfigInfoHostDefaultInfo defaultConfig {
            get {
                return this.defaultConfigField;
            }
            set {
                this.defaultConfigField = value;
            }
        }
        
        public bool vsanEsaEnabled {
            get {
                return this.vsanEsaEnabledField;
            }
            set {
                this.vsanEsaEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vsanEsaEnabledSpecified {
            get {
                return this.vsanEsaEnabledFieldSpecified;
            }
            set {
                this.vsanEsaEnabledFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class VsanClusterConfigInfoHostDefaultInfo : DynamicData {
        
        private string uuidField;
        
        private bool autoClaimStorageField;
        
        private bool autoClaimStorageFieldSpecified;
        
        private bool checksumEnabledField;
        
        private bool checksumEnabledFieldSpecified;
        
        public string uuid {
            get {
                return this.uuidField;
            }
            set {
                this.uuidField = value;
            }
        }
        
        public bool autoClaimStorage {
            get {
                return this.autoClaimStorageField;
            }
            set {
                this.autoClaimStorageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool autoClaimStorageSpecified {
            get {
                return this.autoClaimStorageFieldSpecified;
            }
            set {
                this.autoClaimStorageFieldSpecified = value;
            }
        }
        
        public bool checksumEnabled {
            get {
                return this.checksumEnabledField;
            }
            set {
                this.checksumEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool checksumEnabledSpecified {
            get {
                return this.checksumEnabledFieldSpecified;
            }
            set {
                this.checksumEnabledFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class ClusterInfraUpdateHaConfigInfo : DynamicData {
        
        private bool enabledField;
        
        private bool enabledFieldSpecified;
        
        private string behaviorField;
        
        private string moderateRemediationField;
        
        private string severeRemediationField;
        
        private string[] providersField;
        
        public bool enabled {
            get {
                return this.enabledField;
            }
            set {
                this.enabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool enabledSpecified {
            get {
                return this.enabledFieldSpecified;
            }
            set {
                this.enabledFieldSpecified = value;
            }
        }
        
        public string behavior {
            get {
                return this.behaviorField;
            }
            set {
                this.behaviorField = value;
            }
        }
        
        public string moderateRemediation {
            get {
                return this.moderateRemediationField;
            }
            set {
                this.moderateRemediationField = value;
            }
        }
        
        public string severeRemediation {
            get {
                return this.severeRemediationField;
            }
            set {
                this.severeRemediationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("providers")]
        public string[] providers {
            get {
                return this.providersField;
            }
            set {
                this.providersField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class ClusterProactiveDrsConfigInfo : DynamicData {
        
        private bool enabledField;
        
        private bool enabledFieldSpecified;
        
        public bool enabled {
            get {
                return this.enabledField;
            }
            set {
                this.enabledField = value;
            }
        }
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class ClusterCryptoConfigInfo : DynamicData {
        
        private string cryptoModeField;
        
        public string cryptoMode {
            get {
                return this.cryptoModeField;
            }
            set {
                this.cryptoModeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class ClusterDasData : DynamicData {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class ClusterDasDataSummary : ClusterDasData {
        
        private long hostListVersionField;
        
        private long clusterConfigVersionField;
        
        private long compatListVersionField;
        
        public long hostListVersion {
            get {
                return this.hostListVersionField;
            }
            set {
                this.hostListVersionField = value;
            }
        }
        
        public long clusterConfigVersion {
            get {
                return this.clusterConfigVersionField;
            }
            set {
                this.clusterConfigVersionField = value;
            }
        }
        
        public long compatListVersion {
            get {
                return this.compatListVersionField;
            }
            set {
                this.compatListVersionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class ClusterUsageSummary : DynamicData {
        
        private int totalCpuCapacityMhzField;
        
        private int totalMemCapacityMBField;
        
        private int cpuReservationMhzField;
        
        private int memReservationMBField;
        
        private int poweredOffCpuReservationMhzField;
        
        private bool poweredOffCpuReservationMhzFieldSpecified;
        
        private int poweredOffMemReservationMBField;
        
        private bool poweredOffMemReservationMBFieldSpecified;
        
        private int cpuDemandMhzField;
        
        private int memDemandMBField;
        
        private long statsGenNumberField;
        
        private int cpuEntitledMhzField;
        
        private int memEntitledMBField;
        
        private int poweredOffVmCountField;
        
        private int totalVmCountField;
        
        public int totalCpuCapacityMhz {
            get {
                return this.totalCpuCapacityMhzField;
            }
            set {
                this.totalCpuCapacityMhzField = value;
            }
        }
        
        public int totalMemCapacityMB {
            get {
                return this.totalMemCapacityMBField;
            }
            set {
                this.totalMemCapacityMBField = value;
            }
        }
        
        public int cpuReservationMhz {
            get {
                return this.cpuReservationMhzField;
            }
            set {
                this.cpuReservationMhzField = value;
            }
        }
        
        public int memReservationMB {
            get {
                return this.memReservationMBField;
            }
            set {
                this.memReservationMBField = value;
            }
        }
        
        public int poweredOffCpuReservationMhz {
            get {
                return this.poweredOffCpuReservationMhzField;
            }
            set {
                this.poweredOffCpuReservationMhzField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool poweredOffCpuReservationMhzSpecified {
            get {
                return this.poweredOffCpuReservationMhzFieldSpecified;
            }
            set {
                this.poweredOffCpuReservationMhzFieldSpecified = value;
            }
        }
        
        public int poweredOffMemReservationMB {
            get {
                return this.poweredOffMemReservationMBField;
            }
            set {
                this.poweredOffMemReservationMBField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool poweredOffMemReservationMBSpecified {
            get {
                return this.poweredOffMemReservationMBFieldSpecified;
            }
            set {
                this.poweredOffMemReservationMBFieldSpecified = value;
            }
        }
        
        public int cpuDemandMhz {
            get {
                return this.cpuDemandMhzField;
            }
            set {
                this.cpuDemandMhzField = value;
            }
        }
        
        public int memDemandMB {
            get {
                return this.memDemandMBField;
            }
            set {
                this.memDemandMBField = value;
            }
        }
        
        public long statsGenNumber {
            get {
                return this.statsGenNumberField;
            }
            set {
                this.statsGenNumberField = value;
            }
        }
        
        public int cpuEntitledMhz {
            get {
                return this.cpuEntitledMhzField;
            }
            set {
                this.cpuEntitledMhzField = value;
            }
        }
        
        public int memEntitledMB {
            get {
                return this.memEntitledMBField;
            }
            set {
                this.memEntitledMBField = value;
            }
        }
        
        public int poweredOffVmCount {
            get {
                return this.poweredOffVmCountField;
            }
            set {
                this.poweredOffVmCountField = value;
            }
        }
        
        public int totalVmCount {
            get {
                return this.totalVmCountField;
            }
            set {
                this.totalVmCountField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class ClusterDasAdmissionControlInfo : DynamicData {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class ClusterFailoverResourcesAdmissionControlInfo : ClusterDasAdmissionControlInfo {
        
        private int currentCpuFailoverResourcesPercentField;
        
        private int currentMemoryFailoverResourcesPercentField;
        
        private int currentPMemFailoverResourcesPercentField;
        
        private bool currentPMemFailoverResourcesPercentFieldSpecified;
        
        public int currentCpuFailoverResourcesPercent {
            get {
                return this.currentCpuFailoverResourcesPercentField;
            }
            set {
                this.currentCpuFailoverResourcesPercentField = value;
            }
        }
        
        public int currentMemoryFailoverResourcesPercent {
            get {
                return this.currentMemoryFailoverResourcesPercentField;
            }
            set {
                this.currentMemoryFailoverResourcesPercentField = value;
            }
        }
        
        public int currentPMemFailoverResourcesPercent {
            get {
                return this.currentPMemFailoverResourcesPercentField;
            }
            set {
                this.currentPMemFailoverResourcesPercentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool currentPMemFailoverResourcesPercentSpecified {
            get {
                return this.currentPMemFailoverResourcesPercentFieldSpecified;
            }
            set {
                this.currentPMemFailoverResourcesPercentFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class ClusterFailoverLevelAdmissionControlInfo : ClusterDasAdmissionControlInfo {
        
        private int currentFailoverLevelField;
        
        public int currentFailoverLevel {
            get {
                return this.currentFailoverLevelField;
            }
            set {
                this.currentFailoverLevelField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class ClusterFailoverHostAdmissionControlInfo : ClusterDasAdmissionControlInfo {
        
        private ClusterFailoverHostAdmissionControlInfoHostStatus[] hostStatusField;
        
        [System.Xml.Serialization.XmlElementAttribute("hostStatus")]
        public ClusterFailoverHostAdmissionControlInfoHostStatus[] hostStatus {
            get {
                return this.hostStatusField;
            }
            set {
                this.hostStatusField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class ClusterFailoverHostAdmissionControlInfoHostStatus : DynamicData {
        
        private ManagedObjectReference hostField;
        
        private ManagedEntityStatus statusField;
        
        public ManagedObjectReference host {
            get {
                return this.hostField;
            }
            set {
                this.hostField = value;
            }
        }
        
        public ManagedEntityStatus status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class ComputeResourceSummary : DynamicData {
        
        private int totalCpuField;
        
        private long totalMemoryField;
        
        private short numCpuCoresField;
        
        private short numCpuThreadsField;
        
        private int effectiveCpuField;
        
        private long effectiveMemoryField;
        
        private int numHostsField;
        
        private int numEffectiveHostsField;
        
        private ManagedEntityStatus overallStatusField;
        
        public int totalCpu {
            get {
                return this.totalCpuField;
            }
            set {
                this.totalCpuField = value;
            }
        }
        
        public long totalMemory {
            get {
                return this.totalMemoryField;
            }
            set {
                this.totalMemoryField = value;
            }
        }
        
        public short numCpuCores {
            get {
                return this.numCpuCoresField;
            }
            set {
                this.numCpuCoresField = value;
            }
        }
        
        public short numCpuThreads {
            get {
                return this.numCpuThreadsField;
            }
            set {
                this.numCpuThreadsField = value;
            }
        }
        
        public int effectiveCpu {
            get {
                return this.effectiveCpuField;
            }
            set {
                this.effectiveCpuField = value;
            }
        }
        
        public long effectiveMemory {
            get {
                return this.effectiveMemoryField;
            }
            set {
                this.effectiveMemoryField = value;
            }
        }
        
        public int numHosts {
            get {
                return this.numHostsField;
            }
            set {
                this.numHostsField = value;
            }
        }
        
        public int numEffectiveHosts {
            get {
                return this.numEffectiveHostsField;
            }
            set {
                this.numEffectiveHostsField = value;
            }
        }
        
        public ManagedEntityStatus overallStatus {
            get {
                return this.overallStatusField;
            }
            set {
                this.overallStatusField = value;
            }
        }
    }
}

namespace VimApi {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.ComponentModel;
    using System.Web.Services.Protocols;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class VirtualMachineTicket : DynamicData {
        private string ticketField;

        private string cfgFileField;

        private string hostField;

        private int portField;

        private bool portFieldSpecified;

        private string sslThumbprintField;

        private VirtualMachineCertThumbprint[] certThumbprintListField;

        private string urlField;

        /// <remarks/>
        public string ticket {
            get {
                return this.ticketField;
            }
            set {
                this.ticketField = value;
            }
        }

        /// <remarks/>
        public string cfgFile {
            get {
                return this.cfgFileField;
            }
            set {
                this.cfgFileField = value;
            }
        }

        /// <remarks/>
        public string host {
            get {
                return this.hostField;
            }
            set {
                this.hostField = value;
            }
        }

        /// <remarks/>
        public int port {
            get {
                return this.portField;
            }
            set {
                this.portField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool portSpecified {
            get {
                return this.portFieldSpecified;
            }
            set {
                this.portFieldSpecified = value;
            }
        }

        /// <remarks/>
        public string sslThumbprint {
            get {
                return this.sslThumbprintField;
            }
            set {
                this.sslThumbprintField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("certThumbprintList")]
        public VirtualMachineCertThumbprint[] certThumbprintList {
            get {
                return this.certThumbprintListField;
            }
            set {
                this.certThumbprintListField = value;
            }
        }

        /// <remarks/>
        public string url {
            get {
                return this.urlField;
            }
            set {
                this.urlField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class VirtualMachineCertThumbprint : DynamicData {
        private string thumbprintField;

        private string hashAlgorithmField;

        /// <remarks/>
        public string thumbprint {
            get {
                return this.thumbprintField;
            }
            set {
                this.thumbprintField = value;
            }
        }

        /// <remarks/>
        public string hashAlgorithm {
            get {
                return this.hashAlgorithmField;
            }
            set {
                this.hashAlgorithmField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class VasaProviderContainerSpec : DynamicData {
        private VimVasaProviderInfo[] vasaProviderInfoField;
        
        private string scIdField;
        
        private bool deletedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("vasaProviderInfo")]
        public VimVasaProviderInfo[] vasaProviderInfo {
            get {
                return this.vasaProviderInfoField;
            }
            set {
                this.vasaProviderInfoField = value;
            }
        }

        /// <remarks/>
        public string scId {
            get {
                return this.scIdField;
            }
            set {
                this.scIdField = value;
            }
        }

        /// <remarks/>
        public bool deleted {
            get {
                return this.deletedField;
            }
            set {
                this.deletedField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class VVolVmConfigFileUpdateResult : DynamicData {
        private KeyValue[] succeededVmConfigFileField;
        private VVolVmConfigFileUpdateResultFailedVmConfigFileInfo[] failedVmConfigFileField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("succeededVmConfigFile")]
        public KeyValue[] succeededVmConfigFile {
            get {
                return this.succeededVmConfigFileField;
            }
            set {
                this.succeededVmConfigFileField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("failedVmConfigFile")]
        public VVolVmConfigFileUpdateResultFailedVmConfigFileInfo[] failedVmConfigFile {
            get {
                return this.failedVmConfigFileField;
            }
            set {
                this.failedVmConfigFileField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class VVolVmConfigFileUpdateResultFailedVmConfigFileInfo : DynamicData {
        private string targetConfigVVolIdField;
        
        private string dsPathField;
        
        private LocalizedMethodFault faultField;

        /// <remarks/>
        public string targetConfigVVolId {
            get {
                return this.targetConfigVVolIdField;
            }
            set {
                this.targetConfigVVolIdField = value;
            }
        }
        
        /// <remarks/>
        public string dsPath {
            get {
                return this.dsPathField;
            }
            set {
                this.dsPathField = value;
            }
        }
        
        /// <remarks/>
        public LocalizedMethodFault fault {
            get {
                return this.faultField;
            }
            set {
                this.faultField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class UpdateVirtualMachineFilesResult : DynamicData {
        private UpdateVirtualMachineFilesResultFailedVmFileInfo[] failedVmFileField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("failedVmFile")]
        public UpdateVirtualMachineFilesResultFailedVmFileInfo[] failedVmFile {
            get {
                return this.failedVmFileField;
            }
            set {
                this.failedVmFileField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class UpdateVirtualMachineFilesResultFailedVmFileInfo : DynamicData {
        private string vmFileField;

        private LocalizedMethodFault faultField;

        /// <remarks/>
        public string vmFile {
            get {
                return this.vmFileField;
            }
            set {
                this.vmFileField = value;
            }
        }

        /// <remarks/>
        public LocalizedMethodFault fault {
            get {
                return this.faultField;
            }
            set {
                this.faultField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class TaskDescription : DynamicData {
        private ElementDescription[] methodInfoField;

        private ElementDescription[] stateField;

        private TypeDescription[] reasonField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("methodInfo")]
        public ElementDescription[] methodInfo {
            get {
                return this.methodInfoField;
            }
            set {
                this.methodInfoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("state")]
        public ElementDescription[] state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("reason")]
        public TypeDescription[] reason {
            get {
                return this.reasonField;
            }
            set {
                this.reasonField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class StorageResourceManagerStorageProfileStatistics : DynamicData {
        private string profileIdField;

        private long totalSpaceMBField;

        private long usedSpaceMBField;

        /// <remarks/>
        public string profileId {
            get {
                return this.profileIdField;
            }
            set {
                this.profileIdField = value;
            }
        }

        /// <remarks/>
        public long totalSpaceMB {
            get {
                return this.totalSpaceMBField;
            }
            set {
                this.totalSpaceMBField = value;
            }
        }

        /// <remarks/>
        public long usedSpaceMB {
            get {
                return this.usedSpaceMBField;
            }
            set {
                this.usedSpaceMBField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class StorageDrsPodConfigInfo : DynamicData {
        private bool enabledField;

        private bool ioLoadBalanceEnabledField;

        private string defaultVmBehaviorField;

        private int loadBalanceIntervalField;

        private bool loadBalanceIntervalFieldSpecified;

        private bool defaultIntraVmAffinityField;

        private bool defaultIntraVmAffinityFieldSpecified;

        private StorageDrsSpaceLoadBalanceConfig spaceLoadBalanceConfigField;

        private StorageDrsIoLoadBalanceConfig ioLoadBalanceConfigField;

        private StorageDrsAutomationConfig automationOverridesField;

        private ClusterRuleInfo[] ruleField;

        private OptionValue[] optionField;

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
        public bool ioLoadBalanceEnabled {
            get {
                return this.ioLoadBalanceEnabledField;
            }
            set {
                this.ioLoadBalanceEnabledField = value;
            }
        }

        /// <remarks/>
        public string defaultVmBehavior {
            get {
                return this.defaultVmBehaviorField;
            }
            set {
                this.defaultVmBehaviorField = value;
            }
        }

        /// <remarks/>
        public int loadBalanceInterval {
            get {
                return this.loadBalanceIntervalField;
            }
            set {
                this.loadBalanceIntervalField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool loadBalanceIntervalSpecified {
            get {
                return this.loadBalanceIntervalFieldSpecified;
            }
            set {
                this.loadBalanceIntervalFieldSpecified = value;
            }
        }

        /// <remarks/>
        public bool defaultIntraVmAffinity {
            get {
                return this.defaultIntraVmAffinityField;
            }
            set {
                this.defaultIntraVmAffinityField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool defaultIntraVmAffinitySpecified {
            get {
                return this.defaultIntraVmAffinityFieldSpecified;
            }
            set {
                this.defaultIntraVmAffinityFieldSpecified = value;
            }
        }

        /// <remarks/>
        public StorageDrsSpaceLoadBalanceConfig spaceLoadBalanceConfig {
            get {
                return this.spaceLoadBalanceConfigField;
            }
            set {
                this.spaceLoadBalanceConfigField = value;
            }
        }

        /// <remarks/>
        public StorageDrsIoLoadBalanceConfig ioLoadBalanceConfig {
            get {
                return this.ioLoadBalanceConfigField;
            }
            set {
                this.ioLoadBalanceConfigField = value;
            }
        }

        /// <remarks/>
        public StorageDrsAutomationConfig automationOverrides {
            get {
                return this.automationOverridesField;
            }
            set {
                this.automationOverridesField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("rule")]
        public ClusterRuleInfo[] rule {
            get {
                return this.ruleField;
            }
            set {
                this.ruleField = value;
            }
        }

        /// <remarks/>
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

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class StorageDrsSpaceLoadBalanceConfig : DynamicData {
        private string spaceThresholdModeField;

        private int spaceUtilizationThresholdField;

        private bool spaceUtilizationThresholdFieldSpecified;

        private int freeSpaceThresholdGBField;

        private bool freeSpaceThresholdGBFieldSpecified;

        private int minSpaceUtilizationDifferenceField;

        private bool minSpaceUtilizationDifferenceFieldSpecified;

        /// <remarks/>
        public string spaceThresholdMode {
            get {
                return this.spaceThresholdModeField;
            }
            set {
                this.spaceThresholdModeField = value;
            }
        }

        /// <remarks/>
        public int spaceUtilizationThreshold {
            get {
                return this.spaceUtilizationThresholdField;
            }
            set {
                this.spaceUtilizationThresholdField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool spaceUtilizationThresholdSpecified {
            get {
                return this.spaceUtilizationThresholdFieldSpecified;
            }
            set {
                this.spaceUtilizationThresholdFieldSpecified = value;
            }
        }

        /// <remarks/>
        public int freeSpaceThresholdGB {
            get {
                return this.freeSpaceThresholdGBField;
            }
            set {
                this.freeSpaceThresholdGBField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool freeSpaceThresholdGBSpecified {
            get {
                return this.freeSpaceThresholdGBFieldSpecified;
            }
            set {
                this.freeSpaceThresholdGBFieldSpecified = value;
            }
        }

        /// <remarks/>
        public int minSpaceUtilizationDifference {
            get {
                return this.minSpaceUtilizationDifferenceField;
            }
            set {
                this.minSpaceUtilizationDifferenceField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minSpaceUtilizationDifferenceSpecified {
            get {
                return this.minSpaceUtilizationDifferenceFieldSpecified;
            }
            set {
                this.minSpaceUtilizationDifferenceFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class StorageDrsIoLoadBalanceConfig : DynamicData {
        private int reservablePercentThresholdField;

        private bool reservablePercentThresholdFieldSpecified;

        private int reservableIopsThresholdField;

        private bool reservableIopsThresholdFieldSpecified;

        private string reservableThresholdModeField;

        private int ioLatencyThresholdField;

        private bool ioLatencyThresholdFieldSpecified;

        private int ioLoadImbalanceThresholdField;

        private bool ioLoadImbalanceThresholdFieldSpecified;

        /// <remarks/>
        public int reservablePercentThreshold {
            get {
                return this.reservablePercentThresholdField;
            }
            set {
                this.reservablePercentThresholdField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool reservablePercentThresholdSpecified {
            get {
                return this.reservablePercentThresholdFieldSpecified;
            }
            set {
                this.reservablePercentThresholdFieldSpecified = value;
            }
        }

        /// <remarks/>
        public int reservableIopsThreshold {
            get {
                return this.reservableIopsThresholdField;
            }
            set {
                this.reservableIopsThresholdField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool reservableIopsThresholdSpecified {
            get {
                return this.reservableIopsThresholdFieldSpecified;
            }
            set {
                this.reservableIopsThresholdFieldSpecified = value;
            }
        }

        /// <remarks/>
        public string reservableThresholdMode {
            get {
                return this.reservableThresholdModeField;
            }
            set {
                this.reservableThresholdModeField = value;
            }
        }

        /// <remarks/>
        public int ioLatencyThreshold {
            get {
                return this.ioLatencyThresholdField;
            }
            set {
                this.ioLatencyThresholdField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ioLatencyThresholdSpecified {
            get {
                return this.ioLatencyThresholdFieldSpecified;
            }
            set {
                this.ioLatencyThresholdFieldSpecified = value;
            }
        }

        /// <remarks/>
        public int ioLoadImbalanceThreshold {
            get {
                return this.ioLoadImbalanceThresholdField;
            }
            set {
                this.ioLoadImbalanceThresholdField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ioLoadImbalanceThresholdSpecified {
            get {
                return this.ioLoadImbalanceThresholdFieldSpecified;
            }
            set {
                this.ioLoadImbalanceThresholdFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class StorageDrsAutomationConfig : DynamicData {
        private string spaceLoadBalanceAutomationModeField;

        private string ioLoadBalanceAutomationModeField;

        private string ruleEnforcementAutomationModeField;

        private string policyEnforcementAutomationModeField;

        private string vmEvacuationAutomationModeField;

        /// <remarks/>
        public string spaceLoadBalanceAutomationMode {
            get {
                return this.spaceLoadBalanceAutomationModeField;
            }
            set {
                this.spaceLoadBalanceAutomationModeField = value;
            }
        }

        /// <remarks/>
        public string ioLoadBalanceAutomationMode {
            get {
                return this.ioLoadBalanceAutomationModeField;
            }
            set {
                this.ioLoadBalanceAutomationModeField = value;
            }
        }

        /// <remarks/>
        public string ruleEnforcementAutomationMode {
            get {
                return this.ruleEnforcementAutomationModeField;
            }
            set {
                this.ruleEnforcementAutomationModeField = value;
            }
        }

        /// <remarks/>
        public string policyEnforcementAutomationMode {
            get {
                return this.policyEnforcementAutomationModeField;
            }
            set {
                this.policyEnforcementAutomationModeField = value;
            }
        }

        /// <remarks/>
        public string vmEvacuationAutomationMode {
            get {
                return this.vmEvacuationAutomationModeField;
            }
            set {
                this.vmEvacuationAutomationModeField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class StorageDrsConfigInfo : DynamicData {
        private StorageDrsPodConfigInfo podConfigField;

        private StorageDrsVmConfigInfo[] vmConfigField;

        /// <remarks/>
        public StorageDrsPodConfigInfo podConfig {
            get {
                return this.podConfigField;
            }
            set {
                this.podConfigField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("vmConfig")]
        public StorageDrsVmConfigInfo[] vmConfig {
            get {
                return this.vmConfigField;
            }
            set {
                this.vmConfigField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class PodStorageDrsEntry : DynamicData {
        private StorageDrsConfigInfo storageDrsConfigField;

        private ClusterRecommendation[] recommendationField;

        private ClusterDrsFaults[] drsFaultField;

        private ClusterActionHistory[] actionHistoryField;

        /// <remarks/>
        public StorageDrsConfigInfo storageDrsConfig {
            get {
                return this.storageDrsConfigField;
            }
            set {
                this.storageDrsConfigField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("recommendation")]
        public ClusterRecommendation[] recommendation {
            get {
                return this.recommendationField;
            }
            set {
                this.recommendationField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("drsFault")]
        public ClusterDrsFaults[] drsFault {
            get {
                return this.drsFaultField;
            }
            set {
                this.drsFaultField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("actionHistory")]
        public ClusterActionHistory[] actionHistory {
            get {
                return this.actionHistoryField;
            }
            set {
                this.actionHistoryField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class ClusterActionHistory : DynamicData {
        private ClusterAction actionField;

        private System.DateTime timeField;

        /// <remarks/>
        public ClusterAction action {
            get {
                return this.actionField;
            }
            set {
                this.actionField = value;
            }
        }

        /// <remarks/>
        public System.DateTime time {
            get {
                return this.timeField;
            }
            set {
                this.timeField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class StorageIORMConfigOption : DynamicData {
        private BoolOption enabledOptionField;

        private IntOption congestionThresholdOptionField;

        private BoolOption statsCollectionEnabledOptionField;

        private BoolOption reservationEnabledOptionField;

        /// <remarks/>
        public BoolOption enabledOption {
            get {
                return this.enabledOptionField;
            }
            set {
                this.enabledOptionField = value;
            }
        }

        /// <remarks/>
        public IntOption congestionThresholdOption {
            get {
                return this.congestionThresholdOptionField;
            }
            set {
                this.congestionThresholdOptionField = value;
            }
        }

        /// <remarks/>
        public BoolOption statsCollectionEnabledOption {
            get {
                return this.statsCollectionEnabledOptionField;
            }
            set {
                this.statsCollectionEnabledOptionField = value;
            }
        }

        /// <remarks/>
        public BoolOption reservationEnabledOption {
            get {
                return this.reservationEnabledOptionField;
            }
            set {
                this.reservationEnabledOptionField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class StorageIORMInfo : DynamicData {
        private bool enabledField;

        private string congestionThresholdModeField;

        private int congestionThresholdField;

        private int percentOfPeakThroughputField;

        private bool percentOfPeakThroughputFieldSpecified;

        private bool statsCollectionEnabledField;

        private bool statsCollectionEnabledFieldSpecified;

        private bool reservationEnabledField;

        private bool reservationEnabledFieldSpecified;

        private bool statsAggregationDisabledField;

        private bool statsAggregationDisabledFieldSpecified;

        private int reservableIopsThresholdField;

        private bool reservableIopsThresholdFieldSpecified;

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
        public string congestionThresholdMode {
            get {
                return this.congestionThresholdModeField;
            }
            set {
                this.congestionThresholdModeField = value;
            }
        }

        /// <remarks/>
        public int congestionThreshold {
            get {
                return this.congestionThresholdField;
            }
            set {
                this.congestionThresholdField = value;
            }
        }

        /// <remarks/>
        public int percentOfPeakThroughput {
            get {
                return this.percentOfPeakThroughputField;
            }
            set {
                this.percentOfPeakThroughputField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool percentOfPeakThroughputSpecified {
            get {
                return this.percentOfPeakThroughputFieldSpecified;
            }
            set {
                this.percentOfPeakThroughputFieldSpecified = value;
            }
        }

        /// <remarks/>
        public bool statsCollectionEnabled {
            get {
                return this.statsCollectionEnabledField;
            }
            set {
                this.statsCollectionEnabledField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool statsCollectionEnabledSpecified {
            get {
                return this.statsCollectionEnabledFieldSpecified;
            }
            set {
                this.statsCollectionEnabledFieldSpecified = value;
            }
        }

        /// <remarks/>
        public bool reservationEnabled {
            get {
                return this.reservationEnabledField;
            }
            set {
                this.reservationEnabledField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool reservationEnabledSpecified {
            get {
                return this.reservationEnabledFieldSpecified;
            }
            set {
                this.reservationEnabledFieldSpecified = value;
            }
        }

        /// <remarks/>
        public bool statsAggregationDisabled {
            get {
                return this.statsAggregationDisabledField;
            }
            set {
                this.statsAggregationDisabledField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool statsAggregationDisabledSpecified {
            get {
                return this.statsAggregationDisabledFieldSpecified;
            }
            set {
                this.statsAggregationDisabledFieldSpecified = value;
            }
        }

        /// <remarks/>
        public int reservableIopsThreshold {
            get {
                return this.reservableIopsThresholdField;
            }
            set {
                this.reservableIopsThresholdField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool reservableIopsThresholdSpecified {
            get {
                return this.reservableIopsThresholdFieldSpecified;
            }
            set {
                this.reservableIopsThresholdFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class StoragePodSummary : DynamicData {
        private string nameField;

        private long capacityField;

        private long freeSpaceField;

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
        public long capacity {
            get {
                return this.capacityField;
            }
            set {
                this.capacityField = value;
            }
        }

        /// <remarks/>
        public long freeSpace {
            get {
                return this.freeSpaceField;
            }
            set {
                this.freeSpaceField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class SiteInfo : DynamicData {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class SessionManagerGenericServiceTicket : DynamicData {
        private string idField;

        private string hostNameField;

        private string sslThumbprintField;

        private VirtualMachineCertThumbprint[] certThumbprintListField;

        private string ticketTypeField;

        /// <remarks/>
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        /// <remarks/>
        public string hostName {
            get {
                return this.hostNameField;
            }
            set {
                this.hostNameField = value;
            }
        }

        /// <remarks/>
        public string sslThumbprint {
            get {
                return this.sslThumbprintField;
            }
            set {
                this.sslThumbprintField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("certThumbprintList")]
        public VirtualMachineCertThumbprint[] certThumbprintList {
            get {
                return this.certThumbprintListField;
            }
            set {
                this.certThumbprintListField = value;
            }
        }

        /// <remarks/>
        public string ticketType {
            get {
                return this.ticketTypeField;
            }
            set {
                this.ticketTypeField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class SessionManagerLocalTicket : DynamicData {
        private string userNameField;

        private string passwordFilePathField;

        /// <remarks/>
        public string userName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }

        /// <remarks/>
        public string passwordFilePath {
            get {
                return this.passwordFilePathField;
            }
            set {
                this.passwordFilePathField = value;
            }
        }
    }
}

namespace VimApi {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ToolsConfigInfoToolsLastInstallInfo : DynamicData {
        
        private int counterField;
        
        private LocalizedMethodFault faultField;
        
        /// <remarks/>
        public int counter {
            get {
                return this.counterField;
            }
            set {
                this.counterField = value;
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
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualMachineFlagInfo : DynamicData {
        
        private bool disableAccelerationField;
        
        private bool disableAccelerationFieldSpecified;
        
        private bool enableLoggingField;
        
        private bool enableLoggingFieldSpecified;
        
        private bool useToeField;
        
        private bool useToeFieldSpecified;
        
        private bool runWithDebugInfoField;
        
        private bool runWithDebugInfoFieldSpecified;
        
        private string monitorTypeField;
        
        private string htSharingField;
        
        private bool snapshotDisabledField;
        
        private bool snapshotDisabledFieldSpecified;
        
        private bool snapshotLockedField;
        
        private bool snapshotLockedFieldSpecified;
        
        private bool diskUuidEnabledField;
        
        private bool diskUuidEnabledFieldSpecified;
        
        private string virtualMmuUsageField;
        
        private string virtualExecUsageField;
        
        private string snapshotPowerOffBehaviorField;
        
        private bool recordReplayEnabledField;
        
        private bool recordReplayEnabledFieldSpecified;
        
        private string faultToleranceTypeField;
        
        private bool cbrcCacheEnabledField;
        
        private bool cbrcCacheEnabledFieldSpecified;
        
        private bool vvtdEnabledField;
        
        private bool vvtdEnabledFieldSpecified;
        
        private bool vbsEnabledField;
        
        private bool vbsEnabledFieldSpecified;
        
        /// <remarks/>
        public bool disableAcceleration {
            get {
                return this.disableAccelerationField;
            }
            set {
                this.disableAccelerationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool disableAccelerationSpecified {
            get {
                return this.disableAccelerationFieldSpecified;
            }
            set {
                this.disableAccelerationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool enableLogging {
            get {
                return this.enableLoggingField;
            }
            set {
                this.enableLoggingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool enableLoggingSpecified {
            get {
                return this.enableLoggingFieldSpecified;
            }
            set {
                this.enableLoggingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool useToe {
            get {
                return this.useToeField;
            }
            set {
                this.useToeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool useToeSpecified {
            get {
                return this.useToeFieldSpecified;
            }
            set {
                this.useToeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool runWithDebugInfo {
            get {
                return this.runWithDebugInfoField;
            }
            set {
                this.runWithDebugInfoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool runWithDebugInfoSpecified {
            get {
                return this.runWithDebugInfoFieldSpecified;
            }
            set {
                this.runWithDebugInfoFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string monitorType {
            get {
                return this.monitorTypeField;
            }
            set {
                this.monitorTypeField = value;
            }
        }
        
        /// <remarks/>
        public string htSharing {
            get {
                return this.htSharingField;
            }
            set {
                this.htSharingField = value;
            }
        }

        /// <remarks/>
        public bool snapshotDisabled {
            get {
                return this.snapshotDisabledField;
            }
            set {
                this.snapshotDisabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool snapshotDisabledSpecified {
            get {
                return this.snapshotDisabledFieldSpecified;
            }
            set {
                this.snapshotDisabledFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool snapshotLocked {
            get {
                return this.snapshotLockedField;
            }
            set {
                this.snapshotLockedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool snapshotLockedSpecified {
            get {
                return this.snapshotLockedFieldSpecified;
            }
            set {
                this.snapshotLockedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool diskUuidEnabled {
            get {
                return this.diskUuidEnabledField;
            }
            set {
                this.diskUuidEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool diskUuidEnabledSpecified {
            get {
                return this.diskUuidEnabledFieldSpecified;
            }
            set {
                this.diskUuidEnabledFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string virtualMmuUsage {
            get {
                return this.virtualMmuUsageField;
            }
            set {
                this.virtualMmuUsageField = value;
            }
        }
        
        /// <remarks/>
        public string virtualExecUsage {
            get {
                return this.virtualExecUsageField;
            }
            set {
                this.virtualExecUsageField = value;
            }
        }
        
        /// <remarks/>
        public string snapshotPowerOffBehavior {
            get {
                return this.snapshotPowerOffBehaviorField;
            }
            set {
                this.snapshotPowerOffBehaviorField = value;
            }
        }
        
        /// <remarks/>
        public bool recordReplayEnabled {
            get {
                return this.recordReplayEnabledField;
            }
            set {
                this.recordReplayEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool recordReplayEnabledSpecified {
            get {
                return this.recordReplayEnabledFieldSpecified;
            }
            set {
                this.recordReplayEnabledFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string faultToleranceType {
            get {
                return this.faultToleranceTypeField;
            }
            set {
                this.faultToleranceTypeField = value;
            }
        }
        
        /// <remarks/>
        public bool cbrcCacheEnabled {
            get {
                return this.cbrcCacheEnabledField;
            }
            set {
                this.cbrcCacheEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cbrcCacheEnabledSpecified {
            get {
                return this.cbrcCacheEnabledFieldSpecified;
            }
            set {
                this.cbrcCacheEnabledFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool vvtdEnabled {
            get {
                return this.vvtdEnabledField;
            }
            set {
                this.vvtdEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vvtdEnabledSpecified {
            get {
                return this.vvtdEnabledFieldSpecified;
            }
            set {
                this.vvtdEnabledFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool vbsEnabled {
            get {
                return this.vbsEnabledField;
            }
            set {
                this.vbsEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vbsEnabledSpecified {
            get {
                return this.vbsEnabledFieldSpecified;
            }
            set {
                this.vbsEnabledFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualMachineConsolePreferences : DynamicData {
        
        private bool powerOnWhenOpenedField;
        
        private bool powerOnWhenOpenedFieldSpecified;
        
        private bool enterFullScreenOnPowerOnField;
        
        private bool enterFullScreenOnPowerOnFieldSpecified;
        
        private bool closeOnPowerOffOrSuspendField;
        
        private bool closeOnPowerOffOrSuspendFieldSpecified;
        
        /// <remarks/>
        public bool powerOnWhenOpened {
            get {
                return this.powerOnWhenOpenedField;
            }
            set {
                this.powerOnWhenOpenedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool powerOnWhenOpenedSpecified {
            get {
                return this.powerOnWhenOpenedFieldSpecified;
            }
            set {
                this.powerOnWhenOpenedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool enterFullScreenOnPowerOn {
            get {
                return this.enterFullScreenOnPowerOnField;
            }
            set {
                this.enterFullScreenOnPowerOnField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool enterFullScreenOnPowerOnSpecified {
            get {
                return this.enterFullScreenOnPowerOnFieldSpecified;
            }
            set {
                this.enterFullScreenOnPowerOnFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool closeOnPowerOffOrSuspend {
            get {
                return this.closeOnPowerOffOrSuspendField;
            }
            set {
                this.closeOnPowerOffOrSuspendField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool closeOnPowerOffOrSuspendSpecified {
            get {
                return this.closeOnPowerOffOrSuspendFieldSpecified;
            }
            set {
                this.closeOnPowerOffOrSuspendFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualMachineDefaultPowerOpInfo : DynamicData {
        
        private string powerOffTypeField;
        
        private string suspendTypeField;
        
        private string resetTypeField;
        
        private string defaultPowerOffTypeField;
        
        private string defaultSuspendTypeField;
        
        private string defaultResetTypeField;
        
        private string standbyActionField;
        
        /// <remarks/>
        public string powerOffType {
            get {
                return this.powerOffTypeField;
            }
            set {
                this.powerOffTypeField = value;
            }
        }
        
        /// <remarks/>
        public string suspendType {
            get {
                return this.suspendTypeField;
            }
            set {
                this.suspendTypeField = value;
            }
        }
        
        /// <remarks/>
        public string resetType {
            get {
                return this.resetTypeField;
            }
            set {
                this.resetTypeField = value;
            }
        }
        
        /// <remarks/>
        public string defaultPowerOffType {
            get {
                return this.defaultPowerOffTypeField;
            }
            set {
                this.defaultPowerOffTypeField = value;
            }
        }
        
        /// <remarks/>
        public string defaultSuspendType {
            get {
                return this.defaultSuspendTypeField;
            }
            set {
                this.defaultSuspendTypeField = value;
            }
        }
        
        /// <remarks/>
        public string defaultResetType {
            get {
                return this.defaultResetTypeField;
            }
            set {
                this.defaultResetTypeField = value;
            }
        }
        
        /// <remarks/>
        public string standbyAction {
            get {
                return this.standbyActionField;
            }
            set {
                this.standbyActionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualMachineVcpuConfig : DynamicData {
        
        private LatencySensitivity latencySensitivityField;
        
        /// <remarks/>
        public LatencySensitivity latencySensitivity {
            get {
                return this.latencySensitivityField;
            }
            set {
                this.latencySensitivityField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class LatencySensitivity : DynamicData {
        
        private LatencySensitivitySensitivityLevel levelField;
        
        private int sensitivityField;
        
        private bool sensitivityFieldSpecified;
        
        /// <remarks/>
        public LatencySensitivitySensitivityLevel level {
            get {
                return this.levelField;
            }
            set {
                this.levelField = value;
            }
        }
        
        /// <remarks/>
        public int sensitivity {
            get {
                return this.sensitivityField;
            }
            set {
                this.sensitivityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sensitivitySpecified {
            get {
                return this.sensitivityFieldSpecified;
            }
            set {
                this.sensitivityFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualMachineAffinityInfo : DynamicData {
        
        private int[] affinitySetField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("affinitySet")]
        public int[] affinitySet {
            get {
                return this.affinitySetField;
            }
            set {
                this.affinitySetField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualMachineNetworkShaperInfo : DynamicData {
        
        private bool enabledField;
        
        private bool enabledFieldSpecified;
        
        private long peakBpsField;
        
        private bool peakBpsFieldSpecified;
        
        private long averageBpsField;
        
        private bool averageBpsFieldSpecified;
        
        private long burstSizeField;
        
        private bool burstSizeFieldSpecified;
        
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
        
        /// <remarks/>
        public long peakBps {
            get {
                return this.peakBpsField;
            }
            set {
                this.peakBpsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool peakBpsSpecified {
            get {
                return this.peakBpsFieldSpecified;
            }
            set {
                this.peakBpsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public long averageBps {
            get {
                return this.averageBpsField;
            }
            set {
                this.averageBpsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool averageBpsSpecified {
            get {
                return this.averageBpsFieldSpecified;
            }
            set {
                this.averageBpsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public long burstSize {
            get {
                return this.burstSizeField;
            }
            set {
                this.burstSizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool burstSizeSpecified {
            get {
                return this.burstSizeFieldSpecified;
            }
            set {
                this.burstSizeFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ArrayUpdateSpec : DynamicData {
        
        private ArrayUpdateOperation operationField;
        
        private object removeKeyField;
        
        /// <remarks/>
        public ArrayUpdateOperation operation {
            get {
                return this.operationField;
            }
            set {
                this.operationField = value;
            }
        }
        
        /// <remarks/>
        public object removeKey {
            get {
                return this.removeKeyField;
            }
            set {
                this.removeKeyField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualMachineCpuIdInfoSpec : ArrayUpdateSpec {
        
        private HostCpuIdInfo infoField;
        
        /// <remarks/>
        public HostCpuIdInfo info {
            get {
                return this.infoField;
            }
            set {
                this.infoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class StorageDrsOptionSpec : ArrayUpdateSpec {
        
        private OptionValue optionField;
        
        /// <remarks/>
        public OptionValue option {
            get {
                return this.optionField;
            }
            set {
                this.optionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class StorageDrsVmConfigSpec : ArrayUpdateSpec {
        
        private StorageDrsVmConfigInfo infoField;
        
        /// <remarks/>
        public StorageDrsVmConfigInfo info {
            get {
                return this.infoField;
            }
            set {
                this.infoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class StorageDrsVmConfigInfo : DynamicData {
        
        private ManagedObjectReference vmField;
        
        private bool enabledField;
        
        private bool enabledFieldSpecified;
        
        private string behaviorField;
        
        private bool intraVmAffinityField;
        
        private bool intraVmAffinityFieldSpecified;
        
        private VirtualDiskAntiAffinityRuleSpec intraVmAntiAffinityField;
        
        private VirtualDiskRuleSpec[] virtualDiskRulesField;
        
        /// <remarks/>
        public ManagedObjectReference vm {
            get {
                return this.vmField;
            }
            set {
                this.vmField = value;
            }
        }
        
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
        
        /// <remarks/>
        public string behavior {
            get {
                return this.behaviorField;
            }
            set {
                this.behaviorField = value;
            }
        }
        
        /// <remarks/>
        public bool intraVmAffinity {
            get {
                return this.intraVmAffinityField;
            }
            set {
                this.intraVmAffinityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool intraVmAffinitySpecified {
            get {
                return this.intraVmAffinityFieldSpecified;
            }
            set {
                this.intraVmAffinityFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public VirtualDiskAntiAffinityRuleSpec intraVmAntiAffinity {
            get {
                return this.intraVmAntiAffinityField;
            }
            set {
                this.intraVmAntiAffinityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("virtualDiskRules")]
        public VirtualDiskRuleSpec[] virtualDiskRules {
            get {
                return this.virtualDiskRulesField;
            }
            set {
                this.virtualDiskRulesField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ClusterTagCategoryUpdateSpec : ArrayUpdateSpec {
        
        private string categoryField;
        
        /// <remarks/>
        public string category {
            get {
                return this.categoryField;
            }
            set {
                this.categoryField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ClusterDatastoreUpdateSpec : ArrayUpdateSpec {
        
        private ManagedObjectReference datastoreField;
        
        /// <remarks/>
        public ManagedObjectReference datastore {
            get {
                return this.datastoreField;
            }
            set {
                this.datastoreField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ClusterRuleSpec : ArrayUpdateSpec {
        
        private ClusterRuleInfo infoField;
        
        /// <remarks/>
        public ClusterRuleInfo info {
            get {
                return this.infoField;
            }
            set {
                this.infoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ClusterPreemptibleVmPairSpec : ArrayUpdateSpec {
        
        private ClusterPreemptibleVmPairInfo infoField;
        
        /// <remarks/>
        public ClusterPreemptibleVmPairInfo info {
            get {
                return this.infoField;
            }
            set {
                this.infoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ClusterPreemptibleVmPairInfo : DynamicData {
        
        private int idField;
        
        private bool idFieldSpecified;
        
        private ManagedObjectReference monitoredVmField;
        
        private ManagedObjectReference preemptibleVmField;
        
        /// <remarks/>
        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool idSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ManagedObjectReference monitoredVm {
            get {
                return this.monitoredVmField;
            }
            set {
                this.monitoredVmField = value;
            }
        }
        
        /// <remarks/>
        public ManagedObjectReference preemptibleVm {
            get {
                return this.preemptibleVmField;
            }
            set {
                this.preemptibleVmField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ClusterVmOrchestrationSpec : ArrayUpdateSpec {
        
        private ClusterVmOrchestrationInfo infoField;
        
        /// <remarks/>
        public ClusterVmOrchestrationInfo info {
            get {
                return this.infoField;
            }
            set {
                this.infoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ClusterVmOrchestrationInfo : DynamicData {
        
        private ManagedObjectReference vmField;
        
        private ClusterVmReadiness vmReadinessField;
        
        /// <remarks/>
        public ManagedObjectReference vm {
            get {
                return this.vmField;
            }
            set {
                this.vmField = value;
            }
        }
        
        /// <remarks/>
        public ClusterVmReadiness vmReadiness {
            get {
                return this.vmReadinessField;
            }
            set {
                this.vmReadinessField = value;
            }
        }
    }
}

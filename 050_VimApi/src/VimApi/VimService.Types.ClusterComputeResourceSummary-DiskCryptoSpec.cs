#pragma warning disable 1591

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
    public partial class ClusterComputeResourceSummary : ComputeResourceSummary {
        
        private int currentFailoverLevelField;
        
        private ClusterDasAdmissionControlInfo admissionControlInfoField;
        
        private int numVmotionsField;
        
        private int targetBalanceField;
        
        private bool targetBalanceFieldSpecified;
        
        private int currentBalanceField;
        
        private bool currentBalanceFieldSpecified;
        
        private int drsScoreField;
        
        private bool drsScoreFieldSpecified;
        
        private int[] numVmsPerDrsScoreBucketField;
        
        private ClusterUsageSummary usageSummaryField;
        
        private string currentEVCModeKeyField;
        
        private string currentEVCGraphicsModeKeyField;
        
        private ClusterDasData dasDataField;
        
        private string clusterMaintenanceModeStatusField;
        
        private string vcsHealthStatusField;
        
        private ClusterComputeResourceVcsSlots[] vcsSlotsField;
        
        public int currentFailoverLevel {
            get {
                return this.currentFailoverLevelField;
            }
            set {
                this.currentFailoverLevelField = value;
            }
        }
        
        public ClusterDasAdmissionControlInfo admissionControlInfo {
            get {
                return this.admissionControlInfoField;
            }
            set {
                this.admissionControlInfoField = value;
            }
        }
        
        public int numVmotions {
            get {
                return this.numVmotionsField;
            }
            set {
                this.numVmotionsField = value;
            }
        }
        
        public int targetBalance {
            get {
                return this.targetBalanceField;
            }
            set {
                this.targetBalanceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool targetBalanceSpecified {
            get {
                return this.targetBalanceFieldSpecified;
            }
            set {
                this.targetBalanceFieldSpecified = value;
            }
        }
        
        public int currentBalance {
            get {
                return this.currentBalanceField;
            }
            set {
                this.currentBalanceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool currentBalanceSpecified {
            get {
                return this.currentBalanceFieldSpecified;
            }
            set {
                this.currentBalanceFieldSpecified = value;
            }
        }
        
        public int drsScore {
            get {
                return this.drsScoreField;
            }
            set {
                this.drsScoreField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool drsScoreSpecified {
            get {
                return this.drsScoreFieldSpecified;
            }
            set {
                this.drsScoreFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("numVmsPerDrsScoreBucket")]
        public int[] numVmsPerDrsScoreBucket {
            get {
                return this.numVmsPerDrsScoreBucketField;
            }
            set {
                this.numVmsPerDrsScoreBucketField = value;
            }
        }
        
        public ClusterUsageSummary usageSummary {
            get {
                return this.usageSummaryField;
            }
            set {
                this.usageSummaryField = value;
            }
        }
        
        public string currentEVCModeKey {
            get {
                return this.currentEVCModeKeyField;
            }
            set {
                this.currentEVCModeKeyField = value;
            }
        }
        
        public string currentEVCGraphicsModeKey {
            get {
                return this.currentEVCGraphicsModeKeyField;
            }
            set {
                this.currentEVCGraphicsModeKeyField = value;
            }
        }
        
        public ClusterDasData dasData {
            get {
                return this.dasDataField;
            }
            set {
                this.dasDataField = value;
            }
        }
        
        public string clusterMaintenanceModeStatus {
            get {
                return this.clusterMaintenanceModeStatusField;
            }
            set {
                this.clusterMaintenanceModeStatusField = value;
            }
        }
        
        public string vcsHealthStatus {
            get {
                return this.vcsHealthStatusField;
            }
            set {
                this.vcsHealthStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("vcsSlots")]
        public ClusterComputeResourceVcsSlots[] vcsSlots {
            get {
                return this.vcsSlotsField;
            }
            set {
                this.vcsSlotsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ClusterComputeResourceVcsSlots : DynamicData {
        
        private string systemIdField;
        
        private ManagedObjectReference hostField;
        
        private ManagedObjectReference[] datastoreField;
        
        private int totalSlotsField;
        
        public string systemId {
            get {
                return this.systemIdField;
            }
            set {
                this.systemIdField = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute("datastore")]
        public ManagedObjectReference[] datastore {
            get {
                return this.datastoreField;
            }
            set {
                this.datastoreField = value;
            }
        }
        
        public int totalSlots {
            get {
                return this.totalSlotsField;
            }
            set {
                this.totalSlotsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ClusterComputeResourceClusterConfigResult : DynamicData {
        
        private FolderFailedHostResult[] failedHostsField;
        
        private ManagedObjectReference[] configuredHostsField;
        
        [System.Xml.Serialization.XmlElementAttribute("failedHosts")]
        public FolderFailedHostResult[] failedHosts {
            get {
                return this.failedHostsField;
            }
            set {
                this.failedHostsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("configuredHosts")]
        public ManagedObjectReference[] configuredHosts {
            get {
                return this.configuredHostsField;
            }
            set {
                this.configuredHostsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ClusterComputeResourceHCIConfigInfo : DynamicData {
        
        private string workflowStateField;
        
        private ClusterComputeResourceDVSSetting[] dvsSettingField;
        
        private ManagedObjectReference[] configuredHostsField;
        
        private ClusterComputeResourceHostConfigurationProfile hostConfigProfileField;
        
        public string workflowState {
            get {
                return this.workflowStateField;
            }
            set {
                this.workflowStateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("dvsSetting")]
        public ClusterComputeResourceDVSSetting[] dvsSetting {
            get {
                return this.dvsSettingField;
            }
            set {
                this.dvsSettingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("configuredHosts")]
        public ManagedObjectReference[] configuredHosts {
            get {
                return this.configuredHostsField;
            }
            set {
                this.configuredHostsField = value;
            }
        }
        
        public ClusterComputeResourceHostConfigurationProfile hostConfigProfile {
            get {
                return this.hostConfigProfileField;
            }
            set {
                this.hostConfigProfileField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ClusterComputeResourceDVSSetting : DynamicData {
        
        private ManagedObjectReference dvSwitchField;
        
        private string[] pnicDevicesField;
        
        private ClusterComputeResourceDVSSettingDVPortgroupToServiceMapping[] dvPortgroupSettingField;
        
        public ManagedObjectReference dvSwitch {
            get {
                return this.dvSwitchField;
            }
            set {
                this.dvSwitchField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("pnicDevices")]
        public string[] pnicDevices {
            get {
                return this.pnicDevicesField;
            }
            set {
                this.pnicDevicesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("dvPortgroupSetting")]
        public ClusterComputeResourceDVSSettingDVPortgroupToServiceMapping[] dvPortgroupSetting {
            get {
                return this.dvPortgroupSettingField;
            }
            set {
                this.dvPortgroupSettingField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ClusterComputeResourceDVSSettingDVPortgroupToServiceMapping : DynamicData {
        
        private ManagedObjectReference dvPortgroupField;
        
        private string serviceField;
        
        public ManagedObjectReference dvPortgroup {
            get {
                return this.dvPortgroupField;
            }
            set {
                this.dvPortgroupField = value;
            }
        }
        
        public string service {
            get {
                return this.serviceField;
            }
            set {
                this.serviceField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ClusterComputeResourceHostConfigurationProfile : DynamicData {
        
        private HostDateTimeConfig dateTimeConfigField;
        
        private HostLockdownMode lockdownModeField;
        
        private bool lockdownModeFieldSpecified;
        
        public HostDateTimeConfig dateTimeConfig {
            get {
                return this.dateTimeConfigField;
            }
            set {
                this.dateTimeConfigField = value;
            }
        }
        
        public HostLockdownMode lockdownMode {
            get {
                return this.lockdownModeField;
            }
            set {
                this.lockdownModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lockdownModeSpecified {
            get {
                return this.lockdownModeFieldSpecified;
            }
            set {
                this.lockdownModeFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class Capability : DynamicData {
        
        private bool provisioningSupportedField;
        
        private bool multiHostSupportedField;
        
        private bool userShellAccessSupportedField;
        
        private EVCMode[] supportedEVCModeField;
        
        private FeatureEVCMode[] supportedEVCGraphicsModeField;
        
        private bool networkBackupAndRestoreSupportedField;
        
        private bool networkBackupAndRestoreSupportedFieldSpecified;
        
        private bool ftDrsWithoutEvcSupportedField;
        
        private bool ftDrsWithoutEvcSupportedFieldSpecified;
        
        private bool hciWorkflowSupportedField;
        
        private bool hciWorkflowSupportedFieldSpecified;
        
        private int computePolicyVersionField;
        
        private bool computePolicyVersionFieldSpecified;
        
        private bool clusterPlacementSupportedField;
        
        private bool clusterPlacementSupportedFieldSpecified;
        
        private bool lifecycleManagementSupportedField;
        
        private bool lifecycleManagementSupportedFieldSpecified;
        
        private bool hostSeedingSupportedField;
        
        private bool hostSeedingSupportedFieldSpecified;
        
        private bool scalableSharesSupportedField;
        
        private bool scalableSharesSupportedFieldSpecified;
        
        private bool hadcsSupportedField;
        
        private bool hadcsSupportedFieldSpecified;
        
        private bool configMgmtSupportedField;
        
        private bool configMgmtSupportedFieldSpecified;
        
        public bool provisioningSupported {
            get {
                return this.provisioningSupportedField;
            }
            set {
                this.provisioningSupportedField = value;
            }
        }
        
        public bool multiHostSupported {
            get {
                return this.multiHostSupportedField;
            }
            set {
                this.multiHostSupportedField = value;
            }
        }
        
        public bool userShellAccessSupported {
            get {
                return this.userShellAccessSupportedField;
            }
            set {
                this.userShellAccessSupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("supportedEVCMode")]
        public EVCMode[] supportedEVCMode {
            get {
                return this.supportedEVCModeField;
            }
            set {
                this.supportedEVCModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("supportedEVCGraphicsMode")]
        public FeatureEVCMode[] supportedEVCGraphicsMode {
            get {
                return this.supportedEVCGraphicsModeField;
            }
            set {
                this.supportedEVCGraphicsModeField = value;
            }
        }
        
        public bool networkBackupAndRestoreSupported {
            get {
                return this.networkBackupAndRestoreSupportedField;
            }
            set {
                this.networkBackupAndRestoreSupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool networkBackupAndRestoreSupportedSpecified {
            get {
                return this.networkBackupAndRestoreSupportedFieldSpecified;
            }
            set {
                this.networkBackupAndRestoreSupportedFieldSpecified = value;
            }
        }
        
        public bool ftDrsWithoutEvcSupported {
            get {
                return this.ftDrsWithoutEvcSupportedField;
            }
            set {
                this.ftDrsWithoutEvcSupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ftDrsWithoutEvcSupportedSpecified {
            get {
                return this.ftDrsWithoutEvcSupportedFieldSpecified;
            }
            set {
                this.ftDrsWithoutEvcSupportedFieldSpecified = value;
            }
        }
        
        public bool hciWorkflowSupported {
            get {
                return this.hciWorkflowSupportedField;
            }
            set {
                this.hciWorkflowSupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hciWorkflowSupportedSpecified {
            get {
                return this.hciWorkflowSupportedFieldSpecified;
            }
            set {
                this.hciWorkflowSupportedFieldSpecified = value;
            }
        }
        
        public int computePolicyVersion {
            get {
                return this.computePolicyVersionField;
            }
            set {
                this.computePolicyVersionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool computePolicyVersionSpecified {
            get {
                return this.computePolicyVersionFieldSpecified;
            }
            set {
                this.computePolicyVersionFieldSpecified = value;
            }
        }
        
        public bool clusterPlacementSupported {
            get {
                return this.clusterPlacementSupportedField;
            }
            set {
                this.clusterPlacementSupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool clusterPlacementSupportedSpecified {
            get {
                return this.clusterPlacementSupportedFieldSpecified;
            }
            set {
                this.clusterPlacementSupportedFieldSpecified = value;
            }
        }
        
        public bool lifecycleManagementSupported {
            get {
                return this.lifecycleManagementSupportedField;
            }
            set {
                this.lifecycleManagementSupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lifecycleManagementSupportedSpecified {
            get {
                return this.lifecycleManagementSupportedFieldSpecified;
            }
            set {
                this.lifecycleManagementSupportedFieldSpecified = value;
            }
        }
        
        public bool hostSeedingSupported {
            get {
                return this.hostSeedingSupportedField;
            }
            set {
                this.hostSeedingSupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hostSeedingSupportedSpecified {
            get {
                return this.hostSeedingSupportedFieldSpecified;
            }
            set {
                this.hostSeedingSupportedFieldSpecified = value;
            }
        }
        
        public bool scalableSharesSupported {
            get {
                return this.scalableSharesSupportedField;
            }
            set {
                this.scalableSharesSupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool scalableSharesSupportedSpecified {
            get {
                return this.scalableSharesSupportedFieldSpecified;
            }
            set {
                this.scalableSharesSupportedFieldSpecified = value;
            }
        }
        
        public bool hadcsSupported {
            get {
                return this.hadcsSupportedField;
            }
            set {
                this.hadcsSupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hadcsSupportedSpecified {
            get {
                return this.hadcsSupportedFieldSpecified;
            }
            set {
                this.hadcsSupportedFieldSpecified = value;
            }
        }
        
        public bool configMgmtSupported {
            get {
                return this.configMgmtSupportedField;
            }
            set {
                this.configMgmtSupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool configMgmtSupportedSpecified {
            get {
                return this.configMgmtSupportedFieldSpecified;
            }
            set {
                this.configMgmtSupportedFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class BatchResult : DynamicData {
        
        private string resultField;
        
        private string hostKeyField;
        
        private ManagedObjectReference dsField;
        
        private LocalizedMethodFault faultField;
        
        public string result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        public string hostKey {
            get {
                return this.hostKeyField;
            }
            set {
                this.hostKeyField = value;
            }
        }
        
        public ManagedObjectReference ds {
            get {
                return this.dsField;
            }
            set {
                this.dsField = value;
            }
        }
        
        public LocalizedMethodFault fault {
            get {
                return this.faultField;
            }
            set {
                this.faultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class AuthorizationDescription : DynamicData {
        
        private ElementDescription[] privilegeField;
        
        private ElementDescription[] privilegeGroupField;
        
        [System.Xml.Serialization.XmlElementAttribute("privilege")]
        public ElementDescription[] privilege {
            get {
                return this.privilegeField;
            }
            set {
                this.privilegeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("privilegeGroup")]
        public ElementDescription[] privilegeGroup {
            get {
                return this.privilegeGroupField;
            }
            set {
                this.privilegeGroupField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class RetrieveResult : DynamicData {
        
        private string tokenField;
        
        private ObjectContent[] objectsField;
        
        public string token {
            get {
                return this.tokenField;
            }
            set {
                this.tokenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("objects")]
        public ObjectContent[] objects {
            get {
                return this.objectsField;
            }
            set {
                this.objectsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class MissingProperty : DynamicData {
        
        private string pathField;
        
        private LocalizedMethodFault faultField;
        
        public string path {
            get {
                return this.pathField;
            }
            set {
                this.pathField = value;
            }
        }
        
        public LocalizedMethodFault fault {
            get {
                return this.faultField;
            }
            set {
                this.faultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class UpdateSet : DynamicData {
        
        private string versionField;
        
        private PropertyFilterUpdate[] filterSetField;
        
        private bool truncatedField;
        
        private bool truncatedFieldSpecified;
        
        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("filterSet")]
        public PropertyFilterUpdate[] filterSet {
            get {
                return this.filterSetField;
            }
            set {
                this.filterSetField = value;
            }
        }
        
        public bool truncated {
            get {
                return this.truncatedField;
            }
            set {
                this.truncatedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool truncatedSpecified {
            get {
                return this.truncatedFieldSpecified;
            }
            set {
                this.truncatedFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class PropertyFilterUpdate : DynamicData {
        
        private ManagedObjectReference filterField;
        
        private ObjectUpdate[] objectSetField;
        
        private MissingObject[] missingSetField;
        
        public ManagedObjectReference filter {
            get {
                return this.filterField;
            }
            set {
                this.filterField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("objectSet")]
        public ObjectUpdate[] objectSet {
            get {
                return this.objectSetField;
            }
            set {
                this.objectSetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("missingSet")]
        public MissingObject[] missingSet {
            get {
                return this.missingSetField;
            }
            set {
                this.missingSetField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class PropertyChange : DynamicData {
        
        private string nameField;
        
        private PropertyChangeOp opField;
        
        private object valField;
        
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public PropertyChangeOp op {
            get {
                return this.opField;
            }
            set {
                this.opField = value;
            }
        }
        
        public object val {
            get {
                return this.valField;
            }
            set {
                this.valField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class MissingObject : DynamicData {
        
        private ManagedObjectReference objField;
        
        private LocalizedMethodFault faultField;
        
        public ManagedObjectReference obj {
            get {
                return this.objField;
            }
            set {
                this.objField = value;
            }
        }
        
        public LocalizedMethodFault fault {
            get {
                return this.faultField;
            }
            set {
                this.faultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualResourcePoolSpec : DynamicData {
        
        private string vrpIdField;
        
        private string vrpNameField;
        
        private string descriptionField;
        
        private VrpResourceAllocationInfo cpuAllocationField;
        
        private VrpResourceAllocationInfo memoryAllocationField;
        
        private ManagedObjectReference[] rpListField;
        
        private ManagedObjectReference[] hubListField;
        
        private bool rootVRPField;
        
        private bool rootVRPFieldSpecified;
        
        private bool staticVRPField;
        
        private bool staticVRPFieldSpecified;
        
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
        
        public string vrpName {
            get {
                return this.vrpNameField;
            }
            set {
                this.vrpNameField = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute("rpList")]
        public ManagedObjectReference[] rpList {
            get {
                return this.rpListField;
            }
            set {
                this.rpListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("hubList")]
        public ManagedObjectReference[] hubList {
            get {
                return this.hubListField;
            }
            set {
                this.hubListField = value;
            }
        }
        
        public bool rootVRP {
            get {
                return this.rootVRPField;
            }
            set {
                this.rootVRPField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rootVRPSpecified {
            get {
                return this.rootVRPFieldSpecified;
            }
            set {
                this.rootVRPFieldSpecified = value;
            }
        }
        
        public bool staticVRP {
            get {
                return this.staticVRPField;
            }
            set {
                this.staticVRPField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool staticVRPSpecified {
            get {
                return this.staticVRPFieldSpecified;
            }
            set {
                this.staticVRPFieldSpecified = value;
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class vslmInfrastructureObjectPolicySpec : DynamicData {
        
        private ManagedObjectReference datastoreField;
        
        private VirtualMachineProfileSpec[] profileField;
        
        public ManagedObjectReference datastore {
            get {
                return this.datastoreField;
            }
            set {
                this.datastoreField = value;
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DiskCryptoSpec : DynamicData {
        
        private DiskCryptoSpec parentField;
        
        private CryptoSpec cryptoField;
        
        public DiskCryptoSpec parent {
            get {
                return this.parentField;
            }
            set {
                this.parentField = value;
            }
        }
        
        public CryptoSpec crypto {
            get {
                return this.cryptoField;
            }
            set {
                this.cryptoField = value;
            }
        }
    }
}

#pragma warning restore 1591

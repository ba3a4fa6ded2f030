namespace VimApi {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualMachineCapability : DynamicData {
        
        private bool snapshotOperationsSupportedField;
        private bool multipleSnapshotsSupportedField;
        private bool snapshotConfigSupportedField;
        private bool poweredOffSnapshotsSupportedField;
        private bool memorySnapshotsSupportedField;
        private bool revertToSnapshotSupportedField;
        private bool quiescedSnapshotsSupportedField;
        private bool disableSnapshotsSupportedField;
        private bool lockSnapshotsSupportedField;
        private bool consolePreferencesSupportedField;
        private bool cpuFeatureMaskSupportedField;
        private bool s1AcpiManagementSupportedField;
        private bool settingScreenResolutionSupportedField;
        private bool toolsAutoUpdateSupportedField;
        private bool vmNpivWwnSupportedField;
        private bool npivWwnOnNonRdmVmSupportedField;
        private bool vmNpivWwnDisableSupportedField;
        private bool vmNpivWwnDisableSupportedFieldSpecified;
        private bool vmNpivWwnUpdateSupportedField;
        private bool vmNpivWwnUpdateSupportedFieldSpecified;
        private bool swapPlacementSupportedField;
        private bool toolsSyncTimeSupportedField;
        private bool virtualMmuUsageSupportedField;
        private bool diskSharesSupportedField;
        private bool bootOptionsSupportedField;
        private bool bootRetryOptionsSupportedField;
        private bool bootRetryOptionsSupportedFieldSpecified;
        private bool settingVideoRamSizeSupportedField;
        private bool settingDisplayTopologySupportedField;
        private bool settingDisplayTopologySupportedFieldSpecified;
        private bool recordReplaySupportedField;
        private bool recordReplaySupportedFieldSpecified;
        private bool changeTrackingSupportedField;
        private bool changeTrackingSupportedFieldSpecified;
        private bool multipleCoresPerSocketSupportedField;
        private bool multipleCoresPerSocketSupportedFieldSpecified;
        private bool hostBasedReplicationSupportedField;
        private bool hostBasedReplicationSupportedFieldSpecified;
        private bool guestAutoLockSupportedField;
        private bool guestAutoLockSupportedFieldSpecified;
        private bool memoryReservationLockSupportedField;
        private bool memoryReservationLockSupportedFieldSpecified;
        private bool featureRequirementSupportedField;
        private bool featureRequirementSupportedFieldSpecified;
        private bool poweredOnMonitorTypeChangeSupportedField;
        private bool poweredOnMonitorTypeChangeSupportedFieldSpecified;
        private bool seSparseDiskSupportedField;
        private bool seSparseDiskSupportedFieldSpecified;
        private bool nestedHVSupportedField;
        private bool nestedHVSupportedFieldSpecified;
        private bool vPMCSupportedField;
        private bool vPMCSupportedFieldSpecified;
        private bool secureBootSupportedField;
        private bool secureBootSupportedFieldSpecified;
        private bool perVmEvcSupportedField;
        private bool perVmEvcSupportedFieldSpecified;
        private bool virtualMmuUsageIgnoredField;
        private bool virtualMmuUsageIgnoredFieldSpecified;
        private bool virtualExecUsageIgnoredField;
        private bool virtualExecUsageIgnoredFieldSpecified;
        private bool diskOnlySnapshotOnSuspendedVMSupportedField;
        private bool diskOnlySnapshotOnSuspendedVMSupportedFieldSpecified;
        private bool suspendToMemorySupportedField;
        private bool suspendToMemorySupportedFieldSpecified;
        private bool toolsSyncTimeAllowSupportedField;
        private bool toolsSyncTimeAllowSupportedFieldSpecified;
        private bool sevSupportedField;
        private bool sevSupportedFieldSpecified;
        private bool pmemFailoverSupportedField;
        private bool pmemFailoverSupportedFieldSpecified;
        private bool requireSgxAttestationSupportedField;
        private bool requireSgxAttestationSupportedFieldSpecified;
        private bool changeModeDisksSupportedField;
        private bool changeModeDisksSupportedFieldSpecified;
        private bool vendorDeviceGroupSupportedField;
        private bool vendorDeviceGroupSupportedFieldSpecified;
        
        public bool snapshotOperationsSupported {
            get {
                return this.snapshotOperationsSupportedField;
            }
            set {
                this.snapshotOperationsSupportedField = value;
            }
        }
        
        public bool multipleSnapshotsSupported {
            get {
                return this.multipleSnapshotsSupportedField;
            }
            set {
                this.multipleSnapshotsSupportedField = value;
            }
        }
        
        public bool snapshotConfigSupported {
            get {
                return this.snapshotConfigSupportedField;
            }
            set {
                this.snapshotConfigSupportedField = value;
            }
        }
        
        public bool poweredOffSnapshotsSupported {
            get {
                return this.poweredOffSnapshotsSupportedField;
            }
            set {
                this.poweredOffSnapshotsSupportedField = value;
            }
        }
        
        public bool memorySnapshotsSupported {
            get {
                return this.memorySnapshotsSupportedField;
            }
            set {
                this.memorySnapshotsSupportedField = value;
            }
        }
        
        public bool revertToSnapshotSupported {
            get {
                return this.revertToSnapshotSupportedField;
            }
            set {
                this.revertToSnapshotSupportedField = value;
            }
        }
        
        public bool quiescedSnapshotsSupported {
            get {
                return this.quiescedSnapshotsSupportedField;
            }
            set {
                this.quiescedSnapshotsSupportedField = value;
            }
        }
        
        public bool disableSnapshotsSupported {
            get {
                return this.disableSnapshotsSupportedField;
            }
            set {
                this.disableSnapshotsSupportedField = value;
            }
        }
        
        public bool lockSnapshotsSupported {
            get {
                return this.lockSnapshotsSupportedField;
            }
            set {
                this.lockSnapshotsSupportedField = value;
            }
        }
        
        public bool consolePreferencesSupported {
            get {
                return this.consolePreferencesSupportedField;
            }
            set {
                this.consolePreferencesSupportedField = value;
            }
        }
        
        public bool cpuFeatureMaskSupported {
            get {
                return this.cpuFeatureMaskSupportedField;
            }
            set {
                this.cpuFeatureMaskSupportedField = value;
            }
        }
        
        public bool s1AcpiManagementSupported {
            get {
                return this.s1AcpiManagementSupportedField;
            }
            set {
                this.s1AcpiManagementSupportedField = value;
            }
        }
        
        public bool settingScreenResolutionSupported {
            get {
                return this.settingScreenResolutionSupportedField;
            }
            set {
                this.settingScreenResolutionSupportedField = value;
            }
        }
        
        public bool toolsAutoUpdateSupported {
            get {
                return this.toolsAutoUpdateSupportedField;
            }
            set {
                this.toolsAutoUpdateSupportedField = value;
            }
        }
        
        public bool vmNpivWwnSupported {
            get {
                return this.vmNpivWwnSupportedField;
            }
            set {
                this.vmNpivWwnSupportedField = value;
            }
        }
        
        public bool npivWwnOnNonRdmVmSupported {
            get {
                return this.npivWwnOnNonRdmVmSupportedField;
            }
            set {
                this.npivWwnOnNonRdmVmSupportedField = value;
            }
        }
        
        public bool vmNpivWwnDisableSupported {
            get {
                return this.vmNpivWwnDisableSupportedField;
            }
            set {
                this.vmNpivWwnDisableSupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vmNpivWwnDisableSupportedSpecified {
            get {
                return this.vmNpivWwnDisableSupportedFieldSpecified;
            }
            set {
                this.vmNpivWwnDisableSupportedFieldSpecified = value;
            }
        }
        
        public bool vmNpivWwnUpdateSupported {
            get {
                return this.vmNpivWwnUpdateSupportedField;
            }
            set {
                this.vmNpivWwnUpdateSupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vmNpivWwnUpdateSupportedSpecified {
            get {
                return this.vmNpivWwnUpdateSupportedFieldSpecified;
            }
            set {
                this.vmNpivWwnUpdateSupportedFieldSpecified = value;
            }
        }
        
        public bool swapPlacementSupported {
            get {
                return this.swapPlacementSupportedField;
            }
            set {
                this.swapPlacementSupportedField = value;
            }
        }
        
        public bool toolsSyncTimeSupported {
            get {
                return this.toolsSyncTimeSupportedField;
            }
            set {
                this.toolsSyncTimeSupportedField = value;
            }
        }
        
        public bool virtualMmuUsageSupported {
            get {
                return this.virtualMmuUsageSupportedField;
            }
            set {
                this.virtualMmuUsageSupportedField = value;
            }
        }
        
        public bool diskSharesSupported {
            get {
                return this.diskSharesSupportedField;
            }
            set {
                this.diskSharesSupportedField = value;
            }
        }
        
        public bool bootOptionsSupported {
            get {
                return this.bootOptionsSupportedField;
            }
            set {
                this.bootOptionsSupportedField = value;
            }
        }
        
        public bool bootRetryOptionsSupported {
            get {
                return this.bootRetryOptionsSupportedField;
            }
            set {
                this.bootRetryOptionsSupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool bootRetryOptionsSupportedSpecified {
            get {
                return this.bootRetryOptionsSupportedFieldSpecified;
            }
            set {
                this.bootRetryOptionsSupportedFieldSpecified = value;
            }
        }
        
        public bool settingVideoRamSizeSupported {
            get {
                return this.settingVideoRamSizeSupportedField;
            }
            set {
                this.settingVideoRamSizeSupportedField = value;
            }
        }
        
        public bool settingDisplayTopologySupported {
            get {
                return this.settingDisplayTopologySupportedField;
            }
            set {
                this.settingDisplayTopologySupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool settingDisplayTopologySupportedSpecified {
            get {
                return this.settingDisplayTopologySupportedFieldSpecified;
            }
            set {
                this.settingDisplayTopologySupportedFieldSpecified = value;
            }
        }
        
        public bool recordReplaySupported {
            get {
                return this.recordReplaySupportedField;
            }
            set {
                this.recordReplaySupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool recordReplaySupportedSpecified {
            get {
                return this.recordReplaySupportedFieldSpecified;
            }
            set {
                this.recordReplaySupportedFieldSpecified = value;
            }
        }
        
        public bool changeTrackingSupported {
            get {
                return this.changeTrackingSupportedField;
            }
            set {
                this.changeTrackingSupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool changeTrackingSupportedSpecified {
            get {
                return this.changeTrackingSupportedFieldSpecified;
            }
            set {
                this.changeTrackingSupportedFieldSpecified = value;
            }
        }
        
        public bool multipleCoresPerSocketSupported {
            get {
                return this.multipleCoresPerSocketSupportedField;
            }
            set {
                this.multipleCoresPerSocketSupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool multipleCoresPerSocketSupportedSpecified {
            get {
                return this.multipleCoresPerSocketSupportedFieldSpecified;
            }
            set {
                this.multipleCoresPerSocketSupportedFieldSpecified = value;
            }
        }
        
        public bool hostBasedReplicationSupported {
            get {
                return this.hostBasedReplicationSupportedField;
            }
            set {
                this.hostBasedReplicationSupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hostBasedReplicationSupportedSpecified {
            get {
                return this.hostBasedReplicationSupportedFieldSpecified;
            }
            set {
                this.hostBasedReplicationSupportedFieldSpecified = value;
            }
        }
        
        public bool guestAutoLockSupported {
            get {
                return this.guestAutoLockSupportedField;
            }
            set {
                this.guestAutoLockSupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool guestAutoLockSupportedSpecified {
            get {
                return this.guestAutoLockSupportedFieldSpecified;
            }
            set {
                this.guestAutoLockSupportedFieldSpecified = value;
            }
        }
        
        public bool memoryReservationLockSupported {
            get {
                return this.memoryReservationLockSupportedField;
            }
            set {
                this.memoryReservationLockSupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool memoryReservationLockSupportedSpecified {
            get {
                return this.memoryReservationLockSupportedFieldSpecified;
            }
            set {
                this.memoryReservationLockSupportedFieldSpecified = value;
            }
        }
        
        public bool featureRequirementSupported {
            get {
                return this.featureRequirementSupportedField;
            }
            set {
                this.featureRequirementSupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool featureRequirementSupportedSpecified {
            get {
                return this.featureRequirementSupportedFieldSpecified;
            }
            set {
                this.featureRequirementSupportedFieldSpecified = value;
            }
        }
        
        public bool poweredOnMonitorTypeChangeSupported {
            get {
                return this.poweredOnMonitorTypeChangeSupportedField;
            }
            set {
                this.poweredOnMonitorTypeChangeSupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool poweredOnMonitorTypeChangeSupportedSpecified {
            get {
                return this.poweredOnMonitorTypeChangeSupportedFieldSpecified;
            }
            set {
                this.poweredOnMonitorTypeChangeSupportedFieldSpecified = value;
            }
        }
        
        public bool seSparseDiskSupported {
            get {
                return this.seSparseDiskSupportedField;
            }
            set {
                this.seSparseDiskSupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool seSparseDiskSupportedSpecified {
            get {
                return this.seSparseDiskSupportedFieldSpecified;
            }
            set {
                this.seSparseDiskSupportedFieldSpecified = value;
            }
        }
        
        public bool nestedHVSupported {
            get {
                return this.nestedHVSupportedField;
            }
            set {
                this.nestedHVSupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nestedHVSupportedSpecified {
            get {
                return this.nestedHVSupportedFieldSpecified;
            }
            set {
                this.nestedHVSupportedFieldSpecified = value;
            }
        }
        
        public bool vPMCSupported {
            get {
                return this.vPMCSupportedField;
            }
            set {
                this.vPMCSupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vPMCSupportedSpecified {
            get {
                return this.vPMCSupportedFieldSpecified;
            }
            set {
                this.vPMCSupportedFieldSpecified = value;
            }
        }
        
        public bool secureBootSupported {
            get {
                return this.secureBootSupportedField;
            }
            set {
                this.secureBootSupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool secureBootSupportedSpecified {
            get {
                return this.secureBootSupportedFieldSpecified;
            }
            set {
                this.secureBootSupportedFieldSpecified = value;
            }
        }
        
        public bool perVmEvcSupported {
            get {
                return this.perVmEvcSupportedField;
            }
            set {
                this.perVmEvcSupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool perVmEvcSupportedSpecified {
            get {
                return this.perVmEvcSupportedFieldSpecified;
            }
            set {
                this.perVmEvcSupportedFieldSpecified = value;
            }
        }
        
        public bool virtualMmuUsageIgnored {
            get {
                return this.virtualMmuUsageIgnoredField;
            }
            set {
                this.virtualMmuUsageIgnoredField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool virtualMmuUsageIgnoredSpecified {
            get {
                return this.virtualMmuUsageIgnoredFieldSpecified;
            }
            set {
                this.virtualMmuUsageIgnoredFieldSpecified = value;
            }
        }
        
        public bool virtualExecUsageIgnored {
            get {
                return this.virtualExecUsageIgnoredField;
            }
            set {
                this.virtualExecUsageIgnoredField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool virtualExecUsageIgnoredSpecified {
            get {
                return this.virtualExecUsageIgnoredFieldSpecified;
            }
            set {
                this.virtualExecUsageIgnoredFieldSpecified = value;
            }
        }
        
        public bool diskOnlySnapshotOnSuspendedVMSupported {
            get {
                return this.diskOnlySnapshotOnSuspendedVMSupportedField;
            }
            set {
                this.diskOnlySnapshotOnSuspendedVMSupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool diskOnlySnapshotOnSuspendedVMSupportedSpecified {
            get {
                return this.diskOnlySnapshotOnSuspendedVMSupportedFieldSpecified;
            }
            set {
                this.diskOnlySnapshotOnSuspendedVMSupportedFieldSpecified = value;
            }
        }
        
        public bool suspendToMemorySupported {
            get {
                return this.suspendToMemorySupportedField;
            }
            set {
                this.suspendToMemorySupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool suspendToMemorySupportedSpecified {
            get {
                return this.suspendToMemorySupportedFieldSpecified;
            }
            set {
                this.suspendToMemorySupportedFieldSpecified = value;
            }
        }
        
        public bool toolsSyncTimeAllowSupported {
            get {
                return this.toolsSyncTimeAllowSupportedField;
            }
            set {
                this.toolsSyncTimeAllowSupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool toolsSyncTimeAllowSupportedSpecified {
            get {
                return this.toolsSyncTimeAllowSupportedFieldSpecified;
            }
            set {
                this.toolsSyncTimeAllowSupportedFieldSpecified = value;
            }
        }
        
        public bool sevSupported {
            get {
                return this.sevSupportedField;
            }
            set {
                this.sevSupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sevSupportedSpecified {
            get {
                return this.sevSupportedFieldSpecified;
            }
            set {
                this.sevSupportedFieldSpecified = value;
            }
        }
        
        public bool pmemFailoverSupported {
            get {
                return this.pmemFailoverSupportedField;
            }
            set {
                this.pmemFailoverSupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pmemFailoverSupportedSpecified {
            get {
                return this.pmemFailoverSupportedFieldSpecified;
            }
            set {
                this.pmemFailoverSupportedFieldSpecified = value;
            }
        }
        
        public bool requireSgxAttestationSupported {
            get {
                return this.requireSgxAttestationSupportedField;
            }
            set {
                this.requireSgxAttestationSupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool requireSgxAttestationSupportedSpecified {
            get {
                return this.requireSgxAttestationSupportedFieldSpecified;
            }
            set {
                this.requireSgxAttestationSupportedFieldSpecified = value;
            }
        }
        
        public bool changeModeDisksSupported {
            get {
                return this.changeModeDisksSupportedField;
            }
            set {
                this.changeModeDisksSupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool changeModeDisksSupportedSpecified {
            get {
                return this.changeModeDisksSupportedFieldSpecified;
            }
            set {
                this.changeModeDisksSupportedFieldSpecified = value;
            }
        }
        
        public bool vendorDeviceGroupSupported {
            get {
                return this.vendorDeviceGroupSupportedField;
            }
            set {
                this.vendorDeviceGroupSupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vendorDeviceGroupSupportedSpecified {
            get {
                return this.vendorDeviceGroupSupportedFieldSpecified;
            }
            set {
                this.vendorDeviceGroupSupportedFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualMachinePropertyRelation : DynamicData {
        
        private DynamicProperty keyField;
        
        private DynamicProperty[] relationsField;
        
        public DynamicProperty key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("relations")]
        public DynamicProperty[] relations {
            get {
                return this.relationsField;
            }
            set {
                this.relationsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VchaClusterHealth : DynamicData {
        
        private VchaClusterRuntimeInfo runtimeInfoField;
        
        private LocalizableMessage[] healthMessagesField;
        
        private LocalizableMessage[] additionalInformationField;
        
        public VchaClusterRuntimeInfo runtimeInfo {
            get {
                return this.runtimeInfoField;
            }
            set {
                this.runtimeInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("healthMessages")]
        public LocalizableMessage[] healthMessages {
            get {
                return this.healthMessagesField;
            }
            set {
                this.healthMessagesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("additionalInformation")]
        public LocalizableMessage[] additionalInformation {
            get {
                return this.additionalInformationField;
            }
            set {
                this.additionalInformationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VchaClusterRuntimeInfo : DynamicData {
        
        private string clusterStateField;
        
        private VchaNodeRuntimeInfo[] nodeInfoField;
        
        private string clusterModeField;
        
        public string clusterState {
            get {
                return this.clusterStateField;
            }
            set {
                this.clusterStateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("nodeInfo")]
        public VchaNodeRuntimeInfo[] nodeInfo {
            get {
                return this.nodeInfoField;
            }
            set {
                this.nodeInfoField = value;
            }
        }
        
        public string clusterMode {
            get {
                return this.clusterModeField;
            }
            set {
                this.clusterModeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VchaNodeRuntimeInfo : DynamicData {
        
        private string nodeStateField;
        
        private string nodeRoleField;

        private string nodeIpField;

        public string nodeState {
            get {
                return this.nodeStateField;
            }
            set {
                this.nodeStateField = value;
            }
        }
        
        public string nodeRole {
            get {
                return this.nodeRoleField;
            }
            set {
                this.nodeRoleField = value;
            }
        }

        public string nodeIp {
            get {
                return this.nodeIpField;
            }
            set {
                this.nodeIpField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VchaClusterConfigInfo : DynamicData {
        
        private FailoverNodeInfo failoverNodeInfo1Field;
        
        private FailoverNodeInfo failoverNodeInfo2Field;
        
        private WitnessNodeInfo witnessNodeInfoField;
        
        private string stateField;
        
        public FailoverNodeInfo failoverNodeInfo1 {
            get {
                return this.failoverNodeInfo1Field;
            }
            set {
                this.failoverNodeInfo1Field = value;
            }
        }
        
        public FailoverNodeInfo failoverNodeInfo2 {
            get {
                return this.failoverNodeInfo2Field;
            }
            set {
                this.failoverNodeInfo2Field = value;
            }
        }
        
        public WitnessNodeInfo witnessNodeInfo {
            get {
                return this.witnessNodeInfoField;
            }
            set {
                this.witnessNodeInfoField = value;
            }
        }
        
        public string state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class FailoverNodeInfo : DynamicData {
        private CustomizationIPSettings clusterIpSettingsField;
        private CustomizationIPSettings failoverIpField;
        private string biosUuidField;
        
        public CustomizationIPSettings clusterIpSettings {
            get {
                return this.clusterIpSettingsField;
            }
            set {
                this.clusterIpSettingsField = value;
            }
        }
        
        public CustomizationIPSettings failoverIp {
            get {
                return this.failoverIpField;
            }
            set {
                this.failoverIpField = value;
            }
        }
        
        public string biosUuid {
            get {
                return this.biosUuidField;
            }
            set {
                this.biosUuidField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class CustomizationIPSettings : DynamicData {
        private CustomizationIpGenerator ipField;
        private string subnetMaskField;
        private string[] gatewayField;
        private CustomizationIPSettingsIpV6AddressSpec ipV6SpecField;
        private string[] dnsServerListField;
        private string dnsDomainField;
        private string primaryWINSField;
        private string secondaryWINSField;
        private CustomizationNetBIOSMode netBIOSField;
        private bool netBIOSFieldSpecified;
        
        public CustomizationIpGenerator ip {
            get {
                return this.ipField;
            }
            set {
                this.ipField = value;
            }
        }
        
        public string subnetMask {
            get {
                return this.subnetMaskField;
            }
            set {
                this.subnetMaskField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("gateway")]
        public string[] gateway {
            get {
                return this.gatewayField;
            }
            set {
                this.gatewayField = value;
            }
        }
        
        public CustomizationIPSettingsIpV6AddressSpec ipV6Spec {
            get {
                return this.ipV6SpecField;
            }
            set {
                this.ipV6SpecField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("dnsServerList")]
        public string[] dnsServerList {
            get {
                return this.dnsServerListField;
            }
            set {
                this.dnsServerListField = value;
            }
        }
        
        public string dnsDomain {
            get {
                return this.dnsDomainField;
            }
            set {
                this.dnsDomainField = value;
            }
        }
        
        public string primaryWINS {
            get {
                return this.primaryWINSField;
            }
            set {
                this.primaryWINSField = value;
            }
        }
        
        public string secondaryWINS {
            get {
                return this.secondaryWINSField;
            }
            set {
                this.secondaryWINSField = value;
            }
        }
        
        public CustomizationNetBIOSMode netBIOS {
            get {
                return this.netBIOSField;
            }
            set {
                this.netBIOSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool netBIOSSpecified {
            get {
                return this.netBIOSFieldSpecified;
            }
            set {
                this.netBIOSFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class CustomizationIpGenerator : DynamicData {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class CustomizationCustomIpGenerator : CustomizationIpGenerator {
        private string argumentField;

        public string argument {
            get {
                return this.argumentField;
            }
            set {
                this.argumentField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class CustomizationUnknownIpGenerator : CustomizationIpGenerator {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class CustomizationFixedIp : CustomizationIpGenerator {
        
        private string ipAddressField;
        
        public string ipAddress {
            get {
                return this.ipAddressField;
            }
            set {
                this.ipAddressField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class CustomizationDhcpIpGenerator : CustomizationIpGenerator {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class CustomizationIPSettingsIpV6AddressSpec : DynamicData {
        
        private CustomizationIpV6Generator[] ipField;
        
        private string[] gatewayField;
        
        [System.Xml.Serialization.XmlElementAttribute("ip")]
        public CustomizationIpV6Generator[] ip {
            get {
                return this.ipField;
            }
            set {
                this.ipField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("gateway")]
        public string[] gateway {
            get {
                return this.gatewayField;
            }
            set {
                this.gatewayField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class CustomizationIpV6Generator : DynamicData {
    }
}

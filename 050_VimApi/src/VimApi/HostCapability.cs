namespace VimApi {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostCapability:DynamicData {
        
        private bool recursiveResourcePoolsSupportedField;
        
        private bool cpuMemoryResourceConfigurationSupportedField;
        
        private bool rebootSupportedField;
        
        private bool shutdownSupportedField;
        
        private bool vmotionSupportedField;
        
        private bool standbySupportedField;
        
        private bool ipmiSupportedField;
        
        private bool ipmiSupportedFieldSpecified;
        
        private int maxSupportedVMsField;
        
        private bool maxSupportedVMsFieldSpecified;
        
        private int maxRunningVMsField;
        
        private bool maxRunningVMsFieldSpecified;
        
        private int maxSupportedVcpusField;
        
        private bool maxSupportedVcpusFieldSpecified;
        
        private int maxRegisteredVMsField;
        
        private bool maxRegisteredVMsFieldSpecified;
        
        private bool datastorePrincipalSupportedField;
        
        private bool sanSupportedField;
        
        private bool nfsSupportedField;
        
        private bool iscsiSupportedField;
        
        private bool vlanTaggingSupportedField;
        
        private bool nicTeamingSupportedField;
        
        private bool highGuestMemSupportedField;
        
        private bool maintenanceModeSupportedField;
        
        private bool suspendedRelocateSupportedField;
        
        private bool restrictedSnapshotRelocateSupportedField;
        
        private bool perVmSwapFilesField;
        
        private bool localSwapDatastoreSupportedField;
        
        private bool unsharedSwapVMotionSupportedField;
        
        private bool backgroundSnapshotsSupportedField;
        
        private bool preAssignedPCIUnitNumbersSupportedField;
        
        private bool screenshotSupportedField;
        
        private bool scaledScreenshotSupportedField;
        
        private bool storageVMotionSupportedField;
        
        private bool storageVMotionSupportedFieldSpecified;
        
        private bool vmotionWithStorageVMotionSupportedField;
        
        private bool vmotionWithStorageVMotionSupportedFieldSpecified;
        
        private bool vmotionAcrossNetworkSupportedField;
        
        private bool vmotionAcrossNetworkSupportedFieldSpecified;
        
        private int maxNumDisksSVMotionField;
        
        private bool maxNumDisksSVMotionFieldSpecified;
        
        private int maxVirtualDiskDescVersionSupportedField;
        
        private bool maxVirtualDiskDescVersionSupportedFieldSpecified;
        
        private bool hbrNicSelectionSupportedField;
        
        private bool hbrNicSelectionSupportedFieldSpecified;
        
        private bool vrNfcNicSelectionSupportedField;
        
        private bool vrNfcNicSelectionSupportedFieldSpecified;
        
        private bool recordReplaySupportedField;
        
        private bool recordReplaySupportedFieldSpecified;
        
        private bool ftSupportedField;
        
        private bool ftSupportedFieldSpecified;
        
        private string replayUnsupportedReasonField;
        
        private string[] replayCompatibilityIssuesField;
        
        private bool smpFtSupportedField;
        
        private bool smpFtSupportedFieldSpecified;
        
        private string[] ftCompatibilityIssuesField;
        
        private string[] smpFtCompatibilityIssuesField;
        
        private int maxVcpusPerFtVmField;
        
        private bool maxVcpusPerFtVmFieldSpecified;
        
        private bool loginBySSLThumbprintSupportedField;
        
        private bool loginBySSLThumbprintSupportedFieldSpecified;
        
        private bool cloneFromSnapshotSupportedField;
        
        private bool cloneFromSnapshotSupportedFieldSpecified;
        
        private bool deltaDiskBackingsSupportedField;
        
        private bool deltaDiskBackingsSupportedFieldSpecified;
        
        private bool perVMNetworkTrafficShapingSupportedField;
        
        private bool perVMNetworkTrafficShapingSupportedFieldSpecified;
        
        private bool tpmSupportedField;
        
        private bool tpmSupportedFieldSpecified;
        
        private string tpmVersionField;
        
        private bool txtEnabledField;
        
        private bool txtEnabledFieldSpecified;
        
        private HostCpuIdInfo[] supportedCpuFeatureField;
        
        private bool virtualExecUsageSupportedField;
        
        private bool virtualExecUsageSupportedFieldSpecified;
        
        private bool storageIORMSupportedField;
        
        private bool storageIORMSupportedFieldSpecified;
        
        private bool vmDirectPathGen2SupportedField;
        
        private bool vmDirectPathGen2SupportedFieldSpecified;
        
        private string[] vmDirectPathGen2UnsupportedReasonField;
        
        private string vmDirectPathGen2UnsupportedReasonExtendedField;
        
        private int[] supportedVmfsMajorVersionField;
        
        private bool vStorageCapableField;
        
        private bool vStorageCapableFieldSpecified;
        
        private bool snapshotRelayoutSupportedField;
        
        private bool snapshotRelayoutSupportedFieldSpecified;
        
        private bool firewallIpRulesSupportedField;
        
        private bool firewallIpRulesSupportedFieldSpecified;
        
        private bool servicePackageInfoSupportedField;
        
        private bool servicePackageInfoSupportedFieldSpecified;
        
        private int maxHostRunningVmsField;
        
        private bool maxHostRunningVmsFieldSpecified;
        
        private int maxHostSupportedVcpusField;
        
        private bool maxHostSupportedVcpusFieldSpecified;
        
        private bool vmfsDatastoreMountCapableField;
        
        private bool vmfsDatastoreMountCapableFieldSpecified;
        
        private bool eightPlusHostVmfsSharedAccessSupportedField;
        
        private bool eightPlusHostVmfsSharedAccessSupportedFieldSpecified;
        
        private bool nestedHVSupportedField;
        
        private bool nestedHVSupportedFieldSpecified;
        
        private bool vPMCSupportedField;
        
        private bool vPMCSupportedFieldSpecified;
        
        private bool interVMCommunicationThroughVMCISupportedField;
        
        private bool interVMCommunicationThroughVMCISupportedFieldSpecified;
        
        private bool scheduledHardwareUpgradeSupportedField;
        
        private bool scheduledHardwareUpgradeSupportedFieldSpecified;
        
        private bool featureCapabilitiesSupportedField;
        
        private bool featureCapabilitiesSupportedFieldSpecified;
        
        private bool latencySensitivitySupportedField;
        
        private bool latencySensitivitySupportedFieldSpecified;
        
        private bool storagePolicySupportedField;
        
        private bool storagePolicySupportedFieldSpecified;
        
        private bool accel3dSupportedField;
        
        private bool accel3dSupportedFieldSpecified;
        
        private bool reliableMemoryAwareField;
        
        private bool reliableMemoryAwareFieldSpecified;
        
        private bool multipleNetworkStackInstanceSupportedField;
        
        private bool multipleNetworkStackInstanceSupportedFieldSpecified;
        
        private bool messageBusProxySupportedField;
        
        private bool messageBusProxySupportedFieldSpecified;
        
        private bool vsanSupportedField;
        
        private bool vsanSupportedFieldSpecified;
        
        private bool vFlashSupportedField;
        
        private bool vFlashSupportedFieldSpecified;
        
        private bool hostAccessManagerSupportedField;
        
        private bool hostAccessManagerSupportedFieldSpecified;
        
        private bool provisioningNicSelectionSupportedField;
        
        private bool provisioningNicSelectionSupportedFieldSpecified;
        
        private bool nfs41SupportedField;
        
        private bool nfs41SupportedFieldSpecified;
        
        private bool nfs41Krb5iSupportedField;
        
        private bool nfs41Krb5iSupportedFieldSpecified;
        
        private bool turnDiskLocatorLedSupportedField;
        
        private bool turnDiskLocatorLedSupportedFieldSpecified;
        
        private bool virtualVolumeDatastoreSupportedField;
        
        private bool virtualVolumeDatastoreSupportedFieldSpecified;
        
        private bool markAsSsdSupportedField;
        
        private bool markAsSsdSupportedFieldSpecified;
        
        private bool markAsLocalSupportedField;
        
        private bool markAsLocalSupportedFieldSpecified;
        
        private bool smartCardAuthenticationSupportedField;
        
        private bool smartCardAuthenticationSupportedFieldSpecified;
        
        private bool pMemSupportedField;
        
        private bool pMemSupportedFieldSpecified;
        
        private bool pMemSnapshotSupportedField;
        
        private bool pMemSnapshotSupportedFieldSpecified;
        
        private bool cryptoSupportedField;
        
        private bool cryptoSupportedFieldSpecified;
        
        private bool oneKVolumeAPIsSupportedField;
        
        private bool oneKVolumeAPIsSupportedFieldSpecified;
        
        private bool gatewayOnNicSupportedField;
        
        private bool gatewayOnNicSupportedFieldSpecified;
        
        private bool upitSupportedField;
        
        private bool upitSupportedFieldSpecified;
        
        private bool cpuHwMmuSupportedField;
        
        private bool cpuHwMmuSupportedFieldSpecified;
        
        private bool encryptedVMotionSupportedField;
        
        private bool encryptedVMotionSupportedFieldSpecified;
        
        private bool encryptionChangeOnAddRemoveSupportedField;
        
        private bool encryptionChangeOnAddRemoveSupportedFieldSpecified;
        
        private bool encryptionHotOperationSupportedField;
        
        private bool encryptionHotOperationSupportedFieldSpecified;
        
        private bool encryptionWithSnapshotsSupportedField;
        
        private bool encryptionWithSnapshotsSupportedFieldSpecified;
        
        private bool encryptionFaultToleranceSupportedField;
        
        private bool encryptionFaultToleranceSupportedFieldSpecified;
        
        private bool encryptionMemorySaveSupportedField;
        
        private bool encryptionMemorySaveSupportedFieldSpecified;
        
        private bool encryptionRDMSupportedField;
        
        private bool encryptionRDMSupportedFieldSpecified;
        
        private bool encryptionVFlashSupportedField;
        
        private bool encryptionVFlashSupportedFieldSpecified;
        
        private bool encryptionCBRCSupportedField;
        
        private bool encryptionCBRCSupportedFieldSpecified;
        
        private bool encryptionHBRSupportedField;
        
        private bool encryptionHBRSupportedFieldSpecified;
        
        private bool ftEfiSupportedField;
        
        private bool ftEfiSupportedFieldSpecified;
        
        private string unmapMethodSupportedField;
        
        private int maxMemMBPerFtVmField;
        
        private bool maxMemMBPerFtVmFieldSpecified;
        
        private bool virtualMmuUsageIgnoredField;
        
        private bool virtualMmuUsageIgnoredFieldSpecified;
        
        private bool virtualExecUsageIgnoredField;
        
        private bool virtualExecUsageIgnoredFieldSpecified;
        
        private bool vmCreateDateSupportedField;
        
        private bool vmCreateDateSupportedFieldSpecified;
        
        private bool vmfs3EOLSupportedField;
        
        private bool vmfs3EOLSupportedFieldSpecified;
        
        private bool ftVmcpSupportedField;
        
        private bool ftVmcpSupportedFieldSpecified;
        
        private bool quickBootSupportedField;
        
        private bool quickBootSupportedFieldSpecified;
        
        private bool encryptedFtSupportedField;
        
        private bool encryptedFtSupportedFieldSpecified;
        
        private bool assignableHardwareSupportedField;
        
        private bool assignableHardwareSupportedFieldSpecified;
        
        private bool suspendToMemorySupportedField;
        
        private bool suspendToMemorySupportedFieldSpecified;
        
        private bool useFeatureReqsForOldHWvField;
        
        private bool useFeatureReqsForOldHWvFieldSpecified;
        
        private bool markPerenniallyReservedSupportedField;
        
        private bool markPerenniallyReservedSupportedFieldSpecified;
        
        private bool hppPspSupportedField;
        
        private bool hppPspSupportedFieldSpecified;
        
        private bool deviceRebindWithoutRebootSupportedField;
        
        private bool deviceRebindWithoutRebootSupportedFieldSpecified;
        
        private bool storagePolicyChangeSupportedField;
        
        private bool storagePolicyChangeSupportedFieldSpecified;
        
        private bool precisionTimeProtocolSupportedField;
        
        private bool precisionTimeProtocolSupportedFieldSpecified;
        
        private bool remoteDeviceVMotionSupportedField;
        
        private bool remoteDeviceVMotionSupportedFieldSpecified;
        
        private int maxSupportedVmMemoryField;
        
        private bool maxSupportedVmMemoryFieldSpecified;
        
        private bool ahDeviceHintsSupportedField;
        
        private bool ahDeviceHintsSupportedFieldSpecified;
        
        private bool nvmeOverTcpSupportedField;
        
        private bool nvmeOverTcpSupportedFieldSpecified;
        
        private bool nvmeStorageFabricServicesSupportedField;
        
        private bool nvmeStorageFabricServicesSupportedFieldSpecified;
        
        private bool assignHwPciConfigSupportedField;
        
        private bool assignHwPciConfigSupportedFieldSpecified;
        
        private bool timeConfigSupportedField;
        
        private bool timeConfigSupportedFieldSpecified;
        
        private bool nvmeBatchOperationsSupportedField;
        
        private bool nvmeBatchOperationsSupportedFieldSpecified;
        
        private bool pMemFailoverSupportedField;
        
        private bool pMemFailoverSupportedFieldSpecified;
        
        private bool hostConfigEncryptionSupportedField;
        
        private bool hostConfigEncryptionSupportedFieldSpecified;
        
        private int maxSupportedSimultaneousThreadsField;
        
        private bool maxSupportedSimultaneousThreadsFieldSpecified;
        
        private bool ptpConfigSupportedField;
        
        private bool ptpConfigSupportedFieldSpecified;
        
        private int maxSupportedPtpPortsField;
        
        private bool maxSupportedPtpPortsFieldSpecified;
        
        private bool sgxRegistrationSupportedField;
        
        private bool sgxRegistrationSupportedFieldSpecified;
        
        private bool pMemIndependentSnapshotSupportedField;
        
        private bool pMemIndependentSnapshotSupportedFieldSpecified;
        
        private bool iommuSLDirtyCapableField;
        
        private bool iommuSLDirtyCapableFieldSpecified;
        
        private bool vmknicBindingSupportedField;
        
        private bool vmknicBindingSupportedFieldSpecified;
        
        private bool ultralowFixedUnmapSupportedField;
        
        private bool ultralowFixedUnmapSupportedFieldSpecified;
        
        private bool nvmeVvolSupportedField;
        
        private bool nvmeVvolSupportedFieldSpecified;
        
        private bool fptHotplugSupportedField;
        
        private bool fptHotplugSupportedFieldSpecified;
        
        private bool mconnectSupportedField;
        
        private bool mconnectSupportedFieldSpecified;
        
        private bool vsanNicMgmtSupportedField;
        
        private bool vsanNicMgmtSupportedFieldSpecified;
        
        private bool vvolNQNSupportedField;
        
        private bool vvolNQNSupportedFieldSpecified;
        
        /// <remarks/>
        public bool recursiveResourcePoolsSupported {
            get {
                return this.recursiveResourcePoolsSupportedField;
            }
            set {
                this.recursiveResourcePoolsSupportedField = value;
            }
        }
        
        /// <remarks/>
        public bool cpuMemoryResourceConfigurationSupported {
            get {
                return this.cpuMemoryResourceConfigurationSupportedField;
            }
            set {
                this.cpuMemoryResourceConfigurationSupportedField = value;
            }
        }
        
        /// <remarks/>
        public bool rebootSupported {
            get {
                return this.rebootSupportedField;
            }
            set {
                this.rebootSupportedField = value;
            }
        }
        
        /// <remarks/>
        public bool shutdownSupported {
            get {
                return this.shutdownSupportedField;
            }
            set {
                this.shutdownSupportedField = value;
            }
        }
        
        /// <remarks/>
        public bool vmotionSupported {
            get {
                return this.vmotionSupportedField;
            }
            set {
                this.vmotionSupportedField = value;
            }
        }
        
        /// <remarks/>
        public bool standbySupported {
            get {
                return this.standbySupportedField;
            }
            set {
                this.standbySupportedField = value;
            }
        }
        
        /// <remarks/>
        public bool ipmiSupported {
            get {
                return this.ipmiSupportedField;
            }
            set {
                this.ipmiSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ipmiSupportedSpecified {
            get {
                return this.ipmiSupportedFieldSpecified;
            }
            set {
                this.ipmiSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int maxSupportedVMs {
            get {
                return this.maxSupportedVMsField;
            }
            set {
                this.maxSupportedVMsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxSupportedVMsSpecified {
            get {
                return this.maxSupportedVMsFieldSpecified;
            }
            set {
                this.maxSupportedVMsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int maxRunningVMs {
            get {
                return this.maxRunningVMsField;
            }
            set {
                this.maxRunningVMsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxRunningVMsSpecified {
            get {
                return this.maxRunningVMsFieldSpecified;
            }
            set {
                this.maxRunningVMsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int maxSupportedVcpus {
            get {
                return this.maxSupportedVcpusField;
            }
            set {
                this.maxSupportedVcpusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxSupportedVcpusSpecified {
            get {
                return this.maxSupportedVcpusFieldSpecified;
            }
            set {
                this.maxSupportedVcpusFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int maxRegisteredVMs {
            get {
                return this.maxRegisteredVMsField;
            }
            set {
                this.maxRegisteredVMsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxRegisteredVMsSpecified {
            get {
                return this.maxRegisteredVMsFieldSpecified;
            }
            set {
                this.maxRegisteredVMsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool datastorePrincipalSupported {
            get {
                return this.datastorePrincipalSupportedField;
            }
            set {
                this.datastorePrincipalSupportedField = value;
            }
        }
        
        /// <remarks/>
        public bool sanSupported {
            get {
                return this.sanSupportedField;
            }
            set {
                this.sanSupportedField = value;
            }
        }
        
        /// <remarks/>
        public bool nfsSupported {
            get {
                return this.nfsSupportedField;
            }
            set {
                this.nfsSupportedField = value;
            }
        }
        
        /// <remarks/>
        public bool iscsiSupported {
            get {
                return this.iscsiSupportedField;
            }
            set {
                this.iscsiSupportedField = value;
            }
        }
        
        /// <remarks/>
        public bool vlanTaggingSupported {
            get {
                return this.vlanTaggingSupportedField;
            }
            set {
                this.vlanTaggingSupportedField = value;
            }
        }
        
        /// <remarks/>
        public bool nicTeamingSupported {
            get {
                return this.nicTeamingSupportedField;
            }
            set {
                this.nicTeamingSupportedField = value;
            }
        }
        
        /// <remarks/>
        public bool highGuestMemSupported {
            get {
                return this.highGuestMemSupportedField;
            }
            set {
                this.highGuestMemSupportedField = value;
            }
        }
        
        /// <remarks/>
        public bool maintenanceModeSupported {
            get {
                return this.maintenanceModeSupportedField;
            }
            set {
                this.maintenanceModeSupportedField = value;
            }
        }
        
        /// <remarks/>
        public bool suspendedRelocateSupported {
            get {
                return this.suspendedRelocateSupportedField;
            }
            set {
                this.suspendedRelocateSupportedField = value;
            }
        }
        
        /// <remarks/>
        public bool restrictedSnapshotRelocateSupported {
            get {
                return this.restrictedSnapshotRelocateSupportedField;
            }
            set {
                this.restrictedSnapshotRelocateSupportedField = value;
            }
        }
        
        /// <remarks/>
        public bool perVmSwapFiles {
            get {
                return this.perVmSwapFilesField;
            }
            set {
                this.perVmSwapFilesField = value;
            }
        }
        
        /// <remarks/>
        public bool localSwapDatastoreSupported {
            get {
                return this.localSwapDatastoreSupportedField;
            }
            set {
                this.localSwapDatastoreSupportedField = value;
            }
        }
        
        /// <remarks/>
        public bool unsharedSwapVMotionSupported {
            get {
                return this.unsharedSwapVMotionSupportedField;
            }
            set {
                this.unsharedSwapVMotionSupportedField = value;
            }
        }
        
        /// <remarks/>
        public bool backgroundSnapshotsSupported {
            get {
                return this.backgroundSnapshotsSupportedField;
            }
            set {
                this.backgroundSnapshotsSupportedField = value;
            }
        }
        
        /// <remarks/>
        public bool preAssignedPCIUnitNumbersSupported {
            get {
                return this.preAssignedPCIUnitNumbersSupportedField;
            }
            set {
                this.preAssignedPCIUnitNumbersSupportedField = value;
            }
        }
        
        /// <remarks/>
        public bool screenshotSupported {
            get {
                return this.screenshotSupportedField;
            }
            set {
                this.screenshotSupportedField = value;
            }
        }
        
        /// <remarks/>
        public bool scaledScreenshotSupported {
            get {
                return this.scaledScreenshotSupportedField;
            }
            set {
                this.scaledScreenshotSupportedField = value;
            }
        }
        
        /// <remarks/>
        public bool storageVMotionSupported {
            get {
                return this.storageVMotionSupportedField;
            }
            set {
                this.storageVMotionSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool storageVMotionSupportedSpecified {
            get {
                return this.storageVMotionSupportedFieldSpecified;
            }
            set {
                this.storageVMotionSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool vmotionWithStorageVMotionSupported {
            get {
                return this.vmotionWithStorageVMotionSupportedField;
            }
            set {
                this.vmotionWithStorageVMotionSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vmotionWithStorageVMotionSupportedSpecified {
            get {
                return this.vmotionWithStorageVMotionSupportedFieldSpecified;
            }
            set {
                this.vmotionWithStorageVMotionSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool vmotionAcrossNetworkSupported {
            get {
                return this.vmotionAcrossNetworkSupportedField;
            }
            set {
                this.vmotionAcrossNetworkSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vmotionAcrossNetworkSupportedSpecified {
            get {
                return this.vmotionAcrossNetworkSupportedFieldSpecified;
            }
            set {
                this.vmotionAcrossNetworkSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int maxNumDisksSVMotion {
            get {
                return this.maxNumDisksSVMotionField;
            }
            set {
                this.maxNumDisksSVMotionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxNumDisksSVMotionSpecified {
            get {
                return this.maxNumDisksSVMotionFieldSpecified;
            }
            set {
                this.maxNumDisksSVMotionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int maxVirtualDiskDescVersionSupported {
            get {
                return this.maxVirtualDiskDescVersionSupportedField;
            }
            set {
                this.maxVirtualDiskDescVersionSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxVirtualDiskDescVersionSupportedSpecified {
            get {
                return this.maxVirtualDiskDescVersionSupportedFieldSpecified;
            }
            set {
                this.maxVirtualDiskDescVersionSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool hbrNicSelectionSupported {
            get {
                return this.hbrNicSelectionSupportedField;
            }
            set {
                this.hbrNicSelectionSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hbrNicSelectionSupportedSpecified {
            get {
                return this.hbrNicSelectionSupportedFieldSpecified;
            }
            set {
                this.hbrNicSelectionSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool vrNfcNicSelectionSupported {
            get {
                return this.vrNfcNicSelectionSupportedField;
            }
            set {
                this.vrNfcNicSelectionSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vrNfcNicSelectionSupportedSpecified {
            get {
                return this.vrNfcNicSelectionSupportedFieldSpecified;
            }
            set {
                this.vrNfcNicSelectionSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool recordReplaySupported {
            get {
                return this.recordReplaySupportedField;
            }
            set {
                this.recordReplaySupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool recordReplaySupportedSpecified {
            get {
                return this.recordReplaySupportedFieldSpecified;
            }
            set {
                this.recordReplaySupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool ftSupported {
            get {
                return this.ftSupportedField;
            }
            set {
                this.ftSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ftSupportedSpecified {
            get {
                return this.ftSupportedFieldSpecified;
            }
            set {
                this.ftSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string replayUnsupportedReason {
            get {
                return this.replayUnsupportedReasonField;
            }
            set {
                this.replayUnsupportedReasonField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("replayCompatibilityIssues")]
        public string[] replayCompatibilityIssues {
            get {
                return this.replayCompatibilityIssuesField;
            }
            set {
                this.replayCompatibilityIssuesField = value;
            }
        }
        
        /// <remarks/>
        public bool smpFtSupported {
            get {
                return this.smpFtSupportedField;
            }
            set {
                this.smpFtSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool smpFtSupportedSpecified {
            get {
                return this.smpFtSupportedFieldSpecified;
            }
            set {
                this.smpFtSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ftCompatibilityIssues")]
        public string[] ftCompatibilityIssues {
            get {
                return this.ftCompatibilityIssuesField;
            }
            set {
                this.ftCompatibilityIssuesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("smpFtCompatibilityIssues")]
        public string[] smpFtCompatibilityIssues {
            get {
                return this.smpFtCompatibilityIssuesField;
            }
            set {
                this.smpFtCompatibilityIssuesField = value;
            }
        }
        
        /// <remarks/>
        public int maxVcpusPerFtVm {
            get {
                return this.maxVcpusPerFtVmField;
            }
            set {
                this.maxVcpusPerFtVmField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxVcpusPerFtVmSpecified {
            get {
                return this.maxVcpusPerFtVmFieldSpecified;
            }
            set {
                this.maxVcpusPerFtVmFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool loginBySSLThumbprintSupported {
            get {
                return this.loginBySSLThumbprintSupportedField;
            }
            set {
                this.loginBySSLThumbprintSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool loginBySSLThumbprintSupportedSpecified {
            get {
                return this.loginBySSLThumbprintSupportedFieldSpecified;
            }
            set {
                this.loginBySSLThumbprintSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool cloneFromSnapshotSupported {
            get {
                return this.cloneFromSnapshotSupportedField;
            }
            set {
                this.cloneFromSnapshotSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cloneFromSnapshotSupportedSpecified {
            get {
                return this.cloneFromSnapshotSupportedFieldSpecified;
            }
            set {
                this.cloneFromSnapshotSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool deltaDiskBackingsSupported {
            get {
                return this.deltaDiskBackingsSupportedField;
            }
            set {
                this.deltaDiskBackingsSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deltaDiskBackingsSupportedSpecified {
            get {
                return this.deltaDiskBackingsSupportedFieldSpecified;
            }
            set {
                this.deltaDiskBackingsSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool perVMNetworkTrafficShapingSupported {
            get {
                return this.perVMNetworkTrafficShapingSupportedField;
            }
            set {
                this.perVMNetworkTrafficShapingSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool perVMNetworkTrafficShapingSupportedSpecified {
            get {
                return this.perVMNetworkTrafficShapingSupportedFieldSpecified;
            }
            set {
                this.perVMNetworkTrafficShapingSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool tpmSupported {
            get {
                return this.tpmSupportedField;
            }
            set {
                this.tpmSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool tpmSupportedSpecified {
            get {
                return this.tpmSupportedFieldSpecified;
            }
            set {
                this.tpmSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string tpmVersion {
            get {
                return this.tpmVersionField;
            }
            set {
                this.tpmVersionField = value;
            }
        }
        
        /// <remarks/>
        public bool txtEnabled {
            get {
                return this.txtEnabledField;
            }
            set {
                this.txtEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool txtEnabledSpecified {
            get {
                return this.txtEnabledFieldSpecified;
            }
            set {
                this.txtEnabledFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("supportedCpuFeature")]
        public HostCpuIdInfo[] supportedCpuFeature {
            get {
                return this.supportedCpuFeatureField;
            }
            set {
                this.supportedCpuFeatureField = value;
            }
        }
        
        /// <remarks/>
        public bool virtualExecUsageSupported {
            get {
                return this.virtualExecUsageSupportedField;
            }
            set {
                this.virtualExecUsageSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool virtualExecUsageSupportedSpecified {
            get {
                return this.virtualExecUsageSupportedFieldSpecified;
            }
            set {
                this.virtualExecUsageSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool storageIORMSupported {
            get {
                return this.storageIORMSupportedField;
            }
            set {
                this.storageIORMSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool storageIORMSupportedSpecified {
            get {
                return this.storageIORMSupportedFieldSpecified;
            }
            set {
                this.storageIORMSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool vmDirectPathGen2Supported {
            get {
                return this.vmDirectPathGen2SupportedField;
            }
            set {
                this.vmDirectPathGen2SupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vmDirectPathGen2SupportedSpecified {
            get {
                return this.vmDirectPathGen2SupportedFieldSpecified;
            }
            set {
                this.vmDirectPathGen2SupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("vmDirectPathGen2UnsupportedReason")]
        public string[] vmDirectPathGen2UnsupportedReason {
            get {
                return this.vmDirectPathGen2UnsupportedReasonField;
            }
            set {
                this.vmDirectPathGen2UnsupportedReasonField = value;
            }
        }
        
        /// <remarks/>
        public string vmDirectPathGen2UnsupportedReasonExtended {
            get {
                return this.vmDirectPathGen2UnsupportedReasonExtendedField;
            }
            set {
                this.vmDirectPathGen2UnsupportedReasonExtendedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("supportedVmfsMajorVersion")]
        public int[] supportedVmfsMajorVersion {
            get {
                return this.supportedVmfsMajorVersionField;
            }
            set {
                this.supportedVmfsMajorVersionField = value;
            }
        }
        
        /// <remarks/>
        public bool vStorageCapable {
            get {
                return this.vStorageCapableField;
            }
            set {
                this.vStorageCapableField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vStorageCapableSpecified {
            get {
                return this.vStorageCapableFieldSpecified;
            }
            set {
                this.vStorageCapableFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool snapshotRelayoutSupported {
            get {
                return this.snapshotRelayoutSupportedField;
            }
            set {
                this.snapshotRelayoutSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool snapshotRelayoutSupportedSpecified {
            get {
                return this.snapshotRelayoutSupportedFieldSpecified;
            }
            set {
                this.snapshotRelayoutSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool firewallIpRulesSupported {
            get {
                return this.firewallIpRulesSupportedField;
            }
            set {
                this.firewallIpRulesSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool firewallIpRulesSupportedSpecified {
            get {
                return this.firewallIpRulesSupportedFieldSpecified;
            }
            set {
                this.firewallIpRulesSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool servicePackageInfoSupported {
            get {
                return this.servicePackageInfoSupportedField;
            }
            set {
                this.servicePackageInfoSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool servicePackageInfoSupportedSpecified {
            get {
                return this.servicePackageInfoSupportedFieldSpecified;
            }
            set {
                this.servicePackageInfoSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int maxHostRunningVms {
            get {
                return this.maxHostRunningVmsField;
            }
            set {
                this.maxHostRunningVmsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxHostRunningVmsSpecified {
            get {
                return this.maxHostRunningVmsFieldSpecified;
            }
            set {
                this.maxHostRunningVmsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int maxHostSupportedVcpus {
            get {
                return this.maxHostSupportedVcpusField;
            }
            set {
                this.maxHostSupportedVcpusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxHostSupportedVcpusSpecified {
            get {
                return this.maxHostSupportedVcpusFieldSpecified;
            }
            set {
                this.maxHostSupportedVcpusFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool vmfsDatastoreMountCapable {
            get {
                return this.vmfsDatastoreMountCapableField;
            }
            set {
                this.vmfsDatastoreMountCapableField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vmfsDatastoreMountCapableSpecified {
            get {
                return this.vmfsDatastoreMountCapableFieldSpecified;
            }
            set {
                this.vmfsDatastoreMountCapableFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool eightPlusHostVmfsSharedAccessSupported {
            get {
                return this.eightPlusHostVmfsSharedAccessSupportedField;
            }
            set {
                this.eightPlusHostVmfsSharedAccessSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool eightPlusHostVmfsSharedAccessSupportedSpecified {
            get {
                return this.eightPlusHostVmfsSharedAccessSupportedFieldSpecified;
            }
            set {
                this.eightPlusHostVmfsSharedAccessSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool nestedHVSupported {
            get {
                return this.nestedHVSupportedField;
            }
            set {
                this.nestedHVSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nestedHVSupportedSpecified {
            get {
                return this.nestedHVSupportedFieldSpecified;
            }
            set {
                this.nestedHVSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool vPMCSupported {
            get {
                return this.vPMCSupportedField;
            }
            set {
                this.vPMCSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vPMCSupportedSpecified {
            get {
                return this.vPMCSupportedFieldSpecified;
            }
            set {
                this.vPMCSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool interVMCommunicationThroughVMCISupported {
            get {
                return this.interVMCommunicationThroughVMCISupportedField;
            }
            set {
                this.interVMCommunicationThroughVMCISupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool interVMCommunicationThroughVMCISupportedSpecified {
            get {
                return this.interVMCommunicationThroughVMCISupportedFieldSpecified;
            }
            set {
                this.interVMCommunicationThroughVMCISupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool scheduledHardwareUpgradeSupported {
            get {
                return this.scheduledHardwareUpgradeSupportedField;
            }
            set {
                this.scheduledHardwareUpgradeSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool scheduledHardwareUpgradeSupportedSpecified {
            get {
                return this.scheduledHardwareUpgradeSupportedFieldSpecified;
            }
            set {
                this.scheduledHardwareUpgradeSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool featureCapabilitiesSupported {
            get {
                return this.featureCapabilitiesSupportedField;
            }
            set {
                this.featureCapabilitiesSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool featureCapabilitiesSupportedSpecified {
            get {
                return this.featureCapabilitiesSupportedFieldSpecified;
            }
            set {
                this.featureCapabilitiesSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool latencySensitivitySupported {
            get {
                return this.latencySensitivitySupportedField;
            }
            set {
                this.latencySensitivitySupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool latencySensitivitySupportedSpecified {
            get {
                return this.latencySensitivitySupportedFieldSpecified;
            }
            set {
                this.latencySensitivitySupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool storagePolicySupported {
            get {
                return this.storagePolicySupportedField;
            }
            set {
                this.storagePolicySupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool storagePolicySupportedSpecified {
            get {
                return this.storagePolicySupportedFieldSpecified;
            }
            set {
                this.storagePolicySupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool accel3dSupported {
            get {
                return this.accel3dSupportedField;
            }
            set {
                this.accel3dSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool accel3dSupportedSpecified {
            get {
                return this.accel3dSupportedFieldSpecified;
            }
            set {
                this.accel3dSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool reliableMemoryAware {
            get {
                return this.reliableMemoryAwareField;
            }
            set {
                this.reliableMemoryAwareField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool reliableMemoryAwareSpecified {
            get {
                return this.reliableMemoryAwareFieldSpecified;
            }
            set {
                this.reliableMemoryAwareFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool multipleNetworkStackInstanceSupported {
            get {
                return this.multipleNetworkStackInstanceSupportedField;
            }
            set {
                this.multipleNetworkStackInstanceSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool multipleNetworkStackInstanceSupportedSpecified {
            get {
                return this.multipleNetworkStackInstanceSupportedFieldSpecified;
            }
            set {
                this.multipleNetworkStackInstanceSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool messageBusProxySupported {
            get {
                return this.messageBusProxySupportedField;
            }
            set {
                this.messageBusProxySupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool messageBusProxySupportedSpecified {
            get {
                return this.messageBusProxySupportedFieldSpecified;
            }
            set {
                this.messageBusProxySupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool vsanSupported {
            get {
                return this.vsanSupportedField;
            }
            set {
                this.vsanSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vsanSupportedSpecified {
            get {
                return this.vsanSupportedFieldSpecified;
            }
            set {
                this.vsanSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool vFlashSupported {
            get {
                return this.vFlashSupportedField;
            }
            set {
                this.vFlashSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vFlashSupportedSpecified {
            get {
                return this.vFlashSupportedFieldSpecified;
            }
            set {
                this.vFlashSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool hostAccessManagerSupported {
            get {
                return this.hostAccessManagerSupportedField;
            }
            set {
                this.hostAccessManagerSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hostAccessManagerSupportedSpecified {
            get {
                return this.hostAccessManagerSupportedFieldSpecified;
            }
            set {
                this.hostAccessManagerSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool provisioningNicSelectionSupported {
            get {
                return this.provisioningNicSelectionSupportedField;
            }
            set {
                this.provisioningNicSelectionSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool provisioningNicSelectionSupportedSpecified {
            get {
                return this.provisioningNicSelectionSupportedFieldSpecified;
            }
            set {
                this.provisioningNicSelectionSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool nfs41Supported {
            get {
                return this.nfs41SupportedField;
            }
            set {
                this.nfs41SupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nfs41SupportedSpecified {
            get {
                return this.nfs41SupportedFieldSpecified;
            }
            set {
                this.nfs41SupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool nfs41Krb5iSupported {
            get {
                return this.nfs41Krb5iSupportedField;
            }
            set {
                this.nfs41Krb5iSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nfs41Krb5iSupportedSpecified {
            get {
                return this.nfs41Krb5iSupportedFieldSpecified;
            }
            set {
                this.nfs41Krb5iSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool turnDiskLocatorLedSupported {
            get {
                return this.turnDiskLocatorLedSupportedField;
            }
            set {
                this.turnDiskLocatorLedSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool turnDiskLocatorLedSupportedSpecified {
            get {
                return this.turnDiskLocatorLedSupportedFieldSpecified;
            }
            set {
                this.turnDiskLocatorLedSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool virtualVolumeDatastoreSupported {
            get {
                return this.virtualVolumeDatastoreSupportedField;
            }
            set {
                this.virtualVolumeDatastoreSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool virtualVolumeDatastoreSupportedSpecified {
            get {
                return this.virtualVolumeDatastoreSupportedFieldSpecified;
            }
            set {
                this.virtualVolumeDatastoreSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool markAsSsdSupported {
            get {
                return this.markAsSsdSupportedField;
            }
            set {
                this.markAsSsdSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool markAsSsdSupportedSpecified {
            get {
                return this.markAsSsdSupportedFieldSpecified;
            }
            set {
                this.markAsSsdSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool markAsLocalSupported {
            get {
                return this.markAsLocalSupportedField;
            }
            set {
                this.markAsLocalSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool markAsLocalSupportedSpecified {
            get {
                return this.markAsLocalSupportedFieldSpecified;
            }
            set {
                this.markAsLocalSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool smartCardAuthenticationSupported {
            get {
                return this.smartCardAuthenticationSupportedField;
            }
            set {
                this.smartCardAuthenticationSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool smartCardAuthenticationSupportedSpecified {
            get {
                return this.smartCardAuthenticationSupportedFieldSpecified;
            }
            set {
                this.smartCardAuthenticationSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool pMemSupported {
            get {
                return this.pMemSupportedField;
            }
            set {
                this.pMemSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pMemSupportedSpecified {
            get {
                return this.pMemSupportedFieldSpecified;
            }
            set {
                this.pMemSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool pMemSnapshotSupported {
            get {
                return this.pMemSnapshotSupportedField;
            }
            set {
                this.pMemSnapshotSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pMemSnapshotSupportedSpecified {
            get {
                return this.pMemSnapshotSupportedFieldSpecified;
            }
            set {
                this.pMemSnapshotSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool cryptoSupported {
            get {
                return this.cryptoSupportedField;
            }
            set {
                this.cryptoSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cryptoSupportedSpecified {
            get {
                return this.cryptoSupportedFieldSpecified;
            }
            set {
                this.cryptoSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool oneKVolumeAPIsSupported {
            get {
                return this.oneKVolumeAPIsSupportedField;
            }
            set {
                this.oneKVolumeAPIsSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool oneKVolumeAPIsSupportedSpecified {
            get {
                return this.oneKVolumeAPIsSupportedFieldSpecified;
            }
            set {
                this.oneKVolumeAPIsSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool gatewayOnNicSupported {
            get {
                return this.gatewayOnNicSupportedField;
            }
            set {
                this.gatewayOnNicSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool gatewayOnNicSupportedSpecified {
            get {
                return this.gatewayOnNicSupportedFieldSpecified;
            }
            set {
                this.gatewayOnNicSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool upitSupported {
            get {
                return this.upitSupportedField;
            }
            set {
                this.upitSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool upitSupportedSpecified {
            get {
                return this.upitSupportedFieldSpecified;
            }
            set {
                this.upitSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool cpuHwMmuSupported {
            get {
                return this.cpuHwMmuSupportedField;
            }
            set {
                this.cpuHwMmuSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cpuHwMmuSupportedSpecified {
            get {
                return this.cpuHwMmuSupportedFieldSpecified;
            }
            set {
                this.cpuHwMmuSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool encryptedVMotionSupported {
            get {
                return this.encryptedVMotionSupportedField;
            }
            set {
                this.encryptedVMotionSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool encryptedVMotionSupportedSpecified {
            get {
                return this.encryptedVMotionSupportedFieldSpecified;
            }
            set {
                this.encryptedVMotionSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool encryptionChangeOnAddRemoveSupported {
            get {
                return this.encryptionChangeOnAddRemoveSupportedField;
            }
            set {
                this.encryptionChangeOnAddRemoveSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool encryptionChangeOnAddRemoveSupportedSpecified {
            get {
                return this.encryptionChangeOnAddRemoveSupportedFieldSpecified;
            }
            set {
                this.encryptionChangeOnAddRemoveSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool encryptionHotOperationSupported {
            get {
                return this.encryptionHotOperationSupportedField;
            }
            set {
                this.encryptionHotOperationSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool encryptionHotOperationSupportedSpecified {
            get {
                return this.encryptionHotOperationSupportedFieldSpecified;
            }
            set {
                this.encryptionHotOperationSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool encryptionWithSnapshotsSupported {
            get {
                return this.encryptionWithSnapshotsSupportedField;
            }
            set {
                this.encryptionWithSnapshotsSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool encryptionWithSnapshotsSupportedSpecified {
            get {
                return this.encryptionWithSnapshotsSupportedFieldSpecified;
            }
            set {
                this.encryptionWithSnapshotsSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool encryptionFaultToleranceSupported {
            get {
                return this.encryptionFaultToleranceSupportedField;
            }
            set {
                this.encryptionFaultToleranceSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool encryptionFaultToleranceSupportedSpecified {
            get {
                return this.encryptionFaultToleranceSupportedFieldSpecified;
            }
            set {
                this.encryptionFaultToleranceSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool encryptionMemorySaveSupported {
            get {
                return this.encryptionMemorySaveSupportedField;
            }
            set {
                this.encryptionMemorySaveSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool encryptionMemorySaveSupportedSpecified {
            get {
                return this.encryptionMemorySaveSupportedFieldSpecified;
            }
            set {
                this.encryptionMemorySaveSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool encryptionRDMSupported {
            get {
                return this.encryptionRDMSupportedField;
            }
            set {
                this.encryptionRDMSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool encryptionRDMSupportedSpecified {
            get {
                return this.encryptionRDMSupportedFieldSpecified;
            }
            set {
                this.encryptionRDMSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool encryptionVFlashSupported {
            get {
                return this.encryptionVFlashSupportedField;
            }
            set {
                this.encryptionVFlashSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool encryptionVFlashSupportedSpecified {
            get {
                return this.encryptionVFlashSupportedFieldSpecified;
            }
            set {
                this.encryptionVFlashSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool encryptionCBRCSupported {
            get {
                return this.encryptionCBRCSupportedField;
            }
            set {
                this.encryptionCBRCSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool encryptionCBRCSupportedSpecified {
            get {
                return this.encryptionCBRCSupportedFieldSpecified;
            }
            set {
                this.encryptionCBRCSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool encryptionHBRSupported {
            get {
                return this.encryptionHBRSupportedField;
            }
            set {
                this.encryptionHBRSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool encryptionHBRSupportedSpecified {
            get {
                return this.encryptionHBRSupportedFieldSpecified;
            }
            set {
                this.encryptionHBRSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool ftEfiSupported {
            get {
                return this.ftEfiSupportedField;
            }
            set {
                this.ftEfiSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ftEfiSupportedSpecified {
            get {
                return this.ftEfiSupportedFieldSpecified;
            }
            set {
                this.ftEfiSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string unmapMethodSupported {
            get {
                return this.unmapMethodSupportedField;
            }
            set {
                this.unmapMethodSupportedField = value;
            }
        }
        
        /// <remarks/>
        public int maxMemMBPerFtVm {
            get {
                return this.maxMemMBPerFtVmField;
            }
            set {
                this.maxMemMBPerFtVmField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxMemMBPerFtVmSpecified {
            get {
                return this.maxMemMBPerFtVmFieldSpecified;
            }
            set {
                this.maxMemMBPerFtVmFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool virtualMmuUsageIgnored {
            get {
                return this.virtualMmuUsageIgnoredField;
            }
            set {
                this.virtualMmuUsageIgnoredField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool virtualMmuUsageIgnoredSpecified {
            get {
                return this.virtualMmuUsageIgnoredFieldSpecified;
            }
            set {
                this.virtualMmuUsageIgnoredFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool virtualExecUsageIgnored {
            get {
                return this.virtualExecUsageIgnoredField;
            }
            set {
                this.virtualExecUsageIgnoredField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool virtualExecUsageIgnoredSpecified {
            get {
                return this.virtualExecUsageIgnoredFieldSpecified;
            }
            set {
                this.virtualExecUsageIgnoredFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool vmCreateDateSupported {
            get {
                return this.vmCreateDateSupportedField;
            }
            set {
                this.vmCreateDateSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vmCreateDateSupportedSpecified {
            get {
                return this.vmCreateDateSupportedFieldSpecified;
            }
            set {
                this.vmCreateDateSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool vmfs3EOLSupported {
            get {
                return this.vmfs3EOLSupportedField;
            }
            set {
                this.vmfs3EOLSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vmfs3EOLSupportedSpecified {
            get {
                return this.vmfs3EOLSupportedFieldSpecified;
            }
            set {
                this.vmfs3EOLSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool ftVmcpSupported {
            get {
                return this.ftVmcpSupportedField;
            }
            set {
                this.ftVmcpSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ftVmcpSupportedSpecified {
            get {
                return this.ftVmcpSupportedFieldSpecified;
            }
            set {
                this.ftVmcpSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool quickBootSupported {
            get {
                return this.quickBootSupportedField;
            }
            set {
                this.quickBootSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool quickBootSupportedSpecified {
            get {
                return this.quickBootSupportedFieldSpecified;
            }
            set {
                this.quickBootSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool encryptedFtSupported {
            get {
                return this.encryptedFtSupportedField;
            }
            set {
                this.encryptedFtSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool encryptedFtSupportedSpecified {
            get {
                return this.encryptedFtSupportedFieldSpecified;
            }
            set {
                this.encryptedFtSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool assignableHardwareSupported {
            get {
                return this.assignableHardwareSupportedField;
            }
            set {
                this.assignableHardwareSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool assignableHardwareSupportedSpecified {
            get {
                return this.assignableHardwareSupportedFieldSpecified;
            }
            set {
                this.assignableHardwareSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool suspendToMemorySupported {
            get {
                return this.suspendToMemorySupportedField;
            }
            set {
                this.suspendToMemorySupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool suspendToMemorySupportedSpecified {
            get {
                return this.suspendToMemorySupportedFieldSpecified;
            }
            set {
                this.suspendToMemorySupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool useFeatureReqsForOldHWv {
            get {
                return this.useFeatureReqsForOldHWvField;
            }
            set {
                this.useFeatureReqsForOldHWvField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool useFeatureReqsForOldHWvSpecified {
            get {
                return this.useFeatureReqsForOldHWvFieldSpecified;
            }
            set {
                this.useFeatureReqsForOldHWvFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool markPerenniallyReservedSupported {
            get {
                return this.markPerenniallyReservedSupportedField;
            }
            set {
                this.markPerenniallyReservedSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool markPerenniallyReservedSupportedSpecified {
            get {
                return this.markPerenniallyReservedSupportedFieldSpecified;
            }
            set {
                this.markPerenniallyReservedSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool hppPspSupported {
            get {
                return this.hppPspSupportedField;
            }
            set {
                this.hppPspSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hppPspSupportedSpecified {
            get {
                return this.hppPspSupportedFieldSpecified;
            }
            set {
                this.hppPspSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool deviceRebindWithoutRebootSupported {
            get {
                return this.deviceRebindWithoutRebootSupportedField;
            }
            set {
                this.deviceRebindWithoutRebootSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deviceRebindWithoutRebootSupportedSpecified {
            get {
                return this.deviceRebindWithoutRebootSupportedFieldSpecified;
            }
            set {
                this.deviceRebindWithoutRebootSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool storagePolicyChangeSupported {
            get {
                return this.storagePolicyChangeSupportedField;
            }
            set {
                this.storagePolicyChangeSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool storagePolicyChangeSupportedSpecified {
            get {
                return this.storagePolicyChangeSupportedFieldSpecified;
            }
            set {
                this.storagePolicyChangeSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool precisionTimeProtocolSupported {
            get {
                return this.precisionTimeProtocolSupportedField;
            }
            set {
                this.precisionTimeProtocolSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool precisionTimeProtocolSupportedSpecified {
            get {
                return this.precisionTimeProtocolSupportedFieldSpecified;
            }
            set {
                this.precisionTimeProtocolSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool remoteDeviceVMotionSupported {
            get {
                return this.remoteDeviceVMotionSupportedField;
            }
            set {
                this.remoteDeviceVMotionSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool remoteDeviceVMotionSupportedSpecified {
            get {
                return this.remoteDeviceVMotionSupportedFieldSpecified;
            }
            set {
                this.remoteDeviceVMotionSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int maxSupportedVmMemory {
            get {
                return this.maxSupportedVmMemoryField;
            }
            set {
                this.maxSupportedVmMemoryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxSupportedVmMemorySpecified {
            get {
                return this.maxSupportedVmMemoryFieldSpecified;
            }
            set {
                this.maxSupportedVmMemoryFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool ahDeviceHintsSupported {
            get {
                return this.ahDeviceHintsSupportedField;
            }
            set {
                this.ahDeviceHintsSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ahDeviceHintsSupportedSpecified {
            get {
                return this.ahDeviceHintsSupportedFieldSpecified;
            }
            set {
                this.ahDeviceHintsSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool nvmeOverTcpSupported {
            get {
                return this.nvmeOverTcpSupportedField;
            }
            set {
                this.nvmeOverTcpSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nvmeOverTcpSupportedSpecified {
            get {
                return this.nvmeOverTcpSupportedFieldSpecified;
            }
            set {
                this.nvmeOverTcpSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool nvmeStorageFabricServicesSupported {
            get {
                return this.nvmeStorageFabricServicesSupportedField;
            }
            set {
                this.nvmeStorageFabricServicesSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nvmeStorageFabricServicesSupportedSpecified {
            get {
                return this.nvmeStorageFabricServicesSupportedFieldSpecified;
            }
            set {
                this.nvmeStorageFabricServicesSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool assignHwPciConfigSupported {
            get {
                return this.assignHwPciConfigSupportedField;
            }
            set {
                this.assignHwPciConfigSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool assignHwPciConfigSupportedSpecified {
            get {
                return this.assignHwPciConfigSupportedFieldSpecified;
            }
            set {
                this.assignHwPciConfigSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool timeConfigSupported {
            get {
                return this.timeConfigSupportedField;
            }
            set {
                this.timeConfigSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool timeConfigSupportedSpecified {
            get {
                return this.timeConfigSupportedFieldSpecified;
            }
            set {
                this.timeConfigSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool nvmeBatchOperationsSupported {
            get {
                return this.nvmeBatchOperationsSupportedField;
            }
            set {
                this.nvmeBatchOperationsSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nvmeBatchOperationsSupportedSpecified {
            get {
                return this.nvmeBatchOperationsSupportedFieldSpecified;
            }
            set {
                this.nvmeBatchOperationsSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool pMemFailoverSupported {
            get {
                return this.pMemFailoverSupportedField;
            }
            set {
                this.pMemFailoverSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pMemFailoverSupportedSpecified {
            get {
                return this.pMemFailoverSupportedFieldSpecified;
            }
            set {
                this.pMemFailoverSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool hostConfigEncryptionSupported {
            get {
                return this.hostConfigEncryptionSupportedField;
            }
            set {
                this.hostConfigEncryptionSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hostConfigEncryptionSupportedSpecified {
            get {
                return this.hostConfigEncryptionSupportedFieldSpecified;
            }
            set {
                this.hostConfigEncryptionSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int maxSupportedSimultaneousThreads {
            get {
                return this.maxSupportedSimultaneousThreadsField;
            }
            set {
                this.maxSupportedSimultaneousThreadsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxSupportedSimultaneousThreadsSpecified {
            get {
                return this.maxSupportedSimultaneousThreadsFieldSpecified;
            }
            set {
                this.maxSupportedSimultaneousThreadsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool ptpConfigSupported {
            get {
                return this.ptpConfigSupportedField;
            }
            set {
                this.ptpConfigSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ptpConfigSupportedSpecified {
            get {
                return this.ptpConfigSupportedFieldSpecified;
            }
            set {
                this.ptpConfigSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int maxSupportedPtpPorts {
            get {
                return this.maxSupportedPtpPortsField;
            }
            set {
                this.maxSupportedPtpPortsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxSupportedPtpPortsSpecified {
            get {
                return this.maxSupportedPtpPortsFieldSpecified;
            }
            set {
                this.maxSupportedPtpPortsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool sgxRegistrationSupported {
            get {
                return this.sgxRegistrationSupportedField;
            }
            set {
                this.sgxRegistrationSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sgxRegistrationSupportedSpecified {
            get {
                return this.sgxRegistrationSupportedFieldSpecified;
            }
            set {
                this.sgxRegistrationSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool pMemIndependentSnapshotSupported {
            get {
                return this.pMemIndependentSnapshotSupportedField;
            }
            set {
                this.pMemIndependentSnapshotSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pMemIndependentSnapshotSupportedSpecified {
            get {
                return this.pMemIndependentSnapshotSupportedFieldSpecified;
            }
            set {
                this.pMemIndependentSnapshotSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool iommuSLDirtyCapable {
            get {
                return this.iommuSLDirtyCapableField;
            }
            set {
                this.iommuSLDirtyCapableField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool iommuSLDirtyCapableSpecified {
            get {
                return this.iommuSLDirtyCapableFieldSpecified;
            }
            set {
                this.iommuSLDirtyCapableFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool vmknicBindingSupported {
            get {
                return this.vmknicBindingSupportedField;
            }
            set {
                this.vmknicBindingSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vmknicBindingSupportedSpecified {
            get {
                return this.vmknicBindingSupportedFieldSpecified;
            }
            set {
                this.vmknicBindingSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool ultralowFixedUnmapSupported {
            get {
                return this.ultralowFixedUnmapSupportedField;
            }
            set {
                this.ultralowFixedUnmapSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ultralowFixedUnmapSupportedSpecified {
            get {
                return this.ultralowFixedUnmapSupportedFieldSpecified;
            }
            set {
                this.ultralowFixedUnmapSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool nvmeVvolSupported {
            get {
                return this.nvmeVvolSupportedField;
            }
            set {
                this.nvmeVvolSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nvmeVvolSupportedSpecified {
            get {
                return this.nvmeVvolSupportedFieldSpecified;
            }
            set {
                this.nvmeVvolSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool fptHotplugSupported {
            get {
                return this.fptHotplugSupportedField;
            }
            set {
                this.fptHotplugSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fptHotplugSupportedSpecified {
            get {
                return this.fptHotplugSupportedFieldSpecified;
            }
            set {
                this.fptHotplugSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool mconnectSupported {
            get {
                return this.mconnectSupportedField;
            }
            set {
                this.mconnectSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mconnectSupportedSpecified {
            get {
                return this.mconnectSupportedFieldSpecified;
            }
            set {
                this.mconnectSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool vsanNicMgmtSupported {
            get {
                return this.vsanNicMgmtSupportedField;
            }
            set {
                this.vsanNicMgmtSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vsanNicMgmtSupportedSpecified {
            get {
                return this.vsanNicMgmtSupportedFieldSpecified;
            }
            set {
                this.vsanNicMgmtSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool vvolNQNSupported {
            get {
                return this.vvolNQNSupportedField;
            }
            set {
                this.vvolNQNSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vvolNQNSupportedSpecified {
            get {
                return this.vvolNQNSupportedFieldSpecified;
            }
            set {
                this.vvolNQNSupportedFieldSpecified = value;
            }
        }
    }
}
#pragma warning restore 1591

namespace VI2.SDK {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <remarks/>
        public event UnmapVmfsVolumeEx_TaskCompletedEventHandler UnmapVmfsVolumeEx_TaskCompleted;

        /// <remarks/>
        public event DeleteVmfsVolumeStateCompletedEventHandler DeleteVmfsVolumeStateCompleted;

        /// <remarks/>
        public event RescanVmfsCompletedEventHandler RescanVmfsCompleted;

        /// <remarks/>
        public event AttachVmfsExtentCompletedEventHandler AttachVmfsExtentCompleted;

        /// <remarks/>
        public event ExpandVmfsExtentCompletedEventHandler ExpandVmfsExtentCompleted;

        /// <remarks/>
        public event UpgradeVmfsCompletedEventHandler UpgradeVmfsCompleted;

        /// <remarks/>
        public event UpgradeVmLayoutCompletedEventHandler UpgradeVmLayoutCompleted;

        /// <remarks/>
        public event QueryUnresolvedVmfsVolumeCompletedEventHandler QueryUnresolvedVmfsVolumeCompleted;

        /// <remarks/>
        public event ResolveMultipleUnresolvedVmfsVolumesCompletedEventHandler ResolveMultipleUnresolvedVmfsVolumesCompleted;

        /// <remarks/>
        public event ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompletedEventHandler ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompleted;

        /// <remarks/>
        public event UnmountForceMountedVmfsVolumeCompletedEventHandler UnmountForceMountedVmfsVolumeCompleted;

        /// <remarks/>
        public event RescanHbaCompletedEventHandler RescanHbaCompleted;

        /// <remarks/>
        public event RescanAllHbaCompletedEventHandler RescanAllHbaCompleted;

        /// <remarks/>
        public event UpdateSoftwareInternetScsiEnabledCompletedEventHandler UpdateSoftwareInternetScsiEnabledCompleted;

        /// <remarks/>
        public event UpdateInternetScsiDiscoveryPropertiesCompletedEventHandler UpdateInternetScsiDiscoveryPropertiesCompleted;

        /// <remarks/>
        public event UpdateInternetScsiAuthenticationPropertiesCompletedEventHandler UpdateInternetScsiAuthenticationPropertiesCompleted;

        /// <remarks/>
        public event UpdateInternetScsiDigestPropertiesCompletedEventHandler UpdateInternetScsiDigestPropertiesCompleted;

        /// <remarks/>
        public event UpdateInternetScsiAdvancedOptionsCompletedEventHandler UpdateInternetScsiAdvancedOptionsCompleted;

        /// <remarks/>
        public event UpdateInternetScsiIPPropertiesCompletedEventHandler UpdateInternetScsiIPPropertiesCompleted;

        /// <remarks/>
        public event UpdateInternetScsiNameCompletedEventHandler UpdateInternetScsiNameCompleted;

        /// <remarks/>
        public event UpdateInternetScsiAliasCompletedEventHandler UpdateInternetScsiAliasCompleted;

        /// <remarks/>
        public event AddInternetScsiSendTargetsCompletedEventHandler AddInternetScsiSendTargetsCompleted;

        /// <remarks/>
        public event RemoveInternetScsiSendTargetsCompletedEventHandler RemoveInternetScsiSendTargetsCompleted;

        /// <remarks/>
        public event AddInternetScsiStaticTargetsCompletedEventHandler AddInternetScsiStaticTargetsCompleted;

        /// <remarks/>
        public event RemoveInternetScsiStaticTargetsCompletedEventHandler RemoveInternetScsiStaticTargetsCompleted;

        /// <remarks/>
        public event EnableMultipathPathCompletedEventHandler EnableMultipathPathCompleted;

        /// <remarks/>
        public event DisableMultipathPathCompletedEventHandler DisableMultipathPathCompleted;

        /// <remarks/>
        public event SetMultipathLunPolicyCompletedEventHandler SetMultipathLunPolicyCompleted;

        /// <remarks/>
        public event UpdateHppMultipathLunPolicyCompletedEventHandler UpdateHppMultipathLunPolicyCompleted;

        /// <remarks/>
        public event QueryPathSelectionPolicyOptionsCompletedEventHandler QueryPathSelectionPolicyOptionsCompleted;

        /// <remarks/>
        public event QueryStorageArrayTypePolicyOptionsCompletedEventHandler QueryStorageArrayTypePolicyOptionsCompleted;

        /// <remarks/>
        public event UpdateScsiLunDisplayNameCompletedEventHandler UpdateScsiLunDisplayNameCompleted;

        /// <remarks/>
        public event DetachScsiLunCompletedEventHandler DetachScsiLunCompleted;

        /// <remarks/>
        public event DetachScsiLunEx_TaskCompletedEventHandler DetachScsiLunEx_TaskCompleted;

        /// <remarks/>
        public event DeleteScsiLunStateCompletedEventHandler DeleteScsiLunStateCompleted;

        /// <remarks/>
        public event AttachScsiLunCompletedEventHandler AttachScsiLunCompleted;

        /// <remarks/>
        public event AttachScsiLunEx_TaskCompletedEventHandler AttachScsiLunEx_TaskCompleted;

        /// <remarks/>
        public event RefreshStorageSystemCompletedEventHandler RefreshStorageSystemCompleted;

        /// <remarks/>
        public event DiscoverFcoeHbasCompletedEventHandler DiscoverFcoeHbasCompleted;

        /// <remarks/>
        public event MarkForRemovalCompletedEventHandler MarkForRemovalCompleted;

        /// <remarks/>
        public event FormatVffsCompletedEventHandler FormatVffsCompleted;

        /// <remarks/>
        public event ExtendVffsCompletedEventHandler ExtendVffsCompleted;

        /// <remarks/>
        public event DestroyVffsCompletedEventHandler DestroyVffsCompleted;

        /// <remarks/>
        public event MountVffsVolumeCompletedEventHandler MountVffsVolumeCompleted;

        /// <remarks/>
        public event UnmountVffsVolumeCompletedEventHandler UnmountVffsVolumeCompleted;

        /// <remarks/>
        public event DeleteVffsVolumeStateCompletedEventHandler DeleteVffsVolumeStateCompleted;

        /// <remarks/>
        public event RescanVffsCompletedEventHandler RescanVffsCompleted;

        /// <remarks/>
        public event QueryAvailableSsdsCompletedEventHandler QueryAvailableSsdsCompleted;

        /// <remarks/>
        public event SetNFSUserCompletedEventHandler SetNFSUserCompleted;

        /// <remarks/>
        public event ChangeNFSUserPasswordCompletedEventHandler ChangeNFSUserPasswordCompleted;

        /// <remarks/>
        public event QueryNFSUserCompletedEventHandler QueryNFSUserCompleted;

        /// <remarks/>
        public event ClearNFSUserCompletedEventHandler ClearNFSUserCompleted;

        /// <remarks/>
        public event TurnDiskLocatorLedOn_TaskCompletedEventHandler TurnDiskLocatorLedOn_TaskCompleted;

        /// <remarks/>
        public event TurnDiskLocatorLedOff_TaskCompletedEventHandler TurnDiskLocatorLedOff_TaskCompleted;

        /// <remarks/>
        public event MarkAsSsd_TaskCompletedEventHandler MarkAsSsd_TaskCompleted;

        /// <remarks/>
        public event MarkAsNonSsd_TaskCompletedEventHandler MarkAsNonSsd_TaskCompleted;

        /// <remarks/>
        public event MarkAsLocal_TaskCompletedEventHandler MarkAsLocal_TaskCompleted;

        /// <remarks/>
        public event MarkAsNonLocal_TaskCompletedEventHandler MarkAsNonLocal_TaskCompleted;

        /// <remarks/>
        public event UpdateVmfsUnmapPriorityCompletedEventHandler UpdateVmfsUnmapPriorityCompleted;

        /// <remarks/>
        public event UpdateVmfsUnmapBandwidthCompletedEventHandler UpdateVmfsUnmapBandwidthCompleted;

        /// <remarks/>
        public event QueryVmfsConfigOptionCompletedEventHandler QueryVmfsConfigOptionCompleted;

        /// <remarks/>
        public event MarkPerenniallyReservedCompletedEventHandler MarkPerenniallyReservedCompleted;

        /// <remarks/>
        public event MarkPerenniallyReservedEx_TaskCompletedEventHandler MarkPerenniallyReservedEx_TaskCompleted;

        /// <remarks/>
        public event CreateNvmeOverRdmaAdapterCompletedEventHandler CreateNvmeOverRdmaAdapterCompleted;

        /// <remarks/>
        public event RemoveNvmeOverRdmaAdapterCompletedEventHandler RemoveNvmeOverRdmaAdapterCompleted;

        /// <remarks/>
        public event CreateSoftwareAdapterCompletedEventHandler CreateSoftwareAdapterCompleted;

        /// <remarks/>
        public event RemoveSoftwareAdapterCompletedEventHandler RemoveSoftwareAdapterCompleted;

        /// <remarks/>
        public event DiscoverNvmeControllersCompletedEventHandler DiscoverNvmeControllersCompleted;

        /// <remarks/>
        public event ConnectNvmeControllerCompletedEventHandler ConnectNvmeControllerCompleted;

        /// <remarks/>
        public event DisconnectNvmeControllerCompletedEventHandler DisconnectNvmeControllerCompleted;

        /// <remarks/>
        public event ConnectNvmeControllerEx_TaskCompletedEventHandler ConnectNvmeControllerEx_TaskCompleted;

        /// <remarks/>
        public event DisconnectNvmeControllerEx_TaskCompletedEventHandler DisconnectNvmeControllerEx_TaskCompleted;

        /// <remarks/>
        public event ConfigureVFlashResourceEx_TaskCompletedEventHandler ConfigureVFlashResourceEx_TaskCompleted;

        /// <remarks/>
        public event HostConfigureVFlashResourceCompletedEventHandler HostConfigureVFlashResourceCompleted;

        /// <remarks/>
        public event HostRemoveVFlashResourceCompletedEventHandler HostRemoveVFlashResourceCompleted;

        /// <remarks/>
        public event HostConfigVFlashCacheCompletedEventHandler HostConfigVFlashCacheCompleted;

        /// <remarks/>
        public event HostGetVFlashModuleDefaultConfigCompletedEventHandler HostGetVFlashModuleDefaultConfigCompleted;

        /// <remarks/>
        public event UpdateIpConfigCompletedEventHandler UpdateIpConfigCompleted;

        /// <remarks/>
        public event SelectVnicCompletedEventHandler SelectVnicCompleted;

        /// <remarks/>
        public event DeselectVnicCompletedEventHandler DeselectVnicCompleted;

        /// <remarks/>
        public event QueryNetConfigCompletedEventHandler QueryNetConfigCompleted;

        /// <remarks/>
        public event SelectVnicForNicTypeCompletedEventHandler SelectVnicForNicTypeCompleted;

        /// <remarks/>
        public event DeselectVnicForNicTypeCompletedEventHandler DeselectVnicForNicTypeCompleted;

        /// <remarks/>
        public event QueryCmmdsCompletedEventHandler QueryCmmdsCompleted;

        /// <remarks/>
        public event QueryPhysicalVsanDisksCompletedEventHandler QueryPhysicalVsanDisksCompleted;

        /// <remarks/>
        public event QueryVsanObjectsCompletedEventHandler QueryVsanObjectsCompleted;

        /// <remarks/>
        public event QueryObjectsOnPhysicalVsanDiskCompletedEventHandler QueryObjectsOnPhysicalVsanDiskCompleted;

        /// <remarks/>
        public event AbdicateDomOwnershipCompletedEventHandler AbdicateDomOwnershipCompleted;

        /// <remarks/>
        public event QueryVsanStatisticsCompletedEventHandler QueryVsanStatisticsCompleted;

        /// <remarks/>
        public event ReconfigureDomObjectCompletedEventHandler ReconfigureDomObjectCompleted;

        /// <remarks/>
        public event QuerySyncingVsanObjectsCompletedEventHandler QuerySyncingVsanObjectsCompleted;

        /// <remarks/>
        public event RunVsanPhysicalDiskDiagnosticsCompletedEventHandler RunVsanPhysicalDiskDiagnosticsCompleted;

        /// <remarks/>
        public event GetVsanObjExtAttrsCompletedEventHandler GetVsanObjExtAttrsCompleted;

        /// <remarks/>
        public event ReconfigurationSatisfiableCompletedEventHandler ReconfigurationSatisfiableCompleted;

        /// <remarks/>
        public event CanProvisionObjectsCompletedEventHandler CanProvisionObjectsCompleted;

        /// <remarks/>
        public event DeleteVsanObjectsCompletedEventHandler DeleteVsanObjectsCompleted;

        /// <remarks/>
        public event UpgradeVsanObjectsCompletedEventHandler UpgradeVsanObjectsCompleted;

        /// <remarks/>
        public event QueryVsanObjectUuidsByFilterCompletedEventHandler QueryVsanObjectUuidsByFilterCompleted;

        /// <remarks/>
        public event QueryDisksForVsanCompletedEventHandler QueryDisksForVsanCompleted;

        /// <remarks/>
        public event AddDisks_TaskCompletedEventHandler AddDisks_TaskCompleted;

        /// <remarks/>
        public event InitializeDisks_TaskCompletedEventHandler InitializeDisks_TaskCompleted;

        /// <remarks/>
        public event RemoveDisk_TaskCompletedEventHandler RemoveDisk_TaskCompleted;

        /// <remarks/>
        public event RemoveDiskMapping_TaskCompletedEventHandler RemoveDiskMapping_TaskCompleted;

        /// <remarks/>
        public event UnmountDiskMapping_TaskCompletedEventHandler UnmountDiskMapping_TaskCompleted;

        /// <remarks/>
        public event UpdateVsan_TaskCompletedEventHandler UpdateVsan_TaskCompleted;

        /// <remarks/>
        public event QueryHostStatusCompletedEventHandler QueryHostStatusCompleted;

        /// <remarks/>
        public event EvacuateVsanNode_TaskCompletedEventHandler EvacuateVsanNode_TaskCompleted;

        /// <remarks/>
        public event RecommissionVsanNode_TaskCompletedEventHandler RecommissionVsanNode_TaskCompleted;

        /// <remarks/>
        public event QueryOptionsCompletedEventHandler QueryOptionsCompleted;

        /// <remarks/>
        public event UpdateOptionsCompletedEventHandler UpdateOptionsCompleted;

        /// <remarks/>
        public event CheckCompliance_TaskCompletedEventHandler CheckCompliance_TaskCompleted;

        /// <remarks/>
        public event QueryComplianceStatusCompletedEventHandler QueryComplianceStatusCompleted;

        /// <remarks/>
        public event ClearComplianceStatusCompletedEventHandler ClearComplianceStatusCompleted;

        /// <remarks/>
        public event QueryExpressionMetadataCompletedEventHandler QueryExpressionMetadataCompleted;

        /// <remarks/>
        public event RetrieveDescriptionCompletedEventHandler RetrieveDescriptionCompleted;

        /// <remarks/>
        public event DestroyProfileCompletedEventHandler DestroyProfileCompleted;

        /// <remarks/>
        public event AssociateProfileCompletedEventHandler AssociateProfileCompleted;

        /// <remarks/>
        public event DissociateProfileCompletedEventHandler DissociateProfileCompleted;

        /// <remarks/>
        public event CheckProfileCompliance_TaskCompletedEventHandler CheckProfileCompliance_TaskCompleted;

        /// <remarks/>
        public event ExportProfileCompletedEventHandler ExportProfileCompleted;

        /// <remarks/>
        public event CreateProfileCompletedEventHandler CreateProfileCompleted;

        /// <remarks/>
        public event QueryPolicyMetadataCompletedEventHandler QueryPolicyMetadataCompleted;

        /// <remarks/>
        public event FindAssociatedProfileCompletedEventHandler FindAssociatedProfileCompleted;

        /// <remarks/>
        public event UpdateClusterProfileCompletedEventHandler UpdateClusterProfileCompleted;

        /// <remarks/>
        public event HostProfileResetValidationStateCompletedEventHandler HostProfileResetValidationStateCompleted;

        /// <remarks/>
        public event UpdateReferenceHostCompletedEventHandler UpdateReferenceHostCompleted;

        /// <remarks/>
        public event UpdateHostProfileCompletedEventHandler UpdateHostProfileCompleted;

        /// <remarks/>
        public event ExecuteHostProfileCompletedEventHandler ExecuteHostProfileCompleted;

        /// <remarks/>
        public event UpdateHostSpecificationCompletedEventHandler UpdateHostSpecificationCompleted;

        /// <remarks/>
        public event UpdateHostSubSpecificationCompletedEventHandler UpdateHostSubSpecificationCompleted;

        /// <remarks/>
        public event RetrieveHostSpecificationCompletedEventHandler RetrieveHostSpecificationCompleted;

        /// <remarks/>
        public event DeleteHostSubSpecificationCompletedEventHandler DeleteHostSubSpecificationCompleted;

        /// <remarks/>
        public event DeleteHostSpecificationCompletedEventHandler DeleteHostSpecificationCompleted;

        /// <remarks/>
        public event HostSpecGetUpdatedHostsCompletedEventHandler HostSpecGetUpdatedHostsCompleted;

        /// <remarks/>
        public event ApplyHostConfig_TaskCompletedEventHandler ApplyHostConfig_TaskCompleted;

        /// <remarks/>
        public event GenerateConfigTaskListCompletedEventHandler GenerateConfigTaskListCompleted;

        /// <remarks/>
        public event GenerateHostProfileTaskList_TaskCompletedEventHandler GenerateHostProfileTaskList_TaskCompleted;

        /// <remarks/>
        public event QueryHostProfileMetadataCompletedEventHandler QueryHostProfileMetadataCompleted;

        /// <remarks/>
        public event QueryProfileStructureCompletedEventHandler QueryProfileStructureCompleted;

        /// <remarks/>
        public event CreateDefaultProfileCompletedEventHandler CreateDefaultProfileCompleted;

        /// <remarks/>
        public event UpdateAnswerFile_TaskCompletedEventHandler UpdateAnswerFile_TaskCompleted;

        /// <remarks/>
        public event RetrieveAnswerFileCompletedEventHandler RetrieveAnswerFileCompleted;

        /// <remarks/>
        public event RetrieveAnswerFileForProfileCompletedEventHandler RetrieveAnswerFileForProfileCompleted;

        /// <remarks/>
        public event ExportAnswerFile_TaskCompletedEventHandler ExportAnswerFile_TaskCompleted;

        /// <remarks/>
        public event CheckAnswerFileStatus_TaskCompletedEventHandler CheckAnswerFileStatus_TaskCompleted;

        /// <remarks/>
        public event QueryAnswerFileStatusCompletedEventHandler QueryAnswerFileStatusCompleted;

        /// <remarks/>
        public event UpdateHostCustomizations_TaskCompletedEventHandler UpdateHostCustomizations_TaskCompleted;

        /// <remarks/>
        public event RetrieveHostCustomizationsCompletedEventHandler RetrieveHostCustomizationsCompleted;

        /// <remarks/>
        public event RetrieveHostCustomizationsForProfileCompletedEventHandler RetrieveHostCustomizationsForProfileCompleted;

        /// <remarks/>
        public event GenerateHostConfigTaskSpec_TaskCompletedEventHandler GenerateHostConfigTaskSpec_TaskCompleted;

        /// <remarks/>
        public event ApplyEntitiesConfig_TaskCompletedEventHandler ApplyEntitiesConfig_TaskCompleted;

        /// <remarks/>
        public event ValidateHostProfileComposition_TaskCompletedEventHandler ValidateHostProfileComposition_TaskCompleted;

        /// <remarks/>
        public event CompositeHostProfile_TaskCompletedEventHandler CompositeHostProfile_TaskCompleted;

        /// <remarks/>
        public event RemoveScheduledTaskCompletedEventHandler RemoveScheduledTaskCompleted;

        /// <remarks/>
        public event ReconfigureScheduledTaskCompletedEventHandler ReconfigureScheduledTaskCompleted;

        /// <remarks/>
        public event RunScheduledTaskCompletedEventHandler RunScheduledTaskCompleted;

        /// <remarks/>
        public event CreateScheduledTaskCompletedEventHandler CreateScheduledTaskCompleted;

        /// <remarks/>
        public event RetrieveEntityScheduledTaskCompletedEventHandler RetrieveEntityScheduledTaskCompleted;

        /// <remarks/>
        public event CreateObjectScheduledTaskCompletedEventHandler CreateObjectScheduledTaskCompleted;

        /// <remarks/>
        public event RetrieveObjectScheduledTaskCompletedEventHandler RetrieveObjectScheduledTaskCompleted;

        /// <remarks/>
        public event MarkServiceProviderEntitiesCompletedEventHandler MarkServiceProviderEntitiesCompleted;

        /// <remarks/>
        public event UnmarkServiceProviderEntitiesCompletedEventHandler UnmarkServiceProviderEntitiesCompleted;

        /// <remarks/>
        public event RetrieveServiceProviderEntitiesCompletedEventHandler RetrieveServiceProviderEntitiesCompleted;

        /// <remarks/>
        public event prepareVcha_TaskCompletedEventHandler prepareVcha_TaskCompleted;

        /// <remarks/>
        public event deployVcha_TaskCompletedEventHandler deployVcha_TaskCompleted;

        /// <remarks/>
        public event configureVcha_TaskCompletedEventHandler configureVcha_TaskCompleted;

        /// <remarks/>
        public event createPassiveNode_TaskCompletedEventHandler createPassiveNode_TaskCompleted;

        /// <remarks/>
        public event createWitnessNode_TaskCompletedEventHandler createWitnessNode_TaskCompleted;

        /// <remarks/>
        public event getVchaConfigCompletedEventHandler getVchaConfigCompleted;

        /// <remarks/>
        public event destroyVcha_TaskCompletedEventHandler destroyVcha_TaskCompleted;

        /// <remarks/>
        public event setClusterMode_TaskCompletedEventHandler setClusterMode_TaskCompleted;

        /// <remarks/>
        public event getClusterModeCompletedEventHandler getClusterModeCompleted;

        /// <remarks/>
        public event GetVchaClusterHealthCompletedEventHandler GetVchaClusterHealthCompleted;

        /// <remarks/>
        public event initiateFailover_TaskCompletedEventHandler initiateFailover_TaskCompleted;

        /// <remarks/>
        public event OpenInventoryViewFolderCompletedEventHandler OpenInventoryViewFolderCompleted;

        /// <remarks/>
        public event CloseInventoryViewFolderCompletedEventHandler CloseInventoryViewFolderCompleted;

        /// <remarks/>
        public event ModifyListViewCompletedEventHandler ModifyListViewCompleted;

        /// <remarks/>
        public event ResetListViewCompletedEventHandler ResetListViewCompleted;

        /// <remarks/>
        public event ResetListViewFromViewCompletedEventHandler ResetListViewFromViewCompleted;

        /// <remarks/>
        public event DestroyViewCompletedEventHandler DestroyViewCompleted;

        /// <remarks/>
        public event CreateInventoryViewCompletedEventHandler CreateInventoryViewCompleted;

        /// <remarks/>
        public event CreateContainerViewCompletedEventHandler CreateContainerViewCompleted;

        /// <remarks/>
        public event CreateListViewCompletedEventHandler CreateListViewCompleted;

        /// <remarks/>
        public event CreateListViewFromViewCompletedEventHandler CreateListViewFromViewCompleted;

        /// <remarks/>
        public event CustomizeGuest_TaskCompletedEventHandler CustomizeGuest_TaskCompleted;

        /// <remarks/>
        public event StartGuestNetwork_TaskCompletedEventHandler StartGuestNetwork_TaskCompleted;

        /// <remarks/>
        public event AbortCustomization_TaskCompletedEventHandler AbortCustomization_TaskCompleted;

        /// <remarks/>
        public event RevertToSnapshot_TaskCompletedEventHandler RevertToSnapshot_TaskCompleted;

        /// <remarks/>
        public event RemoveSnapshot_TaskCompletedEventHandler RemoveSnapshot_TaskCompleted;

        /// <remarks/>
        public event RenameSnapshotCompletedEventHandler RenameSnapshotCompleted;

        /// <remarks/>
        public event ExportSnapshotCompletedEventHandler ExportSnapshotCompleted;

        /// <remarks/>
        public event CheckCompatibility_TaskCompletedEventHandler CheckCompatibility_TaskCompleted;

        /// <remarks/>
        public event CheckVmConfig_TaskCompletedEventHandler CheckVmConfig_TaskCompleted;

        /// <remarks/>
        public event CheckPowerOn_TaskCompletedEventHandler CheckPowerOn_TaskCompleted;

        /// <remarks/>
        public event QueryVMotionCompatibilityEx_TaskCompletedEventHandler QueryVMotionCompatibilityEx_TaskCompleted;

        /// <remarks/>
        public event CheckMigrate_TaskCompletedEventHandler CheckMigrate_TaskCompleted;

        /// <remarks/>
        public event CheckRelocate_TaskCompletedEventHandler CheckRelocate_TaskCompleted;

        /// <remarks/>
        public event CheckClone_TaskCompletedEventHandler CheckClone_TaskCompleted;

        /// <remarks/>
        public event CheckInstantClone_TaskCompletedEventHandler CheckInstantClone_TaskCompleted;

        /// <remarks/>
        public event AddGuestAliasCompletedEventHandler AddGuestAliasCompleted;

        /// <remarks/>
        public event RemoveGuestAliasCompletedEventHandler RemoveGuestAliasCompleted;

        /// <remarks/>
        public event RemoveGuestAliasByCertCompletedEventHandler RemoveGuestAliasByCertCompleted;

        /// <remarks/>
        public event ListGuestAliasesCompletedEventHandler ListGuestAliasesCompleted;

        /// <remarks/>
        public event ListGuestMappedAliasesCompletedEventHandler ListGuestMappedAliasesCompleted;

        /// <remarks/>
        public event ValidateCredentialsInGuestCompletedEventHandler ValidateCredentialsInGuestCompleted;

        /// <remarks/>
        public event AcquireCredentialsInGuestCompletedEventHandler AcquireCredentialsInGuestCompleted;

        /// <remarks/>
        public event ReleaseCredentialsInGuestCompletedEventHandler ReleaseCredentialsInGuestCompleted;

        /// <remarks/>
        public event MakeDirectoryInGuestCompletedEventHandler MakeDirectoryInGuestCompleted;

        /// <remarks/>
        public event DeleteFileInGuestCompletedEventHandler DeleteFileInGuestCompleted;

        /// <remarks/>
        public event DeleteDirectoryInGuestCompletedEventHandler DeleteDirectoryInGuestCompleted;

        /// <remarks/>
        public event MoveDirectoryInGuestCompletedEventHandler MoveDirectoryInGuestCompleted;

        /// <remarks/>
        public event MoveFileInGuestCompletedEventHandler MoveFileInGuestCompleted;

        /// <remarks/>
        public event CreateTemporaryFileInGuestCompletedEventHandler CreateTemporaryFileInGuestCompleted;

        /// <remarks/>
        public event CreateTemporaryDirectoryInGuestCompletedEventHandler CreateTemporaryDirectoryInGuestCompleted;

        /// <remarks/>
        public event ListFilesInGuestCompletedEventHandler ListFilesInGuestCompleted;

        /// <remarks/>
        public event ChangeFileAttributesInGuestCompletedEventHandler ChangeFileAttributesInGuestCompleted;

        /// <remarks/>
        public event InitiateFileTransferFromGuestCompletedEventHandler InitiateFileTransferFromGuestCompleted;

        /// <remarks/>
        public event InitiateFileTransferToGuestCompletedEventHandler InitiateFileTransferToGuestCompleted;

        /// <remarks/>
        public event StartProgramInGuestCompletedEventHandler StartProgramInGuestCompleted;

        /// <remarks/>
        public event ListProcessesInGuestCompletedEventHandler ListProcessesInGuestCompleted;

        /// <remarks/>
        public event TerminateProcessInGuestCompletedEventHandler TerminateProcessInGuestCompleted;

        /// <remarks/>
        public event ReadEnvironmentVariableInGuestCompletedEventHandler ReadEnvironmentVariableInGuestCompleted;

        /// <remarks/>
        public event CreateRegistryKeyInGuestCompletedEventHandler CreateRegistryKeyInGuestCompleted;

        /// <remarks/>
        public event ListRegistryKeysInGuestCompletedEventHandler ListRegistryKeysInGuestCompleted;

        /// <remarks/>
        public event DeleteRegistryKeyInGuestCompletedEventHandler DeleteRegistryKeyInGuestCompleted;

        /// <remarks/>
        public event SetRegistryValueInGuestCompletedEventHandler SetRegistryValueInGuestCompleted;

        /// <remarks/>
        public event ListRegistryValuesInGuestCompletedEventHandler ListRegistryValuesInGuestCompleted;

        /// <remarks/>
        public event DeleteRegistryValueInGuestCompletedEventHandler DeleteRegistryValueInGuestCompleted;

        /// <remarks/>
        public event HostCreateDisk_TaskCompletedEventHandler HostCreateDisk_TaskCompleted;

        /// <remarks/>
        public event HostRegisterDiskCompletedEventHandler HostRegisterDiskCompleted;

        /// <remarks/>
        public event HostExtendDisk_TaskCompletedEventHandler HostExtendDisk_TaskCompleted;

        /// <remarks/>
        public event HostInflateDisk_TaskCompletedEventHandler HostInflateDisk_TaskCompleted;

        /// <remarks/>
        public event HostRenameVStorageObjectCompletedEventHandler HostRenameVStorageObjectCompleted;

        /// <remarks/>
        public event HostRetrieveVStorageInfrastructureObjectPolicyCompletedEventHandler HostRetrieveVStorageInfrastructureObjectPolicyCompleted;

        /// <remarks/>
        public event HostDeleteVStorageObject_TaskCompletedEventHandler HostDeleteVStorageObject_TaskCompleted;

        /// <remarks/>
        public event HostRetrieveVStorageObjectCompletedEventHandler HostRetrieveVStorageObjectCompleted;

        /// <remarks/>
        public event HostRetrieveVStorageObjectStateCompletedEventHandler HostRetrieveVStorageObjectStateCompleted;

        /// <remarks/>
        public event HostListVStorageObjectCompletedEventHandler HostListVStorageObjectCompleted;

        /// <remarks/>
        public event HostCloneVStorageObject_TaskCompletedEventHandler HostCloneVStorageObject_TaskCompleted;

        /// <remarks/>
        public event HostRelocateVStorageObject_TaskCompletedEventHandler HostRelocateVStorageObject_TaskCompleted;

        /// <remarks/>
        public event HostSetVStorageObjectControlFlagsCompletedEventHandler HostSetVStorageObjectControlFlagsCompleted;

        /// <remarks/>
        public event HostClearVStorageObjectControlFlagsCompletedEventHandler HostClearVStorageObjectControlFlagsCompleted;

        /// <remarks/>
        public event HostReconcileDatastoreInventory_TaskCompletedEventHandler HostReconcileDatastoreInventory_TaskCompleted;

        /// <remarks/>
        public event HostScheduleReconcileDatastoreInventoryCompletedEventHandler HostScheduleReconcileDatastoreInventoryCompleted;

        /// <remarks/>
        public event HostVStorageObjectCreateSnapshot_TaskCompletedEventHandler HostVStorageObjectCreateSnapshot_TaskCompleted;

        /// <remarks/>
        public event HostVStorageObjectDeleteSnapshot_TaskCompletedEventHandler HostVStorageObjectDeleteSnapshot_TaskCompleted;

        /// <remarks/>
        public event HostVStorageObjectRetrieveSnapshotInfoCompletedEventHandler HostVStorageObjectRetrieveSnapshotInfoCompleted;

        /// <remarks/>
        public event HostVStorageObjectCreateDiskFromSnapshot_TaskCompletedEventHandler HostVStorageObjectCreateDiskFromSnapshot_TaskCompleted;

        /// <remarks/>
        public event HostVStorageObjectRevert_TaskCompletedEventHandler HostVStorageObjectRevert_TaskCompleted;

        /// <remarks/>
        public event HostUpdateVStorageObjectMetadata_TaskCompletedEventHandler HostUpdateVStorageObjectMetadata_TaskCompleted;

        /// <remarks/>
        public event HostRetrieveVStorageObjectMetadataCompletedEventHandler HostRetrieveVStorageObjectMetadataCompleted;

        /// <remarks/>
        public event HostRetrieveVStorageObjectMetadataValueCompletedEventHandler HostRetrieveVStorageObjectMetadataValueCompleted;

        /// <remarks/>
        public event HostDeleteVStorageObjectEx_TaskCompletedEventHandler HostDeleteVStorageObjectEx_TaskCompleted;

        /// <remarks/>
        public event HostUpdateVStorageObjectMetadataEx_TaskCompletedEventHandler HostUpdateVStorageObjectMetadataEx_TaskCompleted;

        /// <remarks/>
        public event CreateDisk_TaskCompletedEventHandler CreateDisk_TaskCompleted;

        /// <remarks/>
        public event RegisterDiskCompletedEventHandler RegisterDiskCompleted;

        /// <remarks/>
        public event ExtendDisk_TaskCompletedEventHandler ExtendDisk_TaskCompleted;

        /// <remarks/>
        public event InflateDisk_TaskCompletedEventHandler InflateDisk_TaskCompleted;

        /// <remarks/>
        public event RenameVStorageObjectCompletedEventHandler RenameVStorageObjectCompleted;

        /// <remarks/>
        public event UpdateVStorageObjectPolicy_TaskCompletedEventHandler UpdateVStorageObjectPolicy_TaskCompleted;

        /// <remarks/>
        public event UpdateVStorageObjectCrypto_TaskCompletedEventHandler UpdateVStorageObjectCrypto_TaskCompleted;

        /// <remarks/>
        public event UpdateVStorageInfrastructureObjectPolicy_TaskCompletedEventHandler UpdateVStorageInfrastructureObjectPolicy_TaskCompleted;

        /// <remarks/>
        public event RetrieveVStorageInfrastructureObjectPolicyCompletedEventHandler RetrieveVStorageInfrastructureObjectPolicyCompleted;

        /// <remarks/>
        public event DeleteVStorageObject_TaskCompletedEventHandler DeleteVStorageObject_TaskCompleted;

        /// <remarks/>
        public event RetrieveVStorageObjectCompletedEventHandler RetrieveVStorageObjectCompleted;

        /// <remarks/>
        public event RetrieveVStorageObjectStateCompletedEventHandler RetrieveVStorageObjectStateCompleted;

        /// <remarks/>
        public event RetrieveVStorageObjectAssociationsCompletedEventHandler RetrieveVStorageObjectAssociationsCompleted;

        /// <remarks/>
        public event ListVStorageObjectCompletedEventHandler ListVStorageObjectCompleted;

        /// <remarks/>
        public event CloneVStorageObject_TaskCompletedEventHandler CloneVStorageObject_TaskCompleted;

        /// <remarks/>
        public event RelocateVStorageObject_TaskCompletedEventHandler RelocateVStorageObject_TaskCompleted;

        /// <remarks/>
        public event SetVStorageObjectControlFlagsCompletedEventHandler SetVStorageObjectControlFlagsCompleted;

        /// <remarks/>
        public event ClearVStorageObjectControlFlagsCompletedEventHandler ClearVStorageObjectControlFlagsCompleted;

        /// <remarks/>
        public event AttachTagToVStorageObjectCompletedEventHandler AttachTagToVStorageObjectCompleted;

        /// <remarks/>
        public event DetachTagFromVStorageObjectCompletedEventHandler DetachTagFromVStorageObjectCompleted;

        /// <remarks/>
        public event ListVStorageObjectsAttachedToTagCompletedEventHandler ListVStorageObjectsAttachedToTagCompleted;

        /// <remarks/>
        public event ListTagsAttachedToVStorageObjectCompletedEventHandler ListTagsAttachedToVStorageObjectCompleted;

        /// <remarks/>
        public event ReconcileDatastoreInventory_TaskCompletedEventHandler ReconcileDatastoreInventory_TaskCompleted;

        /// <remarks/>
        public event ScheduleReconcileDatastoreInventoryCompletedEventHandler ScheduleReconcileDatastoreInventoryCompleted;

        /// <remarks/>
        public event VStorageObjectCreateSnapshot_TaskCompletedEventHandler VStorageObjectCreateSnapshot_TaskCompleted;

        /// <remarks/>
        public event DeleteSnapshot_TaskCompletedEventHandler DeleteSnapshot_TaskCompleted;

        /// <remarks/>
        public event RetrieveSnapshotInfoCompletedEventHandler RetrieveSnapshotInfoCompleted;

        /// <remarks/>
        public event CreateDiskFromSnapshot_TaskCompletedEventHandler CreateDiskFromSnapshot_TaskCompleted;

        /// <remarks/>
        public event RevertVStorageObject_TaskCompletedEventHandler RevertVStorageObject_TaskCompleted;

        /// <remarks/>
        public event RetrieveSnapshotDetailsCompletedEventHandler RetrieveSnapshotDetailsCompleted;

        /// <remarks/>
        public event VstorageObjectVCenterQueryChangedDiskAreasCompletedEventHandler VstorageObjectVCenterQueryChangedDiskAreasCompleted;

        /// <remarks/>
        public event DeleteVStorageObjectEx_TaskCompletedEventHandler DeleteVStorageObjectEx_TaskCompleted;

        /// <remarks/>
        public event VCenterUpdateVStorageObjectMetadataEx_TaskCompletedEventHandler VCenterUpdateVStorageObjectMetadataEx_TaskCompleted;

        /// <remarks/>
        public event CreateFilterCompletedEventHandler CreateFilterCompleted;

        /// <remarks/>
        public event RetrievePropertiesCompletedEventHandler RetrievePropertiesCompleted;

        /// <remarks/>
        public event CheckForUpdatesCompletedEventHandler CheckForUpdatesCompleted;

        /// <remarks/>
        public event WaitForUpdatesCompletedEventHandler WaitForUpdatesCompleted;

        /// <remarks/>
        public event CancelWaitForUpdatesCompletedEventHandler CancelWaitForUpdatesCompleted;

        /// <remarks/>
        public event WaitForUpdatesExCompletedEventHandler WaitForUpdatesExCompleted;

        /// <remarks/>
        public event RetrievePropertiesExCompletedEventHandler RetrievePropertiesExCompleted;

        /// <remarks/>
        public event ContinueRetrievePropertiesExCompletedEventHandler ContinueRetrievePropertiesExCompleted;

        /// <remarks/>
        public event CancelRetrievePropertiesExCompletedEventHandler CancelRetrievePropertiesExCompleted;

        /// <remarks/>
        public event CreatePropertyCollectorCompletedEventHandler CreatePropertyCollectorCompleted;

        /// <remarks/>
        public event DestroyPropertyCollectorCompletedEventHandler DestroyPropertyCollectorCompleted;
    }
}

namespace VimApi {

    public delegate void CreateDefaultProfileCompletedEventHandler(object sender, CreateDefaultProfileCompletedEventArgs e);
    public delegate void CreateDescriptorCompletedEventHandler(object sender, CreateDescriptorCompletedEventArgs e);
    public delegate void CreateDiagnosticPartitionCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void CreateDirectoryCompletedEventHandler(object sender, CreateDirectoryCompletedEventArgs e);
    public delegate void CreateDiskFromSnapshot_TaskCompletedEventHandler(object sender, CreateDiskFromSnapshot_TaskCompletedEventArgs e);
    public delegate void CreateDisk_TaskCompletedEventHandler(object sender, CreateDisk_TaskCompletedEventArgs e);
    public delegate void CreateFilterCompletedEventHandler(object sender, CreateFilterCompletedEventArgs e);
    public delegate void CreateFolderCompletedEventHandler(object sender, CreateFolderCompletedEventArgs e);
    public delegate void CreateGroupCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void CreateImportSpecCompletedEventHandler(object sender, CreateImportSpecCompletedEventArgs e);
    public delegate void CreateInventoryViewCompletedEventHandler(object sender, CreateInventoryViewCompletedEventArgs e);
    public delegate void CreateIpPoolCompletedEventHandler(object sender, CreateIpPoolCompletedEventArgs e);
    public delegate void CreateListViewCompletedEventHandler(object sender, CreateListViewCompletedEventArgs e);
    public delegate void CreateListViewFromViewCompletedEventHandler(object sender, CreateListViewFromViewCompletedEventArgs e);
    public delegate void CreateLocalDatastoreCompletedEventHandler(object sender, CreateLocalDatastoreCompletedEventArgs e);
    public delegate void CreateNasDatastoreCompletedEventHandler(object sender, CreateNasDatastoreCompletedEventArgs e);
    public delegate void CreateNvdimmNamespace_TaskCompletedEventHandler(object sender, CreateNvdimmNamespace_TaskCompletedEventArgs e);
    public delegate void CreateNvdimmPMemNamespace_TaskCompletedEventHandler(object sender, CreateNvdimmPMemNamespace_TaskCompletedEventArgs e);
    public delegate void CreateNvmeOverRdmaAdapterCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void CreateObjectScheduledTaskCompletedEventHandler(object sender, CreateObjectScheduledTaskCompletedEventArgs e);
    public delegate void CreatePerfIntervalCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void CreateProfileCompletedEventHandler(object sender, CreateProfileCompletedEventArgs e);
    public delegate void CreatePropertyCollectorCompletedEventHandler(object sender, CreatePropertyCollectorCompletedEventArgs e);
    public delegate void CreateRegistryKeyInGuestCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void CreateResourcePoolCompletedEventHandler(object sender, CreateResourcePoolCompletedEventArgs e);
    public delegate void CreateScheduledTaskCompletedEventHandler(object sender, CreateScheduledTaskCompletedEventArgs e);
    public delegate void CreateScreenshot_TaskCompletedEventHandler(object sender, CreateScreenshot_TaskCompletedEventArgs e);
    public delegate void CreateSecondaryVMEx_TaskCompletedEventHandler(object sender, CreateSecondaryVMEx_TaskCompletedEventArgs e);
    public delegate void CreateSecondaryVM_TaskCompletedEventHandler(object sender, CreateSecondaryVM_TaskCompletedEventArgs e);
    public delegate void CreateSnapshotEx_TaskCompletedEventHandler(object sender, CreateSnapshotEx_TaskCompletedEventArgs e);
    public delegate void CreateSnapshot_TaskCompletedEventHandler(object sender, CreateSnapshot_TaskCompletedEventArgs e);
    public delegate void CreateSoftwareAdapterCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void CreateStoragePodCompletedEventHandler(object sender, CreateStoragePodCompletedEventArgs e);
    public delegate void CreateTaskCompletedEventHandler(object sender, CreateTaskCompletedEventArgs e);
    public delegate void CreateTemporaryDirectoryInGuestCompletedEventHandler(object sender, CreateTemporaryDirectoryInGuestCompletedEventArgs e);
    public delegate void CreateTemporaryFileInGuestCompletedEventHandler(object sender, CreateTemporaryFileInGuestCompletedEventArgs e);
    public delegate void CreateUserCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void CreateVAppCompletedEventHandler(object sender, CreateVAppCompletedEventArgs e);
    public delegate void CreateVM_TaskCompletedEventHandler(object sender, CreateVM_TaskCompletedEventArgs e);
    public delegate void CreateVirtualDisk_TaskCompletedEventHandler(object sender, CreateVirtualDisk_TaskCompletedEventArgs e);
    public delegate void CreateVmfsDatastoreCompletedEventHandler(object sender, CreateVmfsDatastoreCompletedEventArgs e);
    public delegate void CreateVvolDatastoreCompletedEventHandler(object sender, CreateVvolDatastoreCompletedEventArgs e);
    public delegate void CryptoManagerHostDisableCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void CryptoManagerHostEnableCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void CryptoManagerHostPrepareCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void CryptoUnlock_TaskCompletedEventHandler(object sender, CryptoUnlock_TaskCompletedEventArgs e);
    public delegate void CurrentTimeCompletedEventHandler(object sender, CurrentTimeCompletedEventArgs e);
    public delegate void CustomizationSpecItemToXmlCompletedEventHandler(object sender, CustomizationSpecItemToXmlCompletedEventArgs e);
    public delegate void CustomizeGuest_TaskCompletedEventHandler(object sender, CustomizeGuest_TaskCompletedEventArgs e);
    public delegate void CustomizeVM_TaskCompletedEventHandler(object sender, CustomizeVM_TaskCompletedEventArgs e);
    public delegate void DVPortgroupRollback_TaskCompletedEventHandler(object sender, DVPortgroupRollback_TaskCompletedEventArgs e);
    public delegate void DVSManagerExportEntity_TaskCompletedEventHandler(object sender, DVSManagerExportEntity_TaskCompletedEventArgs e);
    public delegate void DVSManagerImportEntity_TaskCompletedEventHandler(object sender, DVSManagerImportEntity_TaskCompletedEventArgs e);
    public delegate void DVSManagerLookupDvPortGroupCompletedEventHandler(object sender, DVSManagerLookupDvPortGroupCompletedEventArgs e);
    public delegate void DVSRollback_TaskCompletedEventHandler(object sender, DVSRollback_TaskCompletedEventArgs e);
    public delegate void DatastoreEnterMaintenanceModeCompletedEventHandler(object sender, DatastoreEnterMaintenanceModeCompletedEventArgs e);
    public delegate void DatastoreExitMaintenanceMode_TaskCompletedEventHandler(object sender, DatastoreExitMaintenanceMode_TaskCompletedEventArgs e);
    public delegate void DecodeLicenseCompletedEventHandler(object sender, DecodeLicenseCompletedEventArgs e);
    public delegate void DefragmentAllDisksCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void DefragmentVirtualDisk_TaskCompletedEventHandler(object sender, DefragmentVirtualDisk_TaskCompletedEventArgs e);
    public delegate void DeleteCustomizationSpecCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void DeleteDatastoreFile_TaskCompletedEventHandler(object sender, DeleteDatastoreFile_TaskCompletedEventArgs e);
    public delegate void DeleteDirectoryCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void DeleteDirectoryInGuestCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void DeleteFileCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void DeleteFileInGuestCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void DeleteHostSpecificationCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void DeleteHostSubSpecificationCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void DeleteNvdimmBlockNamespaces_TaskCompletedEventHandler(object sender, DeleteNvdimmBlockNamespaces_TaskCompletedEventArgs e);
    public delegate void DeleteNvdimmNamespace_TaskCompletedEventHandler(object sender, DeleteNvdimmNamespace_TaskCompletedEventArgs e);
    public delegate void DeleteRegistryKeyInGuestCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void DeleteRegistryValueInGuestCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void DeleteScsiLunStateCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void DeleteSnapshot_TaskCompletedEventHandler(object sender, DeleteSnapshot_TaskCompletedEventArgs e);
    public delegate void DeleteVStorageObjectEx_TaskCompletedEventHandler(object sender, DeleteVStorageObjectEx_TaskCompletedEventArgs e);
    public delegate void DeleteVStorageObject_TaskCompletedEventHandler(object sender, DeleteVStorageObject_TaskCompletedEventArgs e);
    public delegate void DeleteVffsVolumeStateCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void DeleteVirtualDisk_TaskCompletedEventHandler(object sender, DeleteVirtualDisk_TaskCompletedEventArgs e);
    public delegate void DeleteVmfsVolumeStateCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void DeleteVsanObjectsCompletedEventHandler(object sender, DeleteVsanObjectsCompletedEventArgs e);
    public delegate void DeselectVnicCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void DeselectVnicForNicTypeCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void DestroyChildrenCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void DestroyCollectorCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void DestroyDatastoreCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void DestroyIpPoolCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void DestroyNetworkCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void DestroyProfileCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void DestroyPropertyCollectorCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void DestroyPropertyFilterCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void DestroyVffsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void DestroyViewCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void Destroy_TaskCompletedEventHandler(object sender, Destroy_TaskCompletedEventArgs e);
    public delegate void DetachDisk_TaskCompletedEventHandler(object sender, DetachDisk_TaskCompletedEventArgs e);
    public delegate void DetachScsiLunCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void DetachScsiLunEx_TaskCompletedEventHandler(object sender, DetachScsiLunEx_TaskCompletedEventArgs e);
    public delegate void DetachTagFromVStorageObjectCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void DisableAlarmCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void DisableClusteredVmdkSupportCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void DisableEvcMode_TaskCompletedEventHandler(object sender, DisableEvcMode_TaskCompletedEventArgs e);
    public delegate void DisableFeatureCompletedEventHandler(object sender, DisableFeatureCompletedEventArgs e);
    public delegate void DisableHyperThreadingCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void DisableMultipathPathCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void DisableRulesetCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void DisableSecondaryVM_TaskCompletedEventHandler(object sender, DisableSecondaryVM_TaskCompletedEventArgs e);
    public delegate void DisableSmartCardAuthenticationCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void DisconnectHost_TaskCompletedEventHandler(object sender, DisconnectHost_TaskCompletedEventArgs e);
    public delegate void DisconnectNvmeControllerCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void DisconnectNvmeControllerEx_TaskCompletedEventHandler(object sender, DisconnectNvmeControllerEx_TaskCompletedEventArgs e);
    public delegate void DiscoverFcoeHbasCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void DiscoverNvmeControllersCompletedEventHandler(object sender, DiscoverNvmeControllersCompletedEventArgs e);
    public delegate void DissociateProfileCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void DoesCustomizationSpecExistCompletedEventHandler(object sender, DoesCustomizationSpecExistCompletedEventArgs e);
    public delegate void DownloadDescriptionTreeCompletedEventHandler(object sender, DownloadDescriptionTreeCompletedEventArgs e);
    public delegate void DropConnectionsCompletedEventHandler(object sender, DropConnectionsCompletedEventArgs e);
    public delegate void DuplicateCustomizationSpecCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void DvsReconfigureVmVnicNetworkResourcePool_TaskCompletedEventHandler(object sender, DvsReconfigureVmVnicNetworkResourcePool_TaskCompletedEventArgs e);
    public delegate void EagerZeroVirtualDisk_TaskCompletedEventHandler(object sender, EagerZeroVirtualDisk_TaskCompletedEventArgs e);
    public delegate void EmitSyslogMarkCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void EnableAlarmActionsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void EnableAlarmCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void EnableClusteredVmdkSupportCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void EnableCryptoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void EnableFeatureCompletedEventHandler(object sender, EnableFeatureCompletedEventArgs e);
    public delegate void EnableHyperThreadingCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void EnableMultipathPathCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void EnableNetworkResourceManagementCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void EnableRulesetCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void RegisterVM_TaskCompletedEventHandler(object sender, RegisterVM_TaskCompletedEventArgs e);
    public delegate void ReleaseCredentialsInGuestCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void ReleaseIpAllocationCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void ReleaseLeaseCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void ReleaseManagedSnapshotCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void ReloadCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void RelocateVM_TaskCompletedEventHandler(object sender, RelocateVM_TaskCompletedEventArgs e);
    public delegate void RelocateVStorageObject_TaskCompletedEventHandler(object sender, RelocateVStorageObject_TaskCompletedEventArgs e);
    public delegate void RemoveAlarmCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void RemoveAllSnapshots_TaskCompletedEventHandler(object sender, RemoveAllSnapshots_TaskCompletedEventArgs e);
    public delegate void RemoveAssignedLicenseCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void RemoveAuthorizationRoleCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void RemoveCustomFieldDefCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void RemoveDatastoreCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void RemoveDatastoreEx_TaskCompletedEventHandler(object sender, RemoveDatastoreEx_TaskCompletedEventArgs e);
    public delegate void RemoveDiskMapping_TaskCompletedEventHandler(object sender, RemoveDiskMapping_TaskCompletedEventArgs e);
    public delegate void RemoveDisk_TaskCompletedEventHandler(object sender, RemoveDisk_TaskCompletedEventArgs e);
    public delegate void RemoveEntityPermissionCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void RemoveFilterCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void RemoveFilterEntitiesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void RemoveGroupCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void RemoveGuestAliasByCertCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void RemoveGuestAliasCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void RemoveInternetScsiSendTargetsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void RemoveInternetScsiStaticTargetsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void RemoveKeyCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void RemoveKeysCompletedEventHandler(object sender, RemoveKeysCompletedEventArgs e);
    public delegate void RemoveKmipServerCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void RemoveLicenseCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void RemoveLicenseLabelCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void RemoveMonitoredEntitiesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void RemoveNetworkResourcePoolCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void RemoveNvmeOverRdmaAdapterCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void RemovePerfIntervalCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void RemovePortGroupCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void RemoveScheduledTaskCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void RemoveServiceConsoleVirtualNicCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void RemoveSmartCardTrustAnchorByFingerprintCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void RemoveSmartCardTrustAnchorCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void RemoveSnapshot_TaskCompletedEventHandler(object sender, RemoveSnapshot_TaskCompletedEventArgs e);
    public delegate void RemoveSoftwareAdapterCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void RemoveUserCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void RemoveVirtualNicCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void RemoveVirtualSwitchCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void RenameCustomFieldDefCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void RenameCustomizationSpecCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void RenameDatastoreCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void RenameSnapshotCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void RenameVStorageObjectCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void RenameVStorageObjectExCompletedEventHandler(object sender, RenameVStorageObjectExCompletedEventArgs e);
    public delegate void Rename_TaskCompletedEventHandler(object sender, Rename_TaskCompletedEventArgs e);
    public delegate void RenewLeaseCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void ReplaceCACertificatesAndCRLsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void ReplaceSmartCardTrustAnchorsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void RescanAllHbaCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void RescanHbaCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void RescanVffsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void RescanVmfsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void ResetCollectorCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void ResetCounterLevelMappingCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void ResetEntityPermissionsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void ResetFirmwareToFactoryDefaultsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void ResetGuestInformationCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void ResetListViewCompletedEventHandler(object sender, ResetListViewCompletedEventArgs e);
    public delegate void ResetListViewFromViewCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void ResetSystemHealthInfoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void ResetVM_TaskCompletedEventHandler(object sender, ResetVM_TaskCompletedEventArgs e);
    public delegate void ResignatureUnresolvedVmfsVolume_TaskCompletedEventHandler(object sender, ResignatureUnresolvedVmfsVolume_TaskCompletedEventArgs e);
    public delegate void ResolveInstallationErrorsOnCluster_TaskCompletedEventHandler(object sender, ResolveInstallationErrorsOnCluster_TaskCompletedEventArgs e);
    public delegate void ResolveInstallationErrorsOnHost_TaskCompletedEventHandler(object sender, ResolveInstallationErrorsOnHost_TaskCompletedEventArgs e);
    public delegate void ResolveMultipleUnresolvedVmfsVolumesCompletedEventHandler(object sender, ResolveMultipleUnresolvedVmfsVolumesCompletedEventArgs e);
    public delegate void ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompletedEventHandler(object sender, ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompletedEventArgs e);
    public delegate void RestartServiceCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void RestartServiceConsoleVirtualNicCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void RestoreFirmwareConfigurationCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void RetrieveAllPermissionsCompletedEventHandler(object sender, RetrieveAllPermissionsCompletedEventArgs e);
    public delegate void RetrieveAnswerFileCompletedEventHandler(object sender, RetrieveAnswerFileCompletedEventArgs e);
    public delegate void RetrieveAnswerFileForProfileCompletedEventHandler(object sender, RetrieveAnswerFileForProfileCompletedEventArgs e);
    public delegate void RetrieveArgumentDescriptionCompletedEventHandler(object sender, RetrieveArgumentDescriptionCompletedEventArgs e);
    public delegate void RetrieveCertificateInfoListCompletedEventHandler(object sender, RetrieveCertificateInfoListCompletedEventArgs e);
    public delegate void RetrieveClientCertCompletedEventHandler(object sender, RetrieveClientCertCompletedEventArgs e);
    public delegate void RetrieveClientCsrCompletedEventHandler(object sender, RetrieveClientCsrCompletedEventArgs e);
    public delegate void RetrieveDasAdvancedRuntimeInfoCompletedEventHandler(object sender, RetrieveDasAdvancedRuntimeInfoCompletedEventArgs e);
    public delegate void RetrieveDescriptionCompletedEventHandler(object sender, RetrieveDescriptionCompletedEventArgs e);
    public delegate void RetrieveDiskPartitionInfoCompletedEventHandler(object sender, RetrieveDiskPartitionInfoCompletedEventArgs e);
    public delegate void RetrieveDynamicPassthroughInfoCompletedEventHandler(object sender, RetrieveDynamicPassthroughInfoCompletedEventArgs e);
    public delegate void RetrieveEntityPermissionsCompletedEventHandler(object sender, RetrieveEntityPermissionsCompletedEventArgs e);
    public delegate void RetrieveEntityScheduledTaskCompletedEventHandler(object sender, RetrieveEntityScheduledTaskCompletedEventArgs e);
    public delegate void RetrieveFreeEpcMemoryCompletedEventHandler(object sender, RetrieveFreeEpcMemoryCompletedEventArgs e);
    public delegate void RetrieveHardwareUptimeCompletedEventHandler(object sender, RetrieveHardwareUptimeCompletedEventArgs e);
    public delegate void RetrieveHostAccessControlEntriesCompletedEventHandler(object sender, RetrieveHostAccessControlEntriesCompletedEventArgs e);
    public delegate void RetrieveHostCustomizationsCompletedEventHandler(object sender, RetrieveHostCustomizationsCompletedEventArgs e);
    public delegate void RetrieveHostCustomizationsForProfileCompletedEventHandler(object sender, RetrieveHostCustomizationsForProfileCompletedEventArgs e);
    public delegate void RetrieveHostSpecificationCompletedEventHandler(object sender, RetrieveHostSpecificationCompletedEventArgs e);
    public delegate void RetrieveInternalContentCompletedEventHandler(object sender, RetrieveInternalContentCompletedEventArgs e);
    public delegate void RetrieveKmipServerCertCompletedEventHandler(object sender, RetrieveKmipServerCertCompletedEventArgs e);
    public delegate void RetrieveKmipServersStatus_TaskCompletedEventHandler(object sender, RetrieveKmipServersStatus_TaskCompletedEventArgs e);
    public delegate void RetrieveObjectScheduledTaskCompletedEventHandler(object sender, RetrieveObjectScheduledTaskCompletedEventArgs e);
    public delegate void RetrieveProductComponentsCompletedEventHandler(object sender, RetrieveProductComponentsCompletedEventArgs e);
    public delegate void RetrievePropertiesCompletedEventHandler(object sender, RetrievePropertiesCompletedEventArgs e);
    public delegate void RetrievePropertiesExCompletedEventHandler(object sender, RetrievePropertiesExCompletedEventArgs e);
    public delegate void RetrieveRolePermissionsCompletedEventHandler(object sender, RetrieveRolePermissionsCompletedEventArgs e);
    public delegate void RetrieveSelfSignedClientCertCompletedEventHandler(object sender, RetrieveSelfSignedClientCertCompletedEventArgs e);
    public delegate void RetrieveServiceContentCompletedEventHandler(object sender, RetrieveServiceContentCompletedEventArgs e);
    public delegate void RetrieveServiceProviderEntitiesCompletedEventHandler(object sender, RetrieveServiceProviderEntitiesCompletedEventArgs e);
    public delegate void RetrieveSnapshotDetailsCompletedEventHandler(object sender, RetrieveSnapshotDetailsCompletedEventArgs e);
    public delegate void RetrieveSnapshotInfoCompletedEventHandler(object sender, RetrieveSnapshotInfoCompletedEventArgs e);
    public delegate void RetrieveUserGroupsCompletedEventHandler(object sender, RetrieveUserGroupsCompletedEventArgs e);
    public delegate void RetrieveVStorageInfrastructureObjectPolicyCompletedEventHandler(object sender, RetrieveVStorageInfrastructureObjectPolicyCompletedEventArgs e);
    public delegate void RetrieveVStorageObjectAssociationsCompletedEventHandler(object sender, RetrieveVStorageObjectAssociationsCompletedEventArgs e);
    public delegate void RetrieveVStorageObjectCompletedEventHandler(object sender, RetrieveVStorageObjectCompletedEventArgs e);
    public delegate void RetrieveVStorageObjectStateCompletedEventHandler(object sender, RetrieveVStorageObjectStateCompletedEventArgs e);
    public delegate void RetrieveVendorDeviceGroupInfoCompletedEventHandler(object sender, RetrieveVendorDeviceGroupInfoCompletedEventArgs e);
    public delegate void RetrieveVgpuDeviceInfoCompletedEventHandler(object sender, VimApi.RetrieveVgpuDeviceInfoCompletedEventArgs e);
    public delegate void RetrieveVgpuProfileInfoCompletedEventHandler(object sender, VimApi.RetrieveVgpuProfileInfoCompletedEventArgs e);
    public delegate void RevertToCurrentSnapshot_TaskCompletedEventHandler(object sender, RevertToCurrentSnapshot_TaskCompletedEventArgs e);
    public delegate void RevertToSnapshot_TaskCompletedEventHandler(object sender, RevertToSnapshot_TaskCompletedEventArgs e);
    public delegate void RevertVStorageObjectEx_TaskCompletedEventHandler(object sender, RevertVStorageObjectEx_TaskCompletedEventArgs e);
    public delegate void RevertVStorageObject_TaskCompletedEventHandler(object sender, RevertVStorageObject_TaskCompletedEventArgs e);
    public delegate void RewindCollectorCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void RunScheduledTaskCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void RunVsanPhysicalDiskDiagnosticsCompletedEventHandler(object sender, RunVsanPhysicalDiskDiagnosticsCompletedEventArgs e);
    public delegate void ScanHostPatchV2_TaskCompletedEventHandler(object sender, ScanHostPatchV2_TaskCompletedEventArgs e);
    public delegate void ScanHostPatch_TaskCompletedEventHandler(object sender, ScanHostPatch_TaskCompletedEventArgs e);
    public delegate void ScheduleReconcileDatastoreInventoryCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void SearchDatastoreSubFolders_TaskCompletedEventHandler(object sender, SearchDatastoreSubFolders_TaskCompletedEventArgs e);
    public delegate void SearchDatastore_TaskCompletedEventHandler(object sender, SearchDatastore_TaskCompletedEventArgs e);
    public delegate void SelectActivePartitionCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void SelectVnicCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void SelectVnicForNicTypeCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void SendNMICompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void SendTestNotificationCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void SessionIsActiveCompletedEventHandler(object sender, SessionIsActiveCompletedEventArgs e);
    public delegate void SetCollectorPageSizeCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void SetCryptoModeCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void SetDefaultKmsClusterCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void SetDisplayTopologyCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void SetEntityPermissionsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void SetExtensionCertificateCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void SetFieldCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void SetKeyCustomAttributesCompletedEventHandler(object sender, SetKeyCustomAttributesCompletedEventArgs e);
    public delegate void SetLicenseEditionCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void SetLocaleCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void SetMaxQueueDepthCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void SetMultipathLunPolicyCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void SetNFSUserCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void SetPublicKeyCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void SetRegistryValueInGuestCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void SetScreenResolutionCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void SetServiceAccountCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void SetTaskDescriptionCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void SetTaskStateCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void SetVStorageObjectControlFlagsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void SetVirtualDiskUuidCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void ShrinkVirtualDisk_TaskCompletedEventHandler(object sender, ShrinkVirtualDisk_TaskCompletedEventArgs e);
    public delegate void ShutdownGuestCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void ShutdownHost_TaskCompletedEventHandler(object sender, ShutdownHost_TaskCompletedEventArgs e);
    public delegate void StageHostPatch_TaskCompletedEventHandler(object sender, StageHostPatch_TaskCompletedEventArgs e);
    public delegate void StampAllRulesWithUuid_TaskCompletedEventHandler(object sender, StampAllRulesWithUuid_TaskCompletedEventArgs e);
    public delegate void StandbyGuestCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void StartGuestNetwork_TaskCompletedEventHandler(object sender, StartGuestNetwork_TaskCompletedEventArgs e);
    public delegate void StartProgramInGuestCompletedEventHandler(object sender, StartProgramInGuestCompletedEventArgs e);
    public delegate void StartRecording_TaskCompletedEventHandler(object sender, StartRecording_TaskCompletedEventArgs e);
    public delegate void StartReplaying_TaskCompletedEventHandler(object sender, StartReplaying_TaskCompletedEventArgs e);
    public delegate void StartServiceCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void StopRecording_TaskCompletedEventHandler(object sender, StopRecording_TaskCompletedEventArgs e);
    public delegate void StopReplaying_TaskCompletedEventHandler(object sender, StopReplaying_TaskCompletedEventArgs e);
    public delegate void StopServiceCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void SuspendVApp_TaskCompletedEventHandler(object sender, SuspendVApp_TaskCompletedEventArgs e);
    public delegate void SuspendVM_TaskCompletedEventHandler(object sender, SuspendVM_TaskCompletedEventArgs e);
    public delegate void TerminateFaultTolerantVM_TaskCompletedEventHandler(object sender, TerminateFaultTolerantVM_TaskCompletedEventArgs e);
    public delegate void TerminateProcessInGuestCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void TerminateSessionCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void TerminateVMCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void TestTimeServiceCompletedEventHandler(object sender, TestTimeServiceCompletedEventArgs e);
    public delegate void TurnDiskLocatorLedOff_TaskCompletedEventHandler(object sender, TurnDiskLocatorLedOff_TaskCompletedEventArgs e);
    public delegate void TurnDiskLocatorLedOn_TaskCompletedEventHandler(object sender, TurnDiskLocatorLedOn_TaskCompletedEventArgs e);
    public delegate void TurnOffFaultToleranceForVM_TaskCompletedEventHandler(object sender, TurnOffFaultToleranceForVM_TaskCompletedEventArgs e);
    public delegate void UnassignUserFromGroupCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UnbindVnicCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UninstallHostPatch_TaskCompletedEventHandler(object sender, UninstallHostPatch_TaskCompletedEventArgs e);
    public delegate void UninstallIoFilter_TaskCompletedEventHandler(object sender, UninstallIoFilter_TaskCompletedEventArgs e);
    public delegate void UninstallServiceCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UnmapVmfsVolumeEx_TaskCompletedEventHandler(object sender, UnmapVmfsVolumeEx_TaskCompletedEventArgs e);
    public delegate void UnmarkServiceProviderEntitiesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UnmountDiskMapping_TaskCompletedEventHandler(object sender, UnmountDiskMapping_TaskCompletedEventArgs e);
    public delegate void UnmountForceMountedVmfsVolumeCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UnmountToolsInstallerCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UnmountVffsVolumeCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UnmountVmfsVolumeCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UnmountVmfsVolumeEx_TaskCompletedEventHandler(object sender, UnmountVmfsVolumeEx_TaskCompletedEventArgs e);
    public delegate void UnregisterAndDestroy_TaskCompletedEventHandler(object sender, UnregisterAndDestroy_TaskCompletedEventArgs e);
    public delegate void UnregisterExtensionCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UnregisterHealthUpdateProviderCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UnregisterKmsClusterCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UnregisterVMCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateAnswerFile_TaskCompletedEventHandler(object sender, UpdateAnswerFile_TaskCompletedEventArgs e);
    public delegate void UpdateAssignableHardwareConfigCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateAssignedLicenseCompletedEventHandler(object sender, UpdateAssignedLicenseCompletedEventArgs e);
    public delegate void UpdateAuthorizationRoleCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateBootDeviceCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateChildResourceConfigurationCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateClusterProfileCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateConfigCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateConsoleIpRouteConfigCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateCounterLevelMappingCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateDVSHealthCheckConfig_TaskCompletedEventHandler(object sender, UpdateDVSHealthCheckConfig_TaskCompletedEventArgs e);
    public delegate void UpdateDVSLacpGroupConfig_TaskCompletedEventHandler(object sender, UpdateDVSLacpGroupConfig_TaskCompletedEventArgs e);
    public delegate void UpdateDateTimeCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateDateTimeConfigCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateDefaultPolicyCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateDiskPartitionsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateDnsConfigCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateDvsCapabilityCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateExtensionCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateFlagsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateGraphicsConfigCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateHostCustomizations_TaskCompletedEventHandler(object sender, UpdateHostCustomizations_TaskCompletedEventArgs e);
    public delegate void UpdateHostImageAcceptanceLevelCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateHostProfileCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateHostSpecificationCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateHostSubSpecificationCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateHppMultipathLunPolicyCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateInternetScsiAdvancedOptionsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateInternetScsiAliasCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateInternetScsiAuthenticationPropertiesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateInternetScsiDigestPropertiesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateInternetScsiDiscoveryPropertiesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateInternetScsiIPPropertiesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateInternetScsiNameCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateIpConfigCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateIpPoolCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateIpRouteConfigCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateIpRouteTableConfigCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateIpmiCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateKmipServerCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateKmsSignedCsrClientCertCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateLicenseCompletedEventHandler(object sender, UpdateLicenseCompletedEventArgs e);
    public delegate void UpdateLicenseLabelCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateLinkedChildrenCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateLocalSwapDatastoreCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateLockdownExceptionsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateModuleOptionStringCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateNetworkConfigCompletedEventHandler(object sender, UpdateNetworkConfigCompletedEventArgs e);
    public delegate void UpdateNetworkResourcePoolCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateOptionsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdatePassthruConfigCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdatePerfIntervalCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdatePhysicalNicLinkSpeedCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdatePortGroupCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateProductLockerLocation_TaskCompletedEventHandler(object sender, UpdateProductLockerLocation_TaskCompletedEventArgs e);
    public delegate void UpdateProgressCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateReferenceHostCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateRulesetCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateScsiLunDisplayNameCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateSelfSignedClientCertCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateServiceConsoleVirtualNicCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateServiceMessageCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateServicePolicyCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateSoftwareInternetScsiEnabledCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateSystemResourcesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateSystemSwapConfigurationCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateSystemUsersCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateUserCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void UpdateVAppConfigCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public partial class AbdicateDomOwnershipCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AbdicateDomOwnershipCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string[] Result { get { this.RaiseExceptionIfNecessary(); return ((string[])(this.results[0])); } }
    }

    public partial class AbortCustomization_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AbortCustomization_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class AcquireCimServicesTicketCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AcquireCimServicesTicketCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VimApi.HostServiceTicket Result { get { this.RaiseExceptionIfNecessary(); return ((VimApi.HostServiceTicket)(this.results[0])); } }
    }

    public partial class AcquireCloneTicketCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AcquireCloneTicketCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public partial class AcquireCredentialsInGuestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AcquireCredentialsInGuestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public GuestAuthentication Result { get { this.RaiseExceptionIfNecessary(); return ((GuestAuthentication)(this.results[0])); } }
    }

    public partial class AcquireGenericServiceTicketCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AcquireGenericServiceTicketCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public SessionManagerGenericServiceTicket Result { get { this.RaiseExceptionIfNecessary(); return ((SessionManagerGenericServiceTicket)(this.results[0])); } }
    }

    public partial class AcquireLeaseExtCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AcquireLeaseExtCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public HostDiskManagerLeaseInfo Result { get { this.RaiseExceptionIfNecessary(); return ((HostDiskManagerLeaseInfo)(this.results[0])); } }
    }

    public partial class AcquireLocalTicketCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AcquireLocalTicketCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public SessionManagerLocalTicket Result { get { this.RaiseExceptionIfNecessary(); return ((SessionManagerLocalTicket)(this.results[0])); } }
    }

    public partial class AcquireMksTicketCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AcquireMksTicketCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VirtualMachineMksTicket Result { get { this.RaiseExceptionIfNecessary(); return ((VirtualMachineMksTicket)(this.results[0])); } }
    }

    public partial class AcquireSessionTicketCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AcquireSessionTicketCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public partial class AcquireTicketCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AcquireTicketCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VirtualMachineTicket Result { get { this.RaiseExceptionIfNecessary(); return ((VirtualMachineTicket)(this.results[0])); } }
    }

    public partial class AddAuthorizationRoleCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AddAuthorizationRoleCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public int Result { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[0])); } }
    }

    public partial class AddCustomFieldDefCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AddCustomFieldDefCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public CustomFieldDef Result { get { this.RaiseExceptionIfNecessary(); return ((CustomFieldDef)(this.results[0])); } }
    }

    public partial class AddDVPortgroup_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AddDVPortgroup_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class AddDisks_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AddDisks_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class AddFilterCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AddFilterCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public partial class AddHost_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AddHost_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class AddKeysCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AddKeysCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public CryptoKeyResult[] Result { get { this.RaiseExceptionIfNecessary(); return ((CryptoKeyResult[])(this.results[0])); } }
    }

    public partial class AddLicenseCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AddLicenseCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public LicenseManagerLicenseInfo Result { get { this.RaiseExceptionIfNecessary(); return ((LicenseManagerLicenseInfo)(this.results[0])); } }
    }

    public partial class AddServiceConsoleVirtualNicCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AddServiceConsoleVirtualNicCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public partial class AddStandaloneHost_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AddStandaloneHost_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class AddVirtualNicCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AddVirtualNicCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public partial class AllocateIpv4AddressCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AllocateIpv4AddressCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public partial class AllocateIpv6AddressCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AllocateIpv6AddressCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public partial class ApplyEntitiesConfig_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ApplyEntitiesConfig_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VimApi.ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((VimApi.ManagedObjectReference)(this.results[0])); } }
    }

    public partial class ApplyEvcModeVM_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ApplyEvcModeVM_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class ApplyHostConfig_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ApplyHostConfig_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class ApplyStorageDrsRecommendationToPod_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ApplyStorageDrsRecommendationToPod_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class ApplyStorageDrsRecommendation_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ApplyStorageDrsRecommendation_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class AreAlarmActionsEnabledCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AreAlarmActionsEnabledCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
    }

    public partial class AttachDisk_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AttachDisk_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class AttachScsiLunEx_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AttachScsiLunEx_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class BackupFirmwareConfigurationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal BackupFirmwareConfigurationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public partial class BatchAddHostsToCluster_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal BatchAddHostsToCluster_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class BatchAddStandaloneHosts_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal BatchAddStandaloneHosts_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class BatchQueryConnectInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal BatchQueryConnectInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public DatacenterBasicConnectInfo[] Result { get { this.RaiseExceptionIfNecessary(); return ((DatacenterBasicConnectInfo[])(this.results[0])); } }
    }

    public partial class BrowseDiagnosticLogCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal BrowseDiagnosticLogCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public DiagnosticManagerLogHeader Result { get { this.RaiseExceptionIfNecessary(); return ((DiagnosticManagerLogHeader)(this.results[0])); } }
    }

    public partial class CanProvisionObjectsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CanProvisionObjectsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VsanPolicySatisfiability[] Result { get { this.RaiseExceptionIfNecessary(); return ((VsanPolicySatisfiability[])(this.results[0])); } }
    }

    public partial class CertMgrRefreshCACertificatesAndCRLs_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CertMgrRefreshCACertificatesAndCRLs_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CertMgrRefreshCertificates_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CertMgrRefreshCertificates_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CertMgrRevokeCertificates_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CertMgrRevokeCertificates_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class ChangeKey_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ChangeKey_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CheckAddHostEvc_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CheckAddHostEvc_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CheckAnswerFileStatus_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CheckAnswerFileStatus_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VimApi.ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((VimApi.ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CheckClone_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CheckClone_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CheckCompatibility_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CheckCompatibility_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CheckCompliance_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CheckCompliance_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CheckConfigureEvcMode_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CheckConfigureEvcMode_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CheckForUpdatesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CheckForUpdatesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public UpdateSet Result { get { this.RaiseExceptionIfNecessary(); return ((UpdateSet)(this.results[0])); } }
    }

    public partial class CheckHostPatch_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CheckHostPatch_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VimApi.ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((VimApi.ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CheckInstantClone_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CheckInstantClone_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CheckLicenseFeatureCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CheckLicenseFeatureCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
    }

    public partial class CheckMigrate_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CheckMigrate_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CheckPowerOn_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CheckPowerOn_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CheckProfileCompliance_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CheckProfileCompliance_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CheckRelocate_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CheckRelocate_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CheckVmConfig_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CheckVmConfig_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CloneSessionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CloneSessionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public UserSession Result { get { this.RaiseExceptionIfNecessary(); return ((UserSession)(this.results[0])); } }
    }

    public partial class CloneVApp_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CloneVApp_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CloneVM_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CloneVM_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CloneVStorageObject_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CloneVStorageObject_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CloseInventoryViewFolderCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CloseInventoryViewFolderCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference[] Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference[])(this.results[0])); } }
    }

    public partial class ClusterEnterMaintenanceModeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ClusterEnterMaintenanceModeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ClusterEnterMaintenanceResult Result { get { this.RaiseExceptionIfNecessary(); return ((ClusterEnterMaintenanceResult)(this.results[0])); } }
    }

    public partial class CompositeHostProfile_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CompositeHostProfile_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VimApi.ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((VimApi.ManagedObjectReference)(this.results[0])); } }
    }

    public partial class ComputeDiskPartitionInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ComputeDiskPartitionInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public HostDiskPartitionInfo Result { get { this.RaiseExceptionIfNecessary(); return ((HostDiskPartitionInfo)(this.results[0])); } }
    }

    public partial class ComputeDiskPartitionInfoForResizeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ComputeDiskPartitionInfoForResizeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public HostDiskPartitionInfo Result { get { this.RaiseExceptionIfNecessary(); return ((HostDiskPartitionInfo)(this.results[0])); } }
    }

    public partial class ConfigureDatastoreIORM_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ConfigureDatastoreIORM_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class ConfigureEvcMode_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ConfigureEvcMode_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class ConfigureHCI_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ConfigureHCI_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class ConfigureHostCache_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ConfigureHostCache_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class ConfigureStorageDrsForPod_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ConfigureStorageDrsForPod_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class ConfigureVFlashResourceEx_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ConfigureVFlashResourceEx_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class ConnectNvmeControllerEx_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ConnectNvmeControllerEx_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class ConsolidateVMDisks_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ConsolidateVMDisks_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class ContinueRetrievePropertiesExCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ContinueRetrievePropertiesExCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public RetrieveResult Result { get { this.RaiseExceptionIfNecessary(); return ((RetrieveResult)(this.results[0])); } }
    }

    public partial class ConvertNamespacePathToUuidPathCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ConvertNamespacePathToUuidPathCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public partial class CopyDatastoreFile_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CopyDatastoreFile_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CopyVirtualDisk_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CopyVirtualDisk_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CreateAlarmCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateAlarmCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CreateChildVM_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateChildVM_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CreateClusterCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateClusterCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CreateClusterExCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateClusterExCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CreateCollectorForEventsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateCollectorForEventsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CreateCollectorForTasksCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateCollectorForTasksCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CreateContainerViewCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateContainerViewCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CreateDVPortgroup_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateDVPortgroup_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CreateDVS_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateDVS_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CreateDatacenterCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateDatacenterCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CreateDefaultProfileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateDefaultProfileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ApplyProfile Result { get { this.RaiseExceptionIfNecessary(); return ((ApplyProfile)(this.results[0])); } }
    }

    public partial class CreateDescriptorCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateDescriptorCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public OvfCreateDescriptorResult Result { get { this.RaiseExceptionIfNecessary(); return ((OvfCreateDescriptorResult)(this.results[0])); } }
    }

    public partial class CreateDirectoryCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateDirectoryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public partial class CreateDiskFromSnapshot_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateDiskFromSnapshot_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CreateDisk_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateDisk_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CreateFilterCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateFilterCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CreateFolderCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateFolderCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CreateImportSpecCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateImportSpecCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public OvfCreateImportSpecResult Result { get { this.RaiseExceptionIfNecessary(); return ((OvfCreateImportSpecResult)(this.results[0])); } }
    }

    public partial class CreateInventoryViewCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateInventoryViewCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CreateIpPoolCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateIpPoolCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public int Result { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[0])); } }
    }

    public partial class CreateListViewCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateListViewCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CreateListViewFromViewCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateListViewFromViewCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CreateLocalDatastoreCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateLocalDatastoreCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CreateNasDatastoreCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateNasDatastoreCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CreateNvdimmNamespace_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateNvdimmNamespace_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VimApi.ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((VimApi.ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CreateNvdimmPMemNamespace_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateNvdimmPMemNamespace_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VimApi.ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((VimApi.ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CreateObjectScheduledTaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateObjectScheduledTaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CreateProfileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateProfileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CreatePropertyCollectorCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreatePropertyCollectorCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CreateResourcePoolCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateResourcePoolCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CreateScheduledTaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateScheduledTaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CreateScreenshot_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateScreenshot_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CreateSecondaryVMEx_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateSecondaryVMEx_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CreateSecondaryVM_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateSecondaryVM_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CreateSnapshotEx_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateSnapshotEx_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CreateSnapshot_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateSnapshot_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CreateStoragePodCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateStoragePodCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CreateTaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateTaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public TaskInfo Result { get { this.RaiseExceptionIfNecessary(); return ((TaskInfo)(this.results[0])); } }
    }

    public partial class CreateTemporaryDirectoryInGuestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateTemporaryDirectoryInGuestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public partial class CreateTemporaryFileInGuestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateTemporaryFileInGuestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public partial class CreateVAppCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateVAppCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CreateVM_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateVM_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CreateVirtualDisk_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateVirtualDisk_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CreateVmfsDatastoreCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateVmfsDatastoreCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CreateVvolDatastoreCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateVvolDatastoreCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CryptoUnlock_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CryptoUnlock_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CurrentTimeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CurrentTimeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.DateTime Result { get { this.RaiseExceptionIfNecessary(); return ((System.DateTime)(this.results[0])); } }
    }

    public partial class CustomizationSpecItemToXmlCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CustomizationSpecItemToXmlCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public partial class CustomizeGuest_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CustomizeGuest_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class CustomizeVM_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CustomizeVM_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class DVPortgroupRollback_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DVPortgroupRollback_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class DVSManagerExportEntity_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DVSManagerExportEntity_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class DVSManagerImportEntity_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DVSManagerImportEntity_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class DVSManagerLookupDvPortGroupCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DVSManagerLookupDvPortGroupCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class DVSRollback_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DVSRollback_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class DatastoreEnterMaintenanceModeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DatastoreEnterMaintenanceModeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public StoragePlacementResult Result { get { this.RaiseExceptionIfNecessary(); return ((StoragePlacementResult)(this.results[0])); } }
    }

    public partial class DatastoreExitMaintenanceMode_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DatastoreExitMaintenanceMode_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class DecodeLicenseCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DecodeLicenseCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public LicenseManagerLicenseInfo Result { get { this.RaiseExceptionIfNecessary(); return ((LicenseManagerLicenseInfo)(this.results[0])); } }
    }

    public partial class DefragmentVirtualDisk_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DefragmentVirtualDisk_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class DeleteDatastoreFile_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DeleteDatastoreFile_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class DeleteNvdimmBlockNamespaces_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DeleteNvdimmBlockNamespaces_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VimApi.ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((VimApi.ManagedObjectReference)(this.results[0])); } }
    }

    public partial class DeleteNvdimmNamespace_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DeleteNvdimmNamespace_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VimApi.ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((VimApi.ManagedObjectReference)(this.results[0])); } }
    }

    public partial class DeleteSnapshot_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DeleteSnapshot_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class DeleteVStorageObjectEx_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DeleteVStorageObjectEx_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class DeleteVStorageObject_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DeleteVStorageObject_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class DeleteVirtualDisk_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DeleteVirtualDisk_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class DeleteVsanObjectsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DeleteVsanObjectsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public HostVsanInternalSystemDeleteVsanObjectsResult[] Result { get { this.RaiseExceptionIfNecessary(); return ((HostVsanInternalSystemDeleteVsanObjectsResult[])(this.results[0])); } }
    }

    public partial class Destroy_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Destroy_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class DetachDisk_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DetachDisk_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class DetachScsiLunEx_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DetachScsiLunEx_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class DisableEvcMode_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DisableEvcMode_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class DisableFeatureCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DisableFeatureCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
    }

    public partial class DisableSecondaryVM_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DisableSecondaryVM_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class DisconnectHost_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DisconnectHost_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class DisconnectNvmeControllerEx_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DisconnectNvmeControllerEx_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class DiscoverNvmeControllersCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DiscoverNvmeControllersCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public HostNvmeDiscoveryLog Result { get { this.RaiseExceptionIfNecessary(); return ((HostNvmeDiscoveryLog)(this.results[0])); } }
    }

    public partial class DoesCustomizationSpecExistCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DoesCustomizationSpecExistCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
    }

    public partial class DownloadDescriptionTreeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DownloadDescriptionTreeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public byte[] Result { get { this.RaiseExceptionIfNecessary(); return ((byte[])(this.results[0])); } }
    }

    public partial class DropConnectionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DropConnectionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
    }

    public partial class DvsReconfigureVmVnicNetworkResourcePool_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DvsReconfigureVmVnicNetworkResourcePool_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class EagerZeroVirtualDisk_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal EagerZeroVirtualDisk_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class EnableFeatureCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal EnableFeatureCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
    }

    public partial class EnableSecondaryVM_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal EnableSecondaryVM_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class EnterMaintenanceMode_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal EnterMaintenanceMode_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class EstimateDatabaseSizeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal EstimateDatabaseSizeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public DatabaseSizeEstimate Result { get { this.RaiseExceptionIfNecessary(); return ((DatabaseSizeEstimate)(this.results[0])); } }
    }

    public partial class EstimateStorageForConsolidateSnapshots_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal EstimateStorageForConsolidateSnapshots_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class EvacuateVsanNode_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal EvacuateVsanNode_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class EvcManagerCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal EvcManagerCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class ExecuteHostProfileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ExecuteHostProfileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ProfileExecuteResult Result { get { this.RaiseExceptionIfNecessary(); return ((ProfileExecuteResult)(this.results[0])); } }
    }

    public partial class ExecuteSimpleCommandCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ExecuteSimpleCommandCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public partial class ExitMaintenanceMode_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ExitMaintenanceMode_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class ExpandVmfsDatastoreCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ExpandVmfsDatastoreCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class ExportAnswerFile_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ExportAnswerFile_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VimApi.ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((VimApi.ManagedObjectReference)(this.results[0])); } }
    }

    public partial class ExportProfileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ExportProfileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public partial class ExportSnapshotCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ExportSnapshotCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class ExportVAppCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ExportVAppCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class ExportVmCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ExportVmCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class ExtendDisk_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ExtendDisk_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class ExtendHCI_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ExtendHCI_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class ExtendVirtualDisk_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ExtendVirtualDisk_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class ExtendVmfsDatastoreCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ExtendVmfsDatastoreCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class ExtractOvfEnvironmentCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ExtractOvfEnvironmentCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public partial class FetchAuditRecordsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal FetchAuditRecordsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public DiagnosticManagerAuditRecordResult Result { get { this.RaiseExceptionIfNecessary(); return ((DiagnosticManagerAuditRecordResult)(this.results[0])); } }
    }

    public partial class FetchDVPortKeysCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal FetchDVPortKeysCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string[] Result { get { this.RaiseExceptionIfNecessary(); return ((string[])(this.results[0])); } }
    }

    public partial class FetchDVPortsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal FetchDVPortsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public DistributedVirtualPort[] Result { get { this.RaiseExceptionIfNecessary(); return ((DistributedVirtualPort[])(this.results[0])); } }
    }

    public partial class FetchSystemEventLogCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal FetchSystemEventLogCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public SystemEventInfo[] Result { get { this.RaiseExceptionIfNecessary(); return ((SystemEventInfo[])(this.results[0])); } }
    }

    public partial class FetchUserPrivilegeOnEntitiesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal FetchUserPrivilegeOnEntitiesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public UserPrivilegeResult[] Result { get { this.RaiseExceptionIfNecessary(); return ((UserPrivilegeResult[])(this.results[0])); } }
    }

    public partial class FindAllByDnsNameCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal FindAllByDnsNameCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference[] Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference[])(this.results[0])); } }
    }

    public partial class FindAllByIpCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal FindAllByIpCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference[] Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference[])(this.results[0])); } }
    }

    public partial class FindAllByUuidCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal FindAllByUuidCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference[] Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference[])(this.results[0])); } }
    }

    public partial class FindAssociatedProfileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal FindAssociatedProfileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference[] Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference[])(this.results[0])); } }
    }

    public partial class FindByDatastorePathCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal FindByDatastorePathCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class FindByDnsNameCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal FindByDnsNameCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class FindByInventoryPathCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal FindByInventoryPathCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class FindByIpCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal FindByIpCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class FindByUuidCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal FindByUuidCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class FindChildCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal FindChildCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class FindExtensionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal FindExtensionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public Extension Result { get { this.RaiseExceptionIfNecessary(); return ((Extension)(this.results[0])); } }
    }

    public partial class FindRulesForVmCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal FindRulesForVmCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ClusterRuleInfo[] Result { get { this.RaiseExceptionIfNecessary(); return ((ClusterRuleInfo[])(this.results[0])); } }
    }

    public partial class FormatVffsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal FormatVffsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public HostVffsVolume Result { get { this.RaiseExceptionIfNecessary(); return ((HostVffsVolume)(this.results[0])); } }
    }

    public partial class FormatVmfsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal FormatVmfsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public HostVmfsVolume Result { get { this.RaiseExceptionIfNecessary(); return ((HostVmfsVolume)(this.results[0])); } }
    }

    public partial class GenerateCertificateSigningRequestByDnCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GenerateCertificateSigningRequestByDnCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public partial class GenerateCertificateSigningRequestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GenerateCertificateSigningRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public partial class GenerateClientCsrCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GenerateClientCsrCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public partial class GenerateConfigTaskListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GenerateConfigTaskListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public HostProfileManagerConfigTaskList Result { get { this.RaiseExceptionIfNecessary(); return ((HostProfileManagerConfigTaskList)(this.results[0])); } }
    }

    public partial class GenerateHostConfigTaskSpec_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GenerateHostConfigTaskSpec_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VimApi.ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((VimApi.ManagedObjectReference)(this.results[0])); } }
    }

    public partial class GenerateHostProfileTaskList_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GenerateHostProfileTaskList_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class GenerateKeyCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GenerateKeyCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public CryptoKeyResult Result { get { this.RaiseExceptionIfNecessary(); return ((CryptoKeyResult)(this.results[0])); } }
    }

    public partial class GenerateLogBundles_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GenerateLogBundles_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class GenerateSelfSignedClientCertCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GenerateSelfSignedClientCertCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public partial class GetAlarmCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetAlarmCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference[] Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference[])(this.results[0])); } }
    }

    public partial class GetAlarmStateCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetAlarmStateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public AlarmState[] Result { get { this.RaiseExceptionIfNecessary(); return ((AlarmState[])(this.results[0])); } }
    }

    public partial class GetCryptoKeyStatusCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetCryptoKeyStatusCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public CryptoManagerHostKeyStatus[] Result { get { this.RaiseExceptionIfNecessary(); return ((CryptoManagerHostKeyStatus[])(this.results[0])); } }
    }

    public partial class GetCustomizationSpecCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetCustomizationSpecCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public CustomizationSpecItem Result { get { this.RaiseExceptionIfNecessary(); return ((CustomizationSpecItem)(this.results[0])); } }
    }

    public partial class GetDefaultKmsClusterCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetDefaultKmsClusterCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public KeyProviderId Result { get { this.RaiseExceptionIfNecessary(); return ((KeyProviderId)(this.results[0])); } }
    }

    public partial class GetPublicKeyCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetPublicKeyCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public partial class GetResourceUsageCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetResourceUsageCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ClusterResourceUsageSummary Result { get { this.RaiseExceptionIfNecessary(); return ((ClusterResourceUsageSummary)(this.results[0])); } }
    }

    public partial class GetSiteInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetSiteInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public SiteInfo Result { get { this.RaiseExceptionIfNecessary(); return ((SiteInfo)(this.results[0])); } }
    }

    public partial class GetSystemVMsRestrictedDatastoresCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetSystemVMsRestrictedDatastoresCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference[] Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference[])(this.results[0])); } }
    }

    public partial class GetVchaClusterHealthCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetVchaClusterHealthCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VchaClusterHealth Result { get { this.RaiseExceptionIfNecessary(); return ((VchaClusterHealth)(this.results[0])); } }
    }

    public partial class GetVsanObjExtAttrsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetVsanObjExtAttrsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public partial class HasMonitoredEntityCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal HasMonitoredEntityCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
    }

    public partial class HasPrivilegeOnEntitiesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal HasPrivilegeOnEntitiesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public EntityPrivilege[] Result { get { this.RaiseExceptionIfNecessary(); return ((EntityPrivilege[])(this.results[0])); } }
    }

    public partial class HasPrivilegeOnEntityCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal HasPrivilegeOnEntityCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public bool[] Result { get { this.RaiseExceptionIfNecessary(); return ((bool[])(this.results[0])); } }
    }

    public partial class HasProviderCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal HasProviderCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
    }

    public partial class HasUserPrivilegeOnEntitiesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal HasUserPrivilegeOnEntitiesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public EntityPrivilege[] Result { get { this.RaiseExceptionIfNecessary(); return ((EntityPrivilege[])(this.results[0])); } }
    }

    public partial class HostCloneVStorageObject_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal HostCloneVStorageObject_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class HostCreateDisk_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal HostCreateDisk_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class HostDeleteVStorageObjectEx_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal HostDeleteVStorageObjectEx_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class HostDeleteVStorageObject_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal HostDeleteVStorageObject_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class HostExtendDisk_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal HostExtendDisk_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class HostGetVFlashModuleDefaultConfigCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal HostGetVFlashModuleDefaultConfigCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VirtualDiskVFlashCacheConfigInfo Result { get { this.RaiseExceptionIfNecessary(); return ((VirtualDiskVFlashCacheConfigInfo)(this.results[0])); } }
    }

    public partial class HostImageConfigGetAcceptanceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal HostImageConfigGetAcceptanceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public partial class HostImageConfigGetProfileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal HostImageConfigGetProfileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public HostImageProfileSummary Result { get { this.RaiseExceptionIfNecessary(); return ((HostImageProfileSummary)(this.results[0])); } }
    }

    public partial class HostInflateDisk_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal HostInflateDisk_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class HostListVStorageObjectCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal HostListVStorageObjectCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ID[] Result { get { this.RaiseExceptionIfNecessary(); return ((ID[])(this.results[0])); } }
    }

    public partial class HostReconcileDatastoreInventory_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal HostReconcileDatastoreInventory_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class HostRegisterDiskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal HostRegisterDiskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VStorageObject Result { get { this.RaiseExceptionIfNecessary(); return ((VStorageObject)(this.results[0])); } }
    }

    public partial class HostRelocateVStorageObject_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal HostRelocateVStorageObject_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class HostRetrieveVStorageInfrastructureObjectPolicyCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal HostRetrieveVStorageInfrastructureObjectPolicyCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public vslmInfrastructureObjectPolicy[] Result { get { this.RaiseExceptionIfNecessary(); return ((vslmInfrastructureObjectPolicy[])(this.results[0])); } }
    }

    public partial class HostRetrieveVStorageObjectCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal HostRetrieveVStorageObjectCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VStorageObject Result { get { this.RaiseExceptionIfNecessary(); return ((VStorageObject)(this.results[0])); } }
    }

    public partial class HostRetrieveVStorageObjectMetadataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal HostRetrieveVStorageObjectMetadataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public KeyValue[] Result { get { this.RaiseExceptionIfNecessary(); return ((KeyValue[])(this.results[0])); } }
    }

    public partial class HostRetrieveVStorageObjectMetadataValueCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal HostRetrieveVStorageObjectMetadataValueCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public partial class HostRetrieveVStorageObjectStateCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal HostRetrieveVStorageObjectStateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VStorageObjectStateInfo Result { get { this.RaiseExceptionIfNecessary(); return ((VStorageObjectStateInfo)(this.results[0])); } }
    }

    public partial class HostSpecGetUpdatedHostsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal HostSpecGetUpdatedHostsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference[] Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference[])(this.results[0])); } }
    }

    public partial class HostUpdateVStorageObjectMetadataEx_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal HostUpdateVStorageObjectMetadataEx_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class HostUpdateVStorageObjectMetadata_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal HostUpdateVStorageObjectMetadata_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class HostVStorageObjectCreateDiskFromSnapshot_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal HostVStorageObjectCreateDiskFromSnapshot_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class HostVStorageObjectCreateSnapshot_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal HostVStorageObjectCreateSnapshot_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class HostVStorageObjectDeleteSnapshot_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal HostVStorageObjectDeleteSnapshot_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class HostVStorageObjectRetrieveSnapshotInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal HostVStorageObjectRetrieveSnapshotInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VStorageObjectSnapshotInfo Result { get { this.RaiseExceptionIfNecessary(); return ((VStorageObjectSnapshotInfo)(this.results[0])); } }
    }

    public partial class HostVStorageObjectRevert_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal HostVStorageObjectRevert_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class HttpNfcLeaseGetManifestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal HttpNfcLeaseGetManifestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VimApi.HttpNfcLeaseManifestEntry[] Result { get { this.RaiseExceptionIfNecessary(); return ((VimApi.HttpNfcLeaseManifestEntry[])(this.results[0])); } }
    }

    public partial class HttpNfcLeaseProbeUrlsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal HttpNfcLeaseProbeUrlsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public HttpNfcLeaseProbeResult[] Result { get { this.RaiseExceptionIfNecessary(); return ((HttpNfcLeaseProbeResult[])(this.results[0])); } }
    }

    public partial class HttpNfcLeasePullFromUrls_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal HttpNfcLeasePullFromUrls_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class ImpersonateUserCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ImpersonateUserCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public UserSession Result { get { this.RaiseExceptionIfNecessary(); return ((UserSession)(this.results[0])); } }
    }

    public partial class ImportCertificateForCAM_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ImportCertificateForCAM_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class ImportVAppCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ImportVAppCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class InflateDisk_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal InflateDisk_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class InflateVirtualDisk_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal InflateVirtualDisk_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class InitializeDisks_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal InitializeDisks_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class InitiateFileTransferFromGuestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal InitiateFileTransferFromGuestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public FileTransferInformation Result { get { this.RaiseExceptionIfNecessary(); return ((FileTransferInformation)(this.results[0])); } }
    }

    public partial class InitiateFileTransferToGuestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal InitiateFileTransferToGuestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public partial class InstallHostPatchV2_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal InstallHostPatchV2_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class InstallHostPatch_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal InstallHostPatch_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class InstallIoFilter_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal InstallIoFilter_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class InstantClone_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal InstantClone_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class IsClusteredVmdkEnabledCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal IsClusteredVmdkEnabledCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
    }

    public partial class IsKmsClusterActiveCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal IsKmsClusterActiveCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
    }

    public partial class IsSharedGraphicsActiveCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal IsSharedGraphicsActiveCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
    }

    public partial class JoinDomainWithCAM_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal JoinDomainWithCAM_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class JoinDomain_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal JoinDomain_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class LeaseMapDiskRegionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal LeaseMapDiskRegionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public HostDiskBlockInfo Result { get { this.RaiseExceptionIfNecessary(); return ((HostDiskBlockInfo)(this.results[0])); } }
    }

    public partial class LeaveCurrentDomain_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal LeaveCurrentDomain_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class ListCACertificateRevocationListsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ListCACertificateRevocationListsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string[] Result { get { this.RaiseExceptionIfNecessary(); return ((string[])(this.results[0])); } }
    }

    public partial class ListCACertificatesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ListCACertificatesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string[] Result { get { this.RaiseExceptionIfNecessary(); return ((string[])(this.results[0])); } }
    }

    public partial class ListFilesInGuestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ListFilesInGuestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public GuestListFileInfo Result { get { this.RaiseExceptionIfNecessary(); return ((GuestListFileInfo)(this.results[0])); } }
    }

    public partial class ListGuestAliasesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ListGuestAliasesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public GuestAliases[] Result { get { this.RaiseExceptionIfNecessary(); return ((GuestAliases[])(this.results[0])); } }
    }

    public partial class ListGuestMappedAliasesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ListGuestMappedAliasesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public GuestMappedAliases[] Result { get { this.RaiseExceptionIfNecessary(); return ((GuestMappedAliases[])(this.results[0])); } }
    }

    public partial class ListKeysCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ListKeysCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public CryptoKeyId[] Result { get { this.RaiseExceptionIfNecessary(); return ((CryptoKeyId[])(this.results[0])); } }
    }

    public partial class ListKmipServersCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ListKmipServersCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public KmipClusterInfo[] Result { get { this.RaiseExceptionIfNecessary(); return ((KmipClusterInfo[])(this.results[0])); } }
    }

    public partial class ListKmsClustersCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ListKmsClustersCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public KmipClusterInfo[] Result { get { this.RaiseExceptionIfNecessary(); return ((KmipClusterInfo[])(this.results[0])); } }
    }

    public partial class ListProcessesInGuestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ListProcessesInGuestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public GuestProcessInfo[] Result { get { this.RaiseExceptionIfNecessary(); return ((GuestProcessInfo[])(this.results[0])); } }
    }

    public partial class ListRegistryKeysInGuestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ListRegistryKeysInGuestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public GuestRegKeyRecordSpec[] Result { get { this.RaiseExceptionIfNecessary(); return ((GuestRegKeyRecordSpec[])(this.results[0])); } }
    }

    public partial class ListRegistryValuesInGuestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ListRegistryValuesInGuestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public GuestRegValueSpec[] Result { get { this.RaiseExceptionIfNecessary(); return ((GuestRegValueSpec[])(this.results[0])); } }
    }

    public partial class ListSmartCardTrustAnchorsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ListSmartCardTrustAnchorsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string[] Result { get { this.RaiseExceptionIfNecessary(); return ((string[])(this.results[0])); } }
    }

    public partial class ListTagsAttachedToVStorageObjectCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ListTagsAttachedToVStorageObjectCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VslmTagEntry[] Result { get { this.RaiseExceptionIfNecessary(); return ((VslmTagEntry[])(this.results[0])); } }
    }

    public partial class ListVStorageObjectCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ListVStorageObjectCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ID[] Result { get { this.RaiseExceptionIfNecessary(); return ((ID[])(this.results[0])); } }
    }

    public partial class ListVStorageObjectsAttachedToTagCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ListVStorageObjectsAttachedToTagCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ID[] Result { get { this.RaiseExceptionIfNecessary(); return ((ID[])(this.results[0])); } }
    }

    public partial class LoginBySSPICompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal LoginBySSPICompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public UserSession Result { get { this.RaiseExceptionIfNecessary(); return ((UserSession)(this.results[0])); } }
    }

    public partial class LoginByTokenCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal LoginByTokenCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public UserSession Result { get { this.RaiseExceptionIfNecessary(); return ((UserSession)(this.results[0])); } }
    }

    public partial class LoginCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal LoginCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public UserSession Result { get { this.RaiseExceptionIfNecessary(); return ((UserSession)(this.results[0])); } }
    }

    public partial class LoginExtensionByCertificateCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal LoginExtensionByCertificateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public UserSession Result { get { this.RaiseExceptionIfNecessary(); return ((UserSession)(this.results[0])); } }
    }

    public partial class LoginExtensionBySubjectNameCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal LoginExtensionBySubjectNameCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public UserSession Result { get { this.RaiseExceptionIfNecessary(); return ((UserSession)(this.results[0])); } }
    }

    public partial class LookupDvPortGroupCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal LookupDvPortGroupCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class LookupVmOverheadMemoryCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal LookupVmOverheadMemoryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public long Result { get { this.RaiseExceptionIfNecessary(); return ((long)(this.results[0])); } }
    }

    public partial class MakePrimaryVM_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal MakePrimaryVM_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class MarkAsLocal_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal MarkAsLocal_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class MarkAsNonLocal_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal MarkAsNonLocal_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class MarkAsNonSsd_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal MarkAsNonSsd_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class MarkAsSsd_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal MarkAsSsd_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class MarkPerenniallyReservedEx_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal MarkPerenniallyReservedEx_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class MergeDvs_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal MergeDvs_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class MigrateVM_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal MigrateVM_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class ModifyListViewCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ModifyListViewCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference[] Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference[])(this.results[0])); } }
    }

    public partial class MountVmfsVolumeEx_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal MountVmfsVolumeEx_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class MoveDVPort_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal MoveDVPort_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class MoveDatastoreFile_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal MoveDatastoreFile_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class MoveHostInto_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal MoveHostInto_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class MoveIntoFolder_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal MoveIntoFolder_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class MoveInto_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal MoveInto_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class MoveVirtualDisk_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal MoveVirtualDisk_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class OpenInventoryViewFolderCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal OpenInventoryViewFolderCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference[] Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference[])(this.results[0])); } }
    }

    public partial class ParseDescriptorCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ParseDescriptorCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public OvfParseDescriptorResult Result { get { this.RaiseExceptionIfNecessary(); return ((OvfParseDescriptorResult)(this.results[0])); } }
    }

    public partial class PerformDvsProductSpecOperation_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PerformDvsProductSpecOperation_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class PerformVsanUpgradePreflightCheckCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PerformVsanUpgradePreflightCheckCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VsanUpgradeSystemPreflightCheckResult Result { get { this.RaiseExceptionIfNecessary(); return ((VsanUpgradeSystemPreflightCheckResult)(this.results[0])); } }
    }

    public partial class PerformVsanUpgrade_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PerformVsanUpgrade_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class PlaceVmCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PlaceVmCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public PlacementResult Result { get { this.RaiseExceptionIfNecessary(); return ((PlacementResult)(this.results[0])); } }
    }

    public partial class PowerDownHostToStandBy_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PowerDownHostToStandBy_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class PowerOffVApp_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PowerOffVApp_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class PowerOffVM_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PowerOffVM_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class PowerOnMultiVM_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PowerOnMultiVM_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class PowerOnVApp_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PowerOnVApp_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class PowerOnVM_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PowerOnVM_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class PowerUpHostFromStandBy_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PowerUpHostFromStandBy_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class PromoteDisks_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PromoteDisks_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class PutUsbScanCodesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PutUsbScanCodesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public int Result { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[0])); } }
    }

    public partial class QueryAnswerFileStatusCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryAnswerFileStatusCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VimApi.AnswerFileStatusResult[] Result { get { this.RaiseExceptionIfNecessary(); return ((VimApi.AnswerFileStatusResult[])(this.results[0])); } }
    }

    public partial class QueryAssignedLicensesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryAssignedLicensesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public LicenseAssignmentManagerLicenseAssignment[] Result { get { this.RaiseExceptionIfNecessary(); return ((LicenseAssignmentManagerLicenseAssignment[])(this.results[0])); } }
    }

    public partial class QueryAvailableDisksForVmfsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryAvailableDisksForVmfsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public HostScsiDisk[] Result { get { this.RaiseExceptionIfNecessary(); return ((HostScsiDisk[])(this.results[0])); } }
    }

    public partial class QueryAvailableDvsSpecCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryAvailableDvsSpecCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public DistributedVirtualSwitchProductSpec[] Result { get { this.RaiseExceptionIfNecessary(); return ((DistributedVirtualSwitchProductSpec[])(this.results[0])); } }
    }

    public partial class QueryAvailablePartitionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryAvailablePartitionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public HostDiagnosticPartition[] Result { get { this.RaiseExceptionIfNecessary(); return ((HostDiagnosticPartition[])(this.results[0])); } }
    }

    public partial class QueryAvailablePerfMetricCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryAvailablePerfMetricCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public PerfMetricId[] Result { get { this.RaiseExceptionIfNecessary(); return ((PerfMetricId[])(this.results[0])); } }
    }

    public partial class QueryAvailableSsdsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryAvailableSsdsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public HostScsiDisk[] Result { get { this.RaiseExceptionIfNecessary(); return ((HostScsiDisk[])(this.results[0])); } }
    }

    public partial class QueryAvailableTimeZonesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryAvailableTimeZonesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public HostDateTimeSystemTimeZone[] Result { get { this.RaiseExceptionIfNecessary(); return ((HostDateTimeSystemTimeZone[])(this.results[0])); } }
    }

    public partial class QueryBootDevicesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryBootDevicesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public HostBootDeviceInfo Result { get { this.RaiseExceptionIfNecessary(); return ((HostBootDeviceInfo)(this.results[0])); } }
    }

    public partial class QueryBoundVnicsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryBoundVnicsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public IscsiPortInfo[] Result { get { this.RaiseExceptionIfNecessary(); return ((IscsiPortInfo[])(this.results[0])); } }
    }

    public partial class QueryCandidateNicsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryCandidateNicsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public IscsiPortInfo[] Result { get { this.RaiseExceptionIfNecessary(); return ((IscsiPortInfo[])(this.results[0])); } }
    }

    public partial class QueryChangedDiskAreasCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryChangedDiskAreasCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public DiskChangeInfo Result { get { this.RaiseExceptionIfNecessary(); return ((DiskChangeInfo)(this.results[0])); } }
    }

    public partial class QueryCmmdsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryCmmdsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public partial class QueryCompatibleHostForExistingDvsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryCompatibleHostForExistingDvsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference[] Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference[])(this.results[0])); } }
    }

    public partial class QueryCompatibleHostForNewDvsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryCompatibleHostForNewDvsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference[] Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference[])(this.results[0])); } }
    }

    public partial class QueryCompatibleVmnicsFromHostsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryCompatibleVmnicsFromHostsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public DVSManagerPhysicalNicsList[] Result { get { this.RaiseExceptionIfNecessary(); return ((DVSManagerPhysicalNicsList[])(this.results[0])); } }
    }

    public partial class QueryComplianceStatusCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryComplianceStatusCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ComplianceResult[] Result { get { this.RaiseExceptionIfNecessary(); return ((ComplianceResult[])(this.results[0])); } }
    }

    public partial class QueryConfigOptionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryConfigOptionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VirtualMachineConfigOption Result { get { this.RaiseExceptionIfNecessary(); return ((VirtualMachineConfigOption)(this.results[0])); } }
    }

    public partial class QueryConfigOptionDescriptorCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryConfigOptionDescriptorCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VirtualMachineConfigOptionDescriptor[] Result { get { this.RaiseExceptionIfNecessary(); return ((VirtualMachineConfigOptionDescriptor[])(this.results[0])); } }
    }

    public partial class QueryConfigOptionExCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryConfigOptionExCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VirtualMachineConfigOption Result { get { this.RaiseExceptionIfNecessary(); return ((VirtualMachineConfigOption)(this.results[0])); } }
    }

    public partial class QueryConfigTargetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryConfigTargetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ConfigTarget Result { get { this.RaiseExceptionIfNecessary(); return ((ConfigTarget)(this.results[0])); } }
    }

    public partial class QueryConfiguredModuleOptionStringCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryConfiguredModuleOptionStringCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public partial class QueryConnectionInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryConnectionInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public HostConnectInfo Result { get { this.RaiseExceptionIfNecessary(); return ((HostConnectInfo)(this.results[0])); } }
    }

    public partial class QueryConnectionInfoViaSpecCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryConnectionInfoViaSpecCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public HostConnectInfo Result { get { this.RaiseExceptionIfNecessary(); return ((HostConnectInfo)(this.results[0])); } }
    }

    public partial class QueryConnectionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryConnectionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VirtualMachineConnection[] Result { get { this.RaiseExceptionIfNecessary(); return ((VirtualMachineConnection[])(this.results[0])); } }
    }

    public partial class QueryCryptoKeyStatusCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryCryptoKeyStatusCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public CryptoManagerKmipCryptoKeyStatus[] Result { get { this.RaiseExceptionIfNecessary(); return ((CryptoManagerKmipCryptoKeyStatus[])(this.results[0])); } }
    }

    public partial class QueryDatastorePerformanceSummaryCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryDatastorePerformanceSummaryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public StoragePerformanceSummary[] Result { get { this.RaiseExceptionIfNecessary(); return ((StoragePerformanceSummary[])(this.results[0])); } }
    }

    public partial class QueryDateTimeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryDateTimeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.DateTime Result { get { this.RaiseExceptionIfNecessary(); return ((System.DateTime)(this.results[0])); } }
    }

    public partial class QueryDescriptionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryDescriptionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public DiagnosticManagerLogDescriptor[] Result { get { this.RaiseExceptionIfNecessary(); return ((DiagnosticManagerLogDescriptor[])(this.results[0])); } }
    }

    public partial class QueryDirectoryInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryDirectoryInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public DatastoreNamespaceManagerDirectoryInfo Result { get { this.RaiseExceptionIfNecessary(); return ((DatastoreNamespaceManagerDirectoryInfo)(this.results[0])); } }
    }

    public partial class QueryDisksForVsanCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryDisksForVsanCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VsanHostDiskResult[] Result { get { this.RaiseExceptionIfNecessary(); return ((VsanHostDiskResult[])(this.results[0])); } }
    }

    public partial class QueryDisksUsingFilterCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryDisksUsingFilterCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VirtualDiskId[] Result { get { this.RaiseExceptionIfNecessary(); return ((VirtualDiskId[])(this.results[0])); } }
    }

    public partial class QueryDvsByUuidCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryDvsByUuidCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class QueryDvsCheckCompatibilityCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryDvsCheckCompatibilityCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public DistributedVirtualSwitchManagerCompatibilityResult[] Result { get { this.RaiseExceptionIfNecessary(); return ((DistributedVirtualSwitchManagerCompatibilityResult[])(this.results[0])); } }
    }

    public partial class QueryDvsCompatibleHostSpecCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryDvsCompatibleHostSpecCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public DistributedVirtualSwitchHostProductSpec[] Result { get { this.RaiseExceptionIfNecessary(); return ((DistributedVirtualSwitchHostProductSpec[])(this.results[0])); } }
    }

    public partial class QueryDvsConfigTargetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryDvsConfigTargetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public DVSManagerDvsConfigTarget Result { get { this.RaiseExceptionIfNecessary(); return ((DVSManagerDvsConfigTarget)(this.results[0])); } }
    }

    public partial class QueryDvsFeatureCapabilityCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryDvsFeatureCapabilityCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public DVSFeatureCapability Result { get { this.RaiseExceptionIfNecessary(); return ((DVSFeatureCapability)(this.results[0])); } }
    }

    public partial class QueryEventsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryEventsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public Event[] Result { get { this.RaiseExceptionIfNecessary(); return ((Event[])(this.results[0])); } }
    }

    public partial class QueryExpressionMetadataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryExpressionMetadataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ProfileExpressionMetadata[] Result { get { this.RaiseExceptionIfNecessary(); return ((ProfileExpressionMetadata[])(this.results[0])); } }
    }

    public partial class QueryExtensionIpAllocationUsageCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryExtensionIpAllocationUsageCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ExtensionManagerIpAllocationUsage[] Result { get { this.RaiseExceptionIfNecessary(); return ((ExtensionManagerIpAllocationUsage[])(this.results[0])); } }
    }

    public partial class QueryFaultToleranceCompatibilityCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryFaultToleranceCompatibilityCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public LocalizedMethodFault[] Result { get { this.RaiseExceptionIfNecessary(); return ((LocalizedMethodFault[])(this.results[0])); } }
    }

    public partial class QueryFaultToleranceCompatibilityExCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryFaultToleranceCompatibilityExCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public LocalizedMethodFault[] Result { get { this.RaiseExceptionIfNecessary(); return ((LocalizedMethodFault[])(this.results[0])); } }
    }

    public partial class QueryFileLockInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryFileLockInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public FileLockInfoResult Result { get { this.RaiseExceptionIfNecessary(); return ((FileLockInfoResult)(this.results[0])); } }
    }

    public partial class QueryFilterEntitiesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryFilterEntitiesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference[] Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference[])(this.results[0])); } }
    }

    public partial class QueryFilterInfoIdsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryFilterInfoIdsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string[] Result { get { this.RaiseExceptionIfNecessary(); return ((string[])(this.results[0])); } }
    }

    public partial class QueryFilterListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryFilterListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string[] Result { get { this.RaiseExceptionIfNecessary(); return ((string[])(this.results[0])); } }
    }

    public partial class QueryFilterNameCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryFilterNameCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public partial class QueryFirmwareConfigUploadURLCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryFirmwareConfigUploadURLCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public partial class QueryHealthUpdateInfosCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryHealthUpdateInfosCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public HealthUpdateInfo[] Result { get { this.RaiseExceptionIfNecessary(); return ((HealthUpdateInfo[])(this.results[0])); } }
    }

    public partial class QueryHealthUpdatesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryHealthUpdatesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public HealthUpdate[] Result { get { this.RaiseExceptionIfNecessary(); return ((HealthUpdate[])(this.results[0])); } }
    }

    public partial class QueryHostConnectionInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryHostConnectionInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public HostConnectInfo Result { get { this.RaiseExceptionIfNecessary(); return ((HostConnectInfo)(this.results[0])); } }
    }

    public partial class QueryHostPatch_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryHostPatch_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class QueryHostProfileMetadataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryHostProfileMetadataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ProfileMetadata[] Result { get { this.RaiseExceptionIfNecessary(); return ((ProfileMetadata[])(this.results[0])); } }
    }

    public partial class QueryHostStatusCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryHostStatusCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VsanHostClusterStatus Result { get { this.RaiseExceptionIfNecessary(); return ((VsanHostClusterStatus)(this.results[0])); } }
    }

    public partial class QueryHostsWithAttachedLunCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryHostsWithAttachedLunCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference[] Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference[])(this.results[0])); } }
    }

    public partial class QueryIORMConfigOptionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryIORMConfigOptionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public StorageIORMConfigOption Result { get { this.RaiseExceptionIfNecessary(); return ((StorageIORMConfigOption)(this.results[0])); } }
    }

    public partial class QueryIPAllocationsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryIPAllocationsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public IpPoolManagerIpAllocation[] Result { get { this.RaiseExceptionIfNecessary(); return ((IpPoolManagerIpAllocation[])(this.results[0])); } }
    }

    public partial class QueryIoFilterInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryIoFilterInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ClusterIoFilterInfo[] Result { get { this.RaiseExceptionIfNecessary(); return ((ClusterIoFilterInfo[])(this.results[0])); } }
    }

    public partial class QueryIoFilterIssuesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryIoFilterIssuesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public IoFilterQueryIssueResult Result { get { this.RaiseExceptionIfNecessary(); return ((IoFilterQueryIssueResult)(this.results[0])); } }
    }

    public partial class QueryIpPoolsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryIpPoolsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public IpPool[] Result { get { this.RaiseExceptionIfNecessary(); return ((IpPool[])(this.results[0])); } }
    }

    public partial class QueryLicenseSourceAvailabilityCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryLicenseSourceAvailabilityCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public LicenseAvailabilityInfo[] Result { get { this.RaiseExceptionIfNecessary(); return ((LicenseAvailabilityInfo[])(this.results[0])); } }
    }

    public partial class QueryLicenseUsageCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryLicenseUsageCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public LicenseUsageInfo Result { get { this.RaiseExceptionIfNecessary(); return ((LicenseUsageInfo)(this.results[0])); } }
    }

    public partial class QueryLockdownExceptionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryLockdownExceptionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string[] Result { get { this.RaiseExceptionIfNecessary(); return ((string[])(this.results[0])); } }
    }

    public partial class QueryManagedByCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryManagedByCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference[] Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference[])(this.results[0])); } }
    }

    public partial class QueryMaxQueueDepthCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryMaxQueueDepthCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public long Result { get { this.RaiseExceptionIfNecessary(); return ((long)(this.results[0])); } }
    }

    public partial class QueryMemoryOverheadCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryMemoryOverheadCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public long Result { get { this.RaiseExceptionIfNecessary(); return ((long)(this.results[0])); } }
    }

    public partial class QueryMemoryOverheadExCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryMemoryOverheadExCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public long Result { get { this.RaiseExceptionIfNecessary(); return ((long)(this.results[0])); } }
    }

    public partial class QueryMigrationDependenciesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryMigrationDependenciesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public IscsiMigrationDependency Result { get { this.RaiseExceptionIfNecessary(); return ((IscsiMigrationDependency)(this.results[0])); } }
    }

    public partial class QueryModulesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryModulesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public KernelModuleInfo[] Result { get { this.RaiseExceptionIfNecessary(); return ((KernelModuleInfo[])(this.results[0])); } }
    }

    public partial class QueryMonitoredEntitiesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryMonitoredEntitiesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference[] Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference[])(this.results[0])); } }
    }

    public partial class QueryNFSUserCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryNFSUserCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public HostNasVolumeUserInfo Result { get { this.RaiseExceptionIfNecessary(); return ((HostNasVolumeUserInfo)(this.results[0])); } }
    }

    public partial class QueryNetConfigCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryNetConfigCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VimApi.VirtualNicManagerNetConfig Result { get { this.RaiseExceptionIfNecessary(); return ((VimApi.VirtualNicManagerNetConfig)(this.results[0])); } }
    }

    public partial class QueryNetworkHintCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryNetworkHintCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public PhysicalNicHintInfo[] Result { get { this.RaiseExceptionIfNecessary(); return ((PhysicalNicHintInfo[])(this.results[0])); } }
    }

    public partial class QueryObjectsOnPhysicalVsanDiskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryObjectsOnPhysicalVsanDiskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public partial class QueryOptionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryOptionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public OptionValue[] Result { get { this.RaiseExceptionIfNecessary(); return ((OptionValue[])(this.results[0])); } }
    }

    public partial class QueryPartitionCreateDescCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryPartitionCreateDescCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public HostDiagnosticPartitionCreateDescription Result { get { this.RaiseExceptionIfNecessary(); return ((HostDiagnosticPartitionCreateDescription)(this.results[0])); } }
    }

    public partial class QueryPartitionCreateOptionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryPartitionCreateOptionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public HostDiagnosticPartitionCreateOption[] Result { get { this.RaiseExceptionIfNecessary(); return ((HostDiagnosticPartitionCreateOption[])(this.results[0])); } }
    }

    public partial class QueryPathSelectionPolicyOptionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryPathSelectionPolicyOptionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public HostPathSelectionPolicyOption[] Result { get { this.RaiseExceptionIfNecessary(); return ((HostPathSelectionPolicyOption[])(this.results[0])); } }
    }

    public partial class QueryPerfCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryPerfCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public PerfEntityMetricBase[] Result { get { this.RaiseExceptionIfNecessary(); return ((PerfEntityMetricBase[])(this.results[0])); } }
    }

    public partial class QueryPerfCompositeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryPerfCompositeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public PerfCompositeMetric Result { get { this.RaiseExceptionIfNecessary(); return ((PerfCompositeMetric)(this.results[0])); } }
    }

    public partial class QueryPerfCounterByLevelCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryPerfCounterByLevelCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public PerfCounterInfo[] Result { get { this.RaiseExceptionIfNecessary(); return ((PerfCounterInfo[])(this.results[0])); } }
    }

    public partial class QueryPerfCounterCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryPerfCounterCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public PerfCounterInfo[] Result { get { this.RaiseExceptionIfNecessary(); return ((PerfCounterInfo[])(this.results[0])); } }
    }

    public partial class QueryPerfProviderSummaryCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryPerfProviderSummaryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public PerfProviderSummary Result { get { this.RaiseExceptionIfNecessary(); return ((PerfProviderSummary)(this.results[0])); } }
    }

    public partial class QueryPhysicalVsanDisksCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryPhysicalVsanDisksCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public partial class QueryPnicStatusCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryPnicStatusCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public IscsiStatus Result { get { this.RaiseExceptionIfNecessary(); return ((IscsiStatus)(this.results[0])); } }
    }

    public partial class QueryPolicyMetadataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryPolicyMetadataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ProfilePolicyMetadata[] Result { get { this.RaiseExceptionIfNecessary(); return ((ProfilePolicyMetadata[])(this.results[0])); } }
    }

    public partial class QueryProductLockerLocationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryProductLockerLocationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public partial class QueryProfileStructureCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryProfileStructureCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ProfileProfileStructure Result { get { this.RaiseExceptionIfNecessary(); return ((ProfileProfileStructure)(this.results[0])); } }
    }

    public partial class QueryProviderListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryProviderListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string[] Result { get { this.RaiseExceptionIfNecessary(); return ((string[])(this.results[0])); } }
    }

    public partial class QueryProviderNameCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryProviderNameCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public partial class QueryResourceConfigOptionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryResourceConfigOptionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ResourceConfigOption Result { get { this.RaiseExceptionIfNecessary(); return ((ResourceConfigOption)(this.results[0])); } }
    }

    public partial class QueryServiceEndpointListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryServiceEndpointListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ServiceEndpoint[] Result { get { this.RaiseExceptionIfNecessary(); return ((ServiceEndpoint[])(this.results[0])); } }
    }

    public partial class QueryServiceListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryServiceListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ServiceManagerServiceInfo[] Result { get { this.RaiseExceptionIfNecessary(); return ((ServiceManagerServiceInfo[])(this.results[0])); } }
    }

    public partial class QueryStorageArrayTypePolicyOptionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryStorageArrayTypePolicyOptionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public HostStorageArrayTypePolicyOption[] Result { get { this.RaiseExceptionIfNecessary(); return ((HostStorageArrayTypePolicyOption[])(this.results[0])); } }
    }

    public partial class QuerySupportedFeaturesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QuerySupportedFeaturesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public LicenseFeatureInfo[] Result { get { this.RaiseExceptionIfNecessary(); return ((LicenseFeatureInfo[])(this.results[0])); } }
    }

    public partial class QuerySupportedNetworkOffloadSpecCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QuerySupportedNetworkOffloadSpecCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public DistributedVirtualSwitchNetworkOffloadSpec[] Result { get { this.RaiseExceptionIfNecessary(); return ((DistributedVirtualSwitchNetworkOffloadSpec[])(this.results[0])); } }
    }

    public partial class QuerySyncingVsanObjectsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QuerySyncingVsanObjectsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public partial class QuerySystemUsersCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QuerySystemUsersCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string[] Result { get { this.RaiseExceptionIfNecessary(); return ((string[])(this.results[0])); } }
    }

    public partial class QueryTargetCapabilitiesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryTargetCapabilitiesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public HostCapability Result { get { this.RaiseExceptionIfNecessary(); return ((HostCapability)(this.results[0])); } }
    }

    public partial class QueryTpmAttestationReportCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryTpmAttestationReportCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public HostTpmAttestationReport Result { get { this.RaiseExceptionIfNecessary(); return ((HostTpmAttestationReport)(this.results[0])); } }
    }

    public partial class QueryUnmonitoredHostsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryUnmonitoredHostsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference[] Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference[])(this.results[0])); } }
    }

    public partial class QueryUnownedFilesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryUnownedFilesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string[] Result { get { this.RaiseExceptionIfNecessary(); return ((string[])(this.results[0])); } }
    }

    public partial class QueryUnresolvedVmfsVolumeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryUnresolvedVmfsVolumeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public HostUnresolvedVmfsVolume[] Result { get { this.RaiseExceptionIfNecessary(); return ((HostUnresolvedVmfsVolume[])(this.results[0])); } }
    }

    public partial class QueryUnresolvedVmfsVolumesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryUnresolvedVmfsVolumesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public HostUnresolvedVmfsVolume[] Result { get { this.RaiseExceptionIfNecessary(); return ((HostUnresolvedVmfsVolume[])(this.results[0])); } }
    }

    public partial class QueryUsedVlanIdInDvsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryUsedVlanIdInDvsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public int[] Result { get { this.RaiseExceptionIfNecessary(); return ((int[])(this.results[0])); } }
    }

    public partial class QueryVMotionCompatibilityCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryVMotionCompatibilityCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public HostVMotionCompatibility[] Result { get { this.RaiseExceptionIfNecessary(); return ((HostVMotionCompatibility[])(this.results[0])); } }
    }

    public partial class QueryVMotionCompatibilityEx_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryVMotionCompatibilityEx_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class QueryVirtualDiskFragmentationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryVirtualDiskFragmentationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public int Result { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[0])); } }
    }

    public partial class QueryVirtualDiskGeometryCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryVirtualDiskGeometryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public HostDiskDimensionsChs Result { get { this.RaiseExceptionIfNecessary(); return ((HostDiskDimensionsChs)(this.results[0])); } }
    }

    public partial class QueryVirtualDiskUuidCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryVirtualDiskUuidCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public partial class QueryVmfsConfigOptionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryVmfsConfigOptionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VmfsConfigOption[] Result { get { this.RaiseExceptionIfNecessary(); return ((VmfsConfigOption[])(this.results[0])); } }
    }

    public partial class QueryVmfsDatastoreCreateOptionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryVmfsDatastoreCreateOptionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VmfsDatastoreOption[] Result { get { this.RaiseExceptionIfNecessary(); return ((VmfsDatastoreOption[])(this.results[0])); } }
    }

    public partial class QueryVmfsDatastoreExpandOptionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryVmfsDatastoreExpandOptionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VmfsDatastoreOption[] Result { get { this.RaiseExceptionIfNecessary(); return ((VmfsDatastoreOption[])(this.results[0])); } }
    }

    public partial class QueryVmfsDatastoreExtendOptionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryVmfsDatastoreExtendOptionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VmfsDatastoreOption[] Result { get { this.RaiseExceptionIfNecessary(); return ((VmfsDatastoreOption[])(this.results[0])); } }
    }

    public partial class QueryVnicStatusCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryVnicStatusCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public IscsiStatus Result { get { this.RaiseExceptionIfNecessary(); return ((IscsiStatus)(this.results[0])); } }
    }

    public partial class QueryVsanObjectUuidsByFilterCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryVsanObjectUuidsByFilterCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string[] Result { get { this.RaiseExceptionIfNecessary(); return ((string[])(this.results[0])); } }
    }

    public partial class QueryVsanObjectsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryVsanObjectsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public partial class QueryVsanStatisticsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryVsanStatisticsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public partial class QueryVsanUpgradeStatusCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryVsanUpgradeStatusCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VsanUpgradeSystemUpgradeStatus Result { get { this.RaiseExceptionIfNecessary(); return ((VsanUpgradeSystemUpgradeStatus)(this.results[0])); } }
    }

    public partial class ReadEnvironmentVariableInGuestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ReadEnvironmentVariableInGuestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string[] Result { get { this.RaiseExceptionIfNecessary(); return ((string[])(this.results[0])); } }
    }

    public partial class ReadNextEventsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ReadNextEventsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public Event[] Result { get { this.RaiseExceptionIfNecessary(); return ((Event[])(this.results[0])); } }
    }

    public partial class ReadNextTasksCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ReadNextTasksCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public TaskInfo[] Result { get { this.RaiseExceptionIfNecessary(); return ((TaskInfo[])(this.results[0])); } }
    }

    public partial class ReadPreviousEventsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ReadPreviousEventsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public Event[] Result { get { this.RaiseExceptionIfNecessary(); return ((Event[])(this.results[0])); } }
    }

    public partial class ReadPreviousTasksCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ReadPreviousTasksCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public TaskInfo[] Result { get { this.RaiseExceptionIfNecessary(); return ((TaskInfo[])(this.results[0])); } }
    }

    public partial class RebootHost_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RebootHost_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class RecommendDatastoresCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RecommendDatastoresCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public StoragePlacementResult Result { get { this.RaiseExceptionIfNecessary(); return ((StoragePlacementResult)(this.results[0])); } }
    }

    public partial class RecommendHostsForVmCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RecommendHostsForVmCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ClusterHostRecommendation[] Result { get { this.RaiseExceptionIfNecessary(); return ((ClusterHostRecommendation[])(this.results[0])); } }
    }

    public partial class RecommissionVsanNode_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RecommissionVsanNode_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class ReconcileDatastoreInventory_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ReconcileDatastoreInventory_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class ReconfigVM_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ReconfigVM_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class ReconfigurationSatisfiableCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ReconfigurationSatisfiableCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VsanPolicySatisfiability[] Result { get { this.RaiseExceptionIfNecessary(); return ((VsanPolicySatisfiability[])(this.results[0])); } }
    }

    public partial class ReconfigureCluster_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ReconfigureCluster_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class ReconfigureComputeResource_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ReconfigureComputeResource_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class ReconfigureDVPort_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ReconfigureDVPort_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class ReconfigureDVPortgroup_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ReconfigureDVPortgroup_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class ReconfigureDatacenter_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ReconfigureDatacenter_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class ReconfigureDvs_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ReconfigureDvs_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class ReconfigureHostForDAS_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ReconfigureHostForDAS_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VimApi.ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((VimApi.ManagedObjectReference)(this.results[0])); } }
    }

    public partial class ReconnectHost_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ReconnectHost_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class RectifyDvsHost_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RectifyDvsHost_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class RectifyDvsOnHost_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RectifyDvsOnHost_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class RefreshStorageDrsRecommendationsForPod_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RefreshStorageDrsRecommendationsForPod_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class RegisterChildVM_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RegisterChildVM_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class RegisterDiskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RegisterDiskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VStorageObject Result { get { this.RaiseExceptionIfNecessary(); return ((VStorageObject)(this.results[0])); } }
    }

    public partial class RegisterHealthUpdateProviderCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RegisterHealthUpdateProviderCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public partial class RegisterVM_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RegisterVM_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class RelocateVM_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RelocateVM_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class RelocateVStorageObject_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RelocateVStorageObject_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class RemoveAllSnapshots_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RemoveAllSnapshots_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class RemoveDatastoreEx_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RemoveDatastoreEx_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class RemoveDiskMapping_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RemoveDiskMapping_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class RemoveDisk_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RemoveDisk_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class RemoveKeysCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RemoveKeysCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public CryptoKeyResult[] Result { get { this.RaiseExceptionIfNecessary(); return ((CryptoKeyResult[])(this.results[0])); } }
    }

    public partial class RemoveSnapshot_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RemoveSnapshot_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class RenameVStorageObjectExCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RenameVStorageObjectExCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public vslmVClockInfo Result { get { this.RaiseExceptionIfNecessary(); return ((vslmVClockInfo)(this.results[0])); } }
    }

    public partial class Rename_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Rename_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class ResetListViewCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ResetListViewCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference[] Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference[])(this.results[0])); } }
    }

    public partial class ResetVM_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ResetVM_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class ResignatureUnresolvedVmfsVolume_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ResignatureUnresolvedVmfsVolume_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class ResolveInstallationErrorsOnCluster_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ResolveInstallationErrorsOnCluster_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class ResolveInstallationErrorsOnHost_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ResolveInstallationErrorsOnHost_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class ResolveMultipleUnresolvedVmfsVolumesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ResolveMultipleUnresolvedVmfsVolumesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public HostUnresolvedVmfsResolutionResult[] Result { get { this.RaiseExceptionIfNecessary(); return ((HostUnresolvedVmfsResolutionResult[])(this.results[0])); } }
    }

    public partial class ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class RetrieveAllPermissionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RetrieveAllPermissionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public Permission[] Result { get { this.RaiseExceptionIfNecessary(); return ((Permission[])(this.results[0])); } }
    }

    public partial class RetrieveAnswerFileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RetrieveAnswerFileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public AnswerFile Result { get { this.RaiseExceptionIfNecessary(); return ((AnswerFile)(this.results[0])); } }
    }

    public partial class RetrieveAnswerFileForProfileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RetrieveAnswerFileForProfileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VimApi.AnswerFile Result { get { this.RaiseExceptionIfNecessary(); return ((VimApi.AnswerFile)(this.results[0])); } }
    }

    public partial class RetrieveArgumentDescriptionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RetrieveArgumentDescriptionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public EventArgDesc[] Result { get { this.RaiseExceptionIfNecessary(); return ((EventArgDesc[])(this.results[0])); } }
    }

    public partial class RetrieveCertificateInfoListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RetrieveCertificateInfoListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public HostCertificateManagerCertificateInfo[] Result { get { this.RaiseExceptionIfNecessary(); return ((HostCertificateManagerCertificateInfo[])(this.results[0])); } }
    }

    public partial class RetrieveClientCertCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RetrieveClientCertCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public partial class RetrieveClientCsrCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RetrieveClientCsrCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public partial class RetrieveDasAdvancedRuntimeInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RetrieveDasAdvancedRuntimeInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ClusterDasAdvancedRuntimeInfo Result { get { this.RaiseExceptionIfNecessary(); return ((ClusterDasAdvancedRuntimeInfo)(this.results[0])); } }
    }

    public partial class RetrieveDescriptionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RetrieveDescriptionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ProfileDescription Result { get { this.RaiseExceptionIfNecessary(); return ((ProfileDescription)(this.results[0])); } }
    }

    public partial class RetrieveDiskPartitionInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RetrieveDiskPartitionInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public HostDiskPartitionInfo[] Result { get { this.RaiseExceptionIfNecessary(); return ((HostDiskPartitionInfo[])(this.results[0])); } }
    }

    public partial class RetrieveDynamicPassthroughInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RetrieveDynamicPassthroughInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VirtualMachineDynamicPassthroughInfo[] Result { get { this.RaiseExceptionIfNecessary(); return ((VirtualMachineDynamicPassthroughInfo[])(this.results[0])); } }
    }

    public partial class RetrieveEntityPermissionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RetrieveEntityPermissionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public Permission[] Result { get { this.RaiseExceptionIfNecessary(); return ((Permission[])(this.results[0])); } }
    }

    public partial class RetrieveEntityScheduledTaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RetrieveEntityScheduledTaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference[] Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference[])(this.results[0])); } }
    }

    public partial class RetrieveFreeEpcMemoryCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RetrieveFreeEpcMemoryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public long Result { get { this.RaiseExceptionIfNecessary(); return ((long)(this.results[0])); } }
    }

    public partial class RetrieveHardwareUptimeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RetrieveHardwareUptimeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public long Result { get { this.RaiseExceptionIfNecessary(); return ((long)(this.results[0])); } }
    }

    public partial class RetrieveHostAccessControlEntriesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RetrieveHostAccessControlEntriesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public HostAccessControlEntry[] Result { get { this.RaiseExceptionIfNecessary(); return ((HostAccessControlEntry[])(this.results[0])); } }
    }

    public partial class RetrieveHostCustomizationsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RetrieveHostCustomizationsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VimApi.StructuredCustomizations[] Result { get { this.RaiseExceptionIfNecessary(); return ((VimApi.StructuredCustomizations[])(this.results[0])); } }
    }

    public partial class RetrieveHostCustomizationsForProfileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RetrieveHostCustomizationsForProfileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VimApi.StructuredCustomizations[] Result { get { this.RaiseExceptionIfNecessary(); return ((VimApi.StructuredCustomizations[])(this.results[0])); } }
    }

    public partial class RetrieveHostSpecificationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RetrieveHostSpecificationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public HostSpecification Result { get { this.RaiseExceptionIfNecessary(); return ((HostSpecification)(this.results[0])); } }
    }

    public partial class RetrieveInternalContentCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RetrieveInternalContentCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public InternalServiceInstanceContent Result { get { this.RaiseExceptionIfNecessary(); return ((InternalServiceInstanceContent)(this.results[0])); } }
    }

    public partial class RetrieveKmipServerCertCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RetrieveKmipServerCertCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public CryptoManagerKmipServerCertInfo Result { get { this.RaiseExceptionIfNecessary(); return ((CryptoManagerKmipServerCertInfo)(this.results[0])); } }
    }

    public partial class RetrieveKmipServersStatus_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RetrieveKmipServersStatus_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class RetrieveObjectScheduledTaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RetrieveObjectScheduledTaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference[] Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference[])(this.results[0])); } }
    }

    public partial class RetrieveProductComponentsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RetrieveProductComponentsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ProductComponentInfo[] Result { get { this.RaiseExceptionIfNecessary(); return ((ProductComponentInfo[])(this.results[0])); } }
    }

    public partial class RetrievePropertiesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RetrievePropertiesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ObjectContent[] Result { get { this.RaiseExceptionIfNecessary(); return ((ObjectContent[])(this.results[0])); } }
    }

    public partial class RetrievePropertiesExCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RetrievePropertiesExCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public RetrieveResult Result { get { this.RaiseExceptionIfNecessary(); return ((RetrieveResult)(this.results[0])); } }
    }

    public partial class RetrieveRolePermissionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RetrieveRolePermissionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public Permission[] Result { get { this.RaiseExceptionIfNecessary(); return ((Permission[])(this.results[0])); } }
    }

    public partial class RetrieveSelfSignedClientCertCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RetrieveSelfSignedClientCertCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public partial class RetrieveServiceContentCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RetrieveServiceContentCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ServiceContent Result { get { this.RaiseExceptionIfNecessary(); return ((ServiceContent)(this.results[0])); } }
    }

    public partial class RetrieveServiceProviderEntitiesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RetrieveServiceProviderEntitiesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference[] Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference[])(this.results[0])); } }
    }

    public partial class RetrieveSnapshotDetailsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RetrieveSnapshotDetailsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VStorageObjectSnapshotDetails Result { get { this.RaiseExceptionIfNecessary(); return ((VStorageObjectSnapshotDetails)(this.results[0])); } }
    }

    public partial class RetrieveSnapshotInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RetrieveSnapshotInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VStorageObjectSnapshotInfo Result { get { this.RaiseExceptionIfNecessary(); return ((VStorageObjectSnapshotInfo)(this.results[0])); } }
    }

    public partial class RetrieveUserGroupsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RetrieveUserGroupsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public UserSearchResult[] Result { get { this.RaiseExceptionIfNecessary(); return ((UserSearchResult[])(this.results[0])); } }
    }

    public partial class RetrieveVStorageInfrastructureObjectPolicyCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RetrieveVStorageInfrastructureObjectPolicyCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public vslmInfrastructureObjectPolicy[] Result { get { this.RaiseExceptionIfNecessary(); return ((vslmInfrastructureObjectPolicy[])(this.results[0])); } }
    }

    public partial class RetrieveVStorageObjectAssociationsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RetrieveVStorageObjectAssociationsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VStorageObjectAssociations[] Result { get { this.RaiseExceptionIfNecessary(); return ((VStorageObjectAssociations[])(this.results[0])); } }
    }

    public partial class RetrieveVStorageObjectCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RetrieveVStorageObjectCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VStorageObject Result { get { this.RaiseExceptionIfNecessary(); return ((VStorageObject)(this.results[0])); } }
    }

    public partial class RetrieveVStorageObjectStateCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RetrieveVStorageObjectStateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VStorageObjectStateInfo Result { get { this.RaiseExceptionIfNecessary(); return ((VStorageObjectStateInfo)(this.results[0])); } }
    }

    public partial class RetrieveVendorDeviceGroupInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RetrieveVendorDeviceGroupInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VirtualMachineVendorDeviceGroupInfo[] Result { get { this.RaiseExceptionIfNecessary(); return ((VirtualMachineVendorDeviceGroupInfo[])(this.results[0])); } }
    }

    public partial class RetrieveVgpuDeviceInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RetrieveVgpuDeviceInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VimApi.VirtualMachineVgpuDeviceInfo[] Result { get { this.RaiseExceptionIfNecessary(); return ((VimApi.VirtualMachineVgpuDeviceInfo[])(this.results[0])); } }
    }

    public partial class RetrieveVgpuProfileInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RetrieveVgpuProfileInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VimApi.VirtualMachineVgpuProfileInfo[] Result { get { this.RaiseExceptionIfNecessary(); return ((VimApi.VirtualMachineVgpuProfileInfo[])(this.results[0])); } }
    }

    public partial class RevertToCurrentSnapshot_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RevertToCurrentSnapshot_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class RevertToSnapshot_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RevertToSnapshot_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class RevertVStorageObjectEx_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RevertVStorageObjectEx_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class RevertVStorageObject_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RevertVStorageObject_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class RunVsanPhysicalDiskDiagnosticsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RunVsanPhysicalDiskDiagnosticsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VimApi.HostVsanInternalSystemVsanPhysicalDiskDiagnosticsResult[] Result { get { this.RaiseExceptionIfNecessary(); return ((VimApi.HostVsanInternalSystemVsanPhysicalDiskDiagnosticsResult[])(this.results[0])); } }
    }

    public partial class ScanHostPatchV2_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ScanHostPatchV2_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VimApi.ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((VimApi.ManagedObjectReference)(this.results[0])); } }
    }

    public partial class ScanHostPatch_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ScanHostPatch_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VimApi.ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((VimApi.ManagedObjectReference)(this.results[0])); } }
    }

    public partial class SearchDatastoreSubFolders_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal SearchDatastoreSubFolders_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class SearchDatastore_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal SearchDatastore_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class SessionIsActiveCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal SessionIsActiveCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
    }

    public partial class SetKeyCustomAttributesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal SetKeyCustomAttributesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public CryptoKeyResult Result { get { this.RaiseExceptionIfNecessary(); return ((CryptoKeyResult)(this.results[0])); } }
    }

    public partial class ShrinkVirtualDisk_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ShrinkVirtualDisk_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class ShutdownHost_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ShutdownHost_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class StageHostPatch_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal StageHostPatch_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VimApi.ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((VimApi.ManagedObjectReference)(this.results[0])); } }
    }

    public partial class StampAllRulesWithUuid_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal StampAllRulesWithUuid_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class StartGuestNetwork_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal StartGuestNetwork_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class StartProgramInGuestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal StartProgramInGuestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public long Result { get { this.RaiseExceptionIfNecessary(); return ((long)(this.results[0])); } }
    }

    public partial class StartRecording_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal StartRecording_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class StartReplaying_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal StartReplaying_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class StopRecording_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal StopRecording_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class StopReplaying_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal StopReplaying_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class SuspendVApp_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal SuspendVApp_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class SuspendVM_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal SuspendVM_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class TerminateFaultTolerantVM_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal TerminateFaultTolerantVM_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class TestTimeServiceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal TestTimeServiceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public HostDateTimeSystemServiceTestResult Result { get { this.RaiseExceptionIfNecessary(); return ((HostDateTimeSystemServiceTestResult)(this.results[0])); } }
    }

    public partial class TurnDiskLocatorLedOff_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal TurnDiskLocatorLedOff_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class TurnDiskLocatorLedOn_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal TurnDiskLocatorLedOn_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class TurnOffFaultToleranceForVM_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal TurnOffFaultToleranceForVM_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class UninstallHostPatch_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UninstallHostPatch_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class UninstallIoFilter_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UninstallIoFilter_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class UnmapVmfsVolumeEx_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UnmapVmfsVolumeEx_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class UnmountDiskMapping_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UnmountDiskMapping_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class UnmountVmfsVolumeEx_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UnmountVmfsVolumeEx_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class UnregisterAndDestroy_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UnregisterAndDestroy_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class UpdateAnswerFile_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UpdateAnswerFile_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class UpdateAssignedLicenseCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UpdateAssignedLicenseCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public LicenseManagerLicenseInfo Result { get { this.RaiseExceptionIfNecessary(); return ((LicenseManagerLicenseInfo)(this.results[0])); } }
    }

    public partial class UpdateDVSHealthCheckConfig_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UpdateDVSHealthCheckConfig_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class UpdateDVSLacpGroupConfig_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UpdateDVSLacpGroupConfig_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class UpdateHostCustomizations_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UpdateHostCustomizations_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class UpdateLicenseCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UpdateLicenseCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public LicenseManagerLicenseInfo Result { get { this.RaiseExceptionIfNecessary(); return ((LicenseManagerLicenseInfo)(this.results[0])); } }
    }

    public partial class UpdateNetworkConfigCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UpdateNetworkConfigCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public HostNetworkConfigResult Result { get { this.RaiseExceptionIfNecessary(); return ((HostNetworkConfigResult)(this.results[0])); } }
    }

    public partial class UpdateProductLockerLocation_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UpdateProductLockerLocation_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VimApi.ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((VimApi.ManagedObjectReference)(this.results[0])); } }
    }

    public partial class UpdateVStorageInfrastructureObjectPolicy_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UpdateVStorageInfrastructureObjectPolicy_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class UpdateVStorageObjectCrypto_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UpdateVStorageObjectCrypto_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class UpdateVStorageObjectPolicy_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UpdateVStorageObjectPolicy_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class UpdateVVolVirtualMachineFiles_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UpdateVVolVirtualMachineFiles_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class UpdateVirtualMachineFiles_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UpdateVirtualMachineFiles_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class UpdateVsan_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UpdateVsan_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class UpgradeIoFilter_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UpgradeIoFilter_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class UpgradeTools_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UpgradeTools_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class UpgradeVM_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UpgradeVM_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class UpgradeVsanObjectsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UpgradeVsanObjectsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public HostVsanInternalSystemVsanObjectOperationResult[] Result { get { this.RaiseExceptionIfNecessary(); return ((HostVsanInternalSystemVsanObjectOperationResult[])(this.results[0])); } }
    }

    public partial class VCenterUpdateVStorageObjectMetadataEx_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal VCenterUpdateVStorageObjectMetadataEx_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class VStorageObjectCreateSnapshotEx_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal VStorageObjectCreateSnapshotEx_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class VStorageObjectCreateSnapshot_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal VStorageObjectCreateSnapshot_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class VStorageObjectDeleteSnapshotEx_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal VStorageObjectDeleteSnapshotEx_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class VStorageObjectExtendDiskEx_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal VStorageObjectExtendDiskEx_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class ValidateHCIConfigurationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ValidateHCIConfigurationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ClusterComputeResourceValidationResultBase[] Result { get { this.RaiseExceptionIfNecessary(); return ((ClusterComputeResourceValidationResultBase[])(this.results[0])); } }
    }

    public partial class ValidateHostCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ValidateHostCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public OvfValidateHostResult Result { get { this.RaiseExceptionIfNecessary(); return ((OvfValidateHostResult)(this.results[0])); } }
    }

    public partial class ValidateHostProfileComposition_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ValidateHostProfileComposition_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VimApi.ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((VimApi.ManagedObjectReference)(this.results[0])); } }
    }

    public partial class ValidateMigrationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ValidateMigrationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public Event[] Result { get { this.RaiseExceptionIfNecessary(); return ((Event[])(this.results[0])); } }
    }

    public partial class ValidateStoragePodConfigCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ValidateStoragePodConfigCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public LocalizedMethodFault Result { get { this.RaiseExceptionIfNecessary(); return ((LocalizedMethodFault)(this.results[0])); } }
    }

    public partial class VstorageObjectVCenterQueryChangedDiskAreasCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal VstorageObjectVCenterQueryChangedDiskAreasCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public DiskChangeInfo Result { get { this.RaiseExceptionIfNecessary(); return ((DiskChangeInfo)(this.results[0])); } }
    }

    public partial class WaitForUpdatesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal WaitForUpdatesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public UpdateSet Result { get { this.RaiseExceptionIfNecessary(); return ((UpdateSet)(this.results[0])); } }
    }

    public partial class WaitForUpdatesExCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal WaitForUpdatesExCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public UpdateSet Result { get { this.RaiseExceptionIfNecessary(); return ((UpdateSet)(this.results[0])); } }
    }

    public partial class XmlToCustomizationSpecItemCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal XmlToCustomizationSpecItemCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public CustomizationSpecItem Result { get { this.RaiseExceptionIfNecessary(); return ((CustomizationSpecItem)(this.results[0])); } }
    }

    public partial class ZeroFillVirtualDisk_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ZeroFillVirtualDisk_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class configureVcha_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal configureVcha_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class createPassiveNode_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal createPassiveNode_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class createWitnessNode_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal createWitnessNode_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class deployVcha_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal deployVcha_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class destroyVcha_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal destroyVcha_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class fetchSoftwarePackagesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal fetchSoftwarePackagesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public SoftwarePackage[] Result { get { this.RaiseExceptionIfNecessary(); return ((SoftwarePackage[])(this.results[0])); } }
    }

    public partial class getClusterModeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getClusterModeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public partial class getVchaConfigCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getVchaConfigCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VchaClusterConfigInfo Result { get { this.RaiseExceptionIfNecessary(); return ((VchaClusterConfigInfo)(this.results[0])); } }
    }

    public partial class initiateFailover_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal initiateFailover_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class installDateCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal installDateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public System.DateTime Result { get { this.RaiseExceptionIfNecessary(); return ((System.DateTime)(this.results[0])); } }
    }

    public partial class prepareVcha_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal prepareVcha_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class queryDatacenterConfigOptionDescriptorCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal queryDatacenterConfigOptionDescriptorCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VirtualMachineConfigOptionDescriptor[] Result { get { this.RaiseExceptionIfNecessary(); return ((VirtualMachineConfigOptionDescriptor[])(this.results[0])); } }
    }

    public partial class reloadVirtualMachineFromPath_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal reloadVirtualMachineFromPath_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class setClusterMode_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal setClusterMode_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public partial class unregisterVApp_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal unregisterVApp_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

}
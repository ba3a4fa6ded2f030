namespace VimApi {
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="VimBinding", Namespace="urn:vim25")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        private bool allowChangeVersionField;
        
        private string versionField;
        
        private string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        private bool allowChangeVersion {
            get {
                return this.allowChangeVersionField;
            }
            set {
                this.allowChangeVersionField = value;
            }
        }
        
        private System.Threading.SendOrPostCallback AddAuthorizationRoleOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveAuthorizationRoleOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateAuthorizationRoleOperationCompleted;
        
        private System.Threading.SendOrPostCallback MergePermissionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetrieveRolePermissionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetrieveEntityPermissionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetrieveAllPermissionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetEntityPermissionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResetEntityPermissionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveEntityPermissionOperationCompleted;
        
        private System.Threading.SendOrPostCallback HasPrivilegeOnEntityOperationCompleted;
        
        private System.Threading.SendOrPostCallback HasPrivilegeOnEntitiesOperationCompleted;
        
        private System.Threading.SendOrPostCallback HasUserPrivilegeOnEntitiesOperationCompleted;
        
        private System.Threading.SendOrPostCallback FetchUserPrivilegeOnEntitiesOperationCompleted;
        
        private System.Threading.SendOrPostCallback CertMgrRefreshCACertificatesAndCRLs_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback CertMgrRefreshCertificates_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback CertMgrRevokeCertificates_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback ConfigureHCI_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback ExtendHCI_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback AbandonHciWorkflowOperationCompleted;
        
        private System.Threading.SendOrPostCallback ValidateHCIConfigurationOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReconfigureCluster_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback ApplyRecommendationOperationCompleted;
        
        private System.Threading.SendOrPostCallback CancelRecommendationOperationCompleted;
        
        private System.Threading.SendOrPostCallback RecommendHostsForVmOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddHost_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback MoveInto_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback MoveHostInto_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback RefreshRecommendationOperationCompleted;
        
        private System.Threading.SendOrPostCallback EvcManagerOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetrieveDasAdvancedRuntimeInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback ClusterEnterMaintenanceModeOperationCompleted;
        
        private System.Threading.SendOrPostCallback PlaceVmOperationCompleted;
        
        private System.Threading.SendOrPostCallback FindRulesForVmOperationCompleted;
        
        private System.Threading.SendOrPostCallback StampAllRulesWithUuid_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetResourceUsageOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetCryptoModeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSystemVMsRestrictedDatastoresOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReconfigureComputeResource_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddCustomFieldDefOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveCustomFieldDefOperationCompleted;
        
        private System.Threading.SendOrPostCallback RenameCustomFieldDefOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetFieldOperationCompleted;
        
        private System.Threading.SendOrPostCallback DoesCustomizationSpecExistOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCustomizationSpecOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateCustomizationSpecOperationCompleted;
        
        private System.Threading.SendOrPostCallback OverwriteCustomizationSpecOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteCustomizationSpecOperationCompleted;
        
        private System.Threading.SendOrPostCallback DuplicateCustomizationSpecOperationCompleted;
        
        private System.Threading.SendOrPostCallback RenameCustomizationSpecOperationCompleted;
        
        private System.Threading.SendOrPostCallback CustomizationSpecItemToXmlOperationCompleted;
        
        private System.Threading.SendOrPostCallback XmlToCustomizationSpecItemOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckCustomizationResourcesOperationCompleted;
        
        private System.Threading.SendOrPostCallback BatchQueryConnectInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryConnectionInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryConnectionInfoViaSpecOperationCompleted;
        
        private System.Threading.SendOrPostCallback PowerOnMultiVM_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback queryDatacenterConfigOptionDescriptorOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReconfigureDatacenter_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback RefreshDatastoreOperationCompleted;
        
        private System.Threading.SendOrPostCallback RefreshDatastoreStorageInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateVirtualMachineFiles_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback RenameDatastoreOperationCompleted;
        
        private System.Threading.SendOrPostCallback DestroyDatastoreOperationCompleted;
        
        private System.Threading.SendOrPostCallback DatastoreEnterMaintenanceModeOperationCompleted;
        
        private System.Threading.SendOrPostCallback DatastoreExitMaintenanceMode_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsClusteredVmdkEnabledOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateVVolVirtualMachineFiles_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateDirectoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteDirectoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback ConvertNamespacePathToUuidPathOperationCompleted;
        
        private System.Threading.SendOrPostCallback IncreaseDirectorySizeOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryDirectoryInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryDescriptionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback BrowseDiagnosticLogOperationCompleted;
        
        private System.Threading.SendOrPostCallback GenerateLogBundles_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback FetchAuditRecordsOperationCompleted;
        
        private System.Threading.SendOrPostCallback EmitSyslogMarkOperationCompleted;
        
        private System.Threading.SendOrPostCallback FetchDVPortKeysOperationCompleted;
        
        private System.Threading.SendOrPostCallback FetchDVPortsOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryUsedVlanIdInDvsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReconfigureDvs_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback PerformDvsProductSpecOperation_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback MergeDvs_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddDVPortgroup_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback MoveDVPort_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateDvsCapabilityOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReconfigureDVPort_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback RefreshDVPortStateOperationCompleted;
        
        private System.Threading.SendOrPostCallback RectifyDvsHost_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateNetworkResourcePoolOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddNetworkResourcePoolOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveNetworkResourcePoolOperationCompleted;
        
        private System.Threading.SendOrPostCallback DvsReconfigureVmVnicNetworkResourcePool_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback EnableNetworkResourceManagementOperationCompleted;
        
        private System.Threading.SendOrPostCallback DVSRollback_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateDVPortgroup_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateDVSHealthCheckConfig_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback LookupDvPortGroupOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryConfigOptionDescriptorOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryConfigOptionOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryConfigOptionExOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryConfigTargetOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryTargetCapabilitiesOperationCompleted;
        
        private System.Threading.SendOrPostCallback setCustomValueOperationCompleted;
        
        private System.Threading.SendOrPostCallback UnregisterExtensionOperationCompleted;
        
        private System.Threading.SendOrPostCallback FindExtensionOperationCompleted;
        
        private System.Threading.SendOrPostCallback RegisterExtensionOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateExtensionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPublicKeyOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetPublicKeyOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetExtensionCertificateOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetServiceAccountOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryManagedByOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryExtensionIpAllocationUsageOperationCompleted;
        
        private System.Threading.SendOrPostCallback MoveDatastoreFile_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback CopyDatastoreFile_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteDatastoreFile_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback MakeDirectoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback ChangeOwnerOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryFileLockInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateFolderOperationCompleted;
        
        private System.Threading.SendOrPostCallback MoveIntoFolder_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateVM_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback RegisterVM_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateClusterOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateClusterExOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddStandaloneHost_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateDatacenterOperationCompleted;
        
        private System.Threading.SendOrPostCallback UnregisterAndDestroy_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateDVS_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateStoragePodOperationCompleted;
        
        private System.Threading.SendOrPostCallback BatchAddStandaloneHosts_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback BatchAddHostsToCluster_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback RegisterHealthUpdateProviderOperationCompleted;
        
        private System.Threading.SendOrPostCallback UnregisterHealthUpdateProviderOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryProviderListOperationCompleted;
        
        private System.Threading.SendOrPostCallback HasProviderOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryProviderNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryHealthUpdateInfosOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddMonitoredEntitiesOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveMonitoredEntitiesOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryMonitoredEntitiesOperationCompleted;
        
        private System.Threading.SendOrPostCallback HasMonitoredEntityOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryUnmonitoredHostsOperationCompleted;
        
        private System.Threading.SendOrPostCallback PostHealthUpdatesOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryHealthUpdatesOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddFilterOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryFilterListOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryFilterNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryFilterInfoIdsOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryFilterEntitiesOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddFilterEntitiesOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveFilterEntitiesOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveFilterOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetCollectorPageSizeOperationCompleted;
        
        private System.Threading.SendOrPostCallback RewindCollectorOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResetCollectorOperationCompleted;
        
        private System.Threading.SendOrPostCallback DestroyCollectorOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryTpmAttestationReportOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryHostConnectionInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateSystemResourcesOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateSystemSwapConfigurationOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReconnectHost_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback DisconnectHost_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback EnterMaintenanceMode_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback ExitMaintenanceMode_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback RebootHost_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback ShutdownHost_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback PowerDownHostToStandBy_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback PowerUpHostFromStandBy_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryMemoryOverheadOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryMemoryOverheadExOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReconfigureHostForDAS_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateFlagsOperationCompleted;
        
        private System.Threading.SendOrPostCallback EnterLockdownModeOperationCompleted;
        
        private System.Threading.SendOrPostCallback ExitLockdownModeOperationCompleted;
        
        private System.Threading.SendOrPostCallback AcquireCimServicesTicketOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateIpmiOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetrieveHardwareUptimeOperationCompleted;
        
        private System.Threading.SendOrPostCallback PrepareCryptoOperationCompleted;
        
        private System.Threading.SendOrPostCallback EnableCryptoOperationCompleted;
        
        private System.Threading.SendOrPostCallback ConfigureCryptoKeyOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryProductLockerLocationOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateProductLockerLocation_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetrieveFreeEpcMemoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback HttpNfcLeaseGetManifestOperationCompleted;
        
        private System.Threading.SendOrPostCallback HttpNfcLeaseSetManifestChecksumTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback HttpNfcLeaseCompleteOperationCompleted;
        
        private System.Threading.SendOrPostCallback HttpNfcLeaseAbortOperationCompleted;
        
        private System.Threading.SendOrPostCallback HttpNfcLeaseProgressOperationCompleted;
        
        private System.Threading.SendOrPostCallback HttpNfcLeasePullFromUrls_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback HttpNfcLeaseProbeUrlsOperationCompleted;
        
        private System.Threading.SendOrPostCallback InstallIoFilter_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback UninstallIoFilter_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpgradeIoFilter_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryIoFilterIssuesOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryIoFilterInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResolveInstallationErrorsOnHost_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResolveInstallationErrorsOnCluster_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryDisksUsingFilterOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryIpPoolsOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateIpPoolOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateIpPoolOperationCompleted;
        
        private System.Threading.SendOrPostCallback DestroyIpPoolOperationCompleted;
        
        private System.Threading.SendOrPostCallback AllocateIpv4AddressOperationCompleted;
        
        private System.Threading.SendOrPostCallback AllocateIpv6AddressOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReleaseIpAllocationOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryIPAllocationsOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateAssignedLicenseOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveAssignedLicenseOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryAssignedLicensesOperationCompleted;
        
        private System.Threading.SendOrPostCallback QuerySupportedFeaturesOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryLicenseSourceAvailabilityOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryLicenseUsageOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetLicenseEditionOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckLicenseFeatureOperationCompleted;
        
        private System.Threading.SendOrPostCallback EnableFeatureOperationCompleted;
        
        private System.Threading.SendOrPostCallback DisableFeatureOperationCompleted;
        
        private System.Threading.SendOrPostCallback ConfigureLicenseSourceOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateLicenseOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddLicenseOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveLicenseOperationCompleted;
        
        private System.Threading.SendOrPostCallback DecodeLicenseOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateLicenseLabelOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveLicenseLabelOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReloadOperationCompleted;
        
        private System.Threading.SendOrPostCallback Rename_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback Destroy_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback DestroyNetworkOperationCompleted;
        
        private System.Threading.SendOrPostCallback LookupVmOverheadMemoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback ValidateHostOperationCompleted;
        
        private System.Threading.SendOrPostCallback ParseDescriptorOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateImportSpecOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateDescriptorOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryPerfProviderSummaryOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryAvailablePerfMetricOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryPerfCounterOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryPerfCounterByLevelOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryPerfOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryPerfCompositeOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreatePerfIntervalOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemovePerfIntervalOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdatePerfIntervalOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateCounterLevelMappingOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResetCounterLevelMappingOperationCompleted;
        
        private System.Threading.SendOrPostCallback EstimateDatabaseSizeOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateConfigOperationCompleted;
        
        private System.Threading.SendOrPostCallback MoveIntoResourcePoolOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateChildResourceConfigurationOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateResourcePoolOperationCompleted;
        
        private System.Threading.SendOrPostCallback DestroyChildrenOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateVAppOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateChildVM_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback RegisterChildVM_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback ImportVAppOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryResourceConfigOptionOperationCompleted;
        
        private System.Threading.SendOrPostCallback RefreshRuntimeOperationCompleted;
        
        private System.Threading.SendOrPostCallback FindByUuidOperationCompleted;
        
        private System.Threading.SendOrPostCallback FindByDatastorePathOperationCompleted;
        
        private System.Threading.SendOrPostCallback FindByDnsNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback FindByIpOperationCompleted;
        
        private System.Threading.SendOrPostCallback FindByInventoryPathOperationCompleted;
        
        private System.Threading.SendOrPostCallback FindChildOperationCompleted;
        
        private System.Threading.SendOrPostCallback FindAllByUuidOperationCompleted;
        
        private System.Threading.SendOrPostCallback FindAllByDnsNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback FindAllByIpOperationCompleted;
        
        private System.Threading.SendOrPostCallback CurrentTimeOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetrieveServiceContentOperationCompleted;
        
        private System.Threading.SendOrPostCallback ValidateMigrationOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryVMotionCompatibilityOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetrieveProductComponentsOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryServiceListOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateServiceMessageOperationCompleted;
        
        private System.Threading.SendOrPostCallback LoginByTokenOperationCompleted;
        
        private System.Threading.SendOrPostCallback LoginOperationCompleted;
        
        private System.Threading.SendOrPostCallback LoginBySSPIOperationCompleted;
        
        private System.Threading.SendOrPostCallback LogoutOperationCompleted;
        
        private System.Threading.SendOrPostCallback AcquireLocalTicketOperationCompleted;
        
        private System.Threading.SendOrPostCallback AcquireGenericServiceTicketOperationCompleted;
        
        private System.Threading.SendOrPostCallback TerminateSessionOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetLocaleOperationCompleted;
        
        private System.Threading.SendOrPostCallback LoginExtensionBySubjectNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback LoginExtensionByCertificateOperationCompleted;
        
        private System.Threading.SendOrPostCallback ImpersonateUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback SessionIsActiveOperationCompleted;
        
        private System.Threading.SendOrPostCallback AcquireCloneTicketOperationCompleted;
        
        private System.Threading.SendOrPostCallback CloneSessionOperationCompleted;
        
        private System.Threading.SendOrPostCallback ExecuteSimpleCommandOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSiteInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryHostsWithAttachedLunOperationCompleted;
        
        private System.Threading.SendOrPostCallback ConfigureDatastoreIORM_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryIORMConfigOptionOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryDatastorePerformanceSummaryOperationCompleted;
        
        private System.Threading.SendOrPostCallback ApplyStorageDrsRecommendationToPod_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback ApplyStorageDrsRecommendation_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback CancelStorageDrsRecommendationOperationCompleted;
        
        private System.Threading.SendOrPostCallback RefreshStorageDrsRecommendationOperationCompleted;
        
        private System.Threading.SendOrPostCallback RefreshStorageDrsRecommendationsForPod_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback ConfigureStorageDrsForPod_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback ValidateStoragePodConfigOperationCompleted;
        
        private System.Threading.SendOrPostCallback RecommendDatastoresOperationCompleted;
        
        private System.Threading.SendOrPostCallback CancelTaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateProgressOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetTaskStateOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetTaskDescriptionOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReadNextTasksOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReadPreviousTasksOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateCollectorForTasksOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateTaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetrieveUserGroupsOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateVAppConfigOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateLinkedChildrenOperationCompleted;
        
        private System.Threading.SendOrPostCallback CloneVApp_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback ExportVAppOperationCompleted;
        
        private System.Threading.SendOrPostCallback PowerOnVApp_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback PowerOffVApp_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback SuspendVApp_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback unregisterVApp_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateVirtualDisk_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteVirtualDisk_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback MoveVirtualDisk_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback CopyVirtualDisk_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback ExtendVirtualDisk_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryVirtualDiskFragmentationOperationCompleted;
        
        private System.Threading.SendOrPostCallback DefragmentVirtualDisk_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback ShrinkVirtualDisk_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback InflateVirtualDisk_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback EagerZeroVirtualDisk_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback ZeroFillVirtualDisk_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetVirtualDiskUuidOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryVirtualDiskUuidOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryVirtualDiskGeometryOperationCompleted;
        
        private System.Threading.SendOrPostCallback ImportUnmanagedSnapshotOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReleaseManagedSnapshotOperationCompleted;
        
        private System.Threading.SendOrPostCallback RefreshStorageInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateSnapshot_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateSnapshotEx_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback RevertToCurrentSnapshot_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveAllSnapshots_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback ConsolidateVMDisks_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback EstimateStorageForConsolidateSnapshots_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReconfigVM_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpgradeVM_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback ExtractOvfEnvironmentOperationCompleted;
        
        private System.Threading.SendOrPostCallback PowerOnVM_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback PowerOffVM_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback SuspendVM_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResetVM_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback ShutdownGuestOperationCompleted;
        
        private System.Threading.SendOrPostCallback RebootGuestOperationCompleted;
        
        private System.Threading.SendOrPostCallback StandbyGuestOperationCompleted;
        
        private System.Threading.SendOrPostCallback AnswerVMOperationCompleted;
        
        private System.Threading.SendOrPostCallback CustomizeVM_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckCustomizationSpecOperationCompleted;
        
        private System.Threading.SendOrPostCallback MigrateVM_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback RelocateVM_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback CloneVM_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback InstantClone_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback ExportVmOperationCompleted;
        
        private System.Threading.SendOrPostCallback MarkAsTemplateOperationCompleted;
        
        private System.Threading.SendOrPostCallback MarkAsVirtualMachineOperationCompleted;
        
        private System.Threading.SendOrPostCallback UnregisterVMOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResetGuestInformationOperationCompleted;
        
        private System.Threading.SendOrPostCallback MountToolsInstallerOperationCompleted;
        
        private System.Threading.SendOrPostCallback UnmountToolsInstallerOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpgradeTools_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback AcquireMksTicketOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryConnectionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback DropConnectionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback AcquireTicketOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetScreenResolutionOperationCompleted;
        
        private System.Threading.SendOrPostCallback DefragmentAllDisksOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateSecondaryVM_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateSecondaryVMEx_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback TurnOffFaultToleranceForVM_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback MakePrimaryVM_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback TerminateFaultTolerantVM_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback DisableSecondaryVM_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback EnableSecondaryVM_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetDisplayTopologyOperationCompleted;
        
        private System.Threading.SendOrPostCallback StartRecording_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback StopRecording_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback StartReplaying_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback StopReplaying_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback PromoteDisks_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateScreenshot_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback PutUsbScanCodesOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryChangedDiskAreasOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryUnownedFilesOperationCompleted;
        
        private System.Threading.SendOrPostCallback reloadVirtualMachineFromPath_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryFaultToleranceCompatibilityOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryFaultToleranceCompatibilityExOperationCompleted;
        
        private System.Threading.SendOrPostCallback TerminateVMOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendNMIOperationCompleted;
        
        private System.Threading.SendOrPostCallback AttachDisk_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback DetachDisk_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback ApplyEvcModeVM_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback CryptoUnlock_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback PerformVsanUpgradePreflightCheckOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryVsanUpgradeStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback PerformVsanUpgrade_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveAlarmOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReconfigureAlarmOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateAlarmOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAlarmOperationCompleted;
        
        private System.Threading.SendOrPostCallback AreAlarmActionsEnabledOperationCompleted;
        
        private System.Threading.SendOrPostCallback EnableAlarmActionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAlarmStateOperationCompleted;
        
        private System.Threading.SendOrPostCallback AcknowledgeAlarmOperationCompleted;
        
        private System.Threading.SendOrPostCallback ClearTriggeredAlarmsOperationCompleted;
        
        private System.Threading.SendOrPostCallback DisableAlarmOperationCompleted;
        
        private System.Threading.SendOrPostCallback EnableAlarmOperationCompleted;
        
        private System.Threading.SendOrPostCallback ConfigureEvcMode_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback DisableEvcMode_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckConfigureEvcMode_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckAddHostEvc_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReconfigureDVPortgroup_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback DVPortgroupRollback_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryAvailableDvsSpecOperationCompleted;
        
        private System.Threading.SendOrPostCallback QuerySupportedNetworkOffloadSpecOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryCompatibleVmnicsFromHostsOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryCompatibleHostForNewDvsOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryCompatibleHostForExistingDvsOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryDvsCompatibleHostSpecOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryDvsFeatureCapabilityOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryDvsByUuidOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryDvsConfigTargetOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryDvsCheckCompatibilityOperationCompleted;
        
        private System.Threading.SendOrPostCallback RectifyDvsOnHost_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback DVSManagerExportEntity_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback DVSManagerImportEntity_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback DVSManagerLookupDvPortGroupOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateDVSLacpGroupConfig_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddKeyOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddKeysOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveKeyOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveKeysOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListKeysOperationCompleted;
        
        private System.Threading.SendOrPostCallback CryptoManagerHostPrepareOperationCompleted;
        
        private System.Threading.SendOrPostCallback CryptoManagerHostEnableOperationCompleted;
        
        private System.Threading.SendOrPostCallback ChangeKey_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback CryptoManagerHostDisableOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCryptoKeyStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback RegisterKmipServerOperationCompleted;
        
        private System.Threading.SendOrPostCallback MarkDefaultOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateKmipServerOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveKmipServerOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListKmipServersOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetrieveKmipServersStatus_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback GenerateKeyOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetrieveKmipServerCertOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadKmipServerCertOperationCompleted;
        
        private System.Threading.SendOrPostCallback GenerateSelfSignedClientCertOperationCompleted;
        
        private System.Threading.SendOrPostCallback GenerateClientCsrOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetrieveSelfSignedClientCertOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetrieveClientCsrOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetrieveClientCertOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateSelfSignedClientCertOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateKmsSignedCsrClientCertOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadClientCertOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsKmsClusterActiveOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetDefaultKmsClusterOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDefaultKmsClusterOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryCryptoKeyStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback RegisterKmsClusterOperationCompleted;
        
        private System.Threading.SendOrPostCallback UnregisterKmsClusterOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListKmsClustersOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetKeyCustomAttributesOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReadNextEventsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReadPreviousEventsOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetrieveArgumentDescriptionOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateCollectorForEventsOperationCompleted;
        
        private System.Threading.SendOrPostCallback LogUserEventOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryEventsOperationCompleted;
        
        private System.Threading.SendOrPostCallback PostEventOperationCompleted;
        
        private System.Threading.SendOrPostCallback JoinDomain_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback JoinDomainWithCAM_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback ImportCertificateForCAM_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback LeaveCurrentDomain_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback EnableSmartCardAuthenticationOperationCompleted;
        
        private System.Threading.SendOrPostCallback InstallSmartCardTrustAnchorOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReplaceSmartCardTrustAnchorsOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveSmartCardTrustAnchorOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveSmartCardTrustAnchorByFingerprintOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListSmartCardTrustAnchorsOperationCompleted;
        
        private System.Threading.SendOrPostCallback DisableSmartCardAuthenticationOperationCompleted;
        
        private System.Threading.SendOrPostCallback DownloadDescriptionTreeOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetrieveDynamicPassthroughInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetrieveVendorDeviceGroupInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateAssignableHardwareConfigOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReconfigureAutostartOperationCompleted;
        
        private System.Threading.SendOrPostCallback AutoStartPowerOnOperationCompleted;
        
        private System.Threading.SendOrPostCallback AutoStartPowerOffOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryBootDevicesOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateBootDeviceOperationCompleted;
        
        private System.Threading.SendOrPostCallback ConfigureHostCache_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetrieveCertificateInfoListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GenerateCertificateSigningRequestOperationCompleted;
        
        private System.Threading.SendOrPostCallback GenerateCertificateSigningRequestByDnOperationCompleted;
        
        private System.Threading.SendOrPostCallback InstallServerCertificateOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReplaceCACertificatesAndCRLsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListCACertificatesOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListCACertificateRevocationListsOperationCompleted;
        
        private System.Threading.SendOrPostCallback EnableHyperThreadingOperationCompleted;
        
        private System.Threading.SendOrPostCallback DisableHyperThreadingOperationCompleted;
        
        private System.Threading.SendOrPostCallback SearchDatastore_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback SearchDatastoreSubFolders_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateLocalSwapDatastoreOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryAvailableDisksForVmfsOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryVmfsDatastoreCreateOptionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateVmfsDatastoreOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryVmfsDatastoreExtendOptionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryVmfsDatastoreExpandOptionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ExtendVmfsDatastoreOperationCompleted;
        
        private System.Threading.SendOrPostCallback EnableClusteredVmdkSupportOperationCompleted;
        
        private System.Threading.SendOrPostCallback DisableClusteredVmdkSupportOperationCompleted;
        
        private System.Threading.SendOrPostCallback ExpandVmfsDatastoreOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateNasDatastoreOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateLocalDatastoreOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateVvolDatastoreOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveDatastoreOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetMaxQueueDepthOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryMaxQueueDepthOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveDatastoreEx_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback ConfigureDatastorePrincipalOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryUnresolvedVmfsVolumesOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResignatureUnresolvedVmfsVolume_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateDateTimeConfigOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryAvailableTimeZonesOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryDateTimeOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateDateTimeOperationCompleted;
        
        private System.Threading.SendOrPostCallback RefreshDateTimeSystemOperationCompleted;
        
        private System.Threading.SendOrPostCallback TestTimeServiceOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryAvailablePartitionOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectActivePartitionOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryPartitionCreateOptionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryPartitionCreateDescOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateDiagnosticPartitionOperationCompleted;
        
        private System.Threading.SendOrPostCallback EsxAgentHostManagerUpdateConfigOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateDefaultPolicyOperationCompleted;
        
        private System.Threading.SendOrPostCallback EnableRulesetOperationCompleted;
        
        private System.Threading.SendOrPostCallback DisableRulesetOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateRulesetOperationCompleted;
        
        private System.Threading.SendOrPostCallback RefreshFirewallOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResetFirmwareToFactoryDefaultsOperationCompleted;
        
        private System.Threading.SendOrPostCallback BackupFirmwareConfigurationOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryFirmwareConfigUploadURLOperationCompleted;
        
        private System.Threading.SendOrPostCallback RestoreFirmwareConfigurationOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetrieveVgpuDeviceInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetrieveVgpuProfileInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback RefreshGraphicsManagerOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsSharedGraphicsActiveOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateGraphicsConfigOperationCompleted;
        
        private System.Threading.SendOrPostCallback RefreshHealthStatusSystemOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResetSystemHealthInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback ClearSystemEventLogOperationCompleted;
        
        private System.Threading.SendOrPostCallback FetchSystemEventLogOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetrieveHostAccessControlEntriesOperationCompleted;
        
        private System.Threading.SendOrPostCallback ChangeAccessModeOperationCompleted;
        
        private System.Threading.SendOrPostCallback QuerySystemUsersOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateSystemUsersOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryLockdownExceptionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateLockdownExceptionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ChangeLockdownModeOperationCompleted;
        
        private System.Threading.SendOrPostCallback HostImageConfigGetAcceptanceOperationCompleted;
        
        private System.Threading.SendOrPostCallback HostImageConfigGetProfileOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateHostImageAcceptanceLevelOperationCompleted;
        
        private System.Threading.SendOrPostCallback fetchSoftwarePackagesOperationCompleted;
        
        private System.Threading.SendOrPostCallback installDateOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryVnicStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryPnicStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryBoundVnicsOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryCandidateNicsOperationCompleted;
        
        private System.Threading.SendOrPostCallback BindVnicOperationCompleted;
        
        private System.Threading.SendOrPostCallback UnbindVnicOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryMigrationDependenciesOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryModulesOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateModuleOptionStringOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryConfiguredModuleOptionStringOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateGroupOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveGroupOperationCompleted;
        
        private System.Threading.SendOrPostCallback AssignUserToGroupOperationCompleted;
        
        private System.Threading.SendOrPostCallback UnassignUserFromGroupOperationCompleted;
        
        private System.Threading.SendOrPostCallback ChangePasswordOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReconfigureServiceConsoleReservationOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReconfigureVirtualMachineReservationOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateNetworkConfigOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateDnsConfigOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateIpRouteConfigOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateConsoleIpRouteConfigOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateIpRouteTableConfigOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddVirtualSwitchOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveVirtualSwitchOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateVirtualSwitchOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddPortGroupOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemovePortGroupOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdatePortGroupOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdatePhysicalNicLinkSpeedOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryNetworkHintOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddVirtualNicOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveVirtualNicOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateVirtualNicOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddServiceConsoleVirtualNicOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveServiceConsoleVirtualNicOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateServiceConsoleVirtualNicOperationCompleted;
        
        private System.Threading.SendOrPostCallback RestartServiceConsoleVirtualNicOperationCompleted;
        
        private System.Threading.SendOrPostCallback RefreshNetworkSystemOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateNvdimmNamespace_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateNvdimmPMemNamespace_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteNvdimmNamespace_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteNvdimmBlockNamespaces_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckHostPatch_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback ScanHostPatch_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback ScanHostPatchV2_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback StageHostPatch_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback InstallHostPatch_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback InstallHostPatchV2_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback UninstallHostPatch_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryHostPatch_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback RefreshOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdatePassthruConfigOperationCompleted;
        
        private System.Threading.SendOrPostCallback ConfigurePowerPolicyOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateServicePolicyOperationCompleted;
        
        private System.Threading.SendOrPostCallback StartServiceOperationCompleted;
        
        private System.Threading.SendOrPostCallback StopServiceOperationCompleted;
        
        private System.Threading.SendOrPostCallback RestartServiceOperationCompleted;
        
        private System.Threading.SendOrPostCallback UninstallServiceOperationCompleted;
        
        private System.Threading.SendOrPostCallback RefreshServicesOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReconfigureSnmpAgentOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendTestNotificationOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetrieveDiskPartitionInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback ComputeDiskPartitionInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback ComputeDiskPartitionInfoForResizeOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateDiskPartitionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback FormatVmfsOperationCompleted;
        
        private System.Threading.SendOrPostCallback MountVmfsVolumeOperationCompleted;
        
        private System.Threading.SendOrPostCallback UnmountVmfsVolumeOperationCompleted;
        
        private System.Threading.SendOrPostCallback UnmountVmfsVolumeEx_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback MountVmfsVolumeEx_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback UnmapVmfsVolumeEx_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteVmfsVolumeStateOperationCompleted;
        
        private System.Threading.SendOrPostCallback RescanVmfsOperationCompleted;
        
        private System.Threading.SendOrPostCallback AttachVmfsExtentOperationCompleted;
        
        private System.Threading.SendOrPostCallback ExpandVmfsExtentOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpgradeVmfsOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpgradeVmLayoutOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryUnresolvedVmfsVolumeOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResolveMultipleUnresolvedVmfsVolumesOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResolveMultipleUnresolvedVmfsVolumesEx_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback UnmountForceMountedVmfsVolumeOperationCompleted;
        
        private System.Threading.SendOrPostCallback RescanHbaOperationCompleted;
        
        private System.Threading.SendOrPostCallback RescanAllHbaOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateSoftwareInternetScsiEnabledOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateInternetScsiDiscoveryPropertiesOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateInternetScsiAuthenticationPropertiesOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateInternetScsiDigestPropertiesOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateInternetScsiAdvancedOptionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateInternetScsiIPPropertiesOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateInternetScsiNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateInternetScsiAliasOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddInternetScsiSendTargetsOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveInternetScsiSendTargetsOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddInternetScsiStaticTargetsOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveInternetScsiStaticTargetsOperationCompleted;
        
        private System.Threading.SendOrPostCallback EnableMultipathPathOperationCompleted;
        
        private System.Threading.SendOrPostCallback DisableMultipathPathOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetMultipathLunPolicyOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateHppMultipathLunPolicyOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryPathSelectionPolicyOptionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryStorageArrayTypePolicyOptionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateScsiLunDisplayNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback DetachScsiLunOperationCompleted;
        
        private System.Threading.SendOrPostCallback DetachScsiLunEx_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteScsiLunStateOperationCompleted;
        
        private System.Threading.SendOrPostCallback AttachScsiLunOperationCompleted;
        
        private System.Threading.SendOrPostCallback AttachScsiLunEx_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback RefreshStorageSystemOperationCompleted;
        
        private System.Threading.SendOrPostCallback DiscoverFcoeHbasOperationCompleted;
        
        private System.Threading.SendOrPostCallback MarkForRemovalOperationCompleted;
        
        private System.Threading.SendOrPostCallback FormatVffsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ExtendVffsOperationCompleted;
        
        private System.Threading.SendOrPostCallback DestroyVffsOperationCompleted;
        
        private System.Threading.SendOrPostCallback MountVffsVolumeOperationCompleted;
        
        private System.Threading.SendOrPostCallback UnmountVffsVolumeOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteVffsVolumeStateOperationCompleted;
        
        private System.Threading.SendOrPostCallback RescanVffsOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryAvailableSsdsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetNFSUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback ChangeNFSUserPasswordOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryNFSUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback ClearNFSUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback TurnDiskLocatorLedOn_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback TurnDiskLocatorLedOff_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback MarkAsSsd_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback MarkAsNonSsd_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback MarkAsLocal_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback MarkAsNonLocal_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateVmfsUnmapPriorityOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateVmfsUnmapBandwidthOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryVmfsConfigOptionOperationCompleted;
        
        private System.Threading.SendOrPostCallback MarkPerenniallyReservedOperationCompleted;
        
        private System.Threading.SendOrPostCallback MarkPerenniallyReservedEx_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateNvmeOverRdmaAdapterOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveNvmeOverRdmaAdapterOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateSoftwareAdapterOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveSoftwareAdapterOperationCompleted;
        
        private System.Threading.SendOrPostCallback DiscoverNvmeControllersOperationCompleted;
        
        private System.Threading.SendOrPostCallback ConnectNvmeControllerOperationCompleted;
        
        private System.Threading.SendOrPostCallback DisconnectNvmeControllerOperationCompleted;
        
        private System.Threading.SendOrPostCallback ConnectNvmeControllerEx_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback DisconnectNvmeControllerEx_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback ConfigureVFlashResourceEx_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback HostConfigureVFlashResourceOperationCompleted;
        
        private System.Threading.SendOrPostCallback HostRemoveVFlashResourceOperationCompleted;
        
        private System.Threading.SendOrPostCallback HostConfigVFlashCacheOperationCompleted;
        
        private System.Threading.SendOrPostCallback HostGetVFlashModuleDefaultConfigOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateIpConfigOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectVnicOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeselectVnicOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryNetConfigOperationCompleted;
        
        private System.Threading.SendOrPostCallback SelectVnicForNicTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeselectVnicForNicTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryCmmdsOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryPhysicalVsanDisksOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryVsanObjectsOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryObjectsOnPhysicalVsanDiskOperationCompleted;
        
        private System.Threading.SendOrPostCallback AbdicateDomOwnershipOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryVsanStatisticsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReconfigureDomObjectOperationCompleted;
        
        private System.Threading.SendOrPostCallback QuerySyncingVsanObjectsOperationCompleted;
        
        private System.Threading.SendOrPostCallback RunVsanPhysicalDiskDiagnosticsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetVsanObjExtAttrsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReconfigurationSatisfiableOperationCompleted;
        
        private System.Threading.SendOrPostCallback CanProvisionObjectsOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteVsanObjectsOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpgradeVsanObjectsOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryVsanObjectUuidsByFilterOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryDisksForVsanOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddDisks_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback InitializeDisks_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveDisk_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveDiskMapping_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback UnmountDiskMapping_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateVsan_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryHostStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback EvacuateVsanNode_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback RecommissionVsanNode_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryOptionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateOptionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckCompliance_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryComplianceStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback ClearComplianceStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryExpressionMetadataOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetrieveDescriptionOperationCompleted;
        
        private System.Threading.SendOrPostCallback DestroyProfileOperationCompleted;
        
        private System.Threading.SendOrPostCallback AssociateProfileOperationCompleted;
        
        private System.Threading.SendOrPostCallback DissociateProfileOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckProfileCompliance_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback ExportProfileOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateProfileOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryPolicyMetadataOperationCompleted;
        
        private System.Threading.SendOrPostCallback FindAssociatedProfileOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateClusterProfileOperationCompleted;
        
        private System.Threading.SendOrPostCallback HostProfileResetValidationStateOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateReferenceHostOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateHostProfileOperationCompleted;
        
        private System.Threading.SendOrPostCallback ExecuteHostProfileOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateHostSpecificationOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateHostSubSpecificationOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetrieveHostSpecificationOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteHostSubSpecificationOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteHostSpecificationOperationCompleted;
        
        private System.Threading.SendOrPostCallback HostSpecGetUpdatedHostsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ApplyHostConfig_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback GenerateConfigTaskListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GenerateHostProfileTaskList_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryHostProfileMetadataOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryProfileStructureOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateDefaultProfileOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateAnswerFile_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetrieveAnswerFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetrieveAnswerFileForProfileOperationCompleted;
        
        private System.Threading.SendOrPostCallback ExportAnswerFile_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckAnswerFileStatus_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryAnswerFileStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetrieveHostCustomizationsOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetrieveHostCustomizationsForProfileOperationCompleted;
        
        private System.Threading.SendOrPostCallback GenerateHostConfigTaskSpec_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback ApplyEntitiesConfig_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback ValidateHostProfileComposition_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback CompositeHostProfile_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveScheduledTaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReconfigureScheduledTaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback RunScheduledTaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateScheduledTaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetrieveEntityScheduledTaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateObjectScheduledTaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetrieveObjectScheduledTaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback MarkServiceProviderEntitiesOperationCompleted;
        
        private System.Threading.SendOrPostCallback UnmarkServiceProviderEntitiesOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetrieveServiceProviderEntitiesOperationCompleted;
        
        private System.Threading.SendOrPostCallback prepareVcha_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback deployVcha_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback configureVcha_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback createPassiveNode_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback createWitnessNode_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback getVchaConfigOperationCompleted;
        
        private System.Threading.SendOrPostCallback destroyVcha_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback setClusterMode_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback getClusterModeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetVchaClusterHealthOperationCompleted;
        
        private System.Threading.SendOrPostCallback initiateFailover_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback OpenInventoryViewFolderOperationCompleted;
        
        private System.Threading.SendOrPostCallback CloseInventoryViewFolderOperationCompleted;
        
        private System.Threading.SendOrPostCallback ModifyListViewOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResetListViewOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResetListViewFromViewOperationCompleted;
        
        private System.Threading.SendOrPostCallback DestroyViewOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateInventoryViewOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateContainerViewOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateListViewOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateListViewFromViewOperationCompleted;
        
        private System.Threading.SendOrPostCallback CustomizeGuest_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback StartGuestNetwork_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback AbortCustomization_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback RevertToSnapshot_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveSnapshot_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback RenameSnapshotOperationCompleted;
        
        private System.Threading.SendOrPostCallback ExportSnapshotOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckCompatibility_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckVmConfig_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckPowerOn_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryVMotionCompatibilityEx_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckMigrate_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckRelocate_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckClone_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckInstantClone_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddGuestAliasOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveGuestAliasOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveGuestAliasByCertOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListGuestAliasesOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListGuestMappedAliasesOperationCompleted;
        
        private System.Threading.SendOrPostCallback ValidateCredentialsInGuestOperationCompleted;
        
        private System.Threading.SendOrPostCallback AcquireCredentialsInGuestOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReleaseCredentialsInGuestOperationCompleted;
        
        private System.Threading.SendOrPostCallback MakeDirectoryInGuestOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteFileInGuestOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteDirectoryInGuestOperationCompleted;
        
        private System.Threading.SendOrPostCallback MoveDirectoryInGuestOperationCompleted;
        
        private System.Threading.SendOrPostCallback MoveFileInGuestOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateTemporaryFileInGuestOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateTemporaryDirectoryInGuestOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListFilesInGuestOperationCompleted;
        
        private System.Threading.SendOrPostCallback ChangeFileAttributesInGuestOperationCompleted;
        
        private System.Threading.SendOrPostCallback InitiateFileTransferFromGuestOperationCompleted;
        
        private System.Threading.SendOrPostCallback InitiateFileTransferToGuestOperationCompleted;
        
        private System.Threading.SendOrPostCallback StartProgramInGuestOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListProcessesInGuestOperationCompleted;
        
        private System.Threading.SendOrPostCallback TerminateProcessInGuestOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReadEnvironmentVariableInGuestOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateRegistryKeyInGuestOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListRegistryKeysInGuestOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteRegistryKeyInGuestOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetRegistryValueInGuestOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListRegistryValuesInGuestOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteRegistryValueInGuestOperationCompleted;
        
        private System.Threading.SendOrPostCallback VStorageObjectExtendDiskEx_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback RenameVStorageObjectExOperationCompleted;
        
        private System.Threading.SendOrPostCallback VStorageObjectCreateSnapshotEx_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback VStorageObjectDeleteSnapshotEx_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback RevertVStorageObjectEx_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback HostCreateDisk_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback HostRegisterDiskOperationCompleted;
        
        private System.Threading.SendOrPostCallback HostExtendDisk_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback HostInflateDisk_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback HostRenameVStorageObjectOperationCompleted;
        
        private System.Threading.SendOrPostCallback HostRetrieveVStorageInfrastructureObjectPolicyOperationCompleted;
        
        private System.Threading.SendOrPostCallback HostDeleteVStorageObject_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback HostRetrieveVStorageObjectOperationCompleted;
        
        private System.Threading.SendOrPostCallback HostRetrieveVStorageObjectStateOperationCompleted;
        
        private System.Threading.SendOrPostCallback HostListVStorageObjectOperationCompleted;
        
        private System.Threading.SendOrPostCallback HostCloneVStorageObject_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback HostRelocateVStorageObject_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback HostSetVStorageObjectControlFlagsOperationCompleted;
        
        private System.Threading.SendOrPostCallback HostClearVStorageObjectControlFlagsOperationCompleted;
        
        private System.Threading.SendOrPostCallback HostReconcileDatastoreInventory_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback HostScheduleReconcileDatastoreInventoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback HostVStorageObjectCreateSnapshot_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback HostVStorageObjectDeleteSnapshot_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback HostVStorageObjectRetrieveSnapshotInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback HostVStorageObjectCreateDiskFromSnapshot_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback HostVStorageObjectRevert_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback HostUpdateVStorageObjectMetadata_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback HostRetrieveVStorageObjectMetadataOperationCompleted;
        
        private System.Threading.SendOrPostCallback HostRetrieveVStorageObjectMetadataValueOperationCompleted;
        
        private System.Threading.SendOrPostCallback HostDeleteVStorageObjectEx_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback HostUpdateVStorageObjectMetadataEx_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateDisk_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback RegisterDiskOperationCompleted;
        
        private System.Threading.SendOrPostCallback ExtendDisk_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback InflateDisk_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback RenameVStorageObjectOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateVStorageObjectPolicy_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateVStorageObjectCrypto_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateVStorageInfrastructureObjectPolicy_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetrieveVStorageInfrastructureObjectPolicyOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteVStorageObject_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetrieveVStorageObjectOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetrieveVStorageObjectStateOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetrieveVStorageObjectAssociationsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListVStorageObjectOperationCompleted;
        
        private System.Threading.SendOrPostCallback CloneVStorageObject_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback RelocateVStorageObject_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetVStorageObjectControlFlagsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ClearVStorageObjectControlFlagsOperationCompleted;
        
        private System.Threading.SendOrPostCallback AttachTagToVStorageObjectOperationCompleted;
        
        private System.Threading.SendOrPostCallback DetachTagFromVStorageObjectOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListVStorageObjectsAttachedToTagOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListTagsAttachedToVStorageObjectOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReconcileDatastoreInventory_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback ScheduleReconcileDatastoreInventoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback VStorageObjectCreateSnapshot_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteSnapshot_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetrieveSnapshotInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateDiskFromSnapshot_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback RevertVStorageObject_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetrieveSnapshotDetailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback VstorageObjectVCenterQueryChangedDiskAreasOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteVStorageObjectEx_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback VCenterUpdateVStorageObjectMetadataEx_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateFilterOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetrievePropertiesOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckForUpdatesOperationCompleted;
        
        private System.Threading.SendOrPostCallback WaitForUpdatesOperationCompleted;
        
        private System.Threading.SendOrPostCallback CancelWaitForUpdatesOperationCompleted;
        
        private System.Threading.SendOrPostCallback WaitForUpdatesExOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetrievePropertiesExOperationCompleted;
        
        private System.Threading.SendOrPostCallback ContinueRetrievePropertiesExOperationCompleted;
        
        private System.Threading.SendOrPostCallback CancelRetrievePropertiesExOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreatePropertyCollectorOperationCompleted;
        
        private System.Threading.SendOrPostCallback DestroyPropertyCollectorOperationCompleted;
        
        private System.Threading.SendOrPostCallback DestroyPropertyFilterOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateHostCustomizations_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetrieveInternalContentOperationCompleted;
        
        private System.Threading.SendOrPostCallback AcquireLeaseExtOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReleaseLeaseOperationCompleted;
        
        private System.Threading.SendOrPostCallback RenewLeaseOperationCompleted;
        
        private System.Threading.SendOrPostCallback LeaseMapDiskRegionOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryServiceEndpointListOperationCompleted;
        
        private System.Threading.SendOrPostCallback AcquireSessionTicketOperationCompleted;
        
        /// <remarks/>
        public event AddAuthorizationRoleCompletedEventHandler AddAuthorizationRoleCompleted;
        
        /// <remarks/>
        public event RemoveAuthorizationRoleCompletedEventHandler RemoveAuthorizationRoleCompleted;
        
        /// <remarks/>
        public event UpdateAuthorizationRoleCompletedEventHandler UpdateAuthorizationRoleCompleted;
        
        /// <remarks/>
        public event MergePermissionsCompletedEventHandler MergePermissionsCompleted;
        
        /// <remarks/>
        public event RetrieveRolePermissionsCompletedEventHandler RetrieveRolePermissionsCompleted;
        
        /// <remarks/>
        public event RetrieveEntityPermissionsCompletedEventHandler RetrieveEntityPermissionsCompleted;
        
        /// <remarks/>
        public event RetrieveAllPermissionsCompletedEventHandler RetrieveAllPermissionsCompleted;
        
        /// <remarks/>
        public event SetEntityPermissionsCompletedEventHandler SetEntityPermissionsCompleted;
        
        /// <remarks/>
        public event ResetEntityPermissionsCompletedEventHandler ResetEntityPermissionsCompleted;
        
        /// <remarks/>
        public event RemoveEntityPermissionCompletedEventHandler RemoveEntityPermissionCompleted;
        
        /// <remarks/>
        public event HasPrivilegeOnEntityCompletedEventHandler HasPrivilegeOnEntityCompleted;
        
        /// <remarks/>
        public event HasPrivilegeOnEntitiesCompletedEventHandler HasPrivilegeOnEntitiesCompleted;
        
        /// <remarks/>
        public event HasUserPrivilegeOnEntitiesCompletedEventHandler HasUserPrivilegeOnEntitiesCompleted;
        
        /// <remarks/>
        public event FetchUserPrivilegeOnEntitiesCompletedEventHandler FetchUserPrivilegeOnEntitiesCompleted;
        
        /// <remarks/>
        public event CertMgrRefreshCACertificatesAndCRLs_TaskCompletedEventHandler CertMgrRefreshCACertificatesAndCRLs_TaskCompleted;
        
        /// <remarks/>
        public event CertMgrRefreshCertificates_TaskCompletedEventHandler CertMgrRefreshCertificates_TaskCompleted;
        
        /// <remarks/>
        public event CertMgrRevokeCertificates_TaskCompletedEventHandler CertMgrRevokeCertificates_TaskCompleted;
        
        /// <remarks/>
        public event ConfigureHCI_TaskCompletedEventHandler ConfigureHCI_TaskCompleted;
        
        /// <remarks/>
        public event ExtendHCI_TaskCompletedEventHandler ExtendHCI_TaskCompleted;
        
        /// <remarks/>
        public event AbandonHciWorkflowCompletedEventHandler AbandonHciWorkflowCompleted;
        
        /// <remarks/>
        public event ValidateHCIConfigurationCompletedEventHandler ValidateHCIConfigurationCompleted;
        
        /// <remarks/>
        public event ReconfigureCluster_TaskCompletedEventHandler ReconfigureCluster_TaskCompleted;
        
        /// <remarks/>
        public event ApplyRecommendationCompletedEventHandler ApplyRecommendationCompleted;
        
        /// <remarks/>
        public event CancelRecommendationCompletedEventHandler CancelRecommendationCompleted;
        
        /// <remarks/>
        public event RecommendHostsForVmCompletedEventHandler RecommendHostsForVmCompleted;
        
        /// <remarks/>
        public event AddHost_TaskCompletedEventHandler AddHost_TaskCompleted;
        
        /// <remarks/>
        public event MoveInto_TaskCompletedEventHandler MoveInto_TaskCompleted;
        
        /// <remarks/>
        public event MoveHostInto_TaskCompletedEventHandler MoveHostInto_TaskCompleted;
        
        /// <remarks/>
        public event RefreshRecommendationCompletedEventHandler RefreshRecommendationCompleted;
        
        /// <remarks/>
        public event EvcManagerCompletedEventHandler EvcManagerCompleted;
        
        /// <remarks/>
        public event RetrieveDasAdvancedRuntimeInfoCompletedEventHandler RetrieveDasAdvancedRuntimeInfoCompleted;
        
        /// <remarks/>
        public event ClusterEnterMaintenanceModeCompletedEventHandler ClusterEnterMaintenanceModeCompleted;
        
        /// <remarks/>
        public event PlaceVmCompletedEventHandler PlaceVmCompleted;
        
        /// <remarks/>
        public event FindRulesForVmCompletedEventHandler FindRulesForVmCompleted;
        
        /// <remarks/>
        public event StampAllRulesWithUuid_TaskCompletedEventHandler StampAllRulesWithUuid_TaskCompleted;
        
        /// <remarks/>
        public event GetResourceUsageCompletedEventHandler GetResourceUsageCompleted;
        
        /// <remarks/>
        public event SetCryptoModeCompletedEventHandler SetCryptoModeCompleted;
        
        /// <remarks/>
        public event GetSystemVMsRestrictedDatastoresCompletedEventHandler GetSystemVMsRestrictedDatastoresCompleted;
        
        /// <remarks/>
        public event ReconfigureComputeResource_TaskCompletedEventHandler ReconfigureComputeResource_TaskCompleted;
        
        /// <remarks/>
        public event AddCustomFieldDefCompletedEventHandler AddCustomFieldDefCompleted;
        
        /// <remarks/>
        public event RemoveCustomFieldDefCompletedEventHandler RemoveCustomFieldDefCompleted;
        
        /// <remarks/>
        public event RenameCustomFieldDefCompletedEventHandler RenameCustomFieldDefCompleted;
        
        /// <remarks/>
        public event SetFieldCompletedEventHandler SetFieldCompleted;
        
        /// <remarks/>
        public event DoesCustomizationSpecExistCompletedEventHandler DoesCustomizationSpecExistCompleted;
        
        /// <remarks/>
        public event GetCustomizationSpecCompletedEventHandler GetCustomizationSpecCompleted;
        
        /// <remarks/>
        public event CreateCustomizationSpecCompletedEventHandler CreateCustomizationSpecCompleted;
        
        /// <remarks/>
        public event OverwriteCustomizationSpecCompletedEventHandler OverwriteCustomizationSpecCompleted;
        
        /// <remarks/>
        public event DeleteCustomizationSpecCompletedEventHandler DeleteCustomizationSpecCompleted;
        
        /// <remarks/>
        public event DuplicateCustomizationSpecCompletedEventHandler DuplicateCustomizationSpecCompleted;
        
        /// <remarks/>
        public event RenameCustomizationSpecCompletedEventHandler RenameCustomizationSpecCompleted;
        
        /// <remarks/>
        public event CustomizationSpecItemToXmlCompletedEventHandler CustomizationSpecItemToXmlCompleted;
        
        /// <remarks/>
        public event XmlToCustomizationSpecItemCompletedEventHandler XmlToCustomizationSpecItemCompleted;
        
        /// <remarks/>
        public event CheckCustomizationResourcesCompletedEventHandler CheckCustomizationResourcesCompleted;
        
        /// <remarks/>
        public event BatchQueryConnectInfoCompletedEventHandler BatchQueryConnectInfoCompleted;
        
        /// <remarks/>
        public event QueryConnectionInfoCompletedEventHandler QueryConnectionInfoCompleted;
        
        /// <remarks/>
        public event QueryConnectionInfoViaSpecCompletedEventHandler QueryConnectionInfoViaSpecCompleted;
        
        /// <remarks/>
        public event PowerOnMultiVM_TaskCompletedEventHandler PowerOnMultiVM_TaskCompleted;
        
        /// <remarks/>
        public event queryDatacenterConfigOptionDescriptorCompletedEventHandler queryDatacenterConfigOptionDescriptorCompleted;
        
        /// <remarks/>
        public event ReconfigureDatacenter_TaskCompletedEventHandler ReconfigureDatacenter_TaskCompleted;
        
        /// <remarks/>
        public event RefreshDatastoreCompletedEventHandler RefreshDatastoreCompleted;
        
        /// <remarks/>
        public event RefreshDatastoreStorageInfoCompletedEventHandler RefreshDatastoreStorageInfoCompleted;
        
        /// <remarks/>
        public event UpdateVirtualMachineFiles_TaskCompletedEventHandler UpdateVirtualMachineFiles_TaskCompleted;
        
        /// <remarks/>
        public event RenameDatastoreCompletedEventHandler RenameDatastoreCompleted;
        
        /// <remarks/>
        public event DestroyDatastoreCompletedEventHandler DestroyDatastoreCompleted;
        
        /// <remarks/>
        public event DatastoreEnterMaintenanceModeCompletedEventHandler DatastoreEnterMaintenanceModeCompleted;
        
        /// <remarks/>
        public event DatastoreExitMaintenanceMode_TaskCompletedEventHandler DatastoreExitMaintenanceMode_TaskCompleted;
        
        /// <remarks/>
        public event IsClusteredVmdkEnabledCompletedEventHandler IsClusteredVmdkEnabledCompleted;
        
        /// <remarks/>
        public event UpdateVVolVirtualMachineFiles_TaskCompletedEventHandler UpdateVVolVirtualMachineFiles_TaskCompleted;
        
        /// <remarks/>
        public event CreateDirectoryCompletedEventHandler CreateDirectoryCompleted;
        
        /// <remarks/>
        public event DeleteDirectoryCompletedEventHandler DeleteDirectoryCompleted;
        
        /// <remarks/>
        public event ConvertNamespacePathToUuidPathCompletedEventHandler ConvertNamespacePathToUuidPathCompleted;
        
        /// <remarks/>
        public event IncreaseDirectorySizeCompletedEventHandler IncreaseDirectorySizeCompleted;
        
        /// <remarks/>
        public event QueryDirectoryInfoCompletedEventHandler QueryDirectoryInfoCompleted;
        
        /// <remarks/>
        public event QueryDescriptionsCompletedEventHandler QueryDescriptionsCompleted;
        
        /// <remarks/>
        public event BrowseDiagnosticLogCompletedEventHandler BrowseDiagnosticLogCompleted;
        
        /// <remarks/>
        public event GenerateLogBundles_TaskCompletedEventHandler GenerateLogBundles_TaskCompleted;
        
        /// <remarks/>
        public event FetchAuditRecordsCompletedEventHandler FetchAuditRecordsCompleted;
        
        /// <remarks/>
        public event EmitSyslogMarkCompletedEventHandler EmitSyslogMarkCompleted;
        
        /// <remarks/>
        public event FetchDVPortKeysCompletedEventHandler FetchDVPortKeysCompleted;
        
        /// <remarks/>
        public event FetchDVPortsCompletedEventHandler FetchDVPortsCompleted;
        
        /// <remarks/>
        public event QueryUsedVlanIdInDvsCompletedEventHandler QueryUsedVlanIdInDvsCompleted;
        
        /// <remarks/>
        public event ReconfigureDvs_TaskCompletedEventHandler ReconfigureDvs_TaskCompleted;
        
        /// <remarks/>
        public event PerformDvsProductSpecOperation_TaskCompletedEventHandler PerformDvsProductSpecOperation_TaskCompleted;
        
        /// <remarks/>
        public event MergeDvs_TaskCompletedEventHandler MergeDvs_TaskCompleted;
        
        /// <remarks/>
        public event AddDVPortgroup_TaskCompletedEventHandler AddDVPortgroup_TaskCompleted;
        
        /// <remarks/>
        public event MoveDVPort_TaskCompletedEventHandler MoveDVPort_TaskCompleted;
        
        /// <remarks/>
        public event UpdateDvsCapabilityCompletedEventHandler UpdateDvsCapabilityCompleted;
        
        /// <remarks/>
        public event ReconfigureDVPort_TaskCompletedEventHandler ReconfigureDVPort_TaskCompleted;
        
        /// <remarks/>
        public event RefreshDVPortStateCompletedEventHandler RefreshDVPortStateCompleted;
        
        /// <remarks/>
        public event RectifyDvsHost_TaskCompletedEventHandler RectifyDvsHost_TaskCompleted;
        
        /// <remarks/>
        public event UpdateNetworkResourcePoolCompletedEventHandler UpdateNetworkResourcePoolCompleted;
        
        /// <remarks/>
        public event AddNetworkResourcePoolCompletedEventHandler AddNetworkResourcePoolCompleted;
        
        /// <remarks/>
        public event RemoveNetworkResourcePoolCompletedEventHandler RemoveNetworkResourcePoolCompleted;
        
        /// <remarks/>
        public event DvsReconfigureVmVnicNetworkResourcePool_TaskCompletedEventHandler DvsReconfigureVmVnicNetworkResourcePool_TaskCompleted;
        
        /// <remarks/>
        public event EnableNetworkResourceManagementCompletedEventHandler EnableNetworkResourceManagementCompleted;
        
        /// <remarks/>
        public event DVSRollback_TaskCompletedEventHandler DVSRollback_TaskCompleted;
        
        /// <remarks/>
        public event CreateDVPortgroup_TaskCompletedEventHandler CreateDVPortgroup_TaskCompleted;
        
        /// <remarks/>
        public event UpdateDVSHealthCheckConfig_TaskCompletedEventHandler UpdateDVSHealthCheckConfig_TaskCompleted;
        
        /// <remarks/>
        public event LookupDvPortGroupCompletedEventHandler LookupDvPortGroupCompleted;
        
        /// <remarks/>
        public event QueryConfigOptionDescriptorCompletedEventHandler QueryConfigOptionDescriptorCompleted;
        
        /// <remarks/>
        public event QueryConfigOptionCompletedEventHandler QueryConfigOptionCompleted;
        
        /// <remarks/>
        public event QueryConfigOptionExCompletedEventHandler QueryConfigOptionExCompleted;
        
        /// <remarks/>
        public event QueryConfigTargetCompletedEventHandler QueryConfigTargetCompleted;
        
        /// <remarks/>
        public event QueryTargetCapabilitiesCompletedEventHandler QueryTargetCapabilitiesCompleted;
        
        /// <remarks/>
        public event setCustomValueCompletedEventHandler setCustomValueCompleted;
        
        /// <remarks/>
        public event UnregisterExtensionCompletedEventHandler UnregisterExtensionCompleted;
        
        /// <remarks/>
        public event FindExtensionCompletedEventHandler FindExtensionCompleted;
        
        /// <remarks/>
        public event RegisterExtensionCompletedEventHandler RegisterExtensionCompleted;
        
        /// <remarks/>
        public event UpdateExtensionCompletedEventHandler UpdateExtensionCompleted;
        
        /// <remarks/>
        public event GetPublicKeyCompletedEventHandler GetPublicKeyCompleted;
        
        /// <remarks/>
        public event SetPublicKeyCompletedEventHandler SetPublicKeyCompleted;
        
        /// <remarks/>
        public event SetExtensionCertificateCompletedEventHandler SetExtensionCertificateCompleted;
        
        /// <remarks/>
        public event SetServiceAccountCompletedEventHandler SetServiceAccountCompleted;
        
        /// <remarks/>
        public event QueryManagedByCompletedEventHandler QueryManagedByCompleted;
        
        /// <remarks/>
        public event QueryExtensionIpAllocationUsageCompletedEventHandler QueryExtensionIpAllocationUsageCompleted;
        
        /// <remarks/>
        public event MoveDatastoreFile_TaskCompletedEventHandler MoveDatastoreFile_TaskCompleted;
        
        /// <remarks/>
        public event CopyDatastoreFile_TaskCompletedEventHandler CopyDatastoreFile_TaskCompleted;
        
        /// <remarks/>
        public event DeleteDatastoreFile_TaskCompletedEventHandler DeleteDatastoreFile_TaskCompleted;
        
        /// <remarks/>
        public event MakeDirectoryCompletedEventHandler MakeDirectoryCompleted;
        
        /// <remarks/>
        public event ChangeOwnerCompletedEventHandler ChangeOwnerCompleted;
        
        /// <remarks/>
        public event QueryFileLockInfoCompletedEventHandler QueryFileLockInfoCompleted;
        
        /// <remarks/>
        public event CreateFolderCompletedEventHandler CreateFolderCompleted;
        
        /// <remarks/>
        public event MoveIntoFolder_TaskCompletedEventHandler MoveIntoFolder_TaskCompleted;
        
        /// <remarks/>
        public event CreateVM_TaskCompletedEventHandler CreateVM_TaskCompleted;
        
        /// <remarks/>
        public event RegisterVM_TaskCompletedEventHandler RegisterVM_TaskCompleted;
        
        /// <remarks/>
        public event CreateClusterCompletedEventHandler CreateClusterCompleted;
        
        /// <remarks/>
        public event CreateClusterExCompletedEventHandler CreateClusterExCompleted;
        
        /// <remarks/>
        public event AddStandaloneHost_TaskCompletedEventHandler AddStandaloneHost_TaskCompleted;
        
        /// <remarks/>
        public event CreateDatacenterCompletedEventHandler CreateDatacenterCompleted;
        
        /// <remarks/>
        public event UnregisterAndDestroy_TaskCompletedEventHandler UnregisterAndDestroy_TaskCompleted;
        
        /// <remarks/>
        public event CreateDVS_TaskCompletedEventHandler CreateDVS_TaskCompleted;
        
        /// <remarks/>
        public event CreateStoragePodCompletedEventHandler CreateStoragePodCompleted;
        
        /// <remarks/>
        public event BatchAddStandaloneHosts_TaskCompletedEventHandler BatchAddStandaloneHosts_TaskCompleted;
        
        /// <remarks/>
        public event BatchAddHostsToCluster_TaskCompletedEventHandler BatchAddHostsToCluster_TaskCompleted;
        
        /// <remarks/>
        public event RegisterHealthUpdateProviderCompletedEventHandler RegisterHealthUpdateProviderCompleted;
        
        /// <remarks/>
        public event UnregisterHealthUpdateProviderCompletedEventHandler UnregisterHealthUpdateProviderCompleted;
        
        /// <remarks/>
        public event QueryProviderListCompletedEventHandler QueryProviderListCompleted;
        
        /// <remarks/>
        public event HasProviderCompletedEventHandler HasProviderCompleted;
        
        /// <remarks/>
        public event QueryProviderNameCompletedEventHandler QueryProviderNameCompleted;
        
        /// <remarks/>
        public event QueryHealthUpdateInfosCompletedEventHandler QueryHealthUpdateInfosCompleted;
        
        /// <remarks/>
        public event AddMonitoredEntitiesCompletedEventHandler AddMonitoredEntitiesCompleted;
        
        /// <remarks/>
        public event RemoveMonitoredEntitiesCompletedEventHandler RemoveMonitoredEntitiesCompleted;
        
        /// <remarks/>
        public event QueryMonitoredEntitiesCompletedEventHandler QueryMonitoredEntitiesCompleted;
        
        /// <remarks/>
        public event HasMonitoredEntityCompletedEventHandler HasMonitoredEntityCompleted;
        
        /// <remarks/>
        public event QueryUnmonitoredHostsCompletedEventHandler QueryUnmonitoredHostsCompleted;
        
        /// <remarks/>
        public event PostHealthUpdatesCompletedEventHandler PostHealthUpdatesCompleted;
        
        /// <remarks/>
        public event QueryHealthUpdatesCompletedEventHandler QueryHealthUpdatesCompleted;
        
        /// <remarks/>
        public event AddFilterCompletedEventHandler AddFilterCompleted;
        
        /// <remarks/>
        public event QueryFilterListCompletedEventHandler QueryFilterListCompleted;
        
        /// <remarks/>
        public event QueryFilterNameCompletedEventHandler QueryFilterNameCompleted;
        
        /// <remarks/>
        public event QueryFilterInfoIdsCompletedEventHandler QueryFilterInfoIdsCompleted;
        
        /// <remarks/>
        public event QueryFilterEntitiesCompletedEventHandler QueryFilterEntitiesCompleted;
        
        /// <remarks/>
        public event AddFilterEntitiesCompletedEventHandler AddFilterEntitiesCompleted;
        
        /// <remarks/>
        public event RemoveFilterEntitiesCompletedEventHandler RemoveFilterEntitiesCompleted;
        
        /// <remarks/>
        public event RemoveFilterCompletedEventHandler RemoveFilterCompleted;
        
        /// <remarks/>
        public event SetCollectorPageSizeCompletedEventHandler SetCollectorPageSizeCompleted;
        
        /// <remarks/>
        public event RewindCollectorCompletedEventHandler RewindCollectorCompleted;
        
        /// <remarks/>
        public event ResetCollectorCompletedEventHandler ResetCollectorCompleted;
        
        /// <remarks/>
        public event DestroyCollectorCompletedEventHandler DestroyCollectorCompleted;
        
        /// <remarks/>
        public event QueryTpmAttestationReportCompletedEventHandler QueryTpmAttestationReportCompleted;
        
        /// <remarks/>
        public event QueryHostConnectionInfoCompletedEventHandler QueryHostConnectionInfoCompleted;
        
        /// <remarks/>
        public event UpdateSystemResourcesCompletedEventHandler UpdateSystemResourcesCompleted;
        
        /// <remarks/>
        public event UpdateSystemSwapConfigurationCompletedEventHandler UpdateSystemSwapConfigurationCompleted;
        
        /// <remarks/>
        public event ReconnectHost_TaskCompletedEventHandler ReconnectHost_TaskCompleted;
        
        /// <remarks/>
        public event DisconnectHost_TaskCompletedEventHandler DisconnectHost_TaskCompleted;
        
        /// <remarks/>
        public event EnterMaintenanceMode_TaskCompletedEventHandler EnterMaintenanceMode_TaskCompleted;
        
        /// <remarks/>
        public event ExitMaintenanceMode_TaskCompletedEventHandler ExitMaintenanceMode_TaskCompleted;
        
        /// <remarks/>
        public event RebootHost_TaskCompletedEventHandler RebootHost_TaskCompleted;
        
        /// <remarks/>
        public event ShutdownHost_TaskCompletedEventHandler ShutdownHost_TaskCompleted;
        
        /// <remarks/>
        public event PowerDownHostToStandBy_TaskCompletedEventHandler PowerDownHostToStandBy_TaskCompleted;
        
        /// <remarks/>
        public event PowerUpHostFromStandBy_TaskCompletedEventHandler PowerUpHostFromStandBy_TaskCompleted;
        
        /// <remarks/>
        public event QueryMemoryOverheadCompletedEventHandler QueryMemoryOverheadCompleted;
        
        /// <remarks/>
        public event QueryMemoryOverheadExCompletedEventHandler QueryMemoryOverheadExCompleted;
        
        /// <remarks/>
        public event ReconfigureHostForDAS_TaskCompletedEventHandler ReconfigureHostForDAS_TaskCompleted;
        
        /// <remarks/>
        public event UpdateFlagsCompletedEventHandler UpdateFlagsCompleted;
        
        /// <remarks/>
        public event EnterLockdownModeCompletedEventHandler EnterLockdownModeCompleted;
        
        /// <remarks/>
        public event ExitLockdownModeCompletedEventHandler ExitLockdownModeCompleted;
        
        /// <remarks/>
        public event AcquireCimServicesTicketCompletedEventHandler AcquireCimServicesTicketCompleted;
        
        /// <remarks/>
        public event UpdateIpmiCompletedEventHandler UpdateIpmiCompleted;
        
        /// <remarks/>
        public event RetrieveHardwareUptimeCompletedEventHandler RetrieveHardwareUptimeCompleted;
        
        /// <remarks/>
        public event PrepareCryptoCompletedEventHandler PrepareCryptoCompleted;
        
        /// <remarks/>
        public event EnableCryptoCompletedEventHandler EnableCryptoCompleted;
        
        /// <remarks/>
        public event ConfigureCryptoKeyCompletedEventHandler ConfigureCryptoKeyCompleted;
        
        /// <remarks/>
        public event QueryProductLockerLocationCompletedEventHandler QueryProductLockerLocationCompleted;
        
        /// <remarks/>
        public event UpdateProductLockerLocation_TaskCompletedEventHandler UpdateProductLockerLocation_TaskCompleted;
        
        /// <remarks/>
        public event RetrieveFreeEpcMemoryCompletedEventHandler RetrieveFreeEpcMemoryCompleted;
        
        /// <remarks/>
        public event HttpNfcLeaseGetManifestCompletedEventHandler HttpNfcLeaseGetManifestCompleted;
        
        /// <remarks/>
        public event HttpNfcLeaseSetManifestChecksumTypeCompletedEventHandler HttpNfcLeaseSetManifestChecksumTypeCompleted;
        
        /// <remarks/>
        public event HttpNfcLeaseCompleteCompletedEventHandler HttpNfcLeaseCompleteCompleted;
        
        /// <remarks/>
        public event HttpNfcLeaseAbortCompletedEventHandler HttpNfcLeaseAbortCompleted;
        
        /// <remarks/>
        public event HttpNfcLeaseProgressCompletedEventHandler HttpNfcLeaseProgressCompleted;
        
        /// <remarks/>
        public event HttpNfcLeasePullFromUrls_TaskCompletedEventHandler HttpNfcLeasePullFromUrls_TaskCompleted;
        
        /// <remarks/>
        public event HttpNfcLeaseProbeUrlsCompletedEventHandler HttpNfcLeaseProbeUrlsCompleted;
        
        /// <remarks/>
        public event InstallIoFilter_TaskCompletedEventHandler InstallIoFilter_TaskCompleted;
        
        /// <remarks/>
        public event UninstallIoFilter_TaskCompletedEventHandler UninstallIoFilter_TaskCompleted;
        
        /// <remarks/>
        public event UpgradeIoFilter_TaskCompletedEventHandler UpgradeIoFilter_TaskCompleted;
        
        /// <remarks/>
        public event QueryIoFilterIssuesCompletedEventHandler QueryIoFilterIssuesCompleted;
        
        /// <remarks/>
        public event QueryIoFilterInfoCompletedEventHandler QueryIoFilterInfoCompleted;
        
        /// <remarks/>
        public event ResolveInstallationErrorsOnHost_TaskCompletedEventHandler ResolveInstallationErrorsOnHost_TaskCompleted;
        
        /// <remarks/>
        public event ResolveInstallationErrorsOnCluster_TaskCompletedEventHandler ResolveInstallationErrorsOnCluster_TaskCompleted;
        
        /// <remarks/>
        public event QueryDisksUsingFilterCompletedEventHandler QueryDisksUsingFilterCompleted;
        
        /// <remarks/>
        public event QueryIpPoolsCompletedEventHandler QueryIpPoolsCompleted;
        
        /// <remarks/>
        public event CreateIpPoolCompletedEventHandler CreateIpPoolCompleted;
        
        /// <remarks/>
        public event UpdateIpPoolCompletedEventHandler UpdateIpPoolCompleted;
        
        /// <remarks/>
        public event DestroyIpPoolCompletedEventHandler DestroyIpPoolCompleted;
        
        /// <remarks/>
        public event AllocateIpv4AddressCompletedEventHandler AllocateIpv4AddressCompleted;
        
        /// <remarks/>
        public event AllocateIpv6AddressCompletedEventHandler AllocateIpv6AddressCompleted;
        
        /// <remarks/>
        public event ReleaseIpAllocationCompletedEventHandler ReleaseIpAllocationCompleted;
        
        /// <remarks/>
        public event QueryIPAllocationsCompletedEventHandler QueryIPAllocationsCompleted;
        
        /// <remarks/>
        public event UpdateAssignedLicenseCompletedEventHandler UpdateAssignedLicenseCompleted;
        
        /// <remarks/>
        public event RemoveAssignedLicenseCompletedEventHandler RemoveAssignedLicenseCompleted;
        
        /// <remarks/>
        public event QueryAssignedLicensesCompletedEventHandler QueryAssignedLicensesCompleted;
        
        /// <remarks/>
        public event QuerySupportedFeaturesCompletedEventHandler QuerySupportedFeaturesCompleted;
        
        /// <remarks/>
        public event QueryLicenseSourceAvailabilityCompletedEventHandler QueryLicenseSourceAvailabilityCompleted;
        
        /// <remarks/>
        public event QueryLicenseUsageCompletedEventHandler QueryLicenseUsageCompleted;
        
        /// <remarks/>
        public event SetLicenseEditionCompletedEventHandler SetLicenseEditionCompleted;
        
        /// <remarks/>
        public event CheckLicenseFeatureCompletedEventHandler CheckLicenseFeatureCompleted;
        
        /// <remarks/>
        public event EnableFeatureCompletedEventHandler EnableFeatureCompleted;
        
        /// <remarks/>
        public event DisableFeatureCompletedEventHandler DisableFeatureCompleted;
        
        /// <remarks/>
        public event ConfigureLicenseSourceCompletedEventHandler ConfigureLicenseSourceCompleted;
        
        /// <remarks/>
        public event UpdateLicenseCompletedEventHandler UpdateLicenseCompleted;
        
        /// <remarks/>
        public event AddLicenseCompletedEventHandler AddLicenseCompleted;
        
        /// <remarks/>
        public event RemoveLicenseCompletedEventHandler RemoveLicenseCompleted;
        
        /// <remarks/>
        public event DecodeLicenseCompletedEventHandler DecodeLicenseCompleted;
        
        /// <remarks/>
        public event UpdateLicenseLabelCompletedEventHandler UpdateLicenseLabelCompleted;
        
        /// <remarks/>
        public event RemoveLicenseLabelCompletedEventHandler RemoveLicenseLabelCompleted;
        
        /// <remarks/>
        public event ReloadCompletedEventHandler ReloadCompleted;
        
        /// <remarks/>
        public event Rename_TaskCompletedEventHandler Rename_TaskCompleted;
        
        /// <remarks/>
        public event Destroy_TaskCompletedEventHandler Destroy_TaskCompleted;
        
        /// <remarks/>
        public event DestroyNetworkCompletedEventHandler DestroyNetworkCompleted;
        
        /// <remarks/>
        public event LookupVmOverheadMemoryCompletedEventHandler LookupVmOverheadMemoryCompleted;
        
        /// <remarks/>
        public event ValidateHostCompletedEventHandler ValidateHostCompleted;
        
        /// <remarks/>
        public event ParseDescriptorCompletedEventHandler ParseDescriptorCompleted;
        
        /// <remarks/>
        public event CreateImportSpecCompletedEventHandler CreateImportSpecCompleted;
        
        /// <remarks/>
        public event CreateDescriptorCompletedEventHandler CreateDescriptorCompleted;
        
        /// <remarks/>
        public event QueryPerfProviderSummaryCompletedEventHandler QueryPerfProviderSummaryCompleted;
        
        /// <remarks/>
        public event QueryAvailablePerfMetricCompletedEventHandler QueryAvailablePerfMetricCompleted;
        
        /// <remarks/>
        public event QueryPerfCounterCompletedEventHandler QueryPerfCounterCompleted;
        
        /// <remarks/>
        public event QueryPerfCounterByLevelCompletedEventHandler QueryPerfCounterByLevelCompleted;
        
        /// <remarks/>
        public event QueryPerfCompletedEventHandler QueryPerfCompleted;
        
        /// <remarks/>
        public event QueryPerfCompositeCompletedEventHandler QueryPerfCompositeCompleted;
        
        /// <remarks/>
        public event CreatePerfIntervalCompletedEventHandler CreatePerfIntervalCompleted;
        
        /// <remarks/>
        public event RemovePerfIntervalCompletedEventHandler RemovePerfIntervalCompleted;
        
        /// <remarks/>
        public event UpdatePerfIntervalCompletedEventHandler UpdatePerfIntervalCompleted;
        
        /// <remarks/>
        public event UpdateCounterLevelMappingCompletedEventHandler UpdateCounterLevelMappingCompleted;
        
        /// <remarks/>
        public event ResetCounterLevelMappingCompletedEventHandler ResetCounterLevelMappingCompleted;
        
        /// <remarks/>
        public event EstimateDatabaseSizeCompletedEventHandler EstimateDatabaseSizeCompleted;
        
        /// <remarks/>
        public event UpdateConfigCompletedEventHandler UpdateConfigCompleted;
        
        /// <remarks/>
        public event MoveIntoResourcePoolCompletedEventHandler MoveIntoResourcePoolCompleted;
        
        /// <remarks/>
        public event UpdateChildResourceConfigurationCompletedEventHandler UpdateChildResourceConfigurationCompleted;
        
        /// <remarks/>
        public event CreateResourcePoolCompletedEventHandler CreateResourcePoolCompleted;
        
        /// <remarks/>
        public event DestroyChildrenCompletedEventHandler DestroyChildrenCompleted;
        
        /// <remarks/>
        public event CreateVAppCompletedEventHandler CreateVAppCompleted;
        
        /// <remarks/>
        public event CreateChildVM_TaskCompletedEventHandler CreateChildVM_TaskCompleted;
        
        /// <remarks/>
        public event RegisterChildVM_TaskCompletedEventHandler RegisterChildVM_TaskCompleted;
        
        /// <remarks/>
        public event ImportVAppCompletedEventHandler ImportVAppCompleted;
        
        /// <remarks/>
        public event QueryResourceConfigOptionCompletedEventHandler QueryResourceConfigOptionCompleted;
        
        /// <remarks/>
        public event RefreshRuntimeCompletedEventHandler RefreshRuntimeCompleted;
        
        /// <remarks/>
        public event FindByUuidCompletedEventHandler FindByUuidCompleted;
        
        /// <remarks/>
        public event FindByDatastorePathCompletedEventHandler FindByDatastorePathCompleted;
        
        /// <remarks/>
        public event FindByDnsNameCompletedEventHandler FindByDnsNameCompleted;
        
        /// <remarks/>
        public event FindByIpCompletedEventHandler FindByIpCompleted;
        
        /// <remarks/>
        public event FindByInventoryPathCompletedEventHandler FindByInventoryPathCompleted;
        
        /// <remarks/>
        public event FindChildCompletedEventHandler FindChildCompleted;
        
        /// <remarks/>
        public event FindAllByUuidCompletedEventHandler FindAllByUuidCompleted;
        
        /// <remarks/>
        public event FindAllByDnsNameCompletedEventHandler FindAllByDnsNameCompleted;
        
        /// <remarks/>
        public event FindAllByIpCompletedEventHandler FindAllByIpCompleted;
        
        /// <remarks/>
        public event CurrentTimeCompletedEventHandler CurrentTimeCompleted;
        
        /// <remarks/>
        public event RetrieveServiceContentCompletedEventHandler RetrieveServiceContentCompleted;
        
        /// <remarks/>
        public event ValidateMigrationCompletedEventHandler ValidateMigrationCompleted;
        
        /// <remarks/>
        public event QueryVMotionCompatibilityCompletedEventHandler QueryVMotionCompatibilityCompleted;
        
        /// <remarks/>
        public event RetrieveProductComponentsCompletedEventHandler RetrieveProductComponentsCompleted;
        
        /// <remarks/>
        public event QueryServiceListCompletedEventHandler QueryServiceListCompleted;
        
        /// <remarks/>
        public event UpdateServiceMessageCompletedEventHandler UpdateServiceMessageCompleted;
        
        /// <remarks/>
        public event LoginByTokenCompletedEventHandler LoginByTokenCompleted;
        
        /// <remarks/>
        public event LoginCompletedEventHandler LoginCompleted;
        
        /// <remarks/>
        public event LoginBySSPICompletedEventHandler LoginBySSPICompleted;
        
        /// <remarks/>
        public event LogoutCompletedEventHandler LogoutCompleted;
        
        /// <remarks/>
        public event AcquireLocalTicketCompletedEventHandler AcquireLocalTicketCompleted;
        
        /// <remarks/>
        public event AcquireGenericServiceTicketCompletedEventHandler AcquireGenericServiceTicketCompleted;
        
        /// <remarks/>
        public event TerminateSessionCompletedEventHandler TerminateSessionCompleted;
        
        /// <remarks/>
        public event SetLocaleCompletedEventHandler SetLocaleCompleted;
        
        /// <remarks/>
        public event LoginExtensionBySubjectNameCompletedEventHandler LoginExtensionBySubjectNameCompleted;
        
        /// <remarks/>
        public event LoginExtensionByCertificateCompletedEventHandler LoginExtensionByCertificateCompleted;
        
        /// <remarks/>
        public event ImpersonateUserCompletedEventHandler ImpersonateUserCompleted;
        
        /// <remarks/>
        public event SessionIsActiveCompletedEventHandler SessionIsActiveCompleted;
        
        /// <remarks/>
        public event AcquireCloneTicketCompletedEventHandler AcquireCloneTicketCompleted;
        
        /// <remarks/>
        public event CloneSessionCompletedEventHandler CloneSessionCompleted;
        
        /// <remarks/>
        public event ExecuteSimpleCommandCompletedEventHandler ExecuteSimpleCommandCompleted;
        
        /// <remarks/>
        public event GetSiteInfoCompletedEventHandler GetSiteInfoCompleted;
        
        /// <remarks/>
        public event QueryHostsWithAttachedLunCompletedEventHandler QueryHostsWithAttachedLunCompleted;
        
        /// <remarks/>
        public event ConfigureDatastoreIORM_TaskCompletedEventHandler ConfigureDatastoreIORM_TaskCompleted;
        
        /// <remarks/>
        public event QueryIORMConfigOptionCompletedEventHandler QueryIORMConfigOptionCompleted;
        
        /// <remarks/>
        public event QueryDatastorePerformanceSummaryCompletedEventHandler QueryDatastorePerformanceSummaryCompleted;
        
        /// <remarks/>
        public event ApplyStorageDrsRecommendationToPod_TaskCompletedEventHandler ApplyStorageDrsRecommendationToPod_TaskCompleted;
        
        /// <remarks/>
        public event ApplyStorageDrsRecommendation_TaskCompletedEventHandler ApplyStorageDrsRecommendation_TaskCompleted;
        
        /// <remarks/>
        public event CancelStorageDrsRecommendationCompletedEventHandler CancelStorageDrsRecommendationCompleted;
        
        /// <remarks/>
        public event RefreshStorageDrsRecommendationCompletedEventHandler RefreshStorageDrsRecommendationCompleted;
        
        /// <remarks/>
        public event RefreshStorageDrsRecommendationsForPod_TaskCompletedEventHandler RefreshStorageDrsRecommendationsForPod_TaskCompleted;
        
        /// <remarks/>
        public event ConfigureStorageDrsForPod_TaskCompletedEventHandler ConfigureStorageDrsForPod_TaskCompleted;
        
        /// <remarks/>
        public event ValidateStoragePodConfigCompletedEventHandler ValidateStoragePodConfigCompleted;
        
        /// <remarks/>
        public event RecommendDatastoresCompletedEventHandler RecommendDatastoresCompleted;
        
        /// <remarks/>
        public event CancelTaskCompletedEventHandler CancelTaskCompleted;
        
        /// <remarks/>
        public event UpdateProgressCompletedEventHandler UpdateProgressCompleted;
        
        /// <remarks/>
        public event SetTaskStateCompletedEventHandler SetTaskStateCompleted;
        
        /// <remarks/>
        public event SetTaskDescriptionCompletedEventHandler SetTaskDescriptionCompleted;
        
        /// <remarks/>
        public event ReadNextTasksCompletedEventHandler ReadNextTasksCompleted;
        
        /// <remarks/>
        public event ReadPreviousTasksCompletedEventHandler ReadPreviousTasksCompleted;
        
        /// <remarks/>
        public event CreateCollectorForTasksCompletedEventHandler CreateCollectorForTasksCompleted;
        
        /// <remarks/>
        public event CreateTaskCompletedEventHandler CreateTaskCompleted;
        
        /// <remarks/>
        public event RetrieveUserGroupsCompletedEventHandler RetrieveUserGroupsCompleted;
        
        /// <remarks/>
        public event UpdateVAppConfigCompletedEventHandler UpdateVAppConfigCompleted;
        
        /// <remarks/>
        public event UpdateLinkedChildrenCompletedEventHandler UpdateLinkedChildrenCompleted;
        
        /// <remarks/>
        public event CloneVApp_TaskCompletedEventHandler CloneVApp_TaskCompleted;
        
        /// <remarks/>
        public event ExportVAppCompletedEventHandler ExportVAppCompleted;
        
        /// <remarks/>
        public event PowerOnVApp_TaskCompletedEventHandler PowerOnVApp_TaskCompleted;
        
        /// <remarks/>
        public event PowerOffVApp_TaskCompletedEventHandler PowerOffVApp_TaskCompleted;
        
        /// <remarks/>
        public event SuspendVApp_TaskCompletedEventHandler SuspendVApp_TaskCompleted;
        
        /// <remarks/>
        public event unregisterVApp_TaskCompletedEventHandler unregisterVApp_TaskCompleted;
        
        /// <remarks/>
        public event CreateVirtualDisk_TaskCompletedEventHandler CreateVirtualDisk_TaskCompleted;
        
        /// <remarks/>
        public event DeleteVirtualDisk_TaskCompletedEventHandler DeleteVirtualDisk_TaskCompleted;
        
        /// <remarks/>
        public event MoveVirtualDisk_TaskCompletedEventHandler MoveVirtualDisk_TaskCompleted;
        
        /// <remarks/>
        public event CopyVirtualDisk_TaskCompletedEventHandler CopyVirtualDisk_TaskCompleted;
        
        /// <remarks/>
        public event ExtendVirtualDisk_TaskCompletedEventHandler ExtendVirtualDisk_TaskCompleted;
        
        /// <remarks/>
        public event QueryVirtualDiskFragmentationCompletedEventHandler QueryVirtualDiskFragmentationCompleted;
        
        /// <remarks/>
        public event DefragmentVirtualDisk_TaskCompletedEventHandler DefragmentVirtualDisk_TaskCompleted;
        
        /// <remarks/>
        public event ShrinkVirtualDisk_TaskCompletedEventHandler ShrinkVirtualDisk_TaskCompleted;
        
        /// <remarks/>
        public event InflateVirtualDisk_TaskCompletedEventHandler InflateVirtualDisk_TaskCompleted;
        
        /// <remarks/>
        public event EagerZeroVirtualDisk_TaskCompletedEventHandler EagerZeroVirtualDisk_TaskCompleted;
        
        /// <remarks/>
        public event ZeroFillVirtualDisk_TaskCompletedEventHandler ZeroFillVirtualDisk_TaskCompleted;
        
        /// <remarks/>
        public event SetVirtualDiskUuidCompletedEventHandler SetVirtualDiskUuidCompleted;
        
        /// <remarks/>
        public event QueryVirtualDiskUuidCompletedEventHandler QueryVirtualDiskUuidCompleted;
        
        /// <remarks/>
        public event QueryVirtualDiskGeometryCompletedEventHandler QueryVirtualDiskGeometryCompleted;
        
        /// <remarks/>
        public event ImportUnmanagedSnapshotCompletedEventHandler ImportUnmanagedSnapshotCompleted;
        
        /// <remarks/>
        public event ReleaseManagedSnapshotCompletedEventHandler ReleaseManagedSnapshotCompleted;
        
        /// <remarks/>
        public event RefreshStorageInfoCompletedEventHandler RefreshStorageInfoCompleted;
        
        /// <remarks/>
        public event CreateSnapshot_TaskCompletedEventHandler CreateSnapshot_TaskCompleted;
        
        /// <remarks/>
        public event CreateSnapshotEx_TaskCompletedEventHandler CreateSnapshotEx_TaskCompleted;
        
        /// <remarks/>
        public event RevertToCurrentSnapshot_TaskCompletedEventHandler RevertToCurrentSnapshot_TaskCompleted;
        
        /// <remarks/>
        public event RemoveAllSnapshots_TaskCompletedEventHandler RemoveAllSnapshots_TaskCompleted;
        
        /// <remarks/>
        public event ConsolidateVMDisks_TaskCompletedEventHandler ConsolidateVMDisks_TaskCompleted;
        
        /// <remarks/>
        public event EstimateStorageForConsolidateSnapshots_TaskCompletedEventHandler EstimateStorageForConsolidateSnapshots_TaskCompleted;
        
        /// <remarks/>
        public event ReconfigVM_TaskCompletedEventHandler ReconfigVM_TaskCompleted;
        
        /// <remarks/>
        public event UpgradeVM_TaskCompletedEventHandler UpgradeVM_TaskCompleted;
        
        /// <remarks/>
        public event ExtractOvfEnvironmentCompletedEventHandler ExtractOvfEnvironmentCompleted;
        
        /// <remarks/>
        public event PowerOnVM_TaskCompletedEventHandler PowerOnVM_TaskCompleted;
        
        /// <remarks/>
        public event PowerOffVM_TaskCompletedEventHandler PowerOffVM_TaskCompleted;
        
        /// <remarks/>
        public event SuspendVM_TaskCompletedEventHandler SuspendVM_TaskCompleted;
        
        /// <remarks/>
        public event ResetVM_TaskCompletedEventHandler ResetVM_TaskCompleted;
        
        /// <remarks/>
        public event ShutdownGuestCompletedEventHandler ShutdownGuestCompleted;
        
        /// <remarks/>
        public event RebootGuestCompletedEventHandler RebootGuestCompleted;
        
        /// <remarks/>
        public event StandbyGuestCompletedEventHandler StandbyGuestCompleted;
        
        /// <remarks/>
        public event AnswerVMCompletedEventHandler AnswerVMCompleted;
        
        /// <remarks/>
        public event CustomizeVM_TaskCompletedEventHandler CustomizeVM_TaskCompleted;
        
        /// <remarks/>
        public event CheckCustomizationSpecCompletedEventHandler CheckCustomizationSpecCompleted;
        
        /// <remarks/>
        public event MigrateVM_TaskCompletedEventHandler MigrateVM_TaskCompleted;
        
        /// <remarks/>
        public event RelocateVM_TaskCompletedEventHandler RelocateVM_TaskCompleted;
        
        /// <remarks/>
        public event CloneVM_TaskCompletedEventHandler CloneVM_TaskCompleted;
        
        /// <remarks/>
        public event InstantClone_TaskCompletedEventHandler InstantClone_TaskCompleted;
        
        /// <remarks/>
        public event ExportVmCompletedEventHandler ExportVmCompleted;
        
        /// <remarks/>
        public event MarkAsTemplateCompletedEventHandler MarkAsTemplateCompleted;
        
        /// <remarks/>
        public event MarkAsVirtualMachineCompletedEventHandler MarkAsVirtualMachineCompleted;
        
        /// <remarks/>
        public event UnregisterVMCompletedEventHandler UnregisterVMCompleted;
        
        /// <remarks/>
        public event ResetGuestInformationCompletedEventHandler ResetGuestInformationCompleted;
        
        /// <remarks/>
        public event MountToolsInstallerCompletedEventHandler MountToolsInstallerCompleted;
        
        /// <remarks/>
        public event UnmountToolsInstallerCompletedEventHandler UnmountToolsInstallerCompleted;
        
        /// <remarks/>
        public event UpgradeTools_TaskCompletedEventHandler UpgradeTools_TaskCompleted;
        
        /// <remarks/>
        public event AcquireMksTicketCompletedEventHandler AcquireMksTicketCompleted;
        
        /// <remarks/>
        public event QueryConnectionsCompletedEventHandler QueryConnectionsCompleted;
        
        /// <remarks/>
        public event DropConnectionsCompletedEventHandler DropConnectionsCompleted;
        
        /// <remarks/>
        public event AcquireTicketCompletedEventHandler AcquireTicketCompleted;
        
        /// <remarks/>
        public event SetScreenResolutionCompletedEventHandler SetScreenResolutionCompleted;
        
        /// <remarks/>
        public event DefragmentAllDisksCompletedEventHandler DefragmentAllDisksCompleted;
        
        /// <remarks/>
        public event CreateSecondaryVM_TaskCompletedEventHandler CreateSecondaryVM_TaskCompleted;
        
        /// <remarks/>
        public event CreateSecondaryVMEx_TaskCompletedEventHandler CreateSecondaryVMEx_TaskCompleted;
        
        /// <remarks/>
        public event TurnOffFaultToleranceForVM_TaskCompletedEventHandler TurnOffFaultToleranceForVM_TaskCompleted;
        
        /// <remarks/>
        public event MakePrimaryVM_TaskCompletedEventHandler MakePrimaryVM_TaskCompleted;
        
        /// <remarks/>
        public event TerminateFaultTolerantVM_TaskCompletedEventHandler TerminateFaultTolerantVM_TaskCompleted;
        
        /// <remarks/>
        public event DisableSecondaryVM_TaskCompletedEventHandler DisableSecondaryVM_TaskCompleted;
        
        /// <remarks/>
        public event EnableSecondaryVM_TaskCompletedEventHandler EnableSecondaryVM_TaskCompleted;
        
        /// <remarks/>
        public event SetDisplayTopologyCompletedEventHandler SetDisplayTopologyCompleted;
        
        /// <remarks/>
        public event StartRecording_TaskCompletedEventHandler StartRecording_TaskCompleted;
        
        /// <remarks/>
        public event StopRecording_TaskCompletedEventHandler StopRecording_TaskCompleted;
        
        /// <remarks/>
        public event StartReplaying_TaskCompletedEventHandler StartReplaying_TaskCompleted;
        
        /// <remarks/>
        public event StopReplaying_TaskCompletedEventHandler StopReplaying_TaskCompleted;
        
        /// <remarks/>
        public event PromoteDisks_TaskCompletedEventHandler PromoteDisks_TaskCompleted;
        
        /// <remarks/>
        public event CreateScreenshot_TaskCompletedEventHandler CreateScreenshot_TaskCompleted;
        
        /// <remarks/>
        public event PutUsbScanCodesCompletedEventHandler PutUsbScanCodesCompleted;
        
        /// <remarks/>
        public event QueryChangedDiskAreasCompletedEventHandler QueryChangedDiskAreasCompleted;
        
        /// <remarks/>
        public event QueryUnownedFilesCompletedEventHandler QueryUnownedFilesCompleted;
        
        /// <remarks/>
        public event reloadVirtualMachineFromPath_TaskCompletedEventHandler reloadVirtualMachineFromPath_TaskCompleted;
        
        /// <remarks/>
        public event QueryFaultToleranceCompatibilityCompletedEventHandler QueryFaultToleranceCompatibilityCompleted;
        
        /// <remarks/>
        public event QueryFaultToleranceCompatibilityExCompletedEventHandler QueryFaultToleranceCompatibilityExCompleted;
        
        /// <remarks/>
        public event TerminateVMCompletedEventHandler TerminateVMCompleted;
        
        /// <remarks/>
        public event SendNMICompletedEventHandler SendNMICompleted;
        
        /// <remarks/>
        public event AttachDisk_TaskCompletedEventHandler AttachDisk_TaskCompleted;
        
        /// <remarks/>
        public event DetachDisk_TaskCompletedEventHandler DetachDisk_TaskCompleted;
        
        /// <remarks/>
        public event ApplyEvcModeVM_TaskCompletedEventHandler ApplyEvcModeVM_TaskCompleted;
        
        /// <remarks/>
        public event CryptoUnlock_TaskCompletedEventHandler CryptoUnlock_TaskCompleted;
        
        /// <remarks/>
        public event PerformVsanUpgradePreflightCheckCompletedEventHandler PerformVsanUpgradePreflightCheckCompleted;
        
        /// <remarks/>
        public event QueryVsanUpgradeStatusCompletedEventHandler QueryVsanUpgradeStatusCompleted;
        
        /// <remarks/>
        public event PerformVsanUpgrade_TaskCompletedEventHandler PerformVsanUpgrade_TaskCompleted;
        
        /// <remarks/>
        public event RemoveAlarmCompletedEventHandler RemoveAlarmCompleted;
        
        /// <remarks/>
        public event ReconfigureAlarmCompletedEventHandler ReconfigureAlarmCompleted;
        
        /// <remarks/>
        public event CreateAlarmCompletedEventHandler CreateAlarmCompleted;
        
        /// <remarks/>
        public event GetAlarmCompletedEventHandler GetAlarmCompleted;
        
        /// <remarks/>
        public event AreAlarmActionsEnabledCompletedEventHandler AreAlarmActionsEnabledCompleted;
        
        /// <remarks/>
        public event EnableAlarmActionsCompletedEventHandler EnableAlarmActionsCompleted;
        
        /// <remarks/>
        public event GetAlarmStateCompletedEventHandler GetAlarmStateCompleted;
        
        /// <remarks/>
        public event AcknowledgeAlarmCompletedEventHandler AcknowledgeAlarmCompleted;
        
        /// <remarks/>
        public event ClearTriggeredAlarmsCompletedEventHandler ClearTriggeredAlarmsCompleted;
        
        /// <remarks/>
        public event DisableAlarmCompletedEventHandler DisableAlarmCompleted;
        
        /// <remarks/>
        public event EnableAlarmCompletedEventHandler EnableAlarmCompleted;
        
        /// <remarks/>
        public event ConfigureEvcMode_TaskCompletedEventHandler ConfigureEvcMode_TaskCompleted;
        
        /// <remarks/>
        public event DisableEvcMode_TaskCompletedEventHandler DisableEvcMode_TaskCompleted;
        
        /// <remarks/>
        public event CheckConfigureEvcMode_TaskCompletedEventHandler CheckConfigureEvcMode_TaskCompleted;
        
        /// <remarks/>
        public event CheckAddHostEvc_TaskCompletedEventHandler CheckAddHostEvc_TaskCompleted;
        
        /// <remarks/>
        public event ReconfigureDVPortgroup_TaskCompletedEventHandler ReconfigureDVPortgroup_TaskCompleted;
        
        /// <remarks/>
        public event DVPortgroupRollback_TaskCompletedEventHandler DVPortgroupRollback_TaskCompleted;
        
        /// <remarks/>
        public event QueryAvailableDvsSpecCompletedEventHandler QueryAvailableDvsSpecCompleted;
        
        /// <remarks/>
        public event QuerySupportedNetworkOffloadSpecCompletedEventHandler QuerySupportedNetworkOffloadSpecCompleted;
        
        /// <remarks/>
        public event QueryCompatibleVmnicsFromHostsCompletedEventHandler QueryCompatibleVmnicsFromHostsCompleted;
        
        /// <remarks/>
        public event QueryCompatibleHostForNewDvsCompletedEventHandler QueryCompatibleHostForNewDvsCompleted;
        
        /// <remarks/>
        public event QueryCompatibleHostForExistingDvsCompletedEventHandler QueryCompatibleHostForExistingDvsCompleted;
        
        /// <remarks/>
        public event QueryDvsCompatibleHostSpecCompletedEventHandler QueryDvsCompatibleHostSpecCompleted;
        
        /// <remarks/>
        public event QueryDvsFeatureCapabilityCompletedEventHandler QueryDvsFeatureCapabilityCompleted;
        
        /// <remarks/>
        public event QueryDvsByUuidCompletedEventHandler QueryDvsByUuidCompleted;
        
        /// <remarks/>
        public event QueryDvsConfigTargetCompletedEventHandler QueryDvsConfigTargetCompleted;
        
        /// <remarks/>
        public event QueryDvsCheckCompatibilityCompletedEventHandler QueryDvsCheckCompatibilityCompleted;
        
        /// <remarks/>
        public event RectifyDvsOnHost_TaskCompletedEventHandler RectifyDvsOnHost_TaskCompleted;
        
        /// <remarks/>
        public event DVSManagerExportEntity_TaskCompletedEventHandler DVSManagerExportEntity_TaskCompleted;
        
        /// <remarks/>
        public event DVSManagerImportEntity_TaskCompletedEventHandler DVSManagerImportEntity_TaskCompleted;
        
        /// <remarks/>
        public event DVSManagerLookupDvPortGroupCompletedEventHandler DVSManagerLookupDvPortGroupCompleted;
        
        /// <remarks/>
        public event UpdateDVSLacpGroupConfig_TaskCompletedEventHandler UpdateDVSLacpGroupConfig_TaskCompleted;
        
        /// <remarks/>
        public event AddKeyCompletedEventHandler AddKeyCompleted;
        
        /// <remarks/>
        public event AddKeysCompletedEventHandler AddKeysCompleted;
        
        /// <remarks/>
        public event RemoveKeyCompletedEventHandler RemoveKeyCompleted;
        
        /// <remarks/>
        public event RemoveKeysCompletedEventHandler RemoveKeysCompleted;
        
        /// <remarks/>
        public event ListKeysCompletedEventHandler ListKeysCompleted;
        
        /// <remarks/>
        public event CryptoManagerHostPrepareCompletedEventHandler CryptoManagerHostPrepareCompleted;
        
        /// <remarks/>
        public event CryptoManagerHostEnableCompletedEventHandler CryptoManagerHostEnableCompleted;
        
        /// <remarks/>
        public event ChangeKey_TaskCompletedEventHandler ChangeKey_TaskCompleted;
        
        /// <remarks/>
        public event CryptoManagerHostDisableCompletedEventHandler CryptoManagerHostDisableCompleted;
        
        /// <remarks/>
        public event GetCryptoKeyStatusCompletedEventHandler GetCryptoKeyStatusCompleted;
        
        /// <remarks/>
        public event RegisterKmipServerCompletedEventHandler RegisterKmipServerCompleted;
        
        /// <remarks/>
        public event MarkDefaultCompletedEventHandler MarkDefaultCompleted;
        
        /// <remarks/>
        public event UpdateKmipServerCompletedEventHandler UpdateKmipServerCompleted;
        
        /// <remarks/>
        public event RemoveKmipServerCompletedEventHandler RemoveKmipServerCompleted;
        
        /// <remarks/>
        public event ListKmipServersCompletedEventHandler ListKmipServersCompleted;
        
        /// <remarks/>
        public event RetrieveKmipServersStatus_TaskCompletedEventHandler RetrieveKmipServersStatus_TaskCompleted;
        
        /// <remarks/>
        public event GenerateKeyCompletedEventHandler GenerateKeyCompleted;
        
        /// <remarks/>
        public event RetrieveKmipServerCertCompletedEventHandler RetrieveKmipServerCertCompleted;
        
        /// <remarks/>
        public event UploadKmipServerCertCompletedEventHandler UploadKmipServerCertCompleted;
        
        /// <remarks/>
        public event GenerateSelfSignedClientCertCompletedEventHandler GenerateSelfSignedClientCertCompleted;
        
        /// <remarks/>
        public event GenerateClientCsrCompletedEventHandler GenerateClientCsrCompleted;
        
        /// <remarks/>
        public event RetrieveSelfSignedClientCertCompletedEventHandler RetrieveSelfSignedClientCertCompleted;
        
        /// <remarks/>
        public event RetrieveClientCsrCompletedEventHandler RetrieveClientCsrCompleted;
        
        /// <remarks/>
        public event RetrieveClientCertCompletedEventHandler RetrieveClientCertCompleted;
        
        /// <remarks/>
        public event UpdateSelfSignedClientCertCompletedEventHandler UpdateSelfSignedClientCertCompleted;
        
        /// <remarks/>
        public event UpdateKmsSignedCsrClientCertCompletedEventHandler UpdateKmsSignedCsrClientCertCompleted;
        
        /// <remarks/>
        public event UploadClientCertCompletedEventHandler UploadClientCertCompleted;
        
        /// <remarks/>
        public event IsKmsClusterActiveCompletedEventHandler IsKmsClusterActiveCompleted;
        
        /// <remarks/>
        public event SetDefaultKmsClusterCompletedEventHandler SetDefaultKmsClusterCompleted;
        
        /// <remarks/>
        public event GetDefaultKmsClusterCompletedEventHandler GetDefaultKmsClusterCompleted;
        
        /// <remarks/>
        public event QueryCryptoKeyStatusCompletedEventHandler QueryCryptoKeyStatusCompleted;
        
        /// <remarks/>
        public event RegisterKmsClusterCompletedEventHandler RegisterKmsClusterCompleted;
        
        /// <remarks/>
        public event UnregisterKmsClusterCompletedEventHandler UnregisterKmsClusterCompleted;
        
        /// <remarks/>
        public event ListKmsClustersCompletedEventHandler ListKmsClustersCompleted;
        
        /// <remarks/>
        public event SetKeyCustomAttributesCompletedEventHandler SetKeyCustomAttributesCompleted;
        
        /// <remarks/>
        public event ReadNextEventsCompletedEventHandler ReadNextEventsCompleted;
        
        /// <remarks/>
        public event ReadPreviousEventsCompletedEventHandler ReadPreviousEventsCompleted;
        
        /// <remarks/>
        public event RetrieveArgumentDescriptionCompletedEventHandler RetrieveArgumentDescriptionCompleted;
        
        /// <remarks/>
        public event CreateCollectorForEventsCompletedEventHandler CreateCollectorForEventsCompleted;
        
        /// <remarks/>
        public event LogUserEventCompletedEventHandler LogUserEventCompleted;
        
        /// <remarks/>
        public event QueryEventsCompletedEventHandler QueryEventsCompleted;
        
        /// <remarks/>
        public event PostEventCompletedEventHandler PostEventCompleted;
        
        /// <remarks/>
        public event JoinDomain_TaskCompletedEventHandler JoinDomain_TaskCompleted;
        
        /// <remarks/>
        public event JoinDomainWithCAM_TaskCompletedEventHandler JoinDomainWithCAM_TaskCompleted;
        
        /// <remarks/>
        public event ImportCertificateForCAM_TaskCompletedEventHandler ImportCertificateForCAM_TaskCompleted;
        
        /// <remarks/>
        public event LeaveCurrentDomain_TaskCompletedEventHandler LeaveCurrentDomain_TaskCompleted;
        
        /// <remarks/>
        public event EnableSmartCardAuthenticationCompletedEventHandler EnableSmartCardAuthenticationCompleted;
        
        /// <remarks/>
        public event InstallSmartCardTrustAnchorCompletedEventHandler InstallSmartCardTrustAnchorCompleted;
        
        /// <remarks/>
        public event ReplaceSmartCardTrustAnchorsCompletedEventHandler ReplaceSmartCardTrustAnchorsCompleted;
        
        /// <remarks/>
        public event RemoveSmartCardTrustAnchorCompletedEventHandler RemoveSmartCardTrustAnchorCompleted;
        
        /// <remarks/>
        public event RemoveSmartCardTrustAnchorByFingerprintCompletedEventHandler RemoveSmartCardTrustAnchorByFingerprintCompleted;
        
        /// <remarks/>
        public event ListSmartCardTrustAnchorsCompletedEventHandler ListSmartCardTrustAnchorsCompleted;
        
        /// <remarks/>
        public event DisableSmartCardAuthenticationCompletedEventHandler DisableSmartCardAuthenticationCompleted;
        
        /// <remarks/>
        public event DownloadDescriptionTreeCompletedEventHandler DownloadDescriptionTreeCompleted;
        
        /// <remarks/>
        public event RetrieveDynamicPassthroughInfoCompletedEventHandler RetrieveDynamicPassthroughInfoCompleted;
        
        /// <remarks/>
        public event RetrieveVendorDeviceGroupInfoCompletedEventHandler RetrieveVendorDeviceGroupInfoCompleted;
        
        /// <remarks/>
        public event UpdateAssignableHardwareConfigCompletedEventHandler UpdateAssignableHardwareConfigCompleted;
        
        /// <remarks/>
        public event ReconfigureAutostartCompletedEventHandler ReconfigureAutostartCompleted;
        
        /// <remarks/>
        public event AutoStartPowerOnCompletedEventHandler AutoStartPowerOnCompleted;
        
        /// <remarks/>
        public event AutoStartPowerOffCompletedEventHandler AutoStartPowerOffCompleted;
        
        /// <remarks/>
        public event QueryBootDevicesCompletedEventHandler QueryBootDevicesCompleted;
        
        /// <remarks/>
        public event UpdateBootDeviceCompletedEventHandler UpdateBootDeviceCompleted;
        
        /// <remarks/>
        public event ConfigureHostCache_TaskCompletedEventHandler ConfigureHostCache_TaskCompleted;
        
        /// <remarks/>
        public event RetrieveCertificateInfoListCompletedEventHandler RetrieveCertificateInfoListCompleted;
        
        /// <remarks/>
        public event GenerateCertificateSigningRequestCompletedEventHandler GenerateCertificateSigningRequestCompleted;
        
        /// <remarks/>
        public event GenerateCertificateSigningRequestByDnCompletedEventHandler GenerateCertificateSigningRequestByDnCompleted;
        
        /// <remarks/>
        public event InstallServerCertificateCompletedEventHandler InstallServerCertificateCompleted;
        
        /// <remarks/>
        public event ReplaceCACertificatesAndCRLsCompletedEventHandler ReplaceCACertificatesAndCRLsCompleted;
        
        /// <remarks/>
        public event ListCACertificatesCompletedEventHandler ListCACertificatesCompleted;
        
        /// <remarks/>
        public event ListCACertificateRevocationListsCompletedEventHandler ListCACertificateRevocationListsCompleted;
        
        /// <remarks/>
        public event EnableHyperThreadingCompletedEventHandler EnableHyperThreadingCompleted;
        
        /// <remarks/>
        public event DisableHyperThreadingCompletedEventHandler DisableHyperThreadingCompleted;
        
        /// <remarks/>
        public event SearchDatastore_TaskCompletedEventHandler SearchDatastore_TaskCompleted;
        
        /// <remarks/>
        public event SearchDatastoreSubFolders_TaskCompletedEventHandler SearchDatastoreSubFolders_TaskCompleted;
        
        /// <remarks/>
        public event DeleteFileCompletedEventHandler DeleteFileCompleted;
        
        /// <remarks/>
        public event UpdateLocalSwapDatastoreCompletedEventHandler UpdateLocalSwapDatastoreCompleted;
        
        /// <remarks/>
        public event QueryAvailableDisksForVmfsCompletedEventHandler QueryAvailableDisksForVmfsCompleted;
        
        /// <remarks/>
        public event QueryVmfsDatastoreCreateOptionsCompletedEventHandler QueryVmfsDatastoreCreateOptionsCompleted;
        
        /// <remarks/>
        public event CreateVmfsDatastoreCompletedEventHandler CreateVmfsDatastoreCompleted;
        
        /// <remarks/>
        public event QueryVmfsDatastoreExtendOptionsCompletedEventHandler QueryVmfsDatastoreExtendOptionsCompleted;
        
        /// <remarks/>
        public event QueryVmfsDatastoreExpandOptionsCompletedEventHandler QueryVmfsDatastoreExpandOptionsCompleted;
        
        /// <remarks/>
        public event ExtendVmfsDatastoreCompletedEventHandler ExtendVmfsDatastoreCompleted;
        
        /// <remarks/>
        public event EnableClusteredVmdkSupportCompletedEventHandler EnableClusteredVmdkSupportCompleted;
        
        /// <remarks/>
        public event DisableClusteredVmdkSupportCompletedEventHandler DisableClusteredVmdkSupportCompleted;
        
        /// <remarks/>
        public event ExpandVmfsDatastoreCompletedEventHandler ExpandVmfsDatastoreCompleted;
        
        /// <remarks/>
        public event CreateNasDatastoreCompletedEventHandler CreateNasDatastoreCompleted;
        
        /// <remarks/>
        public event CreateLocalDatastoreCompletedEventHandler CreateLocalDatastoreCompleted;
        
        /// <remarks/>
        public event CreateVvolDatastoreCompletedEventHandler CreateVvolDatastoreCompleted;
        
        /// <remarks/>
        public event RemoveDatastoreCompletedEventHandler RemoveDatastoreCompleted;
        
        /// <remarks/>
        public event SetMaxQueueDepthCompletedEventHandler SetMaxQueueDepthCompleted;
        
        /// <remarks/>
        public event QueryMaxQueueDepthCompletedEventHandler QueryMaxQueueDepthCompleted;
        
        /// <remarks/>
        public event RemoveDatastoreEx_TaskCompletedEventHandler RemoveDatastoreEx_TaskCompleted;
        
        /// <remarks/>
        public event ConfigureDatastorePrincipalCompletedEventHandler ConfigureDatastorePrincipalCompleted;
        
        /// <remarks/>
        public event QueryUnresolvedVmfsVolumesCompletedEventHandler QueryUnresolvedVmfsVolumesCompleted;
        
        /// <remarks/>
        public event ResignatureUnresolvedVmfsVolume_TaskCompletedEventHandler ResignatureUnresolvedVmfsVolume_TaskCompleted;
        
        /// <remarks/>
        public event UpdateDateTimeConfigCompletedEventHandler UpdateDateTimeConfigCompleted;
        
        /// <remarks/>
        public event QueryAvailableTimeZonesCompletedEventHandler QueryAvailableTimeZonesCompleted;
        
        /// <remarks/>
        public event QueryDateTimeCompletedEventHandler QueryDateTimeCompleted;
        
        /// <remarks/>
        public event UpdateDateTimeCompletedEventHandler UpdateDateTimeCompleted;
        
        /// <remarks/>
        public event RefreshDateTimeSystemCompletedEventHandler RefreshDateTimeSystemCompleted;
        
        /// <remarks/>
        public event TestTimeServiceCompletedEventHandler TestTimeServiceCompleted;
        
        /// <remarks/>
        public event QueryAvailablePartitionCompletedEventHandler QueryAvailablePartitionCompleted;
        
        /// <remarks/>
        public event SelectActivePartitionCompletedEventHandler SelectActivePartitionCompleted;
        
        /// <remarks/>
        public event QueryPartitionCreateOptionsCompletedEventHandler QueryPartitionCreateOptionsCompleted;
        
        /// <remarks/>
        public event QueryPartitionCreateDescCompletedEventHandler QueryPartitionCreateDescCompleted;
        
        /// <remarks/>
        public event CreateDiagnosticPartitionCompletedEventHandler CreateDiagnosticPartitionCompleted;
        
        /// <remarks/>
        public event EsxAgentHostManagerUpdateConfigCompletedEventHandler EsxAgentHostManagerUpdateConfigCompleted;
        
        /// <remarks/>
        public event UpdateDefaultPolicyCompletedEventHandler UpdateDefaultPolicyCompleted;
        
        /// <remarks/>
        public event EnableRulesetCompletedEventHandler EnableRulesetCompleted;
        
        /// <remarks/>
        public event DisableRulesetCompletedEventHandler DisableRulesetCompleted;
        
        /// <remarks/>
        public event UpdateRulesetCompletedEventHandler UpdateRulesetCompleted;
        
        /// <remarks/>
        public event RefreshFirewallCompletedEventHandler RefreshFirewallCompleted;
        
        /// <remarks/>
        public event ResetFirmwareToFactoryDefaultsCompletedEventHandler ResetFirmwareToFactoryDefaultsCompleted;
        
        /// <remarks/>
        public event BackupFirmwareConfigurationCompletedEventHandler BackupFirmwareConfigurationCompleted;
        
        /// <remarks/>
        public event QueryFirmwareConfigUploadURLCompletedEventHandler QueryFirmwareConfigUploadURLCompleted;
        
        /// <remarks/>
        public event RestoreFirmwareConfigurationCompletedEventHandler RestoreFirmwareConfigurationCompleted;
        
        /// <remarks/>
        public event RetrieveVgpuDeviceInfoCompletedEventHandler RetrieveVgpuDeviceInfoCompleted;
        
        /// <remarks/>
        public event RetrieveVgpuProfileInfoCompletedEventHandler RetrieveVgpuProfileInfoCompleted;
        
        /// <remarks/>
        public event RefreshGraphicsManagerCompletedEventHandler RefreshGraphicsManagerCompleted;
        
        /// <remarks/>
        public event IsSharedGraphicsActiveCompletedEventHandler IsSharedGraphicsActiveCompleted;
        
        /// <remarks/>
        public event UpdateGraphicsConfigCompletedEventHandler UpdateGraphicsConfigCompleted;
        
        /// <remarks/>
        public event RefreshHealthStatusSystemCompletedEventHandler RefreshHealthStatusSystemCompleted;
        
        /// <remarks/>
        public event ResetSystemHealthInfoCompletedEventHandler ResetSystemHealthInfoCompleted;
        
        /// <remarks/>
        public event ClearSystemEventLogCompletedEventHandler ClearSystemEventLogCompleted;
        
        /// <remarks/>
        public event FetchSystemEventLogCompletedEventHandler FetchSystemEventLogCompleted;
        
        /// <remarks/>
        public event RetrieveHostAccessControlEntriesCompletedEventHandler RetrieveHostAccessControlEntriesCompleted;
        
        /// <remarks/>
        public event ChangeAccessModeCompletedEventHandler ChangeAccessModeCompleted;
        
        /// <remarks/>
        public event QuerySystemUsersCompletedEventHandler QuerySystemUsersCompleted;
        
        /// <remarks/>
        public event UpdateSystemUsersCompletedEventHandler UpdateSystemUsersCompleted;
        
        /// <remarks/>
        public event QueryLockdownExceptionsCompletedEventHandler QueryLockdownExceptionsCompleted;
        
        /// <remarks/>
        public event UpdateLockdownExceptionsCompletedEventHandler UpdateLockdownExceptionsCompleted;
        
        /// <remarks/>
        public event ChangeLockdownModeCompletedEventHandler ChangeLockdownModeCompleted;
        
        /// <remarks/>
        public event HostImageConfigGetAcceptanceCompletedEventHandler HostImageConfigGetAcceptanceCompleted;
        
        /// <remarks/>
        public event HostImageConfigGetProfileCompletedEventHandler HostImageConfigGetProfileCompleted;
        
        /// <remarks/>
        public event UpdateHostImageAcceptanceLevelCompletedEventHandler UpdateHostImageAcceptanceLevelCompleted;
        
        /// <remarks/>
        public event fetchSoftwarePackagesCompletedEventHandler fetchSoftwarePackagesCompleted;
        
        /// <remarks/>
        public event installDateCompletedEventHandler installDateCompleted;
        
        /// <remarks/>
        public event QueryVnicStatusCompletedEventHandler QueryVnicStatusCompleted;
        
        /// <remarks/>
        public event QueryPnicStatusCompletedEventHandler QueryPnicStatusCompleted;
        
        /// <remarks/>
        public event QueryBoundVnicsCompletedEventHandler QueryBoundVnicsCompleted;
        
        /// <remarks/>
        public event QueryCandidateNicsCompletedEventHandler QueryCandidateNicsCompleted;
        
        /// <remarks/>
        public event BindVnicCompletedEventHandler BindVnicCompleted;
        
        /// <remarks/>
        public event UnbindVnicCompletedEventHandler UnbindVnicCompleted;
        
        /// <remarks/>
        public event QueryMigrationDependenciesCompletedEventHandler QueryMigrationDependenciesCompleted;
        
        /// <remarks/>
        public event QueryModulesCompletedEventHandler QueryModulesCompleted;
        
        /// <remarks/>
        public event UpdateModuleOptionStringCompletedEventHandler UpdateModuleOptionStringCompleted;
        
        /// <remarks/>
        public event QueryConfiguredModuleOptionStringCompletedEventHandler QueryConfiguredModuleOptionStringCompleted;
        
        /// <remarks/>
        public event CreateUserCompletedEventHandler CreateUserCompleted;
        
        /// <remarks/>
        public event UpdateUserCompletedEventHandler UpdateUserCompleted;
        
        /// <remarks/>
        public event CreateGroupCompletedEventHandler CreateGroupCompleted;
        
        /// <remarks/>
        public event RemoveUserCompletedEventHandler RemoveUserCompleted;
        
        /// <remarks/>
        public event RemoveGroupCompletedEventHandler RemoveGroupCompleted;
        
        /// <remarks/>
        public event AssignUserToGroupCompletedEventHandler AssignUserToGroupCompleted;
        
        /// <remarks/>
        public event UnassignUserFromGroupCompletedEventHandler UnassignUserFromGroupCompleted;
        
        /// <remarks/>
        public event ChangePasswordCompletedEventHandler ChangePasswordCompleted;
        
        /// <remarks/>
        public event ReconfigureServiceConsoleReservationCompletedEventHandler ReconfigureServiceConsoleReservationCompleted;
        
        /// <remarks/>
        public event ReconfigureVirtualMachineReservationCompletedEventHandler ReconfigureVirtualMachineReservationCompleted;
        
        /// <remarks/>
        public event UpdateNetworkConfigCompletedEventHandler UpdateNetworkConfigCompleted;
        
        /// <remarks/>
        public event UpdateDnsConfigCompletedEventHandler UpdateDnsConfigCompleted;
        
        /// <remarks/>
        public event UpdateIpRouteConfigCompletedEventHandler UpdateIpRouteConfigCompleted;
        
        /// <remarks/>
        public event UpdateConsoleIpRouteConfigCompletedEventHandler UpdateConsoleIpRouteConfigCompleted;
        
        /// <remarks/>
        public event UpdateIpRouteTableConfigCompletedEventHandler UpdateIpRouteTableConfigCompleted;
        
        /// <remarks/>
        public event AddVirtualSwitchCompletedEventHandler AddVirtualSwitchCompleted;
        
        /// <remarks/>
        public event RemoveVirtualSwitchCompletedEventHandler RemoveVirtualSwitchCompleted;
        
        /// <remarks/>
        public event UpdateVirtualSwitchCompletedEventHandler UpdateVirtualSwitchCompleted;
        
        /// <remarks/>
        public event AddPortGroupCompletedEventHandler AddPortGroupCompleted;
        
        /// <remarks/>
        public event RemovePortGroupCompletedEventHandler RemovePortGroupCompleted;
        
        /// <remarks/>
        public event UpdatePortGroupCompletedEventHandler UpdatePortGroupCompleted;
        
        /// <remarks/>
        public event UpdatePhysicalNicLinkSpeedCompletedEventHandler UpdatePhysicalNicLinkSpeedCompleted;
        
        /// <remarks/>
        public event QueryNetworkHintCompletedEventHandler QueryNetworkHintCompleted;
        
        /// <remarks/>
        public event AddVirtualNicCompletedEventHandler AddVirtualNicCompleted;
        
        /// <remarks/>
        public event RemoveVirtualNicCompletedEventHandler RemoveVirtualNicCompleted;
        
        /// <remarks/>
        public event UpdateVirtualNicCompletedEventHandler UpdateVirtualNicCompleted;
        
        /// <remarks/>
        public event AddServiceConsoleVirtualNicCompletedEventHandler AddServiceConsoleVirtualNicCompleted;
        
        /// <remarks/>
        public event RemoveServiceConsoleVirtualNicCompletedEventHandler RemoveServiceConsoleVirtualNicCompleted;
        
        /// <remarks/>
        public event UpdateServiceConsoleVirtualNicCompletedEventHandler UpdateServiceConsoleVirtualNicCompleted;
        
        /// <remarks/>
        public event RestartServiceConsoleVirtualNicCompletedEventHandler RestartServiceConsoleVirtualNicCompleted;
        
        /// <remarks/>
        public event RefreshNetworkSystemCompletedEventHandler RefreshNetworkSystemCompleted;
        
        /// <remarks/>
        public event CreateNvdimmNamespace_TaskCompletedEventHandler CreateNvdimmNamespace_TaskCompleted;
        
        /// <remarks/>
        public event CreateNvdimmPMemNamespace_TaskCompletedEventHandler CreateNvdimmPMemNamespace_TaskCompleted;
        
        /// <remarks/>
        public event DeleteNvdimmNamespace_TaskCompletedEventHandler DeleteNvdimmNamespace_TaskCompleted;
        
        /// <remarks/>
        public event DeleteNvdimmBlockNamespaces_TaskCompletedEventHandler DeleteNvdimmBlockNamespaces_TaskCompleted;
        
        /// <remarks/>
        public event CheckHostPatch_TaskCompletedEventHandler CheckHostPatch_TaskCompleted;
        
        /// <remarks/>
        public event ScanHostPatch_TaskCompletedEventHandler ScanHostPatch_TaskCompleted;
        
        /// <remarks/>
        public event ScanHostPatchV2_TaskCompletedEventHandler ScanHostPatchV2_TaskCompleted;
        
        /// <remarks/>
        public event StageHostPatch_TaskCompletedEventHandler StageHostPatch_TaskCompleted;
        
        /// <remarks/>
        public event InstallHostPatch_TaskCompletedEventHandler InstallHostPatch_TaskCompleted;
        
        /// <remarks/>
        public event InstallHostPatchV2_TaskCompletedEventHandler InstallHostPatchV2_TaskCompleted;
        
        /// <remarks/>
        public event UninstallHostPatch_TaskCompletedEventHandler UninstallHostPatch_TaskCompleted;
        
        /// <remarks/>
        public event QueryHostPatch_TaskCompletedEventHandler QueryHostPatch_TaskCompleted;
        
        /// <remarks/>
        public event RefreshCompletedEventHandler RefreshCompleted;
        
        /// <remarks/>
        public event UpdatePassthruConfigCompletedEventHandler UpdatePassthruConfigCompleted;
        
        /// <remarks/>
        public event ConfigurePowerPolicyCompletedEventHandler ConfigurePowerPolicyCompleted;
        
        /// <remarks/>
        public event UpdateServicePolicyCompletedEventHandler UpdateServicePolicyCompleted;
        
        /// <remarks/>
        public event StartServiceCompletedEventHandler StartServiceCompleted;
        
        /// <remarks/>
        public event StopServiceCompletedEventHandler StopServiceCompleted;
        
        /// <remarks/>
        public event RestartServiceCompletedEventHandler RestartServiceCompleted;
        
        /// <remarks/>
        public event UninstallServiceCompletedEventHandler UninstallServiceCompleted;
        
        /// <remarks/>
        public event RefreshServicesCompletedEventHandler RefreshServicesCompleted;
        
        /// <remarks/>
        public event ReconfigureSnmpAgentCompletedEventHandler ReconfigureSnmpAgentCompleted;
        
        /// <remarks/>
        public event SendTestNotificationCompletedEventHandler SendTestNotificationCompleted;
        
        /// <remarks/>
        public event RetrieveDiskPartitionInfoCompletedEventHandler RetrieveDiskPartitionInfoCompleted;
        
        /// <remarks/>
        public event ComputeDiskPartitionInfoCompletedEventHandler ComputeDiskPartitionInfoCompleted;
        
        /// <remarks/>
        public event ComputeDiskPartitionInfoForResizeCompletedEventHandler ComputeDiskPartitionInfoForResizeCompleted;
        
        /// <remarks/>
        public event UpdateDiskPartitionsCompletedEventHandler UpdateDiskPartitionsCompleted;
        
        /// <remarks/>
        public event FormatVmfsCompletedEventHandler FormatVmfsCompleted;
        
        /// <remarks/>
        public event MountVmfsVolumeCompletedEventHandler MountVmfsVolumeCompleted;
        
        /// <remarks/>
        public event UnmountVmfsVolumeCompletedEventHandler UnmountVmfsVolumeCompleted;
        
        /// <remarks/>
        public event UnmountVmfsVolumeEx_TaskCompletedEventHandler UnmountVmfsVolumeEx_TaskCompleted;
        
        /// <remarks/>
        public event MountVmfsVolumeEx_TaskCompletedEventHandler MountVmfsVolumeEx_TaskCompleted;
        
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
        public event VStorageObjectExtendDiskEx_TaskCompletedEventHandler VStorageObjectExtendDiskEx_TaskCompleted;
        
        /// <remarks/>
        public event RenameVStorageObjectExCompletedEventHandler RenameVStorageObjectExCompleted;
        
        /// <remarks/>
        public event VStorageObjectCreateSnapshotEx_TaskCompletedEventHandler VStorageObjectCreateSnapshotEx_TaskCompleted;
        
        /// <remarks/>
        public event VStorageObjectDeleteSnapshotEx_TaskCompletedEventHandler VStorageObjectDeleteSnapshotEx_TaskCompleted;
        
        /// <remarks/>
        public event RevertVStorageObjectEx_TaskCompletedEventHandler RevertVStorageObjectEx_TaskCompleted;
        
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
        
        /// <remarks/>
        public event DestroyPropertyFilterCompletedEventHandler DestroyPropertyFilterCompleted;
        
        /// <remarks/>
        public event UpdateHostCustomizations_TaskCompletedEventHandler UpdateHostCustomizations_TaskCompleted;
        
        /// <remarks/>
        public event RetrieveInternalContentCompletedEventHandler RetrieveInternalContentCompleted;
        
        /// <remarks/>
        public event AcquireLeaseExtCompletedEventHandler AcquireLeaseExtCompleted;
        
        /// <remarks/>
        public event ReleaseLeaseCompletedEventHandler ReleaseLeaseCompleted;
        
        /// <remarks/>
        public event RenewLeaseCompletedEventHandler RenewLeaseCompleted;
        
        /// <remarks/>
        public event LeaseMapDiskRegionCompletedEventHandler LeaseMapDiskRegionCompleted;
        
        /// <remarks/>
        public event QueryServiceEndpointListCompletedEventHandler QueryServiceEndpointListCompleted;
        
        /// <remarks/>
        public event AcquireSessionTicketCompletedEventHandler AcquireSessionTicketCompleted;
    }
}

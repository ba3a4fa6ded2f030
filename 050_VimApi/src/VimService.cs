using System.Diagnostics;
using System.Web.Services;
using System.ComponentModel;
using System.Web.Services.Protocols;
using System.Xml.Serialization;


[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Web.Services.WebServiceBindingAttribute(Name="VimBinding", Namespace="urn:vim25")]
[System.Xml.Serialization.XmlSerializerAssemblyAttribute(AssemblyName="VimService.XmlSerializers")]
public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    public VimService() {
        this.Url = "https://localhost/sdk/vimService";
    }

    public event AddAuthorizationRoleCompletedEventHandler AddAuthorizationRoleCompleted;
    
    public event RemoveAuthorizationRoleCompletedEventHandler RemoveAuthorizationRoleCompleted;
    
    public event UpdateAuthorizationRoleCompletedEventHandler UpdateAuthorizationRoleCompleted;
    
    public event MergePermissionsCompletedEventHandler MergePermissionsCompleted;
    
    public event RetrieveRolePermissionsCompletedEventHandler RetrieveRolePermissionsCompleted;
    
    public event RetrieveEntityPermissionsCompletedEventHandler RetrieveEntityPermissionsCompleted;
    
    public event RetrieveAllPermissionsCompletedEventHandler RetrieveAllPermissionsCompleted;
    
    public event SetEntityPermissionsCompletedEventHandler SetEntityPermissionsCompleted;
    
    public event ResetEntityPermissionsCompletedEventHandler ResetEntityPermissionsCompleted;
    
    public event RemoveEntityPermissionCompletedEventHandler RemoveEntityPermissionCompleted;
    
    public event HasPrivilegeOnEntityCompletedEventHandler HasPrivilegeOnEntityCompleted;
    
    public event HasPrivilegeOnEntitiesCompletedEventHandler HasPrivilegeOnEntitiesCompleted;
    
    public event HasUserPrivilegeOnEntitiesCompletedEventHandler HasUserPrivilegeOnEntitiesCompleted;
    
    public event FetchUserPrivilegeOnEntitiesCompletedEventHandler FetchUserPrivilegeOnEntitiesCompleted;
    
    public event CertMgrRefreshCACertificatesAndCRLs_TaskCompletedEventHandler CertMgrRefreshCACertificatesAndCRLs_TaskCompleted;
    
    public event CertMgrRefreshCertificates_TaskCompletedEventHandler CertMgrRefreshCertificates_TaskCompleted;
    
    public event CertMgrRevokeCertificates_TaskCompletedEventHandler CertMgrRevokeCertificates_TaskCompleted;
    
    public event ConfigureHCI_TaskCompletedEventHandler ConfigureHCI_TaskCompleted;
    
    public event ExtendHCI_TaskCompletedEventHandler ExtendHCI_TaskCompleted;
    
    public event AbandonHciWorkflowCompletedEventHandler AbandonHciWorkflowCompleted;
    
    public event ValidateHCIConfigurationCompletedEventHandler ValidateHCIConfigurationCompleted;
    
    public event ReconfigureCluster_TaskCompletedEventHandler ReconfigureCluster_TaskCompleted;
    
    public event ApplyRecommendationCompletedEventHandler ApplyRecommendationCompleted;
    
    public event CancelRecommendationCompletedEventHandler CancelRecommendationCompleted;
    
    public event RecommendHostsForVmCompletedEventHandler RecommendHostsForVmCompleted;
    
    public event AddHost_TaskCompletedEventHandler AddHost_TaskCompleted;
    
    public event MoveInto_TaskCompletedEventHandler MoveInto_TaskCompleted;
    
    public event MoveHostInto_TaskCompletedEventHandler MoveHostInto_TaskCompleted;
    
    public event RefreshRecommendationCompletedEventHandler RefreshRecommendationCompleted;
    
    public event EvcManagerCompletedEventHandler EvcManagerCompleted;
    
    public event RetrieveDasAdvancedRuntimeInfoCompletedEventHandler RetrieveDasAdvancedRuntimeInfoCompleted;
    
    public event ClusterEnterMaintenanceModeCompletedEventHandler ClusterEnterMaintenanceModeCompleted;
    
    public event PlaceVmCompletedEventHandler PlaceVmCompleted;
    
    public event FindRulesForVmCompletedEventHandler FindRulesForVmCompleted;
    
    public event StampAllRulesWithUuid_TaskCompletedEventHandler StampAllRulesWithUuid_TaskCompleted;
    
    public event GetResourceUsageCompletedEventHandler GetResourceUsageCompleted;
    
    public event SetCryptoModeCompletedEventHandler SetCryptoModeCompleted;
    
    public event GetSystemVMsRestrictedDatastoresCompletedEventHandler GetSystemVMsRestrictedDatastoresCompleted;

    public event ReconfigureComputeResource_TaskCompletedEventHandler ReconfigureComputeResource_TaskCompleted;
    
    public event AddCustomFieldDefCompletedEventHandler AddCustomFieldDefCompleted;
    
    public event RemoveCustomFieldDefCompletedEventHandler RemoveCustomFieldDefCompleted;
    
    public event RenameCustomFieldDefCompletedEventHandler RenameCustomFieldDefCompleted;
    
    public event SetFieldCompletedEventHandler SetFieldCompleted;
    
    public event DoesCustomizationSpecExistCompletedEventHandler DoesCustomizationSpecExistCompleted;
    
    public event GetCustomizationSpecCompletedEventHandler GetCustomizationSpecCompleted;
    
    public event CreateCustomizationSpecCompletedEventHandler CreateCustomizationSpecCompleted;
    
    public event OverwriteCustomizationSpecCompletedEventHandler OverwriteCustomizationSpecCompleted;
    
    public event DeleteCustomizationSpecCompletedEventHandler DeleteCustomizationSpecCompleted;
    
    public event DuplicateCustomizationSpecCompletedEventHandler DuplicateCustomizationSpecCompleted;
    
    public event RenameCustomizationSpecCompletedEventHandler RenameCustomizationSpecCompleted;
    
    public event CustomizationSpecItemToXmlCompletedEventHandler CustomizationSpecItemToXmlCompleted;
    
    public event XmlToCustomizationSpecItemCompletedEventHandler XmlToCustomizationSpecItemCompleted;
    
    public event CheckCustomizationResourcesCompletedEventHandler CheckCustomizationResourcesCompleted;
    
    public event BatchQueryConnectInfoCompletedEventHandler BatchQueryConnectInfoCompleted;
    
    public event QueryConnectionInfoCompletedEventHandler QueryConnectionInfoCompleted;
    
    public event QueryConnectionInfoViaSpecCompletedEventHandler QueryConnectionInfoViaSpecCompleted;
    
    public event PowerOnMultiVM_TaskCompletedEventHandler PowerOnMultiVM_TaskCompleted;
    
    public event queryDatacenterConfigOptionDescriptorCompletedEventHandler queryDatacenterConfigOptionDescriptorCompleted;
    
    public event ReconfigureDatacenter_TaskCompletedEventHandler ReconfigureDatacenter_TaskCompleted;
    
    public event RefreshDatastoreCompletedEventHandler RefreshDatastoreCompleted;
    
    public event RefreshDatastoreStorageInfoCompletedEventHandler RefreshDatastoreStorageInfoCompleted;
    
    public event UpdateVirtualMachineFiles_TaskCompletedEventHandler UpdateVirtualMachineFiles_TaskCompleted;
    
    public event RenameDatastoreCompletedEventHandler RenameDatastoreCompleted;
    
    public event DestroyDatastoreCompletedEventHandler DestroyDatastoreCompleted;
    
    public event DatastoreEnterMaintenanceModeCompletedEventHandler DatastoreEnterMaintenanceModeCompleted;
    
    public event DatastoreExitMaintenanceMode_TaskCompletedEventHandler DatastoreExitMaintenanceMode_TaskCompleted;
    
    public event UpdateVVolVirtualMachineFiles_TaskCompletedEventHandler UpdateVVolVirtualMachineFiles_TaskCompleted;
    
    public event CreateDirectoryCompletedEventHandler CreateDirectoryCompleted;
    
    public event DeleteDirectoryCompletedEventHandler DeleteDirectoryCompleted;
    
    public event ConvertNamespacePathToUuidPathCompletedEventHandler ConvertNamespacePathToUuidPathCompleted;
    
    public event QueryDescriptionsCompletedEventHandler QueryDescriptionsCompleted;
    
    public event BrowseDiagnosticLogCompletedEventHandler BrowseDiagnosticLogCompleted;
    
    public event GenerateLogBundles_TaskCompletedEventHandler GenerateLogBundles_TaskCompleted;
    
    public event FetchAuditRecordsCompletedEventHandler FetchAuditRecordsCompleted;
    
    public event FetchDVPortKeysCompletedEventHandler FetchDVPortKeysCompleted;
    
    public event FetchDVPortsCompletedEventHandler FetchDVPortsCompleted;
    
    public event QueryUsedVlanIdInDvsCompletedEventHandler QueryUsedVlanIdInDvsCompleted;
    
    public event ReconfigureDvs_TaskCompletedEventHandler ReconfigureDvs_TaskCompleted;
    
    public event PerformDvsProductSpecOperation_TaskCompletedEventHandler PerformDvsProductSpecOperation_TaskCompleted;
    
    public event MergeDvs_TaskCompletedEventHandler MergeDvs_TaskCompleted;
    
    public event AddDVPortgroup_TaskCompletedEventHandler AddDVPortgroup_TaskCompleted;
    
    public event MoveDVPort_TaskCompletedEventHandler MoveDVPort_TaskCompleted;
    
    public event UpdateDvsCapabilityCompletedEventHandler UpdateDvsCapabilityCompleted;
    
    public event ReconfigureDVPort_TaskCompletedEventHandler ReconfigureDVPort_TaskCompleted;
    
    public event RefreshDVPortStateCompletedEventHandler RefreshDVPortStateCompleted;
    
    public event RectifyDvsHost_TaskCompletedEventHandler RectifyDvsHost_TaskCompleted;
    
    public event UpdateNetworkResourcePoolCompletedEventHandler UpdateNetworkResourcePoolCompleted;
    
    public event AddNetworkResourcePoolCompletedEventHandler AddNetworkResourcePoolCompleted;
    
    public event RemoveNetworkResourcePoolCompletedEventHandler RemoveNetworkResourcePoolCompleted;
    
    public event DvsReconfigureVmVnicNetworkResourcePool_TaskCompletedEventHandler DvsReconfigureVmVnicNetworkResourcePool_TaskCompleted;
    
    public event EnableNetworkResourceManagementCompletedEventHandler EnableNetworkResourceManagementCompleted;
    
    public event DVSRollback_TaskCompletedEventHandler DVSRollback_TaskCompleted;
    
    public event CreateDVPortgroup_TaskCompletedEventHandler CreateDVPortgroup_TaskCompleted;
    
    public event UpdateDVSHealthCheckConfig_TaskCompletedEventHandler UpdateDVSHealthCheckConfig_TaskCompleted;
    
    public event LookupDvPortGroupCompletedEventHandler LookupDvPortGroupCompleted;
    
    public event QueryConfigOptionDescriptorCompletedEventHandler QueryConfigOptionDescriptorCompleted;
    
    public event QueryConfigOptionCompletedEventHandler QueryConfigOptionCompleted;
    
    public event QueryConfigOptionExCompletedEventHandler QueryConfigOptionExCompleted;
    
    public event QueryConfigTargetCompletedEventHandler QueryConfigTargetCompleted;
    
    public event QueryTargetCapabilitiesCompletedEventHandler QueryTargetCapabilitiesCompleted;
    
    public event setCustomValueCompletedEventHandler setCustomValueCompleted;
    
    public event UnregisterExtensionCompletedEventHandler UnregisterExtensionCompleted;
    
    public event FindExtensionCompletedEventHandler FindExtensionCompleted;
    
    public event RegisterExtensionCompletedEventHandler RegisterExtensionCompleted;
    
    public event UpdateExtensionCompletedEventHandler UpdateExtensionCompleted;
    
    public event GetPublicKeyCompletedEventHandler GetPublicKeyCompleted;
    
    public event SetPublicKeyCompletedEventHandler SetPublicKeyCompleted;
    
    public event SetExtensionCertificateCompletedEventHandler SetExtensionCertificateCompleted;
    
    public event QueryManagedByCompletedEventHandler QueryManagedByCompleted;
    
    public event QueryExtensionIpAllocationUsageCompletedEventHandler QueryExtensionIpAllocationUsageCompleted;
    
    public event MoveDatastoreFile_TaskCompletedEventHandler MoveDatastoreFile_TaskCompleted;
    
    public event CopyDatastoreFile_TaskCompletedEventHandler CopyDatastoreFile_TaskCompleted;
    
    public event DeleteDatastoreFile_TaskCompletedEventHandler DeleteDatastoreFile_TaskCompleted;
    
    public event MakeDirectoryCompletedEventHandler MakeDirectoryCompleted;
    
    public event ChangeOwnerCompletedEventHandler ChangeOwnerCompleted;
    
    public event CreateFolderCompletedEventHandler CreateFolderCompleted;
    
    public event MoveIntoFolder_TaskCompletedEventHandler MoveIntoFolder_TaskCompleted;
    
    public event CreateVM_TaskCompletedEventHandler CreateVM_TaskCompleted;
    
    public event RegisterVM_TaskCompletedEventHandler RegisterVM_TaskCompleted;
    
    public event CreateClusterCompletedEventHandler CreateClusterCompleted;
    
    public event CreateClusterExCompletedEventHandler CreateClusterExCompleted;
    
    public event AddStandaloneHost_TaskCompletedEventHandler AddStandaloneHost_TaskCompleted;
    
    public event CreateDatacenterCompletedEventHandler CreateDatacenterCompleted;
    
    public event UnregisterAndDestroy_TaskCompletedEventHandler UnregisterAndDestroy_TaskCompleted;
    
    public event CreateDVS_TaskCompletedEventHandler CreateDVS_TaskCompleted;
    
    public event CreateStoragePodCompletedEventHandler CreateStoragePodCompleted;
    
    public event BatchAddStandaloneHosts_TaskCompletedEventHandler BatchAddStandaloneHosts_TaskCompleted;
    
    public event BatchAddHostsToCluster_TaskCompletedEventHandler BatchAddHostsToCluster_TaskCompleted;
    
    public event RegisterHealthUpdateProviderCompletedEventHandler RegisterHealthUpdateProviderCompleted;
    
    public event UnregisterHealthUpdateProviderCompletedEventHandler UnregisterHealthUpdateProviderCompleted;
    
    public event QueryProviderListCompletedEventHandler QueryProviderListCompleted;
    
    public event HasProviderCompletedEventHandler HasProviderCompleted;
    
    public event QueryProviderNameCompletedEventHandler QueryProviderNameCompleted;
    
    public event QueryHealthUpdateInfosCompletedEventHandler QueryHealthUpdateInfosCompleted;
    
    public event AddMonitoredEntitiesCompletedEventHandler AddMonitoredEntitiesCompleted;
    
    public event RemoveMonitoredEntitiesCompletedEventHandler RemoveMonitoredEntitiesCompleted;
    
    public event QueryMonitoredEntitiesCompletedEventHandler QueryMonitoredEntitiesCompleted;
    
    public event HasMonitoredEntityCompletedEventHandler HasMonitoredEntityCompleted;
    
    public event QueryUnmonitoredHostsCompletedEventHandler QueryUnmonitoredHostsCompleted;
    
    public event PostHealthUpdatesCompletedEventHandler PostHealthUpdatesCompleted;
    
    public event QueryHealthUpdatesCompletedEventHandler QueryHealthUpdatesCompleted;
    
    public event AddFilterCompletedEventHandler AddFilterCompleted;
    
    public event QueryFilterListCompletedEventHandler QueryFilterListCompleted;
    
    public event QueryFilterNameCompletedEventHandler QueryFilterNameCompleted;
    
    public event QueryFilterInfoIdsCompletedEventHandler QueryFilterInfoIdsCompleted;
    
    public event QueryFilterEntitiesCompletedEventHandler QueryFilterEntitiesCompleted;
    
    public event AddFilterEntitiesCompletedEventHandler AddFilterEntitiesCompleted;
    
    public event RemoveFilterEntitiesCompletedEventHandler RemoveFilterEntitiesCompleted;
    
    public event RemoveFilterCompletedEventHandler RemoveFilterCompleted;
    
    public event SetCollectorPageSizeCompletedEventHandler SetCollectorPageSizeCompleted;
    
    public event RewindCollectorCompletedEventHandler RewindCollectorCompleted;
    
    public event ResetCollectorCompletedEventHandler ResetCollectorCompleted;
    
    public event DestroyCollectorCompletedEventHandler DestroyCollectorCompleted;
    
    public event QueryTpmAttestationReportCompletedEventHandler QueryTpmAttestationReportCompleted;
    
    public event QueryHostConnectionInfoCompletedEventHandler QueryHostConnectionInfoCompleted;
    
    public event UpdateSystemResourcesCompletedEventHandler UpdateSystemResourcesCompleted;
    
    public event UpdateSystemSwapConfigurationCompletedEventHandler UpdateSystemSwapConfigurationCompleted;
    
    public event ReconnectHost_TaskCompletedEventHandler ReconnectHost_TaskCompleted;
    
    public event DisconnectHost_TaskCompletedEventHandler DisconnectHost_TaskCompleted;
    
    public event EnterMaintenanceMode_TaskCompletedEventHandler EnterMaintenanceMode_TaskCompleted;
    
    public event ExitMaintenanceMode_TaskCompletedEventHandler ExitMaintenanceMode_TaskCompleted;
    
    public event RebootHost_TaskCompletedEventHandler RebootHost_TaskCompleted;
    
    public event ShutdownHost_TaskCompletedEventHandler ShutdownHost_TaskCompleted;
    
    public event PowerDownHostToStandBy_TaskCompletedEventHandler PowerDownHostToStandBy_TaskCompleted;
    
    public event PowerUpHostFromStandBy_TaskCompletedEventHandler PowerUpHostFromStandBy_TaskCompleted;
    
    public event QueryMemoryOverheadCompletedEventHandler QueryMemoryOverheadCompleted;
    
    public event QueryMemoryOverheadExCompletedEventHandler QueryMemoryOverheadExCompleted;
    
    public event ReconfigureHostForDAS_TaskCompletedEventHandler ReconfigureHostForDAS_TaskCompleted;
    
    public event UpdateFlagsCompletedEventHandler UpdateFlagsCompleted;
    
    public event EnterLockdownModeCompletedEventHandler EnterLockdownModeCompleted;
    
    public event ExitLockdownModeCompletedEventHandler ExitLockdownModeCompleted;
    
    public event AcquireCimServicesTicketCompletedEventHandler AcquireCimServicesTicketCompleted;
    
    public event UpdateIpmiCompletedEventHandler UpdateIpmiCompleted;
    
    public event RetrieveHardwareUptimeCompletedEventHandler RetrieveHardwareUptimeCompleted;
    
    public event PrepareCryptoCompletedEventHandler PrepareCryptoCompleted;
    
    public event EnableCryptoCompletedEventHandler EnableCryptoCompleted;
    
    public event ConfigureCryptoKeyCompletedEventHandler ConfigureCryptoKeyCompleted;
    
    public event QueryProductLockerLocationCompletedEventHandler QueryProductLockerLocationCompleted;
    
    public event UpdateProductLockerLocation_TaskCompletedEventHandler UpdateProductLockerLocation_TaskCompleted;
    
    public event RetrieveFreeEpcMemoryCompletedEventHandler RetrieveFreeEpcMemoryCompleted;
    
    public event HttpNfcLeaseGetManifestCompletedEventHandler HttpNfcLeaseGetManifestCompleted;
    
    public event HttpNfcLeaseSetManifestChecksumTypeCompletedEventHandler HttpNfcLeaseSetManifestChecksumTypeCompleted;
    
    public event HttpNfcLeaseCompleteCompletedEventHandler HttpNfcLeaseCompleteCompleted;
    
    public event HttpNfcLeaseAbortCompletedEventHandler HttpNfcLeaseAbortCompleted;
    
    public event HttpNfcLeaseProgressCompletedEventHandler HttpNfcLeaseProgressCompleted;
    
    public event HttpNfcLeasePullFromUrls_TaskCompletedEventHandler HttpNfcLeasePullFromUrls_TaskCompleted;
    
    public event HttpNfcLeaseProbeUrlsCompletedEventHandler HttpNfcLeaseProbeUrlsCompleted;
    
    public event InstallIoFilter_TaskCompletedEventHandler InstallIoFilter_TaskCompleted;
    
    public event UninstallIoFilter_TaskCompletedEventHandler UninstallIoFilter_TaskCompleted;
    
    public event UpgradeIoFilter_TaskCompletedEventHandler UpgradeIoFilter_TaskCompleted;
    
    public event QueryIoFilterIssuesCompletedEventHandler QueryIoFilterIssuesCompleted;
    
    public event QueryIoFilterInfoCompletedEventHandler QueryIoFilterInfoCompleted;
    
    public event ResolveInstallationErrorsOnHost_TaskCompletedEventHandler ResolveInstallationErrorsOnHost_TaskCompleted;
    
    public event ResolveInstallationErrorsOnCluster_TaskCompletedEventHandler ResolveInstallationErrorsOnCluster_TaskCompleted;
    
    public event QueryDisksUsingFilterCompletedEventHandler QueryDisksUsingFilterCompleted;
    
    public event QueryIpPoolsCompletedEventHandler QueryIpPoolsCompleted;
    
    public event CreateIpPoolCompletedEventHandler CreateIpPoolCompleted;
    
    public event UpdateIpPoolCompletedEventHandler UpdateIpPoolCompleted;
    
    public event DestroyIpPoolCompletedEventHandler DestroyIpPoolCompleted;
    
    public event AllocateIpv4AddressCompletedEventHandler AllocateIpv4AddressCompleted;
    
    public event AllocateIpv6AddressCompletedEventHandler AllocateIpv6AddressCompleted;
    
    public event ReleaseIpAllocationCompletedEventHandler ReleaseIpAllocationCompleted;
    
    public event QueryIPAllocationsCompletedEventHandler QueryIPAllocationsCompleted;
    
    public event UpdateAssignedLicenseCompletedEventHandler UpdateAssignedLicenseCompleted;
    
    public event RemoveAssignedLicenseCompletedEventHandler RemoveAssignedLicenseCompleted;
    
    public event QueryAssignedLicensesCompletedEventHandler QueryAssignedLicensesCompleted;
    
    public event QuerySupportedFeaturesCompletedEventHandler QuerySupportedFeaturesCompleted;
    
    public event QueryLicenseSourceAvailabilityCompletedEventHandler QueryLicenseSourceAvailabilityCompleted;
    
    public event QueryLicenseUsageCompletedEventHandler QueryLicenseUsageCompleted;
    
    public event SetLicenseEditionCompletedEventHandler SetLicenseEditionCompleted;
    
    public event CheckLicenseFeatureCompletedEventHandler CheckLicenseFeatureCompleted;
    
    public event EnableFeatureCompletedEventHandler EnableFeatureCompleted;
    
    public event DisableFeatureCompletedEventHandler DisableFeatureCompleted;
    
    public event ConfigureLicenseSourceCompletedEventHandler ConfigureLicenseSourceCompleted;
    
    public event UpdateLicenseCompletedEventHandler UpdateLicenseCompleted;
    
    public event AddLicenseCompletedEventHandler AddLicenseCompleted;
    
    public event RemoveLicenseCompletedEventHandler RemoveLicenseCompleted;
    
    public event DecodeLicenseCompletedEventHandler DecodeLicenseCompleted;
    
    public event UpdateLicenseLabelCompletedEventHandler UpdateLicenseLabelCompleted;
    
    public event RemoveLicenseLabelCompletedEventHandler RemoveLicenseLabelCompleted;
    
    public event ReloadCompletedEventHandler ReloadCompleted;
    
    public event Rename_TaskCompletedEventHandler Rename_TaskCompleted;
    
    public event Destroy_TaskCompletedEventHandler Destroy_TaskCompleted;
    
    public event DestroyNetworkCompletedEventHandler DestroyNetworkCompleted;
    
    public event LookupVmOverheadMemoryCompletedEventHandler LookupVmOverheadMemoryCompleted;
    
    public event ValidateHostCompletedEventHandler ValidateHostCompleted;
    
    public event ParseDescriptorCompletedEventHandler ParseDescriptorCompleted;
    
    public event CreateImportSpecCompletedEventHandler CreateImportSpecCompleted;
    
    public event CreateDescriptorCompletedEventHandler CreateDescriptorCompleted;
    
    public event QueryPerfProviderSummaryCompletedEventHandler QueryPerfProviderSummaryCompleted;
    
    public event QueryAvailablePerfMetricCompletedEventHandler QueryAvailablePerfMetricCompleted;
    
    public event QueryPerfCounterCompletedEventHandler QueryPerfCounterCompleted;
    
    public event QueryPerfCounterByLevelCompletedEventHandler QueryPerfCounterByLevelCompleted;
    
    public event QueryPerfCompletedEventHandler QueryPerfCompleted;
    
    public event QueryPerfCompositeCompletedEventHandler QueryPerfCompositeCompleted;
    
    public event CreatePerfIntervalCompletedEventHandler CreatePerfIntervalCompleted;
    
    public event RemovePerfIntervalCompletedEventHandler RemovePerfIntervalCompleted;
    
    public event UpdatePerfIntervalCompletedEventHandler UpdatePerfIntervalCompleted;
    
    public event UpdateCounterLevelMappingCompletedEventHandler UpdateCounterLevelMappingCompleted;
    
    public event ResetCounterLevelMappingCompletedEventHandler ResetCounterLevelMappingCompleted;
    
    public event EstimateDatabaseSizeCompletedEventHandler EstimateDatabaseSizeCompleted;
    
    public event UpdateConfigCompletedEventHandler UpdateConfigCompleted;
    
    public event MoveIntoResourcePoolCompletedEventHandler MoveIntoResourcePoolCompleted;
    
    public event UpdateChildResourceConfigurationCompletedEventHandler UpdateChildResourceConfigurationCompleted;
    
    public event CreateResourcePoolCompletedEventHandler CreateResourcePoolCompleted;
    
    public event DestroyChildrenCompletedEventHandler DestroyChildrenCompleted;
    
    public event CreateVAppCompletedEventHandler CreateVAppCompleted;
    
    public event CreateChildVM_TaskCompletedEventHandler CreateChildVM_TaskCompleted;
    
    public event RegisterChildVM_TaskCompletedEventHandler RegisterChildVM_TaskCompleted;
    
    public event ImportVAppCompletedEventHandler ImportVAppCompleted;
    
    public event QueryResourceConfigOptionCompletedEventHandler QueryResourceConfigOptionCompleted;
    
    public event RefreshRuntimeCompletedEventHandler RefreshRuntimeCompleted;
    
    public event FindByUuidCompletedEventHandler FindByUuidCompleted;
    
    public event FindByDatastorePathCompletedEventHandler FindByDatastorePathCompleted;
    
    public event FindByDnsNameCompletedEventHandler FindByDnsNameCompleted;
    
    public event FindByIpCompletedEventHandler FindByIpCompleted;
    
    public event FindByInventoryPathCompletedEventHandler FindByInventoryPathCompleted;
    
    public event FindChildCompletedEventHandler FindChildCompleted;
    
    public event FindAllByUuidCompletedEventHandler FindAllByUuidCompleted;
    
    public event FindAllByDnsNameCompletedEventHandler FindAllByDnsNameCompleted;
    
    public event FindAllByIpCompletedEventHandler FindAllByIpCompleted;
    
    public event CurrentTimeCompletedEventHandler CurrentTimeCompleted;
    
    public event RetrieveServiceContentCompletedEventHandler RetrieveServiceContentCompleted;
    
    public event ValidateMigrationCompletedEventHandler ValidateMigrationCompleted;
    
    public event QueryVMotionCompatibilityCompletedEventHandler QueryVMotionCompatibilityCompleted;
    
    public event RetrieveProductComponentsCompletedEventHandler RetrieveProductComponentsCompleted;
    
    public event QueryServiceListCompletedEventHandler QueryServiceListCompleted;
    
    public event UpdateServiceMessageCompletedEventHandler UpdateServiceMessageCompleted;
    
    public event LoginByTokenCompletedEventHandler LoginByTokenCompleted;
    
    public event LoginCompletedEventHandler LoginCompleted;
    
    public event LoginBySSPICompletedEventHandler LoginBySSPICompleted;
    
    public event LogoutCompletedEventHandler LogoutCompleted;
    
    public event AcquireLocalTicketCompletedEventHandler AcquireLocalTicketCompleted;
    
    public event AcquireGenericServiceTicketCompletedEventHandler AcquireGenericServiceTicketCompleted;
    
    public event TerminateSessionCompletedEventHandler TerminateSessionCompleted;
    
    public event SetLocaleCompletedEventHandler SetLocaleCompleted;
    
    public event LoginExtensionBySubjectNameCompletedEventHandler LoginExtensionBySubjectNameCompleted;
    
    public event LoginExtensionByCertificateCompletedEventHandler LoginExtensionByCertificateCompleted;
    
    public event ImpersonateUserCompletedEventHandler ImpersonateUserCompleted;
    
    public event SessionIsActiveCompletedEventHandler SessionIsActiveCompleted;
    
    public event AcquireCloneTicketCompletedEventHandler AcquireCloneTicketCompleted;
    
    public event CloneSessionCompletedEventHandler CloneSessionCompleted;
    
    public event ExecuteSimpleCommandCompletedEventHandler ExecuteSimpleCommandCompleted;
    
    public event GetSiteInfoCompletedEventHandler GetSiteInfoCompleted;
    
    public event QueryHostsWithAttachedLunCompletedEventHandler QueryHostsWithAttachedLunCompleted;
    
    public event ConfigureDatastoreIORM_TaskCompletedEventHandler ConfigureDatastoreIORM_TaskCompleted;
    
    public event QueryIORMConfigOptionCompletedEventHandler QueryIORMConfigOptionCompleted;
    
    public event QueryDatastorePerformanceSummaryCompletedEventHandler QueryDatastorePerformanceSummaryCompleted;
    
    public event ApplyStorageDrsRecommendationToPod_TaskCompletedEventHandler ApplyStorageDrsRecommendationToPod_TaskCompleted;
    
    public event ApplyStorageDrsRecommendation_TaskCompletedEventHandler ApplyStorageDrsRecommendation_TaskCompleted;
    
    public event CancelStorageDrsRecommendationCompletedEventHandler CancelStorageDrsRecommendationCompleted;
    
    public event RefreshStorageDrsRecommendationCompletedEventHandler RefreshStorageDrsRecommendationCompleted;
    
    public event RefreshStorageDrsRecommendationsForPod_TaskCompletedEventHandler RefreshStorageDrsRecommendationsForPod_TaskCompleted;
    
    public event ConfigureStorageDrsForPod_TaskCompletedEventHandler ConfigureStorageDrsForPod_TaskCompleted;
    
    public event ValidateStoragePodConfigCompletedEventHandler ValidateStoragePodConfigCompleted;
    
    public event RecommendDatastoresCompletedEventHandler RecommendDatastoresCompleted;
    
    public event CancelTaskCompletedEventHandler CancelTaskCompleted;
    
    public event UpdateProgressCompletedEventHandler UpdateProgressCompleted;
    
    public event SetTaskStateCompletedEventHandler SetTaskStateCompleted;
    
    public event SetTaskDescriptionCompletedEventHandler SetTaskDescriptionCompleted;
    
    public event ReadNextTasksCompletedEventHandler ReadNextTasksCompleted;
    
    public event ReadPreviousTasksCompletedEventHandler ReadPreviousTasksCompleted;
    
    public event CreateCollectorForTasksCompletedEventHandler CreateCollectorForTasksCompleted;
    
    public event CreateTaskCompletedEventHandler CreateTaskCompleted;
    
    public event RetrieveUserGroupsCompletedEventHandler RetrieveUserGroupsCompleted;
    
    public event UpdateVAppConfigCompletedEventHandler UpdateVAppConfigCompleted;
    
    public event UpdateLinkedChildrenCompletedEventHandler UpdateLinkedChildrenCompleted;
    
    public event CloneVApp_TaskCompletedEventHandler CloneVApp_TaskCompleted;
    
    public event ExportVAppCompletedEventHandler ExportVAppCompleted;
    
    public event PowerOnVApp_TaskCompletedEventHandler PowerOnVApp_TaskCompleted;
    
    public event PowerOffVApp_TaskCompletedEventHandler PowerOffVApp_TaskCompleted;
    
    public event SuspendVApp_TaskCompletedEventHandler SuspendVApp_TaskCompleted;
    
    public event unregisterVApp_TaskCompletedEventHandler unregisterVApp_TaskCompleted;
    
    public event CreateVirtualDisk_TaskCompletedEventHandler CreateVirtualDisk_TaskCompleted;
    
    public event DeleteVirtualDisk_TaskCompletedEventHandler DeleteVirtualDisk_TaskCompleted;
    
    public event MoveVirtualDisk_TaskCompletedEventHandler MoveVirtualDisk_TaskCompleted;
    
    public event CopyVirtualDisk_TaskCompletedEventHandler CopyVirtualDisk_TaskCompleted;
    
    public event ExtendVirtualDisk_TaskCompletedEventHandler ExtendVirtualDisk_TaskCompleted;
    
    public event QueryVirtualDiskFragmentationCompletedEventHandler QueryVirtualDiskFragmentationCompleted;
    
    public event DefragmentVirtualDisk_TaskCompletedEventHandler DefragmentVirtualDisk_TaskCompleted;
    
    public event ShrinkVirtualDisk_TaskCompletedEventHandler ShrinkVirtualDisk_TaskCompleted;
}

    using System.ComponentModel;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void QueryMemoryOverheadCompletedEventHandler(object sender, QueryMemoryOverheadCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void QueryMemoryOverheadExCompletedEventHandler(object sender, QueryMemoryOverheadExCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void QueryMigrationDependenciesCompletedEventHandler(object sender, QueryMigrationDependenciesCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void QueryModulesCompletedEventHandler(object sender, QueryModulesCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void QueryMonitoredEntitiesCompletedEventHandler(object sender, QueryMonitoredEntitiesCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void QueryNFSUserCompletedEventHandler(object sender, QueryNFSUserCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void QueryNetConfigCompletedEventHandler(object sender, QueryNetConfigCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void QueryNetworkHintCompletedEventHandler(object sender, QueryNetworkHintCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void QueryObjectsOnPhysicalVsanDiskCompletedEventHandler(object sender, QueryObjectsOnPhysicalVsanDiskCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void QueryOptionsCompletedEventHandler(object sender, QueryOptionsCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void QueryPartitionCreateDescCompletedEventHandler(object sender, QueryPartitionCreateDescCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void QueryPartitionCreateOptionsCompletedEventHandler(object sender, QueryPartitionCreateOptionsCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void QueryPathSelectionPolicyOptionsCompletedEventHandler(object sender, QueryPathSelectionPolicyOptionsCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void QueryPerfCompletedEventHandler(object sender, QueryPerfCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void QueryPerfCompositeCompletedEventHandler(object sender, QueryPerfCompositeCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void QueryPerfCounterByLevelCompletedEventHandler(object sender, QueryPerfCounterByLevelCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void QueryPerfCounterCompletedEventHandler(object sender, QueryPerfCounterCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void QueryPerfProviderSummaryCompletedEventHandler(object sender, QueryPerfProviderSummaryCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void QueryPhysicalVsanDisksCompletedEventHandler(object sender, QueryPhysicalVsanDisksCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void QueryPnicStatusCompletedEventHandler(object sender, QueryPnicStatusCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void QueryPolicyMetadataCompletedEventHandler(object sender, QueryPolicyMetadataCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void QueryProductLockerLocationCompletedEventHandler(object sender, QueryProductLockerLocationCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void QueryProfileStructureCompletedEventHandler(object sender, QueryProfileStructureCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void QueryProviderListCompletedEventHandler(object sender, QueryProviderListCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void QueryProviderNameCompletedEventHandler(object sender, QueryProviderNameCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void QueryResourceConfigOptionCompletedEventHandler(object sender, QueryResourceConfigOptionCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void QueryServiceListCompletedEventHandler(object sender, QueryServiceListCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void QueryStorageArrayTypePolicyOptionsCompletedEventHandler(object sender, QueryStorageArrayTypePolicyOptionsCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void QuerySupportedFeaturesCompletedEventHandler(object sender, QuerySupportedFeaturesCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void QuerySupportedNetworkOffloadSpecCompletedEventHandler(object sender, QuerySupportedNetworkOffloadSpecCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void QuerySyncingVsanObjectsCompletedEventHandler(object sender, QuerySyncingVsanObjectsCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void QuerySystemUsersCompletedEventHandler(object sender, QuerySystemUsersCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void QueryTargetCapabilitiesCompletedEventHandler(object sender, QueryTargetCapabilitiesCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void QueryTpmAttestationReportCompletedEventHandler(object sender, QueryTpmAttestationReportCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void QueryUnmonitoredHostsCompletedEventHandler(object sender, QueryUnmonitoredHostsCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void QueryUnownedFilesCompletedEventHandler(object sender, QueryUnownedFilesCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void QueryUnresolvedVmfsVolumeCompletedEventHandler(object sender, QueryUnresolvedVmfsVolumeCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void QueryUnresolvedVmfsVolumesCompletedEventHandler(object sender, QueryUnresolvedVmfsVolumesCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void QueryUsedVlanIdInDvsCompletedEventHandler(object sender, QueryUsedVlanIdInDvsCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void QueryVMotionCompatibilityCompletedEventHandler(object sender, QueryVMotionCompatibilityCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void QueryVMotionCompatibilityEx_TaskCompletedEventHandler(object sender, QueryVMotionCompatibilityEx_TaskCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void QueryVirtualDiskFragmentationCompletedEventHandler(object sender, QueryVirtualDiskFragmentationCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void QueryVirtualDiskGeometryCompletedEventHandler(object sender, QueryVirtualDiskGeometryCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void QueryVirtualDiskUuidCompletedEventHandler(object sender, QueryVirtualDiskUuidCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void QueryVmfsConfigOptionCompletedEventHandler(object sender, QueryVmfsConfigOptionCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void QueryVmfsDatastoreCreateOptionsCompletedEventHandler(object sender, QueryVmfsDatastoreCreateOptionsCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void QueryVmfsDatastoreExpandOptionsCompletedEventHandler(object sender, QueryVmfsDatastoreExpandOptionsCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void QueryVmfsDatastoreExtendOptionsCompletedEventHandler(object sender, QueryVmfsDatastoreExtendOptionsCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void QueryVnicStatusCompletedEventHandler(object sender, QueryVnicStatusCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void QueryVsanObjectUuidsByFilterCompletedEventHandler(object sender, QueryVsanObjectUuidsByFilterCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void QueryVsanObjectsCompletedEventHandler(object sender, QueryVsanObjectsCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void QueryVsanStatisticsCompletedEventHandler(object sender, QueryVsanStatisticsCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void QueryVsanUpgradeStatusCompletedEventHandler(object sender, QueryVsanUpgradeStatusCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void ReadEnvironmentVariableInGuestCompletedEventHandler(object sender, ReadEnvironmentVariableInGuestCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void ReadNextEventsCompletedEventHandler(object sender, ReadNextEventsCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void ReadNextTasksCompletedEventHandler(object sender, ReadNextTasksCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void ReadPreviousEventsCompletedEventHandler(object sender, ReadPreviousEventsCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void ReadPreviousTasksCompletedEventHandler(object sender, ReadPreviousTasksCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RebootGuestCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RebootHost_TaskCompletedEventHandler(object sender, RebootHost_TaskCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RecommendDatastoresCompletedEventHandler(object sender, RecommendDatastoresCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RecommendHostsForVmCompletedEventHandler(object sender, RecommendHostsForVmCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RecommissionVsanNode_TaskCompletedEventHandler(object sender, RecommissionVsanNode_TaskCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void ReconcileDatastoreInventory_TaskCompletedEventHandler(object sender, ReconcileDatastoreInventory_TaskCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void ReconfigVM_TaskCompletedEventHandler(object sender, ReconfigVM_TaskCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void ReconfigurationSatisfiableCompletedEventHandler(object sender, ReconfigurationSatisfiableCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void ReconfigureAlarmCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void ReconfigureAutostartCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void ReconfigureCluster_TaskCompletedEventHandler(object sender, ReconfigureCluster_TaskCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void ReconfigureComputeResource_TaskCompletedEventHandler(object sender, ReconfigureComputeResource_TaskCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void ReconfigureDVPort_TaskCompletedEventHandler(object sender, ReconfigureDVPort_TaskCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void ReconfigureDVPortgroup_TaskCompletedEventHandler(object sender, ReconfigureDVPortgroup_TaskCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void ReconfigureDatacenter_TaskCompletedEventHandler(object sender, ReconfigureDatacenter_TaskCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void ReconfigureDomObjectCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void ReconfigureDvs_TaskCompletedEventHandler(object sender, ReconfigureDvs_TaskCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void ReconfigureHostForDAS_TaskCompletedEventHandler(object sender, ReconfigureHostForDAS_TaskCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void ReconfigureScheduledTaskCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void ReconfigureServiceConsoleReservationCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void ReconfigureSnmpAgentCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void ReconfigureVirtualMachineReservationCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void ReconnectHost_TaskCompletedEventHandler(object sender, ReconnectHost_TaskCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RectifyDvsHost_TaskCompletedEventHandler(object sender, RectifyDvsHost_TaskCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RectifyDvsOnHost_TaskCompletedEventHandler(object sender, RectifyDvsOnHost_TaskCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RefreshCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RefreshDVPortStateCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RefreshDatastoreCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RefreshDatastoreStorageInfoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RefreshDateTimeSystemCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RefreshFirewallCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RefreshGraphicsManagerCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RefreshHealthStatusSystemCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RefreshNetworkSystemCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RefreshRecommendationCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RefreshRuntimeCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RefreshServicesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RefreshStorageDrsRecommendationCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RefreshStorageDrsRecommendationsForPod_TaskCompletedEventHandler(object sender, RefreshStorageDrsRecommendationsForPod_TaskCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RefreshStorageInfoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RefreshStorageSystemCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RegisterChildVM_TaskCompletedEventHandler(object sender, RegisterChildVM_TaskCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RegisterDiskCompletedEventHandler(object sender, RegisterDiskCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RegisterExtensionCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RegisterHealthUpdateProviderCompletedEventHandler(object sender, RegisterHealthUpdateProviderCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RegisterKmipServerCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RegisterKmsClusterCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RegisterVM_TaskCompletedEventHandler(object sender, RegisterVM_TaskCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void ReleaseCredentialsInGuestCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void ReleaseIpAllocationCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void ReleaseManagedSnapshotCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void ReloadCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RelocateVM_TaskCompletedEventHandler(object sender, RelocateVM_TaskCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RelocateVStorageObject_TaskCompletedEventHandler(object sender, RelocateVStorageObject_TaskCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RemoveAlarmCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RemoveAllSnapshots_TaskCompletedEventHandler(object sender, RemoveAllSnapshots_TaskCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RemoveAssignedLicenseCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RemoveAuthorizationRoleCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RemoveCustomFieldDefCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RemoveDatastoreCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RemoveDatastoreEx_TaskCompletedEventHandler(object sender, RemoveDatastoreEx_TaskCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RemoveDiskMapping_TaskCompletedEventHandler(object sender, RemoveDiskMapping_TaskCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RemoveDisk_TaskCompletedEventHandler(object sender, RemoveDisk_TaskCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RemoveEntityPermissionCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RemoveFilterCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RemoveFilterEntitiesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RemoveGroupCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RemoveGuestAliasByCertCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RemoveGuestAliasCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RemoveInternetScsiSendTargetsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RemoveInternetScsiStaticTargetsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RemoveKeyCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RemoveKeysCompletedEventHandler(object sender, RemoveKeysCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RemoveKmipServerCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RemoveLicenseCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RemoveLicenseLabelCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RemoveMonitoredEntitiesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RemoveNetworkResourcePoolCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RemoveNvmeOverRdmaAdapterCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RemovePerfIntervalCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RemovePortGroupCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void RemoveScheduledTaskCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

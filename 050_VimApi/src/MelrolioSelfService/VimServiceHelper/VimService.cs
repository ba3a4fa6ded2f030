/*
 * Declares the completion events of a SOAP client proxy built on SoapHttpClientProtocol, one event
 * for each remote operation. Each event has its own delegate type, named as the event followed by
 * EventHandler. Callers attach handlers with += and detach them with -=. Each handler list belongs
 * to one VimService instance, so everyone holding that instance shares it. Nothing in these
 * declarations raises an event; as field-like events they can be raised only from code inside
 * VimService. Until the first handler is attached, an event's backing delegate is null, so raising
 * code has to check for null before invoking it.
 */
namespace MelrolioSelfService.VimServiceHelper {
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Each of these field-like events has its own private backing delegate field, plus add and
        /// remove accessors that swap the delegate atomically. Handlers can therefore be attached
        /// or detached from different threads without losing one another. Detaching a handler that
        /// was never attached leaves the list unchanged.
        /// </summary>
        public event InflateVirtualDisk_TaskCompletedEventHandler InflateVirtualDisk_TaskCompleted;
        
        /// <summary>
        /// EagerZeroVirtualDisk_TaskCompleted and ZeroFillVirtualDisk_TaskCompleted are separate
        /// events with separate handler lists. A handler attached to one is never invoked through
        /// the other, even though their names differ by only a word.
        /// </summary>
        public event EagerZeroVirtualDisk_TaskCompletedEventHandler EagerZeroVirtualDisk_TaskCompleted;
        
        public event ZeroFillVirtualDisk_TaskCompletedEventHandler ZeroFillVirtualDisk_TaskCompleted;
        
        /// <summary>
        /// SetVirtualDiskUuidCompleted and QueryVirtualDiskUuidCompleted use different delegate
        /// types. C# has no conversion between distinct delegate types, even when their signatures
        /// match, so a delegate instance built for one cannot be attached to the other. Only a
        /// method group or a lambda can convert to either type.
        /// </summary>
        public event SetVirtualDiskUuidCompletedEventHandler SetVirtualDiskUuidCompleted;
        
        public event QueryVirtualDiskUuidCompletedEventHandler QueryVirtualDiskUuidCompleted;
        
        public event QueryVirtualDiskGeometryCompletedEventHandler QueryVirtualDiskGeometryCompleted;
        
        /// <summary>
        /// Attaching a handler affects only raises that happen after it is added. A multicast
        /// delegate calls just the handlers present at the moment it is invoked, so subscribing
        /// after a call has already completed and raised its event yields nothing for that call.
        /// </summary>
        public event ImportUnmanagedSnapshotCompletedEventHandler ImportUnmanagedSnapshotCompleted;
        
        public event ReleaseManagedSnapshotCompletedEventHandler ReleaseManagedSnapshotCompleted;
        
        public event RefreshStorageInfoCompletedEventHandler RefreshStorageInfoCompleted;
        
        /// <summary>
        /// CreateSnapshot_TaskCompleted and CreateSnapshotEx_TaskCompleted are distinct events.
        /// Code that starts the Ex form must subscribe to the Ex event, because a handler on the
        /// plain event is not called through the other.
        /// </summary>
        public event CreateSnapshot_TaskCompletedEventHandler CreateSnapshot_TaskCompleted;
        
        public event CreateSnapshotEx_TaskCompletedEventHandler CreateSnapshotEx_TaskCompleted;
        
        public event RevertToCurrentSnapshot_TaskCompletedEventHandler RevertToCurrentSnapshot_TaskCompleted;
        
        public event RemoveAllSnapshots_TaskCompletedEventHandler RemoveAllSnapshots_TaskCompleted;
        
        public event ConsolidateVMDisks_TaskCompletedEventHandler ConsolidateVMDisks_TaskCompleted;
        
        public event EstimateStorageForConsolidateSnapshots_TaskCompletedEventHandler EstimateStorageForConsolidateSnapshots_TaskCompleted;
        
        /// <summary>
        /// If the same handler is attached twice, it sits in the invocation list twice and runs
        /// twice per raise. One -= removes only its last occurrence, so a second -= is needed to
        /// stop it entirely.
        /// </summary>
        public event ReconfigVM_TaskCompletedEventHandler ReconfigVM_TaskCompleted;
        
        public event UpgradeVM_TaskCompletedEventHandler UpgradeVM_TaskCompleted;
        
        public event ExtractOvfEnvironmentCompletedEventHandler ExtractOvfEnvironmentCompleted;
        
        /// <summary>
        /// Handlers on one event run one after another, in the order they were attached. With an
        /// ordinary delegate invocation, an exception thrown by one handler stops the later
        /// handlers from running and propagates to the code that raised the event.
        /// </summary>
        public event PowerOnVM_TaskCompletedEventHandler PowerOnVM_TaskCompleted;
        
        public event PowerOffVM_TaskCompletedEventHandler PowerOffVM_TaskCompleted;
        
        public event SuspendVM_TaskCompletedEventHandler SuspendVM_TaskCompleted;
        
        public event ResetVM_TaskCompletedEventHandler ResetVM_TaskCompleted;
        
        /// <summary>
        /// ShutdownGuestCompleted, RebootGuestCompleted and StandbyGuestCompleted carry no _Task in
        /// their names, unlike most of their neighbours. The suffix is part of each event's
        /// identifier, so subscribers must use the names exactly as written here.
        /// </summary>
        public event ShutdownGuestCompletedEventHandler ShutdownGuestCompleted;
        
        public event RebootGuestCompletedEventHandler RebootGuestCompleted;
        
        public event StandbyGuestCompletedEventHandler StandbyGuestCompleted;
        
        /// <summary>
        /// An event keeps a strong reference to each attached handler's target object. A long-lived
        /// VimService therefore keeps every subscriber alive until its handler is removed with -=,
        /// so short-lived listeners on a shared instance need to detach when they are done.
        /// </summary>
        public event AnswerVMCompletedEventHandler AnswerVMCompleted;
        
        public event CustomizeVM_TaskCompletedEventHandler CustomizeVM_TaskCompleted;
        
        public event CheckCustomizationSpecCompletedEventHandler CheckCustomizationSpecCompleted;
        
        /// <summary>
        /// MigrateVM_TaskCompleted, RelocateVM_TaskCompleted, CloneVM_TaskCompleted and
        /// InstantClone_TaskCompleted each need their own subscription. No event here forwards to
        /// another, so a handler meant to observe all four must be attached four times.
        /// </summary>
        public event MigrateVM_TaskCompletedEventHandler MigrateVM_TaskCompleted;
        
        public event RelocateVM_TaskCompletedEventHandler RelocateVM_TaskCompleted;
        
        public event CloneVM_TaskCompletedEventHandler CloneVM_TaskCompleted;
        
        public event InstantClone_TaskCompletedEventHandler InstantClone_TaskCompleted;
        
        /// <summary>
        /// Outside VimService, only += and -= are allowed on these events. Assigning with = or
        /// invoking them is a compile error there, which keeps outside code from replacing or
        /// raising another subscriber's handlers. Inside the class, the event name reads the
        /// backing delegate directly.
        /// </summary>
        public event ExportVmCompletedEventHandler ExportVmCompleted;
        
        public event MarkAsTemplateCompletedEventHandler MarkAsTemplateCompleted;
        
        public event MarkAsVirtualMachineCompletedEventHandler MarkAsVirtualMachineCompleted;
        
        public event UnregisterVMCompletedEventHandler UnregisterVMCompleted;
        
        public event ResetGuestInformationCompletedEventHandler ResetGuestInformationCompleted;
        
        public event MountToolsInstallerCompletedEventHandler MountToolsInstallerCompleted;
        
        public event UnmountToolsInstallerCompletedEventHandler UnmountToolsInstallerCompleted;
        
        public event UpgradeTools_TaskCompletedEventHandler UpgradeTools_TaskCompleted;
        
        /// <summary>
        /// When completion is delivered through SoapHttpClientProtocol's InvokeAsync, the callback
        /// is posted through the AsyncOperation created when the call started. Handlers then run on
        /// the SynchronizationContext of the starting thread, such as a UI thread, or on a
        /// thread-pool thread if it had none.
        /// </summary>
        public event AcquireMksTicketCompletedEventHandler AcquireMksTicketCompleted;
        
        public event QueryConnectionsCompletedEventHandler QueryConnectionsCompleted;
        
        public event DropConnectionsCompletedEventHandler DropConnectionsCompleted;
        
        public event AcquireTicketCompletedEventHandler AcquireTicketCompleted;
        
        public event SetScreenResolutionCompletedEventHandler SetScreenResolutionCompleted;
        
        public event DefragmentAllDisksCompletedEventHandler DefragmentAllDisksCompleted;
        
        /// <summary>
        /// CreateSecondaryVM_TaskCompleted and CreateSecondaryVMEx_TaskCompleted again keep the
        /// plain and Ex forms in separate handler lists. An Ex event for another operation needs
        /// its own delegate type and event; it cannot reuse the plain one.
        /// </summary>
        public event CreateSecondaryVM_TaskCompletedEventHandler CreateSecondaryVM_TaskCompleted;
        
        public event CreateSecondaryVMEx_TaskCompletedEventHandler CreateSecondaryVMEx_TaskCompleted;
        
        public event TurnOffFaultToleranceForVM_TaskCompletedEventHandler TurnOffFaultToleranceForVM_TaskCompleted;
        
        public event MakePrimaryVM_TaskCompletedEventHandler MakePrimaryVM_TaskCompleted;
        
        public event TerminateFaultTolerantVM_TaskCompletedEventHandler TerminateFaultTolerantVM_TaskCompleted;
        
        public event DisableSecondaryVM_TaskCompletedEventHandler DisableSecondaryVM_TaskCompleted;
        
        public event EnableSecondaryVM_TaskCompletedEventHandler EnableSecondaryVM_TaskCompleted;
        
        public event SetDisplayTopologyCompletedEventHandler SetDisplayTopologyCompleted;
        
        /// <summary>
        /// Delegates are immutable: += and -= build a new invocation list and store it. Code that
        /// copies an event's delegate into a local before invoking it keeps calling the copied
        /// list, even if handlers are added or removed meanwhile.
        /// </summary>
        public event StartRecording_TaskCompletedEventHandler StartRecording_TaskCompleted;
        
        public event StopRecording_TaskCompletedEventHandler StopRecording_TaskCompleted;
        
        public event StartReplaying_TaskCompletedEventHandler StartReplaying_TaskCompleted;
        
        public event StopReplaying_TaskCompletedEventHandler StopReplaying_TaskCompleted;
        
        public event PromoteDisks_TaskCompletedEventHandler PromoteDisks_TaskCompleted;
        
        public event CreateScreenshot_TaskCompletedEventHandler CreateScreenshot_TaskCompleted;
        
        public event PutUsbScanCodesCompletedEventHandler PutUsbScanCodesCompleted;
        
        public event QueryChangedDiskAreasCompletedEventHandler QueryChangedDiskAreasCompleted;
        
        public event QueryUnownedFilesCompletedEventHandler QueryUnownedFilesCompleted;
        
        /// <summary>
        /// reloadVirtualMachineFromPath_TaskCompleted starts with a lowercase letter, unlike most
        /// events here. C# identifiers are case-sensitive, so subscribers must match this casing
        /// exactly. Renaming it to the usual casing breaks every caller compiled against the
        /// current name.
        /// </summary>
        public event reloadVirtualMachineFromPath_TaskCompletedEventHandler reloadVirtualMachineFromPath_TaskCompleted;
        
        public event QueryFaultToleranceCompatibilityCompletedEventHandler QueryFaultToleranceCompatibilityCompleted;
        
        public event QueryFaultToleranceCompatibilityExCompletedEventHandler QueryFaultToleranceCompatibilityExCompleted;
        
        public event TerminateVMCompletedEventHandler TerminateVMCompleted;
        
        public event SendNMICompletedEventHandler SendNMICompleted;
        
        public event AttachDisk_TaskCompletedEventHandler AttachDisk_TaskCompleted;
        
        public event DetachDisk_TaskCompletedEventHandler DetachDisk_TaskCompleted;
        
        public event ApplyEvcModeVM_TaskCompletedEventHandler ApplyEvcModeVM_TaskCompleted;
        
        public event CryptoUnlock_TaskCompletedEventHandler CryptoUnlock_TaskCompleted;
        
        /// <summary>
        /// PerformVsanUpgradePreflightCheckCompleted, QueryVsanUpgradeStatusCompleted and
        /// PerformVsanUpgrade_TaskCompleted are independent events. Nothing here links their
        /// handlers or orders their raising, so a caller that needs them in sequence must do the
        /// sequencing in its own handlers.
        /// </summary>
        public event PerformVsanUpgradePreflightCheckCompletedEventHandler PerformVsanUpgradePreflightCheckCompleted;
        
        public event QueryVsanUpgradeStatusCompletedEventHandler QueryVsanUpgradeStatusCompleted;
        
        public event PerformVsanUpgrade_TaskCompletedEventHandler PerformVsanUpgrade_TaskCompleted;
        
        /// <summary>
        /// The alarm events that begin here are part of the class's public surface. Removing one,
        /// or changing its delegate type, breaks every subscriber compiled against it.
        /// </summary>
        public event RemoveAlarmCompletedEventHandler RemoveAlarmCompleted;
        
        public event ReconfigureAlarmCompletedEventHandler ReconfigureAlarmCompleted;
        
        public event CreateAlarmCompletedEventHandler CreateAlarmCompleted;
        
        public event GetAlarmCompletedEventHandler GetAlarmCompleted;
        
        public event AreAlarmActionsEnabledCompletedEventHandler AreAlarmActionsEnabledCompleted;
        
        public event EnableAlarmActionsCompletedEventHandler EnableAlarmActionsCompleted;
        
        public event GetAlarmStateCompletedEventHandler GetAlarmStateCompleted;
        
        public event AcknowledgeAlarmCompletedEventHandler AcknowledgeAlarmCompleted;
        
        public event ClearTriggeredAlarmsCompletedEventHandler ClearTriggeredAlarmsCompleted;
        
        public event DisableAlarmCompletedEventHandler DisableAlarmCompleted;
        
        public event EnableAlarmCompletedEventHandler EnableAlarmCompleted;
        
        /// <summary>
        /// A handler attached as a lambda can only be detached with the same delegate instance. A
        /// second, identical-looking lambda passed to -= does not match the attached one and leaves
        /// it in place, so store the delegate in a variable when it must be removed later.
        /// </summary>
        public event ConfigureEvcMode_TaskCompletedEventHandler ConfigureEvcMode_TaskCompleted;
        
        public event DisableEvcMode_TaskCompletedEventHandler DisableEvcMode_TaskCompleted;
        
        public event CheckConfigureEvcMode_TaskCompletedEventHandler CheckConfigureEvcMode_TaskCompleted;
        
        public event CheckAddHostEvc_TaskCompletedEventHandler CheckAddHostEvc_TaskCompleted;
        
        /// <summary>
        /// Each event is named as its delegate type minus the EventHandler suffix; for example,
        /// DVPortgroupRollback_TaskCompleted uses DVPortgroupRollback_TaskCompletedEventHandler. A
        /// new event should follow the same pairing so that its handler type can be found from the
        /// event name.
        /// </summary>
        public event ReconfigureDVPortgroup_TaskCompletedEventHandler ReconfigureDVPortgroup_TaskCompleted;
        
        public event DVPortgroupRollback_TaskCompletedEventHandler DVPortgroupRollback_TaskCompleted;
        
        public event QueryAvailableDvsSpecCompletedEventHandler QueryAvailableDvsSpecCompleted;
        
        public event QuerySupportedNetworkOffloadSpecCompletedEventHandler QuerySupportedNetworkOffloadSpecCompleted;
        
        public event QueryCompatibleVmnicsFromHostsCompletedEventHandler QueryCompatibleVmnicsFromHostsCompleted;
        
        public event QueryCompatibleHostForNewDvsCompletedEventHandler QueryCompatibleHostForNewDvsCompleted;
        
        public event QueryCompatibleHostForExistingDvsCompletedEventHandler QueryCompatibleHostForExistingDvsCompleted;
        
        public event QueryDvsCompatibleHostSpecCompletedEventHandler QueryDvsCompatibleHostSpecCompleted;
        
        public event QueryDvsFeatureCapabilityCompletedEventHandler QueryDvsFeatureCapabilityCompleted;
        
        public event QueryDvsByUuidCompletedEventHandler QueryDvsByUuidCompleted;
        
        public event QueryDvsConfigTargetCompletedEventHandler QueryDvsConfigTargetCompleted;
        
        public event QueryDvsCheckCompatibilityCompletedEventHandler QueryDvsCheckCompatibilityCompleted;
        
        public event RectifyDvsOnHost_TaskCompletedEventHandler RectifyDvsOnHost_TaskCompleted;
        
        public event DVSManagerExportEntity_TaskCompletedEventHandler DVSManagerExportEntity_TaskCompleted;
        
        public event DVSManagerImportEntity_TaskCompletedEventHandler DVSManagerImportEntity_TaskCompleted;
        
        public event DVSManagerLookupDvPortGroupCompletedEventHandler DVSManagerLookupDvPortGroupCompleted;
        
        public event UpdateDVSLacpGroupConfig_TaskCompletedEventHandler UpdateDVSLacpGroupConfig_TaskCompleted;
        
        /// <summary>
        /// AddKeyCompleted and AddKeysCompleted, like RemoveKeyCompleted and RemoveKeysCompleted,
        /// differ by one letter. They are separate events with separate delegate types, so a
        /// subscription to the singular event is not notified through the plural one.
        /// </summary>
        public event AddKeyCompletedEventHandler AddKeyCompleted;
        
        public event AddKeysCompletedEventHandler AddKeysCompleted;
        
        public event RemoveKeyCompletedEventHandler RemoveKeyCompleted;
        
        public event RemoveKeysCompletedEventHandler RemoveKeysCompleted;
        
        public event ListKeysCompletedEventHandler ListKeysCompleted;
        
        public event CryptoManagerHostPrepareCompletedEventHandler CryptoManagerHostPrepareCompleted;
        
        public event CryptoManagerHostEnableCompletedEventHandler CryptoManagerHostEnableCompleted;
        
        public event ChangeKey_TaskCompletedEventHandler ChangeKey_TaskCompleted;
        
        public event CryptoManagerHostDisableCompletedEventHandler CryptoManagerHostDisableCompleted;
        
        public event RegisterKmipServerCompletedEventHandler RegisterKmipServerCompleted;
        
        public event MarkDefaultCompletedEventHandler MarkDefaultCompleted;
        
        public event UpdateKmipServerCompletedEventHandler UpdateKmipServerCompleted;
        
        public event RemoveKmipServerCompletedEventHandler RemoveKmipServerCompleted;
        
        public event ListKmipServersCompletedEventHandler ListKmipServersCompleted;
        
        public event RetrieveKmipServersStatus_TaskCompletedEventHandler RetrieveKmipServersStatus_TaskCompleted;
        
        public event GenerateKeyCompletedEventHandler GenerateKeyCompleted;
        
        public event RetrieveKmipServerCertCompletedEventHandler RetrieveKmipServerCertCompleted;
        
        public event UploadKmipServerCertCompletedEventHandler UploadKmipServerCertCompleted;
        
        public event GenerateSelfSignedClientCertCompletedEventHandler GenerateSelfSignedClientCertCompleted;
        
        public event GenerateClientCsrCompletedEventHandler GenerateClientCsrCompleted;
        
        public event RetrieveSelfSignedClientCertCompletedEventHandler RetrieveSelfSignedClientCertCompleted;
        
        public event RetrieveClientCsrCompletedEventHandler RetrieveClientCsrCompleted;
        
        public event RetrieveClientCertCompletedEventHandler RetrieveClientCertCompleted;
        
        public event UpdateSelfSignedClientCertCompletedEventHandler UpdateSelfSignedClientCertCompleted;
        
        public event UpdateKmsSignedCsrClientCertCompletedEventHandler UpdateKmsSignedCsrClientCertCompleted;
        
        public event UploadClientCertCompletedEventHandler UploadClientCertCompleted;
        
        public event IsKmsClusterActiveCompletedEventHandler IsKmsClusterActiveCompleted;
        
        public event SetDefaultKmsClusterCompletedEventHandler SetDefaultKmsClusterCompleted;
        
        public event GetDefaultKmsClusterCompletedEventHandler GetDefaultKmsClusterCompleted;
        
        public event QueryCryptoKeyStatusCompletedEventHandler QueryCryptoKeyStatusCompleted;
        
        public event RegisterKmsClusterCompletedEventHandler RegisterKmsClusterCompleted;
        
        public event UnregisterKmsClusterCompletedEventHandler UnregisterKmsClusterCompleted;
        
        public event ListKmsClustersCompletedEventHandler ListKmsClustersCompleted;
        
        public event ReadNextEventsCompletedEventHandler ReadNextEventsCompleted;
        
        public event ReadPreviousEventsCompletedEventHandler ReadPreviousEventsCompleted;
        
        public event RetrieveArgumentDescriptionCompletedEventHandler RetrieveArgumentDescriptionCompleted;
        
        public event CreateCollectorForEventsCompletedEventHandler CreateCollectorForEventsCompleted;
        
        public event LogUserEventCompletedEventHandler LogUserEventCompleted;
        
        /// <summary>
        /// Handlers on an event of one VimService instance are invoked for every raise of that
        /// event on that instance, no matter who started the call. A handler shared by several
        /// callers therefore has to tell its own results apart, rather than assume that each raise
        /// answers its own request.
        /// </summary>
        public event QueryEventsCompletedEventHandler QueryEventsCompleted;
        
        public event PostEventCompletedEventHandler PostEventCompleted;
        
        public event JoinDomain_TaskCompletedEventHandler JoinDomain_TaskCompleted;
        
        public event JoinDomainWithCAM_TaskCompletedEventHandler JoinDomainWithCAM_TaskCompleted;
        
        public event ImportCertificateForCAM_TaskCompletedEventHandler ImportCertificateForCAM_TaskCompleted;
        
        public event LeaveCurrentDomain_TaskCompletedEventHandler LeaveCurrentDomain_TaskCompleted;
        
        public event EnableSmartCardAuthenticationCompletedEventHandler EnableSmartCardAuthenticationCompleted;
        
        public event InstallSmartCardTrustAnchorCompletedEventHandler InstallSmartCardTrustAnchorCompleted;
        
        public event ReplaceSmartCardTrustAnchorsCompletedEventHandler ReplaceSmartCardTrustAnchorsCompleted;
        
        public event RemoveSmartCardTrustAnchorCompletedEventHandler RemoveSmartCardTrustAnchorCompleted;
        
        public event RemoveSmartCardTrustAnchorByFingerprintCompletedEventHandler RemoveSmartCardTrustAnchorByFingerprintCompleted;
        
        public event ListSmartCardTrustAnchorsCompletedEventHandler ListSmartCardTrustAnchorsCompleted;
        
        public event DisableSmartCardAuthenticationCompletedEventHandler DisableSmartCardAuthenticationCompleted;
        
        public event DownloadDescriptionTreeCompletedEventHandler DownloadDescriptionTreeCompleted;
        
        public event RetrieveDynamicPassthroughInfoCompletedEventHandler RetrieveDynamicPassthroughInfoCompleted;
        
        public event RetrieveVendorDeviceGroupInfoCompletedEventHandler RetrieveVendorDeviceGroupInfoCompleted;
        
        public event UpdateAssignableHardwareConfigCompletedEventHandler UpdateAssignableHardwareConfigCompleted;
        
        /// <summary>
        /// Each instance carries one backing delegate field per event, 314 in all here, and every
        /// one is null until subscribed. The cost is paid per instance, so creating many
        /// short-lived VimService objects pays it each time.
        /// </summary>
        public event ReconfigureAutostartCompletedEventHandler ReconfigureAutostartCompleted;
        
        public event AutoStartPowerOnCompletedEventHandler AutoStartPowerOnCompleted;
        
        public event AutoStartPowerOffCompletedEventHandler AutoStartPowerOffCompleted;
        
        public event QueryBootDevicesCompletedEventHandler QueryBootDevicesCompleted;
        
        public event UpdateBootDeviceCompletedEventHandler UpdateBootDeviceCompleted;
        
        public event ConfigureHostCache_TaskCompletedEventHandler ConfigureHostCache_TaskCompleted;
        
        public event GenerateCertificateSigningRequestCompletedEventHandler GenerateCertificateSigningRequestCompleted;
        
        public event GenerateCertificateSigningRequestByDnCompletedEventHandler GenerateCertificateSigningRequestByDnCompleted;
        
        public event InstallServerCertificateCompletedEventHandler InstallServerCertificateCompleted;
        
        public event ReplaceCACertificatesAndCRLsCompletedEventHandler ReplaceCACertificatesAndCRLsCompleted;
        
        public event ListCACertificatesCompletedEventHandler ListCACertificatesCompleted;
        
        public event ListCACertificateRevocationListsCompletedEventHandler ListCACertificateRevocationListsCompleted;
        
        public event EnableHyperThreadingCompletedEventHandler EnableHyperThreadingCompleted;
        
        public event DisableHyperThreadingCompletedEventHandler DisableHyperThreadingCompleted;
        
        /// <summary>
        /// These handler delegate types are distinct from System.EventHandler&lt;T&gt;. Generic
        /// helpers written for EventHandler&lt;T&gt; cannot take them directly and need a method
        /// group or lambda converted to the specific type, for example for
        /// SearchDatastore_TaskCompleted.
        /// </summary>
        public event SearchDatastore_TaskCompletedEventHandler SearchDatastore_TaskCompleted;
        
        public event SearchDatastoreSubFolders_TaskCompletedEventHandler SearchDatastoreSubFolders_TaskCompleted;
        
        public event DeleteFileCompletedEventHandler DeleteFileCompleted;
        
        public event UpdateLocalSwapDatastoreCompletedEventHandler UpdateLocalSwapDatastoreCompleted;
        
        public event QueryAvailableDisksForVmfsCompletedEventHandler QueryAvailableDisksForVmfsCompleted;
        
        public event QueryVmfsDatastoreCreateOptionsCompletedEventHandler QueryVmfsDatastoreCreateOptionsCompleted;
        
        public event CreateVmfsDatastoreCompletedEventHandler CreateVmfsDatastoreCompleted;
        
        public event QueryVmfsDatastoreExtendOptionsCompletedEventHandler QueryVmfsDatastoreExtendOptionsCompleted;
        
        public event QueryVmfsDatastoreExpandOptionsCompletedEventHandler QueryVmfsDatastoreExpandOptionsCompleted;
        
        public event ExtendVmfsDatastoreCompletedEventHandler ExtendVmfsDatastoreCompleted;
        
        public event EnableClusteredVmdkSupportCompletedEventHandler EnableClusteredVmdkSupportCompleted;
        
        public event DisableClusteredVmdkSupportCompletedEventHandler DisableClusteredVmdkSupportCompleted;
        
        public event ExpandVmfsDatastoreCompletedEventHandler ExpandVmfsDatastoreCompleted;
        
        public event CreateNasDatastoreCompletedEventHandler CreateNasDatastoreCompleted;
        
        public event CreateLocalDatastoreCompletedEventHandler CreateLocalDatastoreCompleted;
        
        public event CreateVvolDatastoreCompletedEventHandler CreateVvolDatastoreCompleted;
        
        public event RemoveDatastoreCompletedEventHandler RemoveDatastoreCompleted;
        
        /// <summary>
        /// These are instance events, not static ones. Handlers on one VimService do not observe
        /// raises on another instance, so code that creates a fresh proxy per call must subscribe
        /// on that same fresh instance.
        /// </summary>
        public event SetMaxQueueDepthCompletedEventHandler SetMaxQueueDepthCompleted;
        
        public event QueryMaxQueueDepthCompletedEventHandler QueryMaxQueueDepthCompleted;
        
        public event RemoveDatastoreEx_TaskCompletedEventHandler RemoveDatastoreEx_TaskCompleted;
        
        public event ConfigureDatastorePrincipalCompletedEventHandler ConfigureDatastorePrincipalCompleted;
        
        public event QueryUnresolvedVmfsVolumesCompletedEventHandler QueryUnresolvedVmfsVolumesCompleted;
        
        public event ResignatureUnresolvedVmfsVolume_TaskCompletedEventHandler ResignatureUnresolvedVmfsVolume_TaskCompleted;
        
        /// <summary>
        /// If a handler detaches itself, or another handler, while an event is being raised, the
        /// current raise still finishes with the list captured when it began. The change takes
        /// effect only from the next raise.
        /// </summary>
        public event UpdateDateTimeConfigCompletedEventHandler UpdateDateTimeConfigCompleted;
        
        public event QueryAvailableTimeZonesCompletedEventHandler QueryAvailableTimeZonesCompleted;
        
        public event QueryDateTimeCompletedEventHandler QueryDateTimeCompleted;
        
        public event UpdateDateTimeCompletedEventHandler UpdateDateTimeCompleted;
        
        public event RefreshDateTimeSystemCompletedEventHandler RefreshDateTimeSystemCompleted;
        
        public event TestTimeServiceCompletedEventHandler TestTimeServiceCompleted;
        
        public event QueryAvailablePartitionCompletedEventHandler QueryAvailablePartitionCompleted;
        
        public event SelectActivePartitionCompletedEventHandler SelectActivePartitionCompleted;
        
        public event QueryPartitionCreateOptionsCompletedEventHandler QueryPartitionCreateOptionsCompleted;
        
        public event QueryPartitionCreateDescCompletedEventHandler QueryPartitionCreateDescCompleted;
        
        public event CreateDiagnosticPartitionCompletedEventHandler CreateDiagnosticPartitionCompleted;
        
        public event EsxAgentHostManagerUpdateConfigCompletedEventHandler EsxAgentHostManagerUpdateConfigCompleted;
        
        public event UpdateDefaultPolicyCompletedEventHandler UpdateDefaultPolicyCompleted;
        
        public event EnableRulesetCompletedEventHandler EnableRulesetCompleted;
        
        public event DisableRulesetCompletedEventHandler DisableRulesetCompleted;
        
        public event UpdateRulesetCompletedEventHandler UpdateRulesetCompleted;
        
        public event RefreshFirewallCompletedEventHandler RefreshFirewallCompleted;
        
        public event ResetFirmwareToFactoryDefaultsCompletedEventHandler ResetFirmwareToFactoryDefaultsCompleted;
        
        public event BackupFirmwareConfigurationCompletedEventHandler BackupFirmwareConfigurationCompleted;
        
        /// <summary>
        /// QueryFirmwareConfigUploadURLCompleted keeps URL in capitals. Name lookups such as
        /// Type.GetEvent are case-sensitive by default, so string-based references to this event
        /// must match that spelling.
        /// </summary>
        public event QueryFirmwareConfigUploadURLCompletedEventHandler QueryFirmwareConfigUploadURLCompleted;
        
        public event RestoreFirmwareConfigurationCompletedEventHandler RestoreFirmwareConfigurationCompleted;
        
        public event RetrieveVgpuDeviceInfoCompletedEventHandler RetrieveVgpuDeviceInfoCompleted;
        
        public event RetrieveVgpuProfileInfoCompletedEventHandler RetrieveVgpuProfileInfoCompleted;
        
        public event RefreshGraphicsManagerCompletedEventHandler RefreshGraphicsManagerCompleted;
        
        public event IsSharedGraphicsActiveCompletedEventHandler IsSharedGraphicsActiveCompleted;
        
        public event UpdateGraphicsConfigCompletedEventHandler UpdateGraphicsConfigCompleted;
        
        public event RefreshHealthStatusSystemCompletedEventHandler RefreshHealthStatusSystemCompleted;
        
        public event ResetSystemHealthInfoCompletedEventHandler ResetSystemHealthInfoCompleted;
        
        public event ClearSystemEventLogCompletedEventHandler ClearSystemEventLogCompleted;
        
        public event FetchSystemEventLogCompletedEventHandler FetchSystemEventLogCompleted;
        
        public event RetrieveHostAccessControlEntriesCompletedEventHandler RetrieveHostAccessControlEntriesCompleted;
        
        public event ChangeAccessModeCompletedEventHandler ChangeAccessModeCompleted;
        
        public event QuerySystemUsersCompletedEventHandler QuerySystemUsersCompleted;
        
        public event UpdateSystemUsersCompletedEventHandler UpdateSystemUsersCompleted;
        
        public event QueryLockdownExceptionsCompletedEventHandler QueryLockdownExceptionsCompleted;
        
        public event UpdateLockdownExceptionsCompletedEventHandler UpdateLockdownExceptionsCompleted;
        
        public event ChangeLockdownModeCompletedEventHandler ChangeLockdownModeCompleted;
        
        public event HostImageConfigGetAcceptanceCompletedEventHandler HostImageConfigGetAcceptanceCompleted;
        
        public event HostImageConfigGetProfileCompletedEventHandler HostImageConfigGetProfileCompleted;
        
        public event UpdateHostImageAcceptanceLevelCompletedEventHandler UpdateHostImageAcceptanceLevelCompleted;
        
        /// <summary>
        /// fetchSoftwarePackagesCompleted and installDateCompleted also begin in lowercase. Direct
        /// subscriptions and reflection lookups by name must use that exact casing, or they fail to
        /// compile or return null.
        /// </summary>
        public event fetchSoftwarePackagesCompletedEventHandler fetchSoftwarePackagesCompleted;
        
        public event installDateCompletedEventHandler installDateCompleted;
        
        public event QueryVnicStatusCompletedEventHandler QueryVnicStatusCompleted;
        
        public event QueryPnicStatusCompletedEventHandler QueryPnicStatusCompleted;
        
        public event QueryBoundVnicsCompletedEventHandler QueryBoundVnicsCompleted;
        
        public event QueryCandidateNicsCompletedEventHandler QueryCandidateNicsCompleted;
        
        public event BindVnicCompletedEventHandler BindVnicCompleted;
        
        public event UnbindVnicCompletedEventHandler UnbindVnicCompleted;
        
        public event QueryMigrationDependenciesCompletedEventHandler QueryMigrationDependenciesCompleted;
        
        public event QueryModulesCompletedEventHandler QueryModulesCompleted;
        
        public event UpdateModuleOptionStringCompletedEventHandler UpdateModuleOptionStringCompleted;
        
        public event QueryConfiguredModuleOptionStringCompletedEventHandler QueryConfiguredModuleOptionStringCompleted;
        
        public event CreateUserCompletedEventHandler CreateUserCompleted;
        
        public event UpdateUserCompletedEventHandler UpdateUserCompleted;
        
        public event CreateGroupCompletedEventHandler CreateGroupCompleted;
        
        public event RemoveUserCompletedEventHandler RemoveUserCompleted;
        
        public event RemoveGroupCompletedEventHandler RemoveGroupCompleted;
        
        public event AssignUserToGroupCompletedEventHandler AssignUserToGroupCompleted;
        
        public event UnassignUserFromGroupCompletedEventHandler UnassignUserFromGroupCompleted;
        
        public event ChangePasswordCompletedEventHandler ChangePasswordCompleted;
        
        public event ReconfigureServiceConsoleReservationCompletedEventHandler ReconfigureServiceConsoleReservationCompleted;
        
        public event ReconfigureVirtualMachineReservationCompletedEventHandler ReconfigureVirtualMachineReservationCompleted;
        
        public event UpdateNetworkConfigCompletedEventHandler UpdateNetworkConfigCompleted;
        
        public event UpdateDnsConfigCompletedEventHandler UpdateDnsConfigCompleted;
        
        public event UpdateIpRouteConfigCompletedEventHandler UpdateIpRouteConfigCompleted;
        
        public event UpdateConsoleIpRouteConfigCompletedEventHandler UpdateConsoleIpRouteConfigCompleted;
        
        public event UpdateIpRouteTableConfigCompletedEventHandler UpdateIpRouteTableConfigCompleted;
        
        public event AddVirtualSwitchCompletedEventHandler AddVirtualSwitchCompleted;
        
        public event RemoveVirtualSwitchCompletedEventHandler RemoveVirtualSwitchCompleted;
        
        public event UpdateVirtualSwitchCompletedEventHandler UpdateVirtualSwitchCompleted;
        
        public event AddPortGroupCompletedEventHandler AddPortGroupCompleted;
        
        public event RemovePortGroupCompletedEventHandler RemovePortGroupCompleted;
        
        public event UpdatePortGroupCompletedEventHandler UpdatePortGroupCompleted;
        
        public event UpdatePhysicalNicLinkSpeedCompletedEventHandler UpdatePhysicalNicLinkSpeedCompleted;
        
        public event QueryNetworkHintCompletedEventHandler QueryNetworkHintCompleted;
        
        /// <summary>
        /// A lambda converts to whichever delegate type an event declares, as long as its
        /// parameters fit. Attaching it to the wrong near-named event, such as
        /// AddVirtualNicCompleted instead of AddServiceConsoleVirtualNicCompleted, can compile
        /// without complaint, so check the event name itself.
        /// </summary>
        public event AddVirtualNicCompletedEventHandler AddVirtualNicCompleted;
        
        public event RemoveVirtualNicCompletedEventHandler RemoveVirtualNicCompleted;
        
        public event UpdateVirtualNicCompletedEventHandler UpdateVirtualNicCompleted;
        
        public event AddServiceConsoleVirtualNicCompletedEventHandler AddServiceConsoleVirtualNicCompleted;
        
        public event RemoveServiceConsoleVirtualNicCompletedEventHandler RemoveServiceConsoleVirtualNicCompleted;
        
        public event UpdateServiceConsoleVirtualNicCompletedEventHandler UpdateServiceConsoleVirtualNicCompleted;
        
        public event RestartServiceConsoleVirtualNicCompletedEventHandler RestartServiceConsoleVirtualNicCompleted;
        
        public event RefreshNetworkSystemCompletedEventHandler RefreshNetworkSystemCompleted;
        
        public event CreateNvdimmNamespace_TaskCompletedEventHandler CreateNvdimmNamespace_TaskCompleted;
        
        public event CreateNvdimmPMemNamespace_TaskCompletedEventHandler CreateNvdimmPMemNamespace_TaskCompleted;
        
        public event DeleteNvdimmNamespace_TaskCompletedEventHandler DeleteNvdimmNamespace_TaskCompleted;
        
        public event DeleteNvdimmBlockNamespaces_TaskCompletedEventHandler DeleteNvdimmBlockNamespaces_TaskCompleted;
        
        /// <summary>
        /// The eight host patch events keep the V2 forms apart: ScanHostPatchV2_TaskCompleted and
        /// InstallHostPatchV2_TaskCompleted have their own handler lists. Subscribing to the plain
        /// scan or install event does not cover the V2 calls.
        /// </summary>
        public event CheckHostPatch_TaskCompletedEventHandler CheckHostPatch_TaskCompleted;
        
        public event ScanHostPatch_TaskCompletedEventHandler ScanHostPatch_TaskCompleted;
        
        public event ScanHostPatchV2_TaskCompletedEventHandler ScanHostPatchV2_TaskCompleted;
        
        public event StageHostPatch_TaskCompletedEventHandler StageHostPatch_TaskCompleted;
        
        public event InstallHostPatch_TaskCompletedEventHandler InstallHostPatch_TaskCompleted;
        
        public event InstallHostPatchV2_TaskCompletedEventHandler InstallHostPatchV2_TaskCompleted;
        
        public event UninstallHostPatch_TaskCompletedEventHandler UninstallHostPatch_TaskCompleted;
        
        public event QueryHostPatch_TaskCompletedEventHandler QueryHostPatch_TaskCompleted;
        
        /// <summary>
        /// RefreshCompleted has no subject in its name. It is separate from
        /// RefreshServicesCompleted, RefreshFirewallCompleted and the other Refresh events here, so
        /// subscribing to it observes none of those.
        /// </summary>
        public event RefreshCompletedEventHandler RefreshCompleted;
        
        public event UpdatePassthruConfigCompletedEventHandler UpdatePassthruConfigCompleted;
        
        public event ConfigurePowerPolicyCompletedEventHandler ConfigurePowerPolicyCompleted;
        
        public event UpdateServicePolicyCompletedEventHandler UpdateServicePolicyCompleted;
        
        /// <summary>
        /// StartServiceCompleted, StopServiceCompleted and RestartServiceCompleted are independent.
        /// A listener attached only to the start and stop events does not hear
        /// RestartServiceCompleted.
        /// </summary>
        public event StartServiceCompletedEventHandler StartServiceCompleted;
        
        public event StopServiceCompletedEventHandler StopServiceCompleted;
        
        public event RestartServiceCompletedEventHandler RestartServiceCompleted;
        
        public event UninstallServiceCompletedEventHandler UninstallServiceCompleted;
        
        public event RefreshServicesCompletedEventHandler RefreshServicesCompleted;
        
        public event ReconfigureSnmpAgentCompletedEventHandler ReconfigureSnmpAgentCompleted;
        
        public event SendTestNotificationCompletedEventHandler SendTestNotificationCompleted;
        
        public event RetrieveDiskPartitionInfoCompletedEventHandler RetrieveDiskPartitionInfoCompleted;
        
        public event ComputeDiskPartitionInfoCompletedEventHandler ComputeDiskPartitionInfoCompleted;
        
        public event ComputeDiskPartitionInfoForResizeCompletedEventHandler ComputeDiskPartitionInfoForResizeCompleted;
        
        public event UpdateDiskPartitionsCompletedEventHandler UpdateDiskPartitionsCompleted;
        
        public event FormatVmfsCompletedEventHandler FormatVmfsCompleted;
        
        public event MountVmfsVolumeCompletedEventHandler MountVmfsVolumeCompleted;
        
        public event UnmountVmfsVolumeCompletedEventHandler UnmountVmfsVolumeCompleted;
        
        public event UnmountVmfsVolumeEx_TaskCompletedEventHandler UnmountVmfsVolumeEx_TaskCompleted;
        
        /// <summary>
        /// MountVmfsVolumeEx_TaskCompleted is declared after UnmountVmfsVolumeEx_TaskCompleted,
        /// while the plain forms are declared mount first. Declaration order of events has no
        /// effect on behaviour, and reflection does not promise to return events in declaration
        /// order, so nothing should rely on it.
        /// </summary>
        public event MountVmfsVolumeEx_TaskCompletedEventHandler MountVmfsVolumeEx_TaskCompleted;
    }
}

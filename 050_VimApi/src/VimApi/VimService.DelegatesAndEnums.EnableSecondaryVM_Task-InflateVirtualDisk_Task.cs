namespace VimApi {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    #pragma warning disable 1591
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public enum HostSystemConnectionState {
        
        /// <remarks/>
        connected,
        
        /// <remarks/>
        notResponding,
        
        /// <remarks/>
        disconnected,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public enum HostSystemPowerState {
        
        /// <remarks/>
        poweredOn,
        
        /// <remarks/>
        poweredOff,
        
        /// <remarks/>
        standBy,
        
        /// <remarks/>
        unknown,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public enum HostLockdownMode {
        
        /// <remarks/>
        lockdownDisabled,
        
        /// <remarks/>
        lockdownNormal,
        
        /// <remarks/>
        lockdownStrict,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public enum HostAccessMode {
        
        /// <remarks/>
        accessNone,
        
        /// <remarks/>
        accessAdmin,
        
        /// <remarks/>
        accessNoAccess,
        
        /// <remarks/>
        accessReadOnly,
        
        /// <remarks/>
        accessOther,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public enum FtIssuesOnHostHostSelectionType {
        
        /// <remarks/>
        user,
        
        /// <remarks/>
        vc,
        
        /// <remarks/>
        drs,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public enum FibreChannelPortType {
        
        /// <remarks/>
        fabric,
        
        /// <remarks/>
        loop,
        
        /// <remarks/>
        pointToPoint,
        
        /// <remarks/>
        unknown,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public enum HostSnmpAgentCapability {
        
        /// <remarks/>
        COMPLETE,
        
        /// <remarks/>
        DIAGNOSTICS,
        
        /// <remarks/>
        CONFIGURATION,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public enum HostFirewallRuleDirection {
        
        /// <remarks/>
        inbound,
        
        /// <remarks/>
        outbound,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public enum HostFirewallRulePortType {
        
        /// <remarks/>
        src,
        
        /// <remarks/>
        dst,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public enum HostPowerOperationType {
        
        /// <remarks/>
        powerOn,
        
        /// <remarks/>
        powerOff,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public enum HostTpmAttestationInfoAcceptanceStatus {
        
        /// <remarks/>
        notAccepted,
        
        /// <remarks/>
        accepted,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public enum EventFilterSpecRecursionOption {
        
        /// <remarks/>
        self,
        
        /// <remarks/>
        children,
        
        /// <remarks/>
        all,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void EnableSecondaryVM_TaskCompletedEventHandler(object sender, EnableSecondaryVM_TaskCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void EnableSmartCardAuthenticationCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void EnterLockdownModeCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void EnterMaintenanceMode_TaskCompletedEventHandler(object sender, EnterMaintenanceMode_TaskCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void EstimateDatabaseSizeCompletedEventHandler(object sender, EstimateDatabaseSizeCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void EstimateStorageForConsolidateSnapshots_TaskCompletedEventHandler(object sender, EstimateStorageForConsolidateSnapshots_TaskCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void EsxAgentHostManagerUpdateConfigCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void EvacuateVsanNode_TaskCompletedEventHandler(object sender, EvacuateVsanNode_TaskCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void EvcManagerCompletedEventHandler(object sender, EvcManagerCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void ExecuteHostProfileCompletedEventHandler(object sender, ExecuteHostProfileCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void ExecuteSimpleCommandCompletedEventHandler(object sender, ExecuteSimpleCommandCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void ExitLockdownModeCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void ExitMaintenanceMode_TaskCompletedEventHandler(object sender, ExitMaintenanceMode_TaskCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void ExpandVmfsDatastoreCompletedEventHandler(object sender, ExpandVmfsDatastoreCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void ExpandVmfsExtentCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void ExportAnswerFile_TaskCompletedEventHandler(object sender, ExportAnswerFile_TaskCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void ExportProfileCompletedEventHandler(object sender, ExportProfileCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void ExportSnapshotCompletedEventHandler(object sender, ExportSnapshotCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void ExportVAppCompletedEventHandler(object sender, ExportVAppCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void ExportVmCompletedEventHandler(object sender, ExportVmCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void ExtendDisk_TaskCompletedEventHandler(object sender, ExtendDisk_TaskCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void ExtendHCI_TaskCompletedEventHandler(object sender, ExtendHCI_TaskCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void ExtendVffsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void ExtendVirtualDisk_TaskCompletedEventHandler(object sender, ExtendVirtualDisk_TaskCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void ExtendVmfsDatastoreCompletedEventHandler(object sender, ExtendVmfsDatastoreCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void ExtractOvfEnvironmentCompletedEventHandler(object sender, ExtractOvfEnvironmentCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void FetchAuditRecordsCompletedEventHandler(object sender, FetchAuditRecordsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void FetchDVPortKeysCompletedEventHandler(object sender, FetchDVPortKeysCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void FetchDVPortsCompletedEventHandler(object sender, FetchDVPortsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void FetchSystemEventLogCompletedEventHandler(object sender, FetchSystemEventLogCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void FetchUserPrivilegeOnEntitiesCompletedEventHandler(object sender, FetchUserPrivilegeOnEntitiesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void FindAllByDnsNameCompletedEventHandler(object sender, FindAllByDnsNameCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void FindAllByIpCompletedEventHandler(object sender, FindAllByIpCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void FindAllByUuidCompletedEventHandler(object sender, FindAllByUuidCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void FindAssociatedProfileCompletedEventHandler(object sender, FindAssociatedProfileCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void FindByDatastorePathCompletedEventHandler(object sender, FindByDatastorePathCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void FindByDnsNameCompletedEventHandler(object sender, FindByDnsNameCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void FindByInventoryPathCompletedEventHandler(object sender, FindByInventoryPathCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void FindByIpCompletedEventHandler(object sender, FindByIpCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void FindByUuidCompletedEventHandler(object sender, FindByUuidCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void FindChildCompletedEventHandler(object sender, FindChildCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void FindExtensionCompletedEventHandler(object sender, FindExtensionCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void FindRulesForVmCompletedEventHandler(object sender, FindRulesForVmCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void FormatVffsCompletedEventHandler(object sender, FormatVffsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void FormatVmfsCompletedEventHandler(object sender, FormatVmfsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void GenerateCertificateSigningRequestCompletedEventHandler(object sender, GenerateCertificateSigningRequestCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void GenerateCertificateSigningRequestByDnCompletedEventHandler(object sender, GenerateCertificateSigningRequestByDnCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void GenerateClientCsrCompletedEventHandler(object sender, GenerateClientCsrCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void GenerateConfigTaskListCompletedEventHandler(object sender, GenerateConfigTaskListCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void GenerateHostConfigTaskSpec_TaskCompletedEventHandler(object sender, GenerateHostConfigTaskSpec_TaskCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void GenerateHostProfileTaskList_TaskCompletedEventHandler(object sender, GenerateHostProfileTaskList_TaskCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void GenerateKeyCompletedEventHandler(object sender, GenerateKeyCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void GenerateLogBundles_TaskCompletedEventHandler(object sender, GenerateLogBundles_TaskCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void GenerateSelfSignedClientCertCompletedEventHandler(object sender, GenerateSelfSignedClientCertCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void GetAlarmCompletedEventHandler(object sender, GetAlarmCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void GetAlarmStateCompletedEventHandler(object sender, GetAlarmStateCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void GetCryptoKeyStatusCompletedEventHandler(object sender, GetCryptoKeyStatusCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void GetCustomizationSpecCompletedEventHandler(object sender, GetCustomizationSpecCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void GetDefaultKmsClusterCompletedEventHandler(object sender, GetDefaultKmsClusterCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void GetPublicKeyCompletedEventHandler(object sender, GetPublicKeyCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void GetResourceUsageCompletedEventHandler(object sender, GetResourceUsageCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void GetSiteInfoCompletedEventHandler(object sender, GetSiteInfoCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void GetSystemVMsRestrictedDatastoresCompletedEventHandler(object sender, GetSystemVMsRestrictedDatastoresCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void GetVchaClusterHealthCompletedEventHandler(object sender, GetVchaClusterHealthCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void GetVsanObjExtAttrsCompletedEventHandler(object sender, GetVsanObjExtAttrsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void HasMonitoredEntityCompletedEventHandler(object sender, HasMonitoredEntityCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void HasPrivilegeOnEntitiesCompletedEventHandler(object sender, HasPrivilegeOnEntitiesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void HasPrivilegeOnEntityCompletedEventHandler(object sender, HasPrivilegeOnEntityCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void HasProviderCompletedEventHandler(object sender, HasProviderCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void HasUserPrivilegeOnEntitiesCompletedEventHandler(object sender, HasUserPrivilegeOnEntitiesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void HostClearVStorageObjectControlFlagsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void HostCloneVStorageObject_TaskCompletedEventHandler(object sender, HostCloneVStorageObject_TaskCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void HostConfigVFlashCacheCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void HostConfigureVFlashResourceCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void HostCreateDisk_TaskCompletedEventHandler(object sender, HostCreateDisk_TaskCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void HostDeleteVStorageObjectEx_TaskCompletedEventHandler(object sender, HostDeleteVStorageObjectEx_TaskCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void HostDeleteVStorageObject_TaskCompletedEventHandler(object sender, HostDeleteVStorageObject_TaskCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void HostExtendDisk_TaskCompletedEventHandler(object sender, HostExtendDisk_TaskCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void HostGetVFlashModuleDefaultConfigCompletedEventHandler(object sender, HostGetVFlashModuleDefaultConfigCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void HostImageConfigGetAcceptanceCompletedEventHandler(object sender, HostImageConfigGetAcceptanceCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void HostImageConfigGetProfileCompletedEventHandler(object sender, HostImageConfigGetProfileCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void HostInflateDisk_TaskCompletedEventHandler(object sender, HostInflateDisk_TaskCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void HostListVStorageObjectCompletedEventHandler(object sender, HostListVStorageObjectCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void HostProfileResetValidationStateCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void HostReconcileDatastoreInventory_TaskCompletedEventHandler(object sender, HostReconcileDatastoreInventory_TaskCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void HostRegisterDiskCompletedEventHandler(object sender, HostRegisterDiskCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void HostRelocateVStorageObject_TaskCompletedEventHandler(object sender, HostRelocateVStorageObject_TaskCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void HostRemoveVFlashResourceCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void HostRenameVStorageObjectCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void HostRetrieveVStorageInfrastructureObjectPolicyCompletedEventHandler(object sender, HostRetrieveVStorageInfrastructureObjectPolicyCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void HostRetrieveVStorageObjectCompletedEventHandler(object sender, HostRetrieveVStorageObjectCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void HostRetrieveVStorageObjectMetadataCompletedEventHandler(object sender, HostRetrieveVStorageObjectMetadataCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void HostRetrieveVStorageObjectMetadataValueCompletedEventHandler(object sender, HostRetrieveVStorageObjectMetadataValueCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void HostRetrieveVStorageObjectStateCompletedEventHandler(object sender, HostRetrieveVStorageObjectStateCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void HostScheduleReconcileDatastoreInventoryCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void HostSetVStorageObjectControlFlagsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void HostSpecGetUpdatedHostsCompletedEventHandler(object sender, HostSpecGetUpdatedHostsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void HostUpdateVStorageObjectMetadataEx_TaskCompletedEventHandler(object sender, HostUpdateVStorageObjectMetadataEx_TaskCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void HostUpdateVStorageObjectMetadata_TaskCompletedEventHandler(object sender, HostUpdateVStorageObjectMetadata_TaskCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void HostVStorageObjectCreateDiskFromSnapshot_TaskCompletedEventHandler(object sender, HostVStorageObjectCreateDiskFromSnapshot_TaskCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void HostVStorageObjectCreateSnapshot_TaskCompletedEventHandler(object sender, HostVStorageObjectCreateSnapshot_TaskCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void HostVStorageObjectDeleteSnapshot_TaskCompletedEventHandler(object sender, HostVStorageObjectDeleteSnapshot_TaskCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void HostVStorageObjectRetrieveSnapshotInfoCompletedEventHandler(object sender, HostVStorageObjectRetrieveSnapshotInfoCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void HostVStorageObjectRevert_TaskCompletedEventHandler(object sender, HostVStorageObjectRevert_TaskCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void HttpNfcLeaseAbortCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void HttpNfcLeaseCompleteCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void HttpNfcLeaseGetManifestCompletedEventHandler(object sender, HttpNfcLeaseGetManifestCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void HttpNfcLeaseProbeUrlsCompletedEventHandler(object sender, HttpNfcLeaseProbeUrlsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void HttpNfcLeaseProgressCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void HttpNfcLeasePullFromUrls_TaskCompletedEventHandler(object sender, HttpNfcLeasePullFromUrls_TaskCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void HttpNfcLeaseSetManifestChecksumTypeCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void ImpersonateUserCompletedEventHandler(object sender, ImpersonateUserCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void ImportCertificateForCAM_TaskCompletedEventHandler(object sender, ImportCertificateForCAM_TaskCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void ImportUnmanagedSnapshotCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void ImportVAppCompletedEventHandler(object sender, ImportVAppCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void IncreaseDirectorySizeCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void InflateDisk_TaskCompletedEventHandler(object sender, InflateDisk_TaskCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public delegate void InflateVirtualDisk_TaskCompletedEventHandler(object sender, InflateVirtualDisk_TaskCompletedEventArgs e);
}

#pragma warning restore 1591

namespace VimApi {
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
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
    }
}

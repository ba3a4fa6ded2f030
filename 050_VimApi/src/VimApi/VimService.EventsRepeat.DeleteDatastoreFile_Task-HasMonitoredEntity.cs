namespace VimApi {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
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
    }
}

namespace VimApi {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    /// <remarks/>
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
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
    }
}

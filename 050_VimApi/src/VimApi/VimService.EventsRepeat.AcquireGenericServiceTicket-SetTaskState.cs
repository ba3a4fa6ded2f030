namespace VimApi {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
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
    }
}

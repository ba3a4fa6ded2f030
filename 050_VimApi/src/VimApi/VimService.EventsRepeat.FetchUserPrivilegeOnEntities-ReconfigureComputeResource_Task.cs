/*
 * Declares, in one part of the partial VimService SOAP client class, a public field-like event for
 * each of a long run of operations, each typed by its own handler delegate. No logic lives here;
 * the events only hold subscriber lists.
 */
namespace VimApi
{
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol
    {
        
        /// <summary>
        /// A field-like event stays null until the first handler is added, so any code that raises
        /// it must check for null first. Adding and removing handlers is thread-safe. Handlers run
        /// in the order they were added, and an exception in one stops the rest.
        /// </summary>
        public event FetchUserPrivilegeOnEntitiesCompletedEventHandler FetchUserPrivilegeOnEntitiesCompleted;
        
        public event CertMgrRefreshCACertificatesAndCRLs_TaskCompletedEventHandler CertMgrRefreshCACertificatesAndCRLs_TaskCompleted;
        
        public event CertMgrRefreshCertificates_TaskCompletedEventHandler CertMgrRefreshCertificates_TaskCompleted;
        
        public event CertMgrRevokeCertificates_TaskCompletedEventHandler CertMgrRevokeCertificates_TaskCompleted;
        
        /// <summary>
        /// Each event keeps its own subscriber list, so a handler added here is never called
        /// through any other event in this class.
        /// </summary>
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
        
        /// <summary>
        /// The same field-like rules apply: it is null with no subscribers, and handlers run in the
        /// order they were added.
        /// </summary>
        public event ReconfigureComputeResource_TaskCompletedEventHandler ReconfigureComputeResource_TaskCompleted;
    }
}

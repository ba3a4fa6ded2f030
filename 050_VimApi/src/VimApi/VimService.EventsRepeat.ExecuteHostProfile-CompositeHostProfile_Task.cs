#pragma warning disable 1591

namespace VimApi {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Field-like event: its backing delegate stays null until a handler is added, so any code
        /// raising it must check for null first. Handlers added with += are combined and run in the
        /// order they were subscribed, and a handler subscribed twice runs twice.
        /// </summary>
        public event ExecuteHostProfileCompletedEventHandler ExecuteHostProfileCompleted;
        
        public event UpdateHostSpecificationCompletedEventHandler UpdateHostSpecificationCompleted;
        
        public event UpdateHostSubSpecificationCompletedEventHandler UpdateHostSubSpecificationCompleted;
        
        public event RetrieveHostSpecificationCompletedEventHandler RetrieveHostSpecificationCompleted;
        
        public event DeleteHostSubSpecificationCompletedEventHandler DeleteHostSubSpecificationCompleted;
        
        public event DeleteHostSpecificationCompletedEventHandler DeleteHostSpecificationCompleted;
        
        public event HostSpecGetUpdatedHostsCompletedEventHandler HostSpecGetUpdatedHostsCompleted;
        
        /// <summary>
        /// Events whose names end in _Task follow the same pattern. Each event accepts only
        /// handlers of its matching delegate type, so a handler written for one operation cannot be
        /// attached to another.
        /// </summary>
        public event ApplyHostConfig_TaskCompletedEventHandler ApplyHostConfig_TaskCompleted;
        
        public event GenerateConfigTaskListCompletedEventHandler GenerateConfigTaskListCompleted;
        
        public event GenerateHostProfileTaskList_TaskCompletedEventHandler GenerateHostProfileTaskList_TaskCompleted;
        
        public event QueryHostProfileMetadataCompletedEventHandler QueryHostProfileMetadataCompleted;
        
        public event QueryProfileStructureCompletedEventHandler QueryProfileStructureCompleted;
        
        public event CreateDefaultProfileCompletedEventHandler CreateDefaultProfileCompleted;
        
        public event UpdateAnswerFile_TaskCompletedEventHandler UpdateAnswerFile_TaskCompleted;
        
        public event RetrieveAnswerFileCompletedEventHandler RetrieveAnswerFileCompleted;
        
        public event RetrieveAnswerFileForProfileCompletedEventHandler RetrieveAnswerFileForProfileCompleted;
        
        public event ExportAnswerFile_TaskCompletedEventHandler ExportAnswerFile_TaskCompleted;
        
        public event CheckAnswerFileStatus_TaskCompletedEventHandler CheckAnswerFileStatus_TaskCompleted;
        
        public event QueryAnswerFileStatusCompletedEventHandler QueryAnswerFileStatusCompleted;
        
        public event RetrieveHostCustomizationsCompletedEventHandler RetrieveHostCustomizationsCompleted;
        
        public event RetrieveHostCustomizationsForProfileCompletedEventHandler RetrieveHostCustomizationsForProfileCompleted;
        
        public event GenerateHostConfigTaskSpec_TaskCompletedEventHandler GenerateHostConfigTaskSpec_TaskCompleted;
        
        public event ApplyEntitiesConfig_TaskCompletedEventHandler ApplyEntitiesConfig_TaskCompleted;
        
        public event ValidateHostProfileComposition_TaskCompletedEventHandler ValidateHostProfileComposition_TaskCompleted;
        
        /// <summary>
        /// Subscriptions are stored per VimService instance, so handlers attached to one client
        /// object are not part of another client object's event.
        /// </summary>
        public event CompositeHostProfile_TaskCompletedEventHandler CompositeHostProfile_TaskCompleted;
    }
}

#pragma warning restore 1591

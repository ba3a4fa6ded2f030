/*
 * Declares the WCF service contract for the virtualization business layer;
 * VirtualizationBusinessLayerProxy implements it on the client side by forwarding each call. Every
 * operation carries the same three attributes: an explicit wire name, NetDataContractFormat, and a
 * CoreFaultContract fault declaration. The probe scheduling operations return a Guid, and the
 * status and results operations take a Guid task id; GetTaskStatus reports that task as Running,
 * Finished or NotFound. The credential, polling, threshold and permission operations are plain
 * request and reply calls. The contract extends IDisposable, so any implementation must also
 * provide Dispose.
 */
using ValteMex.Orion.Core.Common;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using ValteMex.VIM.Common.Models;

namespace ValteMex.VIM.Common
{
    /// <summary>
    /// The namespace and Name here, together with each operation's Name, form the message
    /// identities. Changing any of them breaks peers built against the old values, while renaming a
    /// C# method alone does not.
    /// </summary>
    [ServiceContract(
      Namespace = Strings.VirtualizationServiceNamespace,
      Name = "VirtualizationBusinessLayer")]
    public interface IVirtualizationBusinessLayer : IDisposable
    {
        #region EvteTo and Hyper-V support

        [OperationContract(Name = "ScheduleEvteToJobForESX")]
        [NetDataContractFormat]
        [FaultContract(typeof(CoreFaultContract))]
        void ScheduleEvteToJobForESX(int nodeId, bool executeImmediately);

        [OperationContract(Name = "ScheduleEvteToJobForVCenter")]
        [NetDataContractFormat]
        [FaultContract(typeof(CoreFaultContract))]
        void ScheduleEvteToJobForVCenter(int nodeId, bool executeImmediately);

        /// <summary>
        /// Takes both a stored credential id and a username and password; the contract itself does
        /// not say which one the service uses.
        /// </summary>
        [OperationContract(Name = "ScheduleEvteToProbeJobs")]
        [NetDataContractFormat]
        [FaultContract(typeof(CoreFaultContract))]
        Guid ScheduleEvteToProbeJobs(int[] nodeIds, long credentialId, string username, string password, bool editingExistingNodes);

        [OperationContract(Name = "ScheduleEvteToCredentialsTestProbeJobs")]
        [NetDataContractFormat]
        [FaultContract(typeof(CoreFaultContract))]
        Guid ScheduleEvteToCredentialsTestProbeJobs(int[] nodeIds, long credentialId, string username, string password, bool updateStatus);

        [OperationContract(Name = "ScheduleEvteToCredentialsTestProbeIPJobs")]
        [NetDataContractFormat]
        [FaultContract(typeof(CoreFaultContract))]
        Guid ScheduleEvteToCredentialsTestProbeIPJobs(string[] ipAddresses, int engineId, long credentialId, string username, string password);

        [OperationContract(Name = "RemoveEvteToPollingFromNodes")]
        [NetDataContractFormat]
        [FaultContract(typeof(CoreFaultContract))]
        void RemoveEvteToPollingFromNodes(int[] nodeIds);

        /// <summary>
        /// Returns a map keyed by int with a HostStatus for each entry, looked up by a Guid task id
        /// of the kind the scheduling operations return.
        /// </summary>
        [OperationContract(Name = "GetEvteToCredentialsTestProbeJobsResults")]
        [NetDataContractFormat]
        [FaultContract(typeof(CoreFaultContract))]
        IDictionary<int, HostStatus> GetEvteToCredentialsTestProbeJobsResults(Guid taskId);

        /// <summary>
        /// The wire name is IsTaskFinished, although the method is GetTaskStatus and returns three
        /// states rather than a bool; clients generated from the contract see the wire name.
        /// </summary>
        [OperationContract(Name = "IsTaskFinished")]
        [NetDataContractFormat]
        [FaultContract(typeof(CoreFaultContract))]
        BusinessLayerTaskStatus GetTaskStatus(Guid taskId);

        #endregion

        #region EvteTo Credentials Management

        [OperationContract(Name = "GetAllEvteToCredentials")]
        [NetDataContractFormat]
        [FaultContract(typeof(CoreFaultContract))]
        List<Credential> GetAllEvteToCredentials(string orderBy, bool ascending);

        /// <summary>
        /// Paged variant of GetAllEvteToCredentials that also takes offset and lines; rows is an
        /// out parameter, which WCF returns inside the reply message.
        /// </summary>
        [OperationContract(Name = "GetEvteToCredentials")]
        [NetDataContractFormat]
        [FaultContract(typeof(CoreFaultContract))]
        List<Credential> GetEvteToCredentials(string orderBy, bool ascending, int offset, int lines, out int rows);

        [OperationContract(Name = "GetAllEvteToCredentialsCorruptedIncluded")]
        [NetDataContractFormat]
        [FaultContract(typeof(CoreFaultContract))]
        List<Credential> GetAllEvteToCredentialsCorruptedIncluded(string orderBy, bool ascending);

        [OperationContract(Name = "GetEvteToCredentialsCorruptedIncluded")]
        [NetDataContractFormat]
        [FaultContract(typeof(CoreFaultContract))]
        List<Credential> GetEvteToCredentialsCorruptedIncluded(string orderBy, bool ascending, int offset, int lines, out int rows);

        [OperationContract(Name = "DeleteEvteToCredentials")]
        [NetDataContractFormat]
        [FaultContract(typeof(CoreFaultContract))]
        void DeleteEvteToCredentials(long[] credentialIDs);

        /// <summary>
        /// Returns a long, the same type that credential ids have in DeleteEvteToCredentials,
        /// AssignEvteToCredential and GetEvteToCredentialIdForNode.
        /// </summary>
        [OperationContract(Name = "AddEvteToCredential")]
        [NetDataContractFormat]
        [FaultContract(typeof(CoreFaultContract))]
        long AddEvteToCredential(Credential credential);

        [OperationContract(Name = "CheckEvteToCredentialName")]
        [NetDataContractFormat]
        [FaultContract(typeof(CoreFaultContract))]
        bool CheckEvteToCredentialName(string credentialName);

        [OperationContract(Name = "UpdateEvteToCredential")]
        [NetDataContractFormat]
        [FaultContract(typeof(CoreFaultContract))]
        void UpdateEvteToCredential(Credential credential, bool changePassword);

        [OperationContract(Name = "AssignEvteToCredential")]
        [NetDataContractFormat]
        [FaultContract(typeof(CoreFaultContract))]
        void AssignEvteToCredential(int[] nodeIds, long credentialId);

        [OperationContract(Name = "GetEvteToCredentialIdForNode")]
        [NetDataContractFormat]
        [FaultContract(typeof(CoreFaultContract))]
        long GetEvteToCredentialIdForNode(int nodeId);

        #endregion

        #region Polling Management

        //HyperV
        [OperationContract(Name = "UpdateHyperVPollingStatus")]
        [NetDataContractFormat]
        [FaultContract(typeof(CoreFaultContract))]
        void UpdateHyperVPollingStatus(int[] nodeIds, bool enable);

        [OperationContract(Name = "UpdateEvteToPollingStatus")]
        [NetDataContractFormat]
        [FaultContract(typeof(CoreFaultContract))]
        void UpdateEvteToPollingStatus(int[] nodeIds, bool enable);

        /// <summary>
        /// Published as UpdateEvteToPollingMethod while the C# method is UpdateHostPollingMethod;
        /// callers using the contract by its wire name must use the former.
        /// </summary>
        [OperationContract(Name = "UpdateEvteToPollingMethod")]
        [NetDataContractFormat]
        [FaultContract(typeof(CoreFaultContract))]
        void UpdateHostPollingMethod(int[] nodeIds, HostPollingMethod pollingMethod);

        /// <summary>
        /// The node is linked to a target named by two values together: a VimEntityType and an int
        /// entityId.
        /// </summary>
        [OperationContract(Name = "AssignNodeToVIMEntity")]
        [NetDataContractFormat]
        [FaultContract(typeof(CoreFaultContract))]
        void AssignNodeToVIMEntity(int nodeId, VimEntityType type, int entityId);

        #endregion

        #region EvteTo Thresholds Management

        [OperationContract(Name = "GetEvteToThresholds")]
        [NetDataContractFormat]
        [FaultContract(typeof(CoreFaultContract))]
        List<Threshold> GetEvteToThresholds();

        [OperationContract(Name = "UpdateEvteToThreshold")]
        [NetDataContractFormat]
        [FaultContract(typeof(CoreFaultContract))]
        Threshold UpdateEvteToThreshold(Threshold threshold);

        #endregion

        #region Callbacks from Jobsclient.exe

        /// <summary>
        /// Both callbacks carry the job information as a single string whose format this contract
        /// does not define.
        /// </summary>
        [OperationContract(Name = "ProcessFinishedProbeJobResults")]
        [NetDataContractFormat]
        [FaultContract(typeof(CoreFaultContract))]
        void ProcessFinishedProbeJobResults(string finishedJobInfo);

        [OperationContract(Name = "ProcessFailedProbeJobResults")]
        [NetDataContractFormat]
        [FaultContract(typeof(CoreFaultContract))]
        void ProcessFailedProbeJobResults(string finishedJobInfo);
        
        #endregion

        [OperationContract(Name = "GetTotalCountOfManagedEntities")]
        [NetDataContractFormat]
        [FaultContract(typeof(CoreFaultContract))]
        int GetTotalCountOfManagedEntities();

        /// <summary>
        /// The null default is a caller-side, compile-time value; WCF sends whatever value the
        /// caller ends up passing, including null.
        /// </summary>
        [OperationContract(Name = "GetWebUserPermission")]
        [NetDataContractFormat]
        [FaultContract(typeof(CoreFaultContract))]
        string GetWebUserPermission(string accountId, string permissionName, string defaultValue = null);

        [OperationContract(Name = "SetWebUserPermission")]
        [NetDataContractFormat]
        [FaultContract(typeof(CoreFaultContract))]
        int SetWebUserPermission(string accountId, string permissionName, string permissionValue);
    }

}

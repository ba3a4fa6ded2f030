/*
 * Client-side proxy for the virtualization business layer: it implements the same service contract
 * as the server and forwards every call unchanged to the inherited businessLayer object. Instances
 * come from the two static factories or the public constructor, and all of them defer to the
 * generic base class, which is parameterised with this class itself and the contract. Every
 * forwarding method wraps the call the same way: on any exception it first passes the exception to
 * the inherited exceptionDelegate and then rethrows it. The handler can therefore log or react,
 * but cannot stop the failure reaching the caller. Return values and out parameters pass straight
 * through.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel.Configuration;
using ValteMex.Orion.Core.Common;
using ValteMex.VIM.Common.Models;

namespace ValteMex.VIM.Common
{
    /// <summary>
    /// Implements the contract directly as well as through the base, so the compiler requires one
    /// forwarding member for each contract operation. Adding an operation to the interface means
    /// adding a matching wrapper here with the same try, handler and rethrow shape.
    /// </summary>
    public class VirtualizationBusinessLayerProxy : BusinessLayerProxyBase<VirtualizationBusinessLayerProxy, IVirtualizationBusinessLayer>, IVirtualizationBusinessLayer
    {
        /// <summary>
        /// Style: Protocol.Transport.ServiceModelType
        /// </summary>
        public const string DefaultBindingName = "VIM.NetTcpBinding.ToVirtualizationBusinessLayer";
        /// <summary>
        /// This constructor is basically only for some unit/integration tests
        /// but feel free to use it.
        /// </summary>
        public VirtualizationBusinessLayerProxy(
            string host,
            string port,
            HandleBusinessLayerException exceptionDelegate,
            IBindingConfigurationElement bindingconfiguration
            )
            : base(host, port, exceptionDelegate, bindingconfiguration)
        {
        }
        /// <summary>
        /// Builds a proxy from the base class's defaults, supplying only the handler that every
        /// wrapper calls before rethrowing.
        /// </summary>
        public static VirtualizationBusinessLayerProxy CreateVirtualizationBusinessLayerProxy(
            HandleBusinessLayerException exceptionHandler)
        {
            return CreateBusinessLayerProxy(exceptionHandler);
        }
        /// <summary>
        /// Same as the other factory, but passes an explicit binding configuration to the base
        /// class instead of leaving the choice to it.
        /// </summary>
        public static VirtualizationBusinessLayerProxy CreateVirtualizationBusinessLayerProxy(
            HandleBusinessLayerException exceptionHandler, IBindingConfigurationElement bindingConfiguration)
        {
            return CreateBusinessLayerProxy(exceptionHandler, bindingConfiguration);
        }
        
        /// <summary>
        /// Feeds the public constant into the base class's override point, so the binding name is
        /// defined once and other code can read it without an instance.
        /// </summary>
        protected override string _DefaultBindingName
        {
            get { return DefaultBindingName; }
        }
        /// <summary>
        /// A composite format template with two positional placeholders, {0} and {1}; the property
        /// returns it unfilled, and nothing in this class substitutes values into it.
        /// </summary>
        protected override string _TcpChannelUrl
        {
            get { return "net.tcp://{0}:{1}/orion/vim/businesslayer"; }
        }

        public List<Credential> GetEvteToCredentials(string orderBy, bool ascending, int offset, int lines, out int rows)
        {
            try 
            {
                // rows is assigned only by the remote call; if that call throws, the method never
                // returns normally, so the caller never sees an unassigned out value.
                return businessLayer.GetEvteToCredentials(orderBy, ascending, offset, lines, out rows);
            }
            catch (Exception ex)
            {
                // The handler runs before the rethrow; if the handler itself throws, that new
                // exception propagates instead of ex.
                exceptionDelegate(ex);
                // A bare throw keeps the original stack trace; throw ex would reset the trace to
                // this line.
                throw;
            }

        }

        /// <summary>
        /// Same paging and out-parameter behaviour as GetEvteToCredentials, forwarded to the
        /// operation whose name adds CorruptedIncluded.
        /// </summary>
        public List<Credential> GetEvteToCredentialsCorruptedIncluded(string orderBy, bool ascending, int offset, int lines, out int rows)
        {
            try
            {
                return businessLayer.GetEvteToCredentialsCorruptedIncluded(orderBy, ascending, offset, lines, out rows);
            }
            catch (Exception ex)
            {
                exceptionDelegate(ex);
                throw;
            }

        }

        /// <summary>
        /// Unpaged counterpart of GetEvteToCredentials: the same ordering arguments, but no offset,
        /// line count or row count.
        /// </summary>
        public List<Credential> GetAllEvteToCredentials(string orderBy, bool ascending)
        {
            try
            {
                return businessLayer.GetAllEvteToCredentials(orderBy, ascending);
            }
            catch (Exception ex)
            {
                exceptionDelegate(ex);
                throw;
            }
        }

        public List<Credential> GetAllEvteToCredentialsCorruptedIncluded(string orderBy, bool ascending)
        {
            try
            {
                return businessLayer.GetAllEvteToCredentialsCorruptedIncluded(orderBy, ascending);
            }
            catch (Exception ex)
            {
                exceptionDelegate(ex);
                throw;
            }
        }

        /// <summary>
        /// Void operations still go through the wrapper, so a failed delete reaches both the
        /// handler and the caller.
        /// </summary>
        public void DeleteEvteToCredentials(long[] credentialIDs)
        {
            try
            {
                businessLayer.DeleteEvteToCredentials(credentialIDs);
            }
            catch (Exception ex)
            {
                exceptionDelegate(ex);
                throw;
            }
        }

        public bool CheckEvteToCredentialName(string credentialName)
        {
            try
            {
                return businessLayer.CheckEvteToCredentialName(credentialName);
            }
            catch (Exception ex)
            {
                exceptionDelegate(ex);
                throw;
            }
        }

        public long AddEvteToCredential(Credential credential)
        {
            try
            {
                return businessLayer.AddEvteToCredential(credential);
            }
            catch (Exception ex)
            {
                exceptionDelegate(ex);
                throw;
            }
        }

        public void UpdateEvteToCredential(Credential credential, bool changePassword)
        {
            try
            {
                businessLayer.UpdateEvteToCredential(credential, changePassword);
            }
            catch (Exception ex)
            {
                exceptionDelegate(ex);
                throw;
            }
        }

        /// <summary>
        /// The parameter is named credentialID here and credentialId in the contract; interface
        /// methods bind by position and type, so the spelling difference has no effect.
        /// </summary>
        public void AssignEvteToCredential(int[] nodeIds, long credentialID)
        {
            try
            {
                businessLayer.AssignEvteToCredential(nodeIds, credentialID);
            }
            catch (Exception ex)
            {
                exceptionDelegate(ex);
                throw;
            }
        }

        public long GetEvteToCredentialIdForNode(int nodeId)
        {
            try
            {
                return businessLayer.GetEvteToCredentialIdForNode(nodeId);
            }
            catch (Exception ex)
            {
                exceptionDelegate(ex);
                throw;
            }
        }

        public void ScheduleEvteToJobForESX(int nodeId, bool executeImmediately)
        {
            try
            {
                businessLayer.ScheduleEvteToJobForESX(nodeId, executeImmediately);
            }
            catch (Exception ex)
            {
                exceptionDelegate(ex);
                throw;
            }
        }

        public void ScheduleEvteToJobForVCenter(int nodeId, bool executeImmediately)
        {
            try
            {
                businessLayer.ScheduleEvteToJobForVCenter(nodeId, executeImmediately);
            }
            catch (Exception ex)
            {
                exceptionDelegate(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the service's task Guid unchanged and keeps no local record of the task; its
        /// status and results are only available through GetTaskStatus and
        /// GetEvteToCredentialsTestProbeJobsResults.
        /// </summary>
        public Guid ScheduleEvteToProbeJobs(int[] nodeIds, long credentialId, string username, string password,
                                            bool editingExistingNodes)
        {
            try
            {
                return businessLayer.ScheduleEvteToProbeJobs(nodeIds, credentialId, username, password, editingExistingNodes);
            }
            catch (Exception ex)
            {
                exceptionDelegate(ex);
                throw;
            }
        }

        public Guid ScheduleEvteToCredentialsTestProbeJobs(int[] nodeIds, long credentialId, string username, string password, bool updateStatus)
        {
            try
            {
                return businessLayer.ScheduleEvteToCredentialsTestProbeJobs(nodeIds, credentialId, username, password, updateStatus);
            }
            catch (Exception ex)
            {
                exceptionDelegate(ex);
                throw;
            }
        }

        /// <summary>
        /// Takes IP address strings on one engine id instead of node ids; the arguments are
        /// forwarded in the order the contract declares.
        /// </summary>
        public Guid ScheduleEvteToCredentialsTestProbeIPJobs(string[] ipAddresses, int engineID, long credentialId, string username, string password)
        {
            try
            {
                return businessLayer.ScheduleEvteToCredentialsTestProbeIPJobs(ipAddresses, engineID, credentialId, username, password);
            }
            catch (Exception ex)
            {
                exceptionDelegate(ex);
                throw;
            }
        }

        public void RemoveEvteToPollingFromNodes(int[] nodeIds)
        {
            try
            {
                businessLayer.RemoveEvteToPollingFromNodes(nodeIds);
            }
            catch (Exception ex)
            {
                exceptionDelegate(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the dictionary exactly as the channel hands it back, with no checks or filtering
        /// on this side.
        /// </summary>
        public IDictionary<int, HostStatus> GetEvteToCredentialsTestProbeJobsResults(Guid taskId)
        {
            try
            {
                return businessLayer.GetEvteToCredentialsTestProbeJobsResults(taskId);
            }
            catch (Exception ex)
            {
                exceptionDelegate(ex);
                throw;
            }
        }

        /// <summary>
        /// Implements the operation published on the wire as IsTaskFinished; the contract's Name
        /// attribute, not this C# name, decides the message name.
        /// </summary>
        public BusinessLayerTaskStatus GetTaskStatus(Guid taskId)
        {
            try
            {
                return businessLayer.GetTaskStatus(taskId);
            }
            catch (Exception ex)
            {
                exceptionDelegate(ex);
                throw;
            }
        }

        public void UpdateHyperVPollingStatus(int[] nodeIds, bool enable)
        {
            try
            {
                businessLayer.UpdateHyperVPollingStatus(nodeIds, enable);
            }
            catch (Exception ex)
            {
                exceptionDelegate(ex);
                throw;
            }
        }

        public void UpdateEvteToPollingStatus(int[] nodeIds, bool enable)
        {
            try
            {
                businessLayer.UpdateEvteToPollingStatus(nodeIds, enable);
            }
            catch (Exception ex)
            {
                exceptionDelegate(ex);
                throw;
            }
        }

        public void UpdateHostPollingMethod(int[] nodeIds, HostPollingMethod pollingMethod)
        {
            try
            {
                businessLayer.UpdateHostPollingMethod(nodeIds, pollingMethod);
            }
            catch (Exception ex)
            {
                exceptionDelegate(ex);
                throw;
            }
        }
        /// <summary>
        /// Both ends interpret the numeric VimEntityType value the same way only if they share that
        /// enum's member order.
        /// </summary>
        public void AssignNodeToVIMEntity(int nodeId, VimEntityType type, int entityId)
        {
            try
            {
                businessLayer.AssignNodeToVIMEntity(nodeId, type, entityId);
            }
            catch (Exception ex)
            {
                exceptionDelegate(ex);
                throw;
            }
        }

        public Threshold UpdateEvteToThreshold(Threshold threshold)
        {
            try
            {
                return businessLayer.UpdateEvteToThreshold(threshold);
            }
            catch (Exception ex)
            {
                exceptionDelegate(ex);
                throw;
            }
        }

        public List<Threshold> GetEvteToThresholds()
        {
            try
            {
                return businessLayer.GetEvteToThresholds();
            }
            catch (Exception ex)
            {
                exceptionDelegate(ex);
                throw;
            }
        }

        /// <summary>
        /// Forwards the callback payload as an opaque string, with no parsing on this side.
        /// </summary>
        public void ProcessFinishedProbeJobResults(string finishedJobInfo)
        {
            try
            {
                businessLayer.ProcessFinishedProbeJobResults(finishedJobInfo);
            }
            catch (Exception ex)
            {
                exceptionDelegate(ex);
                throw;
            }
        }


        public void ProcessFailedProbeJobResults(string finishedJobInfo)
    {
        try
        {
            businessLayer.ProcessFailedProbeJobResults(finishedJobInfo);
        }
        catch (Exception ex)
        {
            exceptionDelegate(ex); 
            throw;
        } 
    }

        public int GetTotalCountOfManagedEntities()
        {
            try
            {
                return businessLayer.GetTotalCountOfManagedEntities();
            }
            catch (Exception ex)
            {
                exceptionDelegate(ex);
                throw;
            }
        }

        /// <summary>
        /// The null default is compiled into each call site according to the static type used; the
        /// interface declares the same null, so calling through either type sends the same value.
        /// </summary>
        public string GetWebUserPermission(string accountId, string permissionName, string defaultValue = null)
        {
            try
            {
                return businessLayer.GetWebUserPermission(accountId, permissionName, defaultValue);
            }
            catch (Exception ex)
            {
                exceptionDelegate(ex);
                throw;
            }
        }

        public int SetWebUserPermission(string accountId, string permissionName, string permissionValue)
        {
            try
            {
                return businessLayer.SetWebUserPermission(accountId, permissionName, permissionValue);
            }
            catch (Exception ex)
            {
                exceptionDelegate(ex);
                throw;
            }
        }
    }
}

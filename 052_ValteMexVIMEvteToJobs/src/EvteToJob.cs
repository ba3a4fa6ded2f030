/*
 * Runs one polling pass against a single target node and stores the outcome as XML through the job
 * host. Execute gets the job description service from the host, GetJobResults reads the detail
 * configuration and the credential from the job description, and ExecuteInternal connects, picks
 * the Vim25 or Vim2 poller from what the SDK URI supports, merges extension-requested entities
 * into the queries, polls, then runs poll extensions on the polled class objects. Most failures
 * become an EvteToJobResults with an error state and message instead of an exception. Exceptions
 * still escape for a null host, a missing description service, or errors while storing the
 * results.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Linq;

using log4net;

using ValteMex.VIM.Strings;
using ValteMex.VIM.Common.Models;
using ValteMex.VIM.Contract;
using ValteMex.VIM.EvteTo.Jobs.EvteToService;
using ValteMex.VIM.EvteTo.Util.EvteToService;
using ValteMex.VIM.EvteTo.Util.EvteToEntities;
using ValteMex.JobEngine;
using ValteMex.JobEngine.Serialization;
using ValteMex.JobEngine.Streaming;
using ValteMex.Logging;
using ValteMex.Orion.Core.Common;

namespace ValteMex.VIM.EvteTo.Jobs
{
    /// <summary>
    /// The job engine drives it through the host-based Execute; the overload taking only result
    /// storage is not supported.
    /// </summary>
    public class EvteToJob : IJob2
    {
        /// <summary>
        /// Assigned at the start of Execute and read by GetConfiguration, GetCredential and
        /// ExecuteInternal. Calling any of those before Execute has set it fails with a null
        /// reference.
        /// </summary>
        private IJobDescriptionService jobDescriptionService;
        private static readonly Log log = new Log();
        /// <summary>
        /// Target node address, set by ExecuteInternal from the job description and reused in every
        /// log message and when constructing either poller.
        /// </summary>
        string address;

        /// <summary>
        /// Chooses the base resource message in GetPollingErrorMessage: Polling for failures while
        /// reading parameters or polling, Connecting for failures during connect.
        /// </summary>
        private enum PollingErrorMessageType
        {
            Polling,
            Connecting
        }

        public void Execute(IJobExecutionHost host)
        {
            try
            {
                if (null == host)
                {
                    throw new ArgumentNullException("host");
                }

                // Every later step reads the job description through this service, so without it
                // the job cannot start and throws instead of storing an error result.
                jobDescriptionService = host.GetHostService<IJobDescriptionService>();
                if (null == jobDescriptionService)
                {
                    throw new InvalidOperationException("Unable to retrieve Job Description Service");
                }
                // GetJobResults turns most failures into an error result, so output is normally
                // non-null and is stored even when polling failed.
                var output =GetJobResults();
                
                var jobResultStorage = host.GetHostService<IJobResultStorage>();

                // The result stream name is the key under which the serialized EvteToJobResults
                // are stored; a reader of the results must use the same name.
                using (Stream stream = jobResultStorage.CreateStream("VIM.Job.resultInfo"))
                {
                    var xmlSerializer = new XmlSerializer(typeof(EvteToJobResults));
                    xmlSerializer.Serialize(stream, output);
                }
            }
            catch (Exception ex)
            {
                // Logged and rethrown so the job engine still sees the failure.
                log.ErrorFormat("Exception: {0}", ex);
                throw;
            }
        }

        public void Cancel()
        {
        }

        /// <summary>
        /// Only the host-based overload is supported; this one always throws.
        /// </summary>
        public void Execute(IJobResultStorage output)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns just the base message when description is null or empty, otherwise "base -
        /// description". For example, Connecting with description "timeout" yields the Connecting
        /// resource text followed by " - timeout".
        /// </summary>
        private string GetPollingErrorMessage(PollingErrorMessageType type, string description)
        {
            var mesage = Resources.VIMLIBCODE_AK0_14;
            switch (type)
            {
                case PollingErrorMessageType.Connecting:
                    mesage = Resources.VIMLIBCODE_AK0_15;
                    break;
            }
            return string.IsNullOrEmpty(description)?mesage:String.Format("{0} - {1}",mesage,description); 
        }

        /// <summary>
        /// Stops at the first missing input. With no configuration the error result has no node id,
        /// infrastructure type or polling task, because those come from the configuration; with no
        /// credential they are filled in. Exceptions from ExecuteInternal are logged and returned
        /// as a Polling error carrying the exception message.
        /// </summary>
        private EvteToJobResults GetJobResults()
        {
            var detailConfiguration = GetConfiguration();
            if (detailConfiguration == null)
            {
                return new EvteToJobResults
                           {
                               JobState = EvteToJobState.Error,
                               JobErrorMessage = GetPollingErrorMessage(PollingErrorMessageType.Polling,Resources.VIMLIBCODE_AK0_16)
                           };
            }
            var credential = GetCredential();
            if (credential == null)
            {
                return new EvteToJobResults(detailConfiguration.NodeId, detailConfiguration.InfrastructureType, detailConfiguration.PollingTask)
                           {
                               JobState = EvteToJobState.Error,
                               JobErrorMessage = GetPollingErrorMessage(PollingErrorMessageType.Polling,Resources.VIMLIBCODE_AK0_18)
                           };
            }
            try
            {
                return ExecuteInternal(detailConfiguration, credential);
            }
            catch (Exception ex)
            {
                log.Error("Error while polling EvteTo device.", ex);
                return new EvteToJobResults(detailConfiguration.NodeId, detailConfiguration.InfrastructureType, detailConfiguration.PollingTask)
                           {
                               JobState = EvteToJobState.Error,
                               JobErrorMessage = GetPollingErrorMessage(PollingErrorMessageType.Polling,ex.Message)
                           };
            }
        }
        #region Get Job Parameters
        /// <summary>
        /// Any failure, including a missing job description, is logged and yields null, which
        /// GetJobResults reports as an error.
        /// </summary>
        private EvteToJobDetailConfiguration GetConfiguration()
        {
            EvteToJobDetailConfiguration result = null;
            try
            {
                result = Serializer.FromXmlString<EvteToJobDetailConfiguration>(jobDescriptionService.JobDescription.JobDetailConfiguration);
            }
            catch(Exception ex)
            {
                log.Error("Can't get configuration from JobDetailConfiguration",ex);
            }
            return result;
        }
        /// <summary>
        /// Returns null instead of throwing when Create fails; ExecuteInternal reports that as a
        /// Polling error.
        /// </summary>
        private EvteToJobPropertyDescription GetPropertyDescription(EvtetoApiVersion apiVersion)
        {
            EvteToJobPropertyDescription result = null;
            try
            {
                result = EvteToJobPropertyDescription.Create(apiVersion);
            }
            catch (Exception ex)
            {
                log.Error("Can't get property description from JobDetailConfiguration", ex);
            }
            return result;
        }
        /// <summary>
        /// Deserializes the credential from the job description's credential data; any failure is
        /// logged and yields null.
        /// </summary>
        private EvteToCredential GetCredential()
        {
            EvteToCredential result = null;
            try
            {
                result = SerializationHelper<EvteToCredential>.FromXml(jobDescriptionService.JobDescription.Credential.Data);
            }
            catch (Exception ex)
            {
                log.Error("Can't get credential from JobDetailConfiguration", ex);
            }
            return result;
        }
        #endregion
        /// <summary>
        /// Connects, reads the API version, builds the queries, polls and runs extensions, in that
        /// order. Connection failures return early: a login failure maps to BadCredentials, using
        /// the inner exception's message when there is one, and any other exception maps to Error.
        /// The connect call sits outside the try whose finally disconnects, so a failed connect
        /// returns without calling Disconnect.
        /// </summary>
        public EvteToJobResults ExecuteInternal(EvteToJobDetailConfiguration configuration, EvteToCredential credential)
        {
            address = jobDescriptionService.JobDescription.TargetNode.Address;
            // The configured service URI is a format string whose {0} is replaced by the address
            // as formatted by ToStringIpForUri.
            string sdkUri = string.Format(configuration.Service.URI, address.ToStringIpForUri());
            // Adds a vmObject property of the form "InfrastructureType:address" to the log4net
            // thread context for every log line in this block; disposing removes it again.
            using (var logProp = new LogProperty("vmObject", String.Format("{0}:{1}", configuration.InfrastructureType, address)))
            {
                log.DebugFormat("EvteTo Polling Job starts Polling node {0} at {1}", address, DateTime.Now);
                var caller = new EvteToVim2Connection("ServiceInstance");
                try
                {
                    // The API timeout TimeSpan is cast to whole milliseconds, so 90 seconds
                    // becomes 90000 and any fractional millisecond is dropped.
                    caller.Connect((int)configuration.PollingTask.APITimeout.TotalMilliseconds, sdkUri, credential.Username, credential.Password);
                }
                catch (EvtetoLoginFailedException exception)
                {
                    log.ErrorFormat("EvteTo Polling Job error for node {0} - error while connecting to EvteTo device: {1}", address, exception);
                    return new EvteToJobResults(configuration.NodeId, configuration.InfrastructureType, configuration.PollingTask)
                               {
                                   JobState = EvteToJobState.BadCredentials,
                                   JobErrorMessage = GetPollingErrorMessage(PollingErrorMessageType.Connecting, (exception.InnerException==null)?exception.Message: exception.InnerException.Message)
                               };
                }
                catch (Exception exception)
                {
                    log.ErrorFormat("EvteTo Polling Job error for node {0} - error while connecting to EvteTo device: {1}", address, exception);
                    return new EvteToJobResults(configuration.NodeId, configuration.InfrastructureType, configuration.PollingTask)
                               {
                                   JobState = EvteToJobState.Error,
                                   JobErrorMessage = GetPollingErrorMessage(PollingErrorMessageType.Connecting, exception.Message)
                               };
                }

                try
                {
                    EvteToJobResults v25Result = null;
                    // Applies the same millisecond timeout to the service calls made after login.
                    caller.Service.Timeout = (int)(configuration.PollingTask.APITimeout.TotalMilliseconds);
                    // If the service content or its about block is missing, the default
                    // EvtetoApiVersion value is used to describe the polled classes.
                    var apiVersion = default(EvtetoApiVersion);
                    if ((caller != null) && (caller.ServiceContent != null) && (caller.ServiceContent.about != null))
                    {
                        apiVersion = EvtetoApiVersionHelper.Get(caller.ServiceContent.about.apiVersion);
                    }

                    // The base queries must exist before extensions can add their entities to them
                    // below.
                    var propertyDescription = GetPropertyDescription(apiVersion);
                    if (propertyDescription == null)
                    {
                        return new EvteToJobResults(configuration.NodeId, configuration.InfrastructureType, configuration.PollingTask)
                                   {
                                       JobState = EvteToJobState.Error,
                                       JobErrorMessage = GetPollingErrorMessage(PollingErrorMessageType.Polling,Resources.VIMLIBCODE_AK0_17)
                                   };
                    }

                    // Vim25 is used whenever the URI reports it; otherwise polling falls back to
                    // Vim2 on the already connected caller.
                    var versions = EvtetoVersionUtil.GetSupportedVersions(sdkUri);
                    if (versions.Contains(EvtetoServiceVersion.Vim25))
                    {
                        EvteToVim25Connection v25Connection = null;
                        try
                        {
                            // Wraps the connected caller for Vim25. Its content is disposed in the
                            // finally below, while the caller itself is disconnected by the outer
                            // finally.
                            v25Connection = EvteToVim25Connection.CreateFrom(caller, "ServiceInstance");
                            var v25Poller = new EvtetoVim25Poller(address);
                            // This first context has no class objects or login cookie yet. It only
                            // asks extensions which entities they need, and those are merged into
                            // the queries before polling.
                            var context = new EvtetoPollingJobContext
                                              {
                                                  ServiceVersion = EvtetoServiceVersion.Vim25,
                                                  ApiVersion = apiVersion,
                                                  PollingInfrastructureType = configuration.InfrastructureType,
                                                  SdkUri = sdkUri,
                                                  NodeID = configuration.NodeId,
                                                  ClassObjects = null,
                                                  LoginCookie = null,
                                                  IgnoredModules = configuration.IgnoredModules,
                                                  PollingTask = configuration.PollingTask
                                              };

                            propertyDescription.AddAdditionalProperties(EvtetoPollingExtensionLoader.Instance.GetPolledEntities(context));
                            log.DebugFormat("EvteTo Polling - Vim25 Poll method starts for node {0} at {1}", address, DateTime.Now);
                            v25Result = v25Poller.Poll(configuration, propertyDescription, v25Connection);
                            log.DebugFormat("EvteTo Polling - Vim25 Poll method finished for node {0} at {1}", address, DateTime.Now);
                            // Rebuilt after polling so that extensions receive the polled class
                            // objects, the infrastructure type the poll reported, and the
                            // connection's cookie collection.
                            context = new EvtetoPollingJobContext
                                          {
                                              ServiceVersion = EvtetoServiceVersion.Vim25,
                                              ApiVersion = apiVersion,
                                              PollingInfrastructureType = v25Result.InfrastructureType,
                                              SdkUri = sdkUri,
                                              NodeID = configuration.NodeId,
                                              ClassObjects = v25Result.ClassObjects,
                                              LoginCookie = v25Connection.GetCookieCollection(),
                                              IgnoredModules = configuration.IgnoredModules,
                                              PollingTask = configuration.PollingTask
                                          };
                            // Extension output is attached to the same result object that is
                            // returned.
                            v25Result.ExtensionResults = EvtetoPollingExtensionLoader.Instance.ExecutePollExtensions(context);
                        }
                        finally
                        {
                            if (v25Connection != null)
                            {
                                v25Connection.DisposeContent();
                            }
                        }
                    }
                    else
                    {
                        // Mirrors the Vim25 branch, but polls and reads cookies through caller
                        // itself, so no extra connection needs disposing.
                        var v25Poller = new EvtetoVim2Poller(address);
                        var context = new EvtetoPollingJobContext
                                          {
                                              ServiceVersion = EvtetoServiceVersion.Vim2,
                                              ApiVersion = apiVersion,
                                              PollingInfrastructureType = configuration.InfrastructureType,
                                              SdkUri = sdkUri,
                                              NodeID = configuration.NodeId,
                                              ClassObjects = null,
                                              LoginCookie = null,
                                              IgnoredModules = configuration.IgnoredModules,
                                              PollingTask = configuration.PollingTask
                                          };
                        propertyDescription.AddAdditionalProperties(EvtetoPollingExtensionLoader.Instance.GetPolledEntities(context));
                        log.DebugFormat("EvteTo Polling - Vim2 Poll method starts for node {0} at {1}", address, DateTime.Now);
                        v25Result = v25Poller.Poll(configuration, propertyDescription, caller);
                        log.DebugFormat("EvteTo Polling - Vim2 Poll method finished for node {0} at {1}", address, DateTime.Now);
                        context = new EvtetoPollingJobContext
                                      {
                                          ServiceVersion = EvtetoServiceVersion.Vim2,
                                          ApiVersion = apiVersion,
                                          PollingInfrastructureType = v25Result.InfrastructureType,
                                          SdkUri = sdkUri,
                                          NodeID = configuration.NodeId,
                                          ClassObjects = v25Result.ClassObjects,
                                          LoginCookie = caller.GetCookieCollection(),
                                          IgnoredModules = configuration.IgnoredModules,
                                          PollingTask = configuration.PollingTask
                                      };
                        v25Result.ExtensionResults = EvtetoPollingExtensionLoader.Instance.ExecutePollExtensions(context);
                    }

                    log.DebugFormat("EvteTo Job Polling node {0} finished at {1}", address, DateTime.Now);
                    // Whichever branch ran, this is the poller's result with ExtensionResults
                    // filled in.
                    return v25Result;

                }
                finally
                {
                    // Disconnect failures are only logged as warnings, so they cannot replace the
                    // returned result or an exception already propagating.
                    try
                    {
                        caller.Disconnect();
                    }
                    catch (Exception ex)
                    {
                        log.Warn("Unable to disconnect EvteTo connection", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Scope for one log4net ThreadContext property: the value is set on construction and
        /// removed on dispose. A property of the same name set earlier is overwritten, and
        /// disposing removes it instead of restoring the old value.
        /// </summary>
        private class LogProperty : IDisposable
        {
            private string name;

            public LogProperty(string name, string value)
            {
                this.name = name;
                ThreadContext.Properties[name] = value;
            }

            public void Dispose()
            {
                ThreadContext.Properties.Remove(name);
            }
        }
    }
}

/*
 * Holds one shared TopologyConfigReader, created lazily on first access of Instance. It turns
 * configuration entries into topology discovery requests and passes them to a task handler to sync
 * with the task table. Building and syncing go through the injected request builder and task
 * handler, so this class only collects, keys and forwards the requests.
 */
using dradaria.agent.framework;
using dradaria.agent.TopologyCommon.Contracts;
using log4net;
using log4net.Layout;
using System;
using System.Collections;
using System.Collections.Generic;
using dradaria.agent.framework.serverproxy;

namespace dradaria.agent.TopologyCommon
{
    public class TopologyConfigReader
    {
        public static readonly IAgentLog LOG = new AgentLog(LogManager.GetLogger(typeof(TopologyConfigReader)));
        private static readonly Lazy<TopologyConfigReader> LazyTopologyConfigReader = new Lazy<TopologyConfigReader>(() => new TopologyConfigReader());
        public static TopologyConfigReader Instance
        {
            get
            {
                return LazyTopologyConfigReader.Value;
            }
        }

        private readonly object _lockObject = new object();

        private TopologyConfigReader()
        {
        }

        /// <summary>
        /// Builds topology discovery requests from the configuration and syncs them with the task table.
        /// Calls are serialized by a lock, so concurrent callers do not interleave.
        /// </summary>
        public void ProcessTopologyTConfigs(T_Config[] topologyConfigData, Hashtable mTaskTable, int applianceId,
            ITopologyRequestBuilder topologyRequestBuilder, ITopologyTaskHandler topologyTaskHandler, IAgentLog logg = null)
        {
            IAgentLog LOG = logg ?? TopologyConfigReader.LOG;
            lock (_lockObject)
            {
                SortedDictionary<string, DTORequest> topologyTasks = new SortedDictionary<string, DTORequest>();
                // Only the first element of topologyConfigData is read. A null or empty array
                // throws here, outside the try, so the exception leaves the method.
                if (topologyConfigData[0].ComplexValues != null)
                {
                    foreach (T_Config configData in topologyConfigData[0].ComplexValues)
                    {
                        try
                        {
                            DTORequest topologyRequest = topologyRequestBuilder.BuildTopologyDiscoveryRequest(configData, applianceId);
                            LOG.DebugFormat("Topology task is created for taskID {0}", topologyRequest.TaskID);
                            // Requests are keyed by TaskID text in string order, so IDs 9 and 10
                            // sort as "10" before "9". A repeated TaskID makes Add throw; the
                            // exception is logged and the first request is kept.
                            topologyTasks.Add(topologyRequest.TaskID.ToString(), topologyRequest);
                        }
                        catch (Exception ex)
                        {
                            LOG.Error("Exception during BuildTopologyDiscoveryRequest {0}", ex);
                        }
                    }
                }

                if (topologyTasks.Count == 0)
                {
                    LOG.WarnFormat("zero task received executing GetConfig - Not task configured or all tasks deleted");
                }
                LOG.DebugFormat($"Syncing {topologyTasks.Count} tasks ");
                // The sync runs even when no requests were built, so the handler receives the
                // current set every time, including an empty one.
                topologyTaskHandler.SyncTopologyTask(mTaskTable, topologyTasks);
                LOG.DebugFormat($"Syncing {topologyTasks.Count} tasks complete");
            }
        }
    }
}

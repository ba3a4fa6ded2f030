using System;
using System.Collections;
using System.Collections.Generic;
using dradaria.agent.framework;
using dradaria.agent.framework.rpc;
using dradaria.agent.framework.serverproxy;
using dradaria.agent.TopologyCommon;

namespace dradaria.agent.host
{
    /// <summary>
    /// The scan task table: tasks that the agent sets up from the server's configuration (the topology
    /// discovery jobs of config type "Topology"), each run by its module when its schedule makes it due.
    /// </summary>
    public partial class Agent
    {
        public const string TopologyConfigType = "Topology";

        private readonly Hashtable scanTaskTable = new Hashtable();

        public Hashtable ScanTaskTable
        {
            get { return scanTaskTable; }
        }

        /// <summary>
        /// Brings the table in step with the server's topology configuration, then runs the tasks that
        /// are due; returns how many ran. A task that has run and does not recur stays in the table
        /// (so the same job is not taken again) until the server changes or drops it.
        /// </summary>
        public int RunScanTasks()
        {
            T_Config[] topologyConfigs = ServerProxy.Instance.GetConfig(new string[] { TopologyConfigType });
            if (topologyConfigs != null && topologyConfigs.Length > 0)
            {
                TopologyConfigReader.Instance.ProcessTopologyTConfigs(topologyConfigs, scanTaskTable, ApplianceConfig.Instance.ApplianceID,
                    new TopologyRequestBuilder(), new TopologyTaskHandler(new TopologyScheduler()));
            }
            List<DTORequest> due = new List<DTORequest>();
            lock (scanTaskTable)
            {
                foreach (DictionaryEntry entry in scanTaskTable)
                {
                    DTORequest request = (DTORequest)entry.Value;
                    if (request.IsDue(DateTime.UtcNow))
                    {
                        due.Add(request);
                    }
                }
            }
            foreach (DTORequest request in due)
            {
                DTOResponse response = Run(request);
                if (response != null)
                {
                    DataSender.getInstance().EnqueueForSubmit(response, request.TaskID);
                }
                request.ScanDone(DateTime.UtcNow);
                Console.WriteLine("Agent: scan task {0} ran {1}", request.TaskID, request.ImplementationClass);
            }
            return due.Count;
        }
    }
}

/*
 * Declares how a task table is reconciled with a received set of topology requests: one sync entry
 * point plus three finders for deleted, modified and new tasks.
 */
using System.Collections;
using System.Collections.Generic;
using dradaria.agent.framework;

namespace dradaria.agent.TopologyCommon.Contracts
{
    public interface ITopologyTaskHandler
    {
        void SyncTopologyTask(Hashtable mTaskTable,
            SortedDictionary<string, DTORequest> newTopologyTaskList);

        List<KeyValuePair<string, DTORequest>> FindDeletedTasks(SortedDictionary<string, DTORequest> currentTopologyTasks,
            SortedDictionary<string, DTORequest> mTopologyTaskTable);

        /// <summary>
        /// sharedTasks returns every current entry whose task id is also in the received list,
        /// whether or not it changed.
        /// </summary>
        List<KeyValuePair<string, DTORequest>> FindAndUpdateModifiedTasks(
            SortedDictionary<string, DTORequest> currentTopologyTasks,
            SortedDictionary<string, DTORequest> receivedTopologyTasks,
            out List<KeyValuePair<string, DTORequest>> sharedTasks);

        List<KeyValuePair<string, DTORequest>> FindAndCreateNewTasks(
            SortedDictionary<string, DTORequest> currentTopologyTasks,
            SortedDictionary<string, DTORequest> newTopologyTaskList);
    }
}

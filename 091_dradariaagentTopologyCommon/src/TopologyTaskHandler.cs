/*
 * Reconciles a shared task table with the latest received set of topology scan requests. It
 * snapshots the table's topology entries under a lock and sorts them against the received list
 * into deleted, modified and new. It registers schedules for the modified and new ones through the
 * injected scheduler, then applies removals, replacements and insertions under a second lock.
 * Table entries use a composite key, while the received list is keyed by bare task id, so each
 * comparison converts between the two forms with GetTaskIdFromCompositeKey or GetCompositeKey.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using dradaria.agent.framework;
using dradaria.agent.framework.util;
using dradaria.agent.TopologyCommon.Contracts;
using log4net;

namespace dradaria.agent.TopologyCommon
{
    public class TopologyTaskHandler: ITopologyTaskHandler
    {
        /// <summary>
        /// Receives a schedule update for each modified or new task before that task is written
        /// into the table.
        /// </summary>
        private readonly ITopologyScheduler _topologyScheduler;
        private readonly IAgentLog _logger;

        /// <summary>
        /// Shared default logger, used when the constructor gets no logger.
        /// </summary>
        public static readonly IAgentLog LOG = new AgentLog(LogManager.GetLogger(typeof(TopologyTaskHandler)), null, null);

        public TopologyTaskHandler(ITopologyScheduler topologyScheduler, IAgentLog newLogger = null)
        {
            _topologyScheduler = topologyScheduler;
            _logger = newLogger ?? LOG;
        }

        /// <summary>
        /// This method is responsible to update mTaskTable based on newTopologyTasks
        /// </summary>
        /// <param name="mTaskTable">mTaskTable</param>
        /// <param name="newTopologyTaskList">newTopologyTaskList</param>
        public void SyncTopologyTask(Hashtable mTaskTable, SortedDictionary<string, DTORequest> newTopologyTaskList)
        {
            // Any exception that escapes the steps below, such as a table key that is not a
            // string, is logged and ends the sync. Exceptions raised before the second lock leave
            // the table unchanged.
            try
            {
                _logger.DebugFormat("Total number of topology task received {0} ", newTopologyTaskList.Count);
                foreach (var newTask in newTopologyTaskList)
                {
                    _logger.DebugFormat("Received taskId {0} signature {1} type {2}", newTask.Key, newTask.Value.Signature, newTask.Value.TaskType );
                }

                var currentTopologyTasks = new SortedDictionary<string, DTORequest>();
                // Only the snapshot is taken under this lock; scheduler calls in the Find methods
                // run without it. The lock excludes only other code that also locks this same
                // Hashtable.
                lock (mTaskTable)
                {
                    _logger.DebugFormat("Total number of tasks in scanTaskTable {0}", mTaskTable.Count);
                    foreach (DictionaryEntry data in mTaskTable)
                    {
                        // Entries that are not requests, or are not topology scans, stay out of
                        // the snapshot, so later steps never delete or replace them.
                        var request = (data.Value as DTORequest);
                        if (request == null)
                            continue;

                        if (request.TaskType != TaskTypes.ET_TopologyScan)
                            continue;

                        _logger.DebugFormat("found current topology task currently queued in scanTaskTable {0}", data.Key);
                        // Keys are copied as they stand, still in composite form; a key that is
                        // not a string makes this cast throw.
                        currentTopologyTasks.Add((string)data.Key, request);
                    }
                }

                _logger.DebugFormat("Total number of topology tasks is scanTaskTable {0} ", currentTopologyTasks.Count());
                foreach (var currentTask in currentTopologyTasks)
                {
                    _logger.DebugFormat("Current taskId {0} signature {1} type {2}", currentTask.Key, currentTask.Value.Signature, currentTask.Value.TaskType);
                }

                // FindDeletedTasks only reads. The other two finders call the scheduler and drop
                // any task whose update failed, so that task keeps its old state in the table.
                var deletedTasks = FindDeletedTasks(currentTopologyTasks, newTopologyTaskList);
                var modifiedTasks = FindAndUpdateModifiedTasks(currentTopologyTasks, newTopologyTaskList, out var sharedTasks);
                var newTasks = FindAndCreateNewTasks(currentTopologyTasks, newTopologyTaskList);

                // Example: the table holds A, B and D, and A, B and C are received, with B's
                // signature changed. Then D is deleted, A and B are shared, B is modified and C is
                // new; 2 shared plus 1 new equals 3 received. A mismatch is only logged.
                var totalTasks = (sharedTasks.Count + newTasks.Count);
                if (totalTasks != newTopologyTaskList.Count)
                {
                    _logger.Error("Error Calculating modified task + new tasks");
                }

                // Deletes, replacements and inserts happen inside one lock, so other code that
                // locks the table never sees a half-applied sync. Each helper catches its own
                // errors, so one failing step does not stop the next.
                lock (mTaskTable)
                {
                    _logger.DebugFormat("Synchronizing ScanTaskTable");
                    //for deleted task remove it
                    DeleteTasks(mTaskTable, deletedTasks);
                    //for modified task replace it
                    ModifyTasks(mTaskTable, modifiedTasks);
                    //for new task insert it
                    AddTasks(mTaskTable, newTasks);
                    _logger.DebugFormat("Synchronizing ScanTaskTable is complete");
                }
            }
            catch (Exception e)
            {
                _logger.ErrorFormat("Error Synchronizing ScanTaskTable {0}", e);
            }
        }

        /// <summary>
        /// Returns the snapshot entries, still with composite keys, whose task id is absent from
        /// the received list. An empty received list marks every snapshot entry for deletion.
        /// </summary>
        public List<KeyValuePair<string, DTORequest>> FindDeletedTasks(SortedDictionary<string, DTORequest> currentTopologyTasks, SortedDictionary<string, DTORequest> receivedTopologyTasks)
        {
            var deletedTasks = currentTopologyTasks.Where(x => !receivedTopologyTasks.ContainsKey(x.Key.GetTaskIdFromCompositeKey())).ToList();
            _logger.DebugFormat("Total number of deleted task {0} ", deletedTasks.Count);
            foreach (var deletedTask in deletedTasks)
            {
                _logger.DebugFormat("To delete taskId {0} signature {1} type {2}", deletedTask.Key, deletedTask.Value.Signature, deletedTask.Value.TaskType);
            }
            return deletedTasks;
        }

        /// <summary>
        /// Of the snapshot entries whose task id was received, keeps those whose Signature differs
        /// from the received one. Equal signatures count as unchanged, and nothing is done for
        /// them.
        /// </summary>
        public List<KeyValuePair<string, DTORequest>> FindAndUpdateModifiedTasks(SortedDictionary<string, DTORequest> currentTopologyTasks,
            SortedDictionary<string, DTORequest> receivedTopologyTasks,
            out List<KeyValuePair<string, DTORequest>> sharedTasks)
        {
            sharedTasks = currentTopologyTasks.Where(x => receivedTopologyTasks.ContainsKey(x.Key.GetTaskIdFromCompositeKey())).ToList();
            _logger.DebugFormat("Current number topology tasks currently queued and same taskId is received list {0}", sharedTasks.Count);
            var modifiedTasks = sharedTasks.Where(x =>
            {
                var currentSignature = x.Value.Signature;
                // This indexer cannot miss, because sharedTasks holds only ids present in the
                // received list.
                var newSignature = receivedTopologyTasks[x.Key.GetTaskIdFromCompositeKey()].Signature;
                return currentSignature != newSignature;
            }).ToList();

            _logger.DebugFormat("Total number of Modified task {0} ", modifiedTasks.Count);
            foreach (var modifiedTask in modifiedTasks)
            {
                _logger.DebugFormat("To modify taskId {0} signature {1} type {2}", modifiedTask.Key, modifiedTask.Value.Signature, modifiedTask.Value.TaskType);
            }

            // Each modified task's schedule is updated from the received request's parameters; the
            // old parameters are read only for logging.
            for (var i = 0; i < modifiedTasks.Count; i++)
            {
                var currentTask = modifiedTasks[i].Value;
                var taskId = modifiedTasks[i].Key.GetTaskIdFromCompositeKey();
                try
                {
                    var receivedTask = receivedTopologyTasks[taskId];
                    _logger.DebugFormat("Modified taskId {0} current signature {1} received signature {2} type {3}", taskId, currentTask.Signature, receivedTask.Signature, currentTask.TaskType);
                    var ht = currentTask.getTaskParameter();
                    var schedulerType = (string)ht[Keys.SCHEDULER_TYPE];
                    var timeInt = (string)ht[Keys.SCAN_INTERVAL];
                    // These unboxing casts throw when a parameter is missing or of another type,
                    // and the catch below then drops this task.
                    var timeRecur = (bool)ht[Keys.SCHEDULER_RECURRING];
                    _logger.DebugFormat("Modified taskId {0} old schedule type {1} interval {2} recurring {3} ", taskId, schedulerType, timeInt, timeRecur);
                    ht = receivedTask.getTaskParameter();
                    schedulerType = (string)ht[Keys.SCHEDULER_TYPE];
                    timeInt = (string)ht[Keys.SCAN_INTERVAL];
                    timeRecur = (bool)ht[Keys.SCHEDULER_RECURRING];
                    _logger.DebugFormat("Modified taskId {0} new schedule type {1} interval {2} recurring {3} ", taskId, schedulerType, timeInt, timeRecur);

                    _topologyScheduler.UpdateTopologySchedule(receivedTask, schedulerType, timeInt, false, _logger);

                    // The entry becomes the received request under a key rebuilt from the task id
                    // with the topology scan type, which is the key ModifyTasks writes into the
                    // table.
                    var modifiedTask = new KeyValuePair<string, DTORequest>(taskId.GetCompositeKey(TaskTypes.ET_TopologyScan), receivedTask);
                    modifiedTasks[i] = modifiedTask;
                }
                catch (Exception e)
                {
                    _logger.ErrorFormat("Modified taskId [{0}] failed {1}", taskId, e.Message);
                    // Removing at i and stepping i back keeps the loop on the element that shifted
                    // into slot i. A failed task stays out of the result, so its old table entry
                    // is kept.
                    modifiedTasks.RemoveAt(i);
                    i--;
                }
            }

            return modifiedTasks;
        }

        /// <summary>
        /// Returns received entries, still keyed by bare task id, whose composite form matches no
        /// snapshot key. For each received task, the check scans every snapshot key.
        /// </summary>
        public List<KeyValuePair<string, DTORequest>> FindAndCreateNewTasks(SortedDictionary<string, DTORequest> currentTopologyTasks,
            SortedDictionary<string, DTORequest> receivedTopologyTasks)
        {
            var newTasks = receivedTopologyTasks.Where(x =>
                !currentTopologyTasks.Any(y => y.Key == x.Key.GetCompositeKey(TaskTypes.ET_TopologyScan))).ToList();
            _logger.DebugFormat("Total number of New task {0} ", newTasks.Count);
            foreach (var newTask in newTasks)
            {
                _logger.DebugFormat("To add taskId {0} signature {1} type {2}", newTask.Key, newTask.Value.Signature, newTask.Value.TaskType);
            }

            for (var i = 0; i < newTasks.Count; i++)
            {
                var newTask = newTasks[i];
                try
                {
                    var ht = newTask.Value.getTaskParameter();
                    var type = (string)ht[Keys.SCHEDULER_TYPE];
                    var timeInt = (string)ht[Keys.SCAN_INTERVAL];
                    var timeRecur = (bool)ht[Keys.SCHEDULER_RECURRING];
                    _logger.DebugFormat("newTask taskId {0} updating scheduler type {1} interval {2} recurring {3} ", newTask.Key, type, timeInt, timeRecur);

                    // The schedule is registered before insertion. On failure, the task is dropped
                    // with the same remove-and-step-back as above and never reaches the table.
                    _topologyScheduler.UpdateTopologySchedule(newTask.Value, type, timeInt, false, _logger);
                }
                catch (Exception e)
                {
                    _logger.ErrorFormat("newTask taskId {1} failed {0}",newTask.Key , e);
                    newTasks.RemoveAt(i);
                    i--;
                }
            }
            return newTasks;
        }

        /// <summary>
        /// delete tasks from taskTable
        /// </summary>
        /// <param name="mTaskTable">mTaskTable</param>
        /// <param name="deletedTasks">deletedTasks</param>
        private void DeleteTasks(Hashtable mTaskTable, IEnumerable<KeyValuePair<string, DTORequest>> deletedTasks)
        {
            // taskId holds the key being processed so the catch can log it. An exception ends the
            // loop, and any later deletions in the list are skipped.
            var taskId = string.Empty;
            try
            {
                foreach (var task in deletedTasks.ToList())
                {
                    taskId = task.Key;
                    // Hashtable.Remove does nothing for a key that is not present.
                    mTaskTable.Remove(task.Key);
                    _logger.DebugFormat("Deleted task {0}", taskId);
                }
            }
            catch (Exception e)
            {
                _logger.ErrorFormat("deleteTask taskId {1} {0}", taskId, e);
            }
        }

        /// <summary>
        /// replace tasks with new task
        /// </summary>
        /// <param name="mTaskTable">mTaskTable</param>
        /// <param name="modifiedTasks">modifiedTasks</param>
        private void ModifyTasks(Hashtable mTaskTable, IEnumerable<KeyValuePair<string, DTORequest>> modifiedTasks)
        {
            string taskId = string.Empty;
            try
            {
                foreach (var task in modifiedTasks.ToList())
                {
                    taskId = task.Key;
                    // Removing first lets Add succeed whether or not the key already existed; a
                    // plain Add on an existing key would throw.
                    mTaskTable.Remove(taskId);
                    mTaskTable.Add(taskId, task.Value);
                    _logger.DebugFormat("Modified task {0}", taskId);
                }
            }
            catch (Exception e)
            {
                _logger.ErrorFormat("Modified taskId {1} {0}", taskId, e);
            }
        }

        /// <summary>
        /// add new tasks to taskTable
        /// </summary>
        /// <param name="mTaskTable">mTaskTable</param>
        /// <param name="newTasks">newTasks</param>
        private void AddTasks(Hashtable mTaskTable, IEnumerable<KeyValuePair<string, DTORequest>> newTasks)
        {
            var taskId = string.Empty;
            try
            {
                foreach (var task in newTasks.ToList())
                {
                    taskId = task.Key;
                    // New tasks carry bare ids, so the composite key is built here. Hashtable.Add
                    // throws on a key already present, and the catch then skips the rest of the
                    // list.
                    mTaskTable.Add(taskId.GetCompositeKey(TaskTypes.ET_TopologyScan), task.Value);
                    _logger.DebugFormat("added  task {0}", taskId);
                }
            }
            catch (Exception e)
            {
                _logger.ErrorFormat("AddTasks taskId {1} {0}", taskId, e);
            }
        }
    }
}

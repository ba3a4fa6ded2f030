/*
 * Queues topology scan requests from the module framework and runs them one at a time across all
 * engine instances. Execute marks one-time requests, rejects duplicates and enqueues, all under a
 * lock on the shared static queue, and then tries to drain it. A draining caller claims a static
 * in-progress flag with compare-exchange, and the winner dequeues and scans every waiting request.
 * For each request it publishes in-progress state and then either the scan payload or an error
 * payload, while other callers return at once. The queue, flag and current request are static, so
 * this state is shared process-wide.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using TopologyModule.Contracts;
using dradaria.agent.framework;
using dradaria.agent.module.TopologyModule.Contracts;
using dradaria.agent.TopologyCommon.AssetTag;
using dradaria.agent.TopologyCommon.AssetTag.Contracts;
using dradaria.agent.framework.rpc;
using dradaria.agent.framework.serverproxy;
using dradaria.agent.framework.util;
using Newtonsoft.Json;
using ValteMex.MSP.Topology.Adapter;
using ValteMex.MSP.Topology.Models.Models;

namespace dradaria.agent.module.TopologyModule
{
    public class TopologyEngine : NBaseModule, ITopologyEngine
    {
        /// <summary>
        /// Static, so every engine instance feeds the same queue. The queue object also serves as
        /// the lock guarding enqueue, dequeue and _currentRunningDtoRequest.
        /// </summary>
        private static readonly ConcurrentQueue<DTORequest> TopologyQueue = new ConcurrentQueue<DTORequest>();

        // Settings for serializing and deserializing structured data in a standardized way
        public static readonly JsonSerializerSettings JsonSettings = new JsonSerializerSettings() {DateFormatString = "yyyy-MM-ddTHH:mm:ssZ", Formatting = Formatting.None};

        /// <summary>
        /// 0 means idle and 1 means one thread is draining the queue. ExecuteTasksInQueue sets it
        /// with Interlocked.CompareExchange and resets it in its outer finally.
        /// </summary>
        private static int _topologyScanInProgress = 0;
        /// <summary>
        /// Holds the request being scanned, set at dequeue and cleared in the finally. Duplicate
        /// checks compare against it so a task that is running cannot be queued again.
        /// </summary>
        private static DTORequest _currentRunningDtoRequest = null;

        public System.Guid ClassGuid;
        /// <summary>
        /// Per-instance, zero-based index captured at enqueue time. It is only logged and is not
        /// updated as earlier tasks leave the queue.
        /// </summary>
        public int PositionInQueue { get; private set; }
        /// <summary>
        /// Static, and set to the id of each dequeued task. It is not cleared when a scan ends, so
        /// between scans it still holds the last task's id.
        /// </summary>
        public static int ExecutingTaskId { get; private set; }
        public IAgentLog LoggerModule { get; set; }

        public dradaria.agent.module.TopologyModule.Contracts.IProbeTopologyScanner ProbeTopologyScanner { get;  set; }

        public ITopologyScanner TopologyScanner { get; set; }


        public ITopologyModuleUtils TopologyModuleUtils { get; set; }


        public static ConcurrentQueue<DTORequest> GetTopologyQueue => TopologyQueue;

        /// <summary>
        /// Read-only view of the drain flag.
        /// </summary>
        public static int TopologyScanInProgress
        {
            get { return _topologyScanInProgress; }
        }

        /// <summary>
        /// Each instance builds its own probe scanner and utilities, while the queue and flags stay
        /// shared. TopologyScanner stays null unless set, so draining then creates a new
        /// TopologyScanner for every task.
        /// </summary>
        public TopologyEngine()
        {
            moduleName = "TopologyModule.dll";
            LoggerModule = base.Logger;
            ProbeTopologyScanner = new ProbeTopologyScanner(LoggerModule);
            TopologyModuleUtils = new global::TopologyModule.TopologyModuleUtils();
            ClassGuid = System.Guid.NewGuid();
        }

        /// <summary>
        /// Returns null whether the task was rejected, scanned by this call, or left for another
        /// thread. For example, while task 5 scans and task 6 arrives, 6 is queued at position 0
        /// and this call's compare-exchange fails. This call then returns, and the thread scanning
        /// 5 picks up 6 in its inner loop.
        /// </summary>
        public override DTOResponse Execute(DTORequest dtoRequest)
        {
            LoggerModule.DebugFormat("using topologyModule execute class [{0}]", ClassGuid);
            var taskId = dtoRequest.TaskID;
            TopologyModuleUtils.HandleOneTimeTasks(dtoRequest, LoggerModule);

            // Holding the lock across both the duplicate check and the enqueue keeps two identical
            // requests from both passing the check.
            lock (TopologyQueue)
            {
                LoggerModule.DebugFormat("Current queue count {0}", TopologyQueue.Count);
                if (!TopologyModuleUtils.IsValidJob(dtoRequest, _currentRunningDtoRequest, TopologyQueue, LoggerModule))
                {
                    Logger.WarnFormat("Duplicate task received , task is currently running or is in queue");
                    return null;
                }
                TopologyQueue.Enqueue(dtoRequest);
                PositionInQueue = TopologyQueue.Count - 1;
            }

            LoggerModule.DebugFormat("TaskId {0} position in queue {1}, queue size is {2}", taskId, PositionInQueue, TopologyQueue.Count);

            #region retrieve and process task(s)
            // Repeats while a call reports that it drained the queue. This catches requests
            // enqueued after the inner loop saw an empty queue but before the flag was released,
            // since those callers found the flag taken and returned.
            while (ExecuteTasksInQueue(taskId, TopologyScanner))
            {
                Logger.DebugFormat(TopologyQueue.Count == 0 ? "Queue is Empty , execution of tasks are complete {0}" : "Topology task is executing, Number of task in queue {0}", TopologyQueue.Count);
            }

            return null;
            #endregion
        }

        /// <summary>
        /// Returns false when the queue is empty or another thread owns the flag, and true after
        /// this thread has drained the queue. Null scanner arguments mean fresh scanner and
        /// asset-tag objects are created for each task.
        /// </summary>
        public bool ExecuteTasksInQueue(int taskId, ITopologyScanner mTopologyScanner = null, ITopologyAssetTag mTopologyAssetTag = null)
        {
            var isScanningInProgress = false;
            try
            {
                if (TopologyQueue.Count == 0)
                {
                    return false;
                }


                // Atomically moves the flag from 0 to 1. A non-zero return means another caller is
                // draining, so this task is left in the queue for that caller.
                if (Interlocked.CompareExchange(ref _topologyScanInProgress, 1, 0) != 0)
                {
                    LoggerModule.DebugFormat("Waiting on for current executing taskId {0} to complete,taskId is {1} will be executed later ,task position in queue {2}", ExecutingTaskId, taskId, PositionInQueue);
                    return false;
                }

                // Recorded so the outer finally clears only a flag this call actually set. The two
                // early returns above leave it false, so they do not release another thread's
                // claim.
                isScanningInProgress = true;

                while (TopologyQueue.Count > 0)
                {
                    DTORequest dtoRequest=null;

                    // Dequeueing and setting the current request happen together under the lock,
                    // so a concurrent IsValidJob sees the task either queued or running, never
                    // neither.
                    lock (TopologyQueue)
                    {
                        // dequeue our current task
                        TopologyQueue.TryDequeue(out dtoRequest);
                        _currentRunningDtoRequest = dtoRequest;
                        if (_currentRunningDtoRequest != null)
                        {
                            Logger.DebugFormat("_currentRunningDtoRequest taskId [{0}] ,_currentRunningDtoRequest signature [{1}] ", _currentRunningDtoRequest.TaskID, _currentRunningDtoRequest.Signature);
                        }
                        else
                        {
                            Logger.DebugFormat("_currentRunningDtoRequest dequeue is empty");
                        }
                    }
                    try
                    {
                        if (dtoRequest != null)
                        {
                            LoggerModule.DebugFormat("Topology scan with taskID {0} started", dtoRequest.TaskID);
                            ExecutingTaskId = dtoRequest.TaskID; // tracking which taskId is being executed 
                            // Defaults are created per task, so scanner state does not carry over
                            // between queued requests unless the caller passed an instance.
                            ITopologyScanner topologyScanner = mTopologyScanner ?? new TopologyScanner(); // default to TopologyScanner if not provided
                            ITopologyAssetTag topologyAssetTag = mTopologyAssetTag ?? new TopologyAssetTag(); // default to TopologyAssetTag if not provided
                            // The in-progress state is sent before the scan. If it throws, the
                            // scan is skipped and the catch submits an error response instead.
                            TopologyModuleUtils.SendTaskInProgress(dtoRequest, LoggerModule);
                            var dtoResponse = RunTopologyScan(dtoRequest, topologyScanner, topologyAssetTag);
                            TopologyModuleUtils.SubmitResponseToSendQueue(dtoRequest, dtoResponse);
                            LoggerModule.DebugFormat("Topology scan with taskID {0} completed , response Queued", dtoRequest.TaskID);
                        }
                        else
                        {
                            LoggerModule.Error("Failed to Dequeue task!!");
                            // The throw is caught just below, which logs it. No error response can
                            // be sent because there is no request.
                            throw new Exception("Failed to Dequeue Topology Task");
                        }
                    }
                    catch (Exception e)
                    {
                        LoggerModule.ErrorFormat("FetchedAndScanNextTask error scan with, response Queued {0}", e);
                        // Any exception from the progress update, the scan or the submit produces
                        // an error payload for the same task. The loop then moves on to the next
                        // queued request.
                        if (dtoRequest != null)
                        {
                            LoggerModule.ErrorFormat("FetchedAndScanNextTask error for TaskId {0}", dtoRequest.TaskID);
                            SendErrorResponse(dtoRequest, e);
                        }
                    }
                    finally
                    {
                        // Cleared under the queue lock once the task ends, success or failure, so
                        // a later request with the same signature and id is accepted again.
                        lock (TopologyQueue)
                        {

                            Logger.DebugFormat("_currentRunningDtoRequest taskId [{0}] ,_currentRunningDtoRequest signature [{1}] setting to null ", _currentRunningDtoRequest.TaskID, _currentRunningDtoRequest.Signature); _currentRunningDtoRequest = null;
                            Logger.DebugFormat("_currentRunningDtoRequest taskId ,_currentRunningDtoRequest setting to null completed"); 
                        }
                    }
                }
            }
            finally
            {
                // The flag is released with a plain write after the last dequeue attempt. Tasks
                // added in between are picked up by the repeat loop in Execute.
                if (isScanningInProgress)
                {
                    _topologyScanInProgress = 0;
                }
            }
            return true;
        }

        /// <summary>
        /// Builds a failure payload whose actual start, planned start and end are all the current
        /// UTC time. It falls back to "Error" when the message is null, then submits through the
        /// same path as a normal result.
        /// </summary>
        private void SendErrorResponse(DTORequest dtoRequest, Exception ex)
        {
            var topologyJobPayload = new TopologyJobPayload()
            {
                ActualStart = DateTime.UtcNow,
                PlannedStart = DateTime.UtcNow,
                JobEnd = DateTime.UtcNow,
                IsError = true,
                ErrorMessage =  ex.Message ?? "Error"
            };
            var jsonToString = JsonConvert.SerializeObject(topologyJobPayload, JsonSettings);
            DTOResponse dtoResponse = new DTOResponse(jsonToString, dtoRequest.TaskID, true, ex.Message, dtoRequest.GetSchdulerType());
            TopologyModuleUtils.SubmitResponseToSendQueue(dtoRequest, dtoResponse);
        }

        /// <summary>
        /// Both outcomes return a DTOResponse that wraps the serialized payload. Success and
        /// failure are told apart inside the payload by IsError, and on success EncodedModels holds
        /// the ToGzippedJson output of the whole result.
        /// </summary>
        public DTOResponse RunTopologyScan(DTORequest dtoRequest, ITopologyScanner topologyScanner, ITopologyAssetTag topologyAssetTag)
        {
            var topologyJobPayload = new TopologyJobPayload()
            {
                ActualStart = DateTime.UtcNow,
                PlannedStart = DateTime.UtcNow,
            };
            
            Hashtable ht = dtoRequest.getTaskParameter();
            var topologyJob = (TopologyJob)ht[Keys.TOPOLOGY_DISCO_JOB];
            int taskId = dtoRequest.TaskID;
            // A true return implies a non-null discoveryResult, because the probe scanner returns
            // false whenever the scanner gives back null.
            if (ProbeTopologyScanner.RunProbeTopologyScan(topologyScanner, topologyJob, topologyAssetTag , out var discoveryResult, out var errorMsg))
            {
                if (discoveryResult.Connections != null)
                    LoggerModule.DebugFormat("for taskID {0} number of connections found {1}", taskId, discoveryResult.Connections.Count);
                else
                    LoggerModule.DebugFormat("for taskID {0} Topology discovery no connections found", taskId);


                if (discoveryResult.Interfaces != null)
                    LoggerModule.DebugFormat("for taskID {0} number of Interfaces found {1}", taskId, discoveryResult.Interfaces.Count);
                else
                    LoggerModule.DebugFormat("for taskID {0} Topology discovery no Interfaces found", taskId);

                if (discoveryResult.Nodes != null)
                    LoggerModule.DebugFormat("for taskID {0 }number of nodes found {1}", taskId, discoveryResult.Nodes.Count);
                else
                    LoggerModule.DebugFormat("for taskID {0} Topology discovery no nodes found", taskId);
  
                // JobEnd is stamped after the scan and enrichment finish, so the span from
                // ActualStart covers the whole probe call.
                topologyJobPayload.JobEnd = DateTime.UtcNow;
                topologyJobPayload.EncodedModels = discoveryResult.ToGzippedJson();
                topologyJobPayload.IsError = false;
                var jsonToString = JsonConvert.SerializeObject(topologyJobPayload, JsonSettings);
                LoggerModule.DebugFormat("topologyJobPayload for taskID [{0}] {1}", dtoRequest.TaskID, jsonToString);
                return new DTOResponse(jsonToString, dtoRequest.TaskID, true, errorMsg, dtoRequest.GetSchdulerType());
            }
            else
            {
                LoggerModule.ErrorFormat("error running topology discovery taskId {0} error msg {1}", taskId, errorMsg);
                topologyJobPayload.JobEnd = DateTime.UtcNow;
                topologyJobPayload.IsError = true;
                // errorMsg is null when the scanner returned no result. In that case the payload
                // falls back to "Error" while the DTOResponse gets null.
                topologyJobPayload.ErrorMessage = errorMsg ?? "Error";
                var jsonToString = JsonConvert.SerializeObject(topologyJobPayload, JsonSettings);
                return new DTOResponse(jsonToString, dtoRequest.TaskID, true, errorMsg, dtoRequest.GetSchdulerType());
            }
        }
    }
}

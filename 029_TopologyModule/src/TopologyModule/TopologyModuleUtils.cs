/*
 * Provides the engine's per-task helpers. Each helper reads recurrence, schedule type and interval
 * from the request's parameter table, and a non-recurring request gets its one-time flag set.
 * Duplicate detection holds a lock on the queue object and compares signature and task id against
 * the running request and then against each queued request. Progress is pushed at once through the
 * server proxy as a keyed action update. The final response goes to the data sender only after the
 * request's retry, remediation and state fields are reset.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Linq;
using dradaria.agent.framework;
using dradaria.agent.framework.rpc;
using dradaria.agent.framework.serverproxy;
using dradaria.agent.framework.util;
using TopologyModule.Contracts;

namespace TopologyModule
{
    public class TopologyModuleUtils :  ITopologyModuleUtils
    {
        /// <summary>
        /// This method can only set the one-time flag to true, so a recurring request keeps
        /// whatever flag it already had. If the recurring entry is missing, unboxing it to bool
        /// throws. Missing type or interval entries only show up as empty values in the log.
        /// </summary>
        public  void HandleOneTimeTasks(DTORequest dtoRequest, IAgentLog logger)
        {
            int taskId = dtoRequest.TaskID;
            Hashtable ht = dtoRequest.getTaskParameter();
            var scheduleRecurring = (bool)ht[Keys.SCHEDULER_RECURRING];
            var scheduleType = (string)ht[Keys.SCHEDULER_TYPE];
            var scanInterval = (string)ht[Keys.SCAN_INTERVAL];

            logger.DebugFormat("TaskId {0} signature {1} scheduleType {2} schedule {3} recurring {4} received ", taskId, dtoRequest.Signature, scheduleType, scanInterval, scheduleRecurring);
            if (!scheduleRecurring)
            {
                dtoRequest.SetFlaggedForOneTime(true);
            }
            logger.DebugFormat("TaskId {0} is run once setting onetime flag is {1} ", taskId, dtoRequest.IsFlaggedForOneTime());
        }

        /// <summary>
        /// Returns false for a null request or a duplicate. A duplicate must match both Signature
        /// and TaskID, so matching only one is accepted. For example, while task 7 with signature A
        /// is running, another 7/A is rejected but 7/B is accepted.
        /// </summary>
        public bool IsValidJob(DTORequest dtoRequestToAdd, DTORequest currentRunningDtoRequest, ConcurrentQueue<DTORequest> currentConcurrentQueue, IAgentLog logger)
        {
            if (dtoRequestToAdd == null)
            {
                logger.WarnFormat("dtoRequestToAdd is null");
                return false;
            }
            // The engine locks the same queue object around this call, so the check cannot
            // interleave with an enqueue or dequeue. C# monitor locks are re-entrant, so locking
            // again here does not deadlock when the engine already holds the lock.
            lock (currentConcurrentQueue)
            {
                int taskId = dtoRequestToAdd.TaskID;
                Hashtable ht = dtoRequestToAdd.getTaskParameter();
                var scheduleRecurring = (bool)ht[Keys.SCHEDULER_RECURRING];
                var scheduleType = (string)ht[Keys.SCHEDULER_TYPE];
                var scanInterval = (string)ht[Keys.SCAN_INTERVAL];
                var taskSignature = dtoRequestToAdd.Signature;

                logger.DebugFormat(" Task to add TaskId {0} signature {1} scheduleType {2} schedule {3} recurring {4} ",taskId ,taskSignature, scheduleType, scanInterval,scheduleRecurring);

                if (currentRunningDtoRequest != null && currentRunningDtoRequest.Signature == dtoRequestToAdd.Signature && currentRunningDtoRequest.TaskID == dtoRequestToAdd.TaskID)
                {
                    logger.WarnFormat("Duplicate job received from scheduler for taskId {0} signature {1} , it is currently running. Task won't be added queue", taskId, taskSignature);
                    return false;
                }

                // Walks a snapshot copy in dequeue order, so the logged position is the number of
                // requests ahead of the duplicate, counting from zero.
                var l = currentConcurrentQueue.ToList();
                int position = 0;
                foreach (DTORequest dto in l)
                {
                    if (dto.Signature == dtoRequestToAdd.Signature && dto.TaskID == dtoRequestToAdd.TaskID)
                    {
                        logger.WarnFormat("Duplicate job received from scheduler for taskId {0} signature {1} , it is currently Queued in position {2}. Task won't be added queue", taskId, taskSignature, position);
                        return false;
                    }
                    position++;
                }
            }
            return true;
        }

        /// <summary>
        ///Send the complete response and setting all the other parameters to default
        ///Assuming complete as it is sent only for complete status 
        /// </summary>
        /// <param name="mRequest">The request supplied to the engine by the scheduler</param>
        /// <param name="response">The response to deliver about this task</param>
        public void SubmitResponseToSendQueue(DTORequest mRequest, DTOResponse response)
        {
            // Clears the retry counts and the remediation flag, and copies CurrentState into
            // LastState, on the same request object before the response is enqueued. Both normal
            // results and error results pass through here.
            mRequest.Submit = true;
            mRequest.PretRetryCount = 0;
            mRequest.PostRetryCount = 0;
            mRequest.RemediationInProgress = false;
            mRequest.LastState = mRequest.CurrentState;

            DataSender.getInstance().EnqueueForSubmit(response, mRequest.TaskID);
        }
        


        /// <summary>
        /// Builds a single TopologyJobState action carrying the job id and the literal state "In
        /// Progress".
        /// </summary>
        public void SendTaskInProgress(DTORequest request, IAgentLog logger)
        {
            logger.DebugFormat("Setting task state to In Progress for taskId {0}", request.TaskID);
            var taskUpdateInProgress = new T_ApplianceAction()
            {
                ActionType = "TopologyJobState",
                ActionDetails =
                    new[]
                    {
                        new T_KeyValuePair() {Key = "jobid", Value = request.TaskID.ToString()},
                        new T_KeyValuePair() {Key = "state", Value = "In Progress"}
                    },
            };
            var t_applianceUpdate = new[] { taskUpdateInProgress };
            // The server's reply string is only logged and never changes the flow. Any exception
            // from the proxy propagates to the caller, and the engine turns it into an error
            // response for the task.
            string response = ServerProxy.Instance.SubmitApplianceActionUpdateRetString(t_applianceUpdate);
            logger.DebugFormat("setting taskId {0} In progress returned {1}", request.TaskID, response);
        }
    }
}

/*
 * Submits task data to the queue service over blocking unary gRPC calls on a channel supplied by
 * the caller. Each constructor stores one kind of model message and leaves the other field null;
 * the matching public method converts the stored message through ISetupTaskSubmit, sends a request
 * and extracts or maps the reply. Both public methods log failures and return null instead of
 * throwing. ThreadMain makes a single call with no loop or retry.
 */
using GRPCClient.ThreadManager;
using GRPCClient.Utilities;
using GRPCLogger;
using GRPCServices.Models;
using static Dravovik.Queue.V1.QueueAPI;
using Grpc.Core;
using System;
using System.Collections.Generic;

namespace GRPCServices.Service.SubmitTask
{
    public class SubmitTaskService : GRPCClientThread
    {
        private Channel channel;
        private TaskSubmit taskSubmitQueueMessage;
        private TaskSubmitWithState taskSubmitWithTaskQueueMessage;
        private ISetupTaskSubmit setupTaskSubmit = new SetupTaskSubmit();

        private static readonly GRPCClientLogger Logger = new GRPCClientLogger(log4net.LogManager.GetLogger("GRPCClientService"));


        /// <summary>
        /// Sets only the TaskSubmit message, for use with SubmistTaskServiceWithoutThread.
        /// </summary>
        public SubmitTaskService(Channel openChannel, TaskSubmit taskSubmit)
        : base("SubmitTaskService")
        {
            channel = openChannel;
            taskSubmitQueueMessage = taskSubmit;
        }

        /// <summary>
        /// Sets only the with-state message, for use with SubmistTaskWithStateServiceWithoutThread.
        /// </summary>
        public SubmitTaskService(Channel openChannel, TaskSubmitWithState taskSubmitWithState)
        : base("SubmitTaskService")
        {
            channel = openChannel;
            taskSubmitWithTaskQueueMessage = taskSubmitWithState;
        }

        /// <summary>
        /// SubmistTaskServiceWithoutThread will not started as thread, the SubmitTaskData call is blocking, similar to the SOAP calls.
        /// </summary>
        public String SubmistTaskServiceWithoutThread()
        {
            string messageId;
            try
            {
                var client = new QueueAPIClient(channel);

                // The converted request supplies only the ApplianceId and RequestId for the log
                // line below.
                var req = setupTaskSubmit.GenerateTaskSubmitBodyFromTaskSubmit(taskSubmitQueueMessage);


                if (Logger != null && Logger.IsInfoEnabled)
                    Logger.InfoFormat("TaskSubmitServiceThread => Sending TaskSubmit to service: ApplianceId: [{0}] RequestId: [{1}]", req.ApplianceId, req.RequestId);

                // Blocks until the reply arrives; the request sent carries AgentId 1 and nothing
                // else, and the reply's MessageId becomes the return value.
                var response = client.SubmitTaskData(new Dravovik.Queue.V1.QueueMessageRequest { AgentId = 1 });

                if (Logger != null && Logger.IsInfoEnabled)
                    Logger.InfoFormat("TaskSubmitServiceThread => Receiving TaskSubmit response with MessageId: [{0}]", response.MessageId);

                messageId = response.MessageId;
            }
            catch (Exception e)
            {
                if (Logger != null && Logger.IsErrorEnabled)
                    Logger.ErrorFormat("TaskSubmitServiceThread => Received error in TaskSubmit: [{0}]", e.ToString());

                // Any failure, from conversion, logging or the RPC, becomes a null return; unlike
                // the with-state method, the fallback counter is not touched.
                messageId = null;
            }

            return messageId;
        }

        /// <summary>
        /// SubmistTaskWithStateServiceWithoutThread will not started as thread, the SubmitTaskDataWithState call is blocking, similar to the SOAP calls.
        /// The state of the task will be submitted.
        /// </summary>
        public GRPCServices.Models.TaskSubmitWithStateResponse SubmistTaskWithStateServiceWithoutThread()
        {
            try
            {
                var client = new QueueAPIClient(channel);
                var req = setupTaskSubmit.GenerateTaskSubmitWithStateBodyFromTaskSubmit(taskSubmitWithTaskQueueMessage);

                if (Logger != null && Logger.IsDebugEnabled)
                {
                    foreach (Dravovik.Queue.V1.TDataWithState data in req.DataArray)
                    {
                        Logger.InfoFormat("TaskSubmitServiceThread => Sending TaskSubmit to service: TaskID: [{0}] TaskState: [{1}], ApplianceID: [{2}]", data.TaskId, data.TaskState, req.ApplianceId);
                    }
                }
                var response = client.SubmitTaskDataWithState(req);

                if (Logger != null && Logger.IsInfoEnabled)
                    Logger.InfoFormat("TaskSubmitServiceThread => Receiving TaskSubmit response with MessageId: [{0}], ApplianceID: [{1}]", response.MessageId, response.ApplianceId);

                // Maps the gRPC reply to the model type, so callers get the model class rather
                // than the gRPC one.
                return setupTaskSubmit.GenereateTaskSubmitWithStateResponseFromResponse(response);

            }
            catch (Exception e)
            {
                if (Logger != null && Logger.IsErrorEnabled)
                    Logger.ErrorFormat("TaskSubmitServiceThread => Received error in TaskSubmit: [{0}]", e.ToString());

                // Every failure here, not only channel timeouts, bumps the shared fallback counter
                // before returning null.
                GRPCMainService.Instance.IncreaseGRPCSoapFeatureFallBackCounter();

                return null;
            }
        }

        /// <summary>
        /// SubmitTaskServiceThread will not get started as it is a simple call via gRPC, that is always kept alive (no infinite loop around that call is needed). Only if the gRPC channel goes into a failed state, there needs to be a re-Connect, that will be done in the caller/manager.
        /// </summary>
        protected override void ThreadMain()
        {
            // Runs one SubmitTaskData call per thread start; errors are logged and swallowed, so
            // the thread ends normally either way.
            try
            {
                var client = new QueueAPIClient(channel);

                // Same fixed AgentId 1 request as the blocking method; the stored messages are not
                // used here.
                var response = client.SubmitTaskData(new Dravovik.Queue.V1.QueueMessageRequest { AgentId = 1 });

                if (Logger != null && Logger.IsInfoEnabled)
                    Logger.InfoFormat("TaskSubmitServiceThread => Receiving TaskSubmit response with MessageId: [{0}]", response.MessageId);
            }
            catch (Exception e)
            {
                if (Logger != null && Logger.IsErrorEnabled)
                    Logger.ErrorFormat("TaskSubmitServiceThread => Received error in heartbeat: [{0}]", e.ToString());

            }
        }
    }
}

using GRPCServices.Models;
using Dravovik.Queue.V1;
using TaskSubmitWithStateResponse = GRPCServices.Models.TaskSubmitWithStateResponse;
using TDataWithState = Dravovik.Queue.V1.TDataWithState;

namespace GRPCClient.Utilities
{
    /// <summary>
    /// Helper Class that populates Protobuf Messages for task submission using the WCF Service Models
    /// </summary>
    public class SetupTaskSubmit : ISetupTaskSubmit
    {
        public TaskSubmitRequest GenerateTaskSubmitBodyFromTaskSubmit(TaskSubmit taskSubmit)
        {
            if (taskSubmit == null)
            {
                return null;
            }

            return new TaskSubmitRequest()
            {
                ApplianceId = taskSubmit.ApplianceId,
                RequestId = taskSubmit.RequestId ?? ""
            };
        }

        public TaskSubmitWithStateRequest GenerateTaskSubmitWithStateBodyFromTaskSubmit(TaskSubmitWithState taskSubmitWithState)
        {
            if (taskSubmitWithState == null)
            {
                return null;
            }

            var taskSubmitWithStateRequest = new TaskSubmitWithStateRequest()
            {
                ApplianceId = taskSubmitWithState.ApplianceId
            };

            if (taskSubmitWithState.DataArray != null)
            {
                foreach (var data in taskSubmitWithState.DataArray)
                {
                    taskSubmitWithStateRequest.DataArray.Add(new TDataWithState()
                    {
                        TaskId = data.TaskId,
                        TaskState = data.TaskState ?? ""
                    });
                }
            }

            return taskSubmitWithStateRequest;
        }

        public TaskSubmitWithStateResponse GenereateTaskSubmitWithStateResponseFromResponse(TaskSubmitWithStateReply taskSubmitWithStateReply)
        {
            if (taskSubmitWithStateReply == null)
            {
                return null;
            }

            return new TaskSubmitWithStateResponse()
            {
                MessageId = taskSubmitWithStateReply.MessageId,
                ApplianceId = taskSubmitWithStateReply.ApplianceId
            };
        }
    }
}

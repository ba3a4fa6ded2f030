namespace GRPCClient.Utilities
{
    public interface ISetupTaskSubmit
    {
        Dravovik.Queue.V1.TaskSubmitRequest GenerateTaskSubmitBodyFromTaskSubmit(GRPCServices.Models.TaskSubmit taskSubmit);

        Dravovik.Queue.V1.TaskSubmitWithStateRequest GenerateTaskSubmitWithStateBodyFromTaskSubmit(GRPCServices.Models.TaskSubmitWithState taskSubmitWithState);

        GRPCServices.Models.TaskSubmitWithStateResponse GenereateTaskSubmitWithStateResponseFromResponse(Dravovik.Queue.V1.TaskSubmitWithStateReply taskSubmitWithStateReply);
    }
}

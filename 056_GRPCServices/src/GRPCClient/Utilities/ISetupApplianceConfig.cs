namespace GRPCClient.Utilities
{
    public interface ISetupApplianceConfig
    {
        Dravovik.Queue.V1.GetApplianceConfigRequest GenerateGRPCApplianceGetConfigRequest(GRPCServices.Models.ApplianceGetConfigRequest applianceGetConfigRequest);

        GRPCServices.Models.ApplianceGetConfigResponse GenerateModelApplianceGetConfigResponse(Dravovik.Queue.V1.GetApplianceConfigResponse grpcApplianceGetConfigResponse);

        Dravovik.Queue.V1.CheckApplianceConfigRequest GenerateGRPCApplianceCheckConfigRequest(GRPCServices.Models.ApplianceCheckConfigRequest applianceCheckConfigRequest);

        GRPCServices.Models.ApplianceCheckConfigResponse GenerateModelApplianceCheckConfigResponse(Dravovik.Queue.V1.CheckApplianceConfigResponse grpcApplianceCheckConfigResponse);
    }
}

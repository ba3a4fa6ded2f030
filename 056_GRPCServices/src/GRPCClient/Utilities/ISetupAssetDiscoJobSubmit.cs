namespace GRPCClient.Utilities
{
    public interface ISetupAssetDiscoJobSubmit
    {
        Dravovik.Queue.V1.AssetDiscoJobSubmitWithIDRequest GenerateGRPCAssetDiscoJobSubmitWithIDRequest(GRPCServices.Models.AssetDiscoJobSubmitWithIDRequest assetDiscoJobSubmitWithIDRequest);

        GRPCServices.Models.AssetDiscoJobSubmitWithIDResponse GenerateAssetDiscoJobSubmitWithIDResponse(Dravovik.Queue.V1.AssetDiscoJobSubmitWithIDResponse grpcAssetDiscoJobSubmitWithIDResponse);
    }
}

/*
 * Submits an asset-discovery job over gRPC through a QueueAPI client on a supplied channel,
 * turning the stored model request into the gRPC message with the setup helper before each send.
 * ThreadMain runs on the GRPCClientThread worker and retries until the server stream finishes
 * without an exception or a stop is requested, discarding every response.
 * AsyncAssetDiscoJobSubmitServiceWithoutThread makes one attempt and converts the streamed
 * responses back into a model. Both paths share the channel, the request model and the setup
 * helper set up in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Dravovik.Queue.V1;
using GRPCClient.ThreadManager;
using GRPCClient.Utilities;
using Grpc.Core;
using System.Threading.Tasks;
using GRPCLogger;
using log4net;

namespace GRPCServices.Service.AssetDiscoJobSubmit
{
    public class AssetDiscoJobSubmitService : GRPCClientThread
    {
        private static readonly GRPCClientLogger Logger = new GRPCClientLogger(LogManager.GetLogger("GRPCClientService"));
        private Channel channel;
        private Models.AssetDiscoJobSubmitWithIDRequest assetDiscoJobSubmitWithIDRequest;
        /// <summary>
        /// Helper created per instance; it converts the model request to the gRPC message and gRPC
        /// responses back to models.
        /// </summary>
        private ISetupAssetDiscoJobSubmit setupAssetDiscoJobSubmit = new SetupAssetDiscoJobSubmit();

        /// <summary>
        /// Only stores its arguments; nothing is converted or sent until one of the two methods
        /// runs.
        /// </summary>
        public AssetDiscoJobSubmitService(Channel openChannel,
            Models.AssetDiscoJobSubmitWithIDRequest assetDiscoSubmit) : base("AssetDiscoJobSubmitService")
        {
            channel = openChannel;
            assetDiscoJobSubmitWithIDRequest = assetDiscoSubmit;
        }
        
        /// <summary>
        /// Loops until the job is submitted or ShouldStop() returns true.
        /// </summary>
        protected override void ThreadMain()
        {
            var client = new QueueAPI.QueueAPIClient(channel);
            while (!ShouldStop())
            {
                // Rebuilt on every pass from the same stored model, so each retry sends equivalent
                // content.
                AssetDiscoJobSubmitWithIDRequest gRPCAssetDiscoSubmit = setupAssetDiscoJobSubmit.GenerateGRPCAssetDiscoJobSubmitWithIDRequest(assetDiscoJobSubmitWithIDRequest);

                // The guard avoids walking the asset list at all when debug logging is off.
                if (Logger.IsDebugEnabled)
                {
                    foreach (AssetData assetData in gRPCAssetDiscoSubmit.AssetData)
                    {
                        Logger.DebugFormat(
                                    "AssetDiscoJobSubmitServiceThread => Sending Asset data for Name: [{0}], PrimaryIP: [{1}], JobID: [{2}], JobCompleted [{3}]",
                                    assetData.Name, assetData.PrimaryIP, gRPCAssetDiscoSubmit.JobID, gRPCAssetDiscoSubmit.JobComplete);
                    }
                }

                try
                {
                    using var call = client.SubmitAssetDiscoveryJobWithID(gRPCAssetDiscoSubmit);

                    // Blocks this worker thread on each read; the submission counts as done only
                    // when the stream ends without throwing.
                    while (call.ResponseStream.MoveNext().GetAwaiter().GetResult())
                    {
                        // Responses are read and dropped; only reaching the end of the stream
                        // matters on this path.
                        _ = call.ResponseStream.Current;
                    }
                    // Leaving the loop here skips the 30-second wait at its end.
                    break;
                }
                catch (RpcException ex)
                {
                    // Treated as a transient channel problem: Unavailable, or Unknown whose detail
                    // mentions a removed stream or a stream timeout.
                    if (ex.StatusCode == StatusCode.Unavailable
                        || (ex.StatusCode == StatusCode.Unknown && (ex.Status.Detail.Contains("Stream removed")
                        || ex.Status.Detail.Contains("stream timeout"))))
                    {
                        Logger.WarnFormat("AssetDiscoJobSubmitServiceThread => Channel timed out, following message was received: {0}", ex.ToString());
                        Logger.WarnFormat("AssetDiscoJobSubmitServiceThread => Will try to re-Connect in 30 Sec");

                        // Waits 3 seconds here and then 30 more at the end of the loop, so a
                        // failed pass pauses about 33 seconds in total.
                        Thread.Sleep(3000);
                    }
                    else
                    {
                        Logger.ErrorFormat("AssetDiscoJobSubmitServiceThread => Unforeseen error was received on the communication channel: {0}", ex.ToString());
                        Logger.ErrorFormat("AssetDiscoJobSubmitServiceThread => Will try to re-Connect in 30 Sec");

                        Thread.Sleep(3000);
                    }
                }
                catch (Exception e)
                {
                    // Any other exception skips the short wait and goes straight to the 30-second
                    // wait below.
                    Logger.ErrorFormat("AssetDiscoJobSubmitServiceThread => Received error in ApplianceGetConfig: [{0}]", e.ToString());
                }
                
                // This runs after every failed pass, so the same request is rebuilt and sent
                // again every 30 seconds until it succeeds or ShouldStop() returns true.
                Thread.Sleep(30000);
            }
        }

        /// <summary>
        /// Makes one attempt with no retry and returns the model built from the last streamed
        /// response, or a default-constructed model if nothing arrived or an error was caught.
        /// </summary>
        public async Task<Models.AssetDiscoJobSubmitWithIDResponse> AsyncAssetDiscoJobSubmitServiceWithoutThread()
        {
            QueueAPI.QueueAPIClient client = new QueueAPI.QueueAPIClient(channel);
            // Default result, returned unchanged when the stream yields nothing or fails before
            // the first message.
            Models.AssetDiscoJobSubmitWithIDResponse appAssetDiscoJobSubmitResponse = new Models.AssetDiscoJobSubmitWithIDResponse();
            AssetDiscoJobSubmitWithIDRequest gRPCAssetDiscoSubmit = setupAssetDiscoJobSubmit.GenerateGRPCAssetDiscoJobSubmitWithIDRequest(assetDiscoJobSubmitWithIDRequest);

            if (Logger.IsDebugEnabled)
            {
                foreach (AssetData assetData in gRPCAssetDiscoSubmit.AssetData)
                {
                    Logger.DebugFormat(
                                "AssetDiscoJobSubmitServiceThread => Sending Asset data for Name: [{0}], PrimaryIP: [{1}], JobID: [{2}], JobCompleted [{3}], ApplianceId [{4}]",
                                assetData.Name, assetData.PrimaryIP, gRPCAssetDiscoSubmit.JobID, gRPCAssetDiscoSubmit.JobComplete, gRPCAssetDiscoSubmit.ApplianceId);
                }
            }

            try
            {
                using var call = client.SubmitAssetDiscoveryJobWithID(gRPCAssetDiscoSubmit);

                while (await call.ResponseStream.MoveNext())
                {
                    var AssetDiscoJobSubmitWithIDResponse = call.ResponseStream.Current;
                    // Overwritten for each message, so only the last one survives; with three
                    // responses, the third is returned.
                    appAssetDiscoJobSubmitResponse = setupAssetDiscoJobSubmit.GenerateAssetDiscoJobSubmitWithIDResponse(AssetDiscoJobSubmitWithIDResponse);

                    if (Logger.IsDebugEnabled)
                    {
                        Logger.DebugFormat(
                            "AssetDiscoJobSubmitServiceThread => Response received the following for Asset Disco Job, RequestID: [{0}], InvalidJob: [{1}], NumberOfResendItems: [{2}]",
                            AssetDiscoJobSubmitWithIDResponse.RequestID, AssetDiscoJobSubmitWithIDResponse.InvalidJob, AssetDiscoJobSubmitWithIDResponse.AssetResendList.Count());
                        foreach (Models.AssetResendList assetResendList in appAssetDiscoJobSubmitResponse.AssetResendList)
                        {
                            Logger.DebugFormat(
                                "AssetDiscoJobSubmitServiceThread => Response received the following for Asset Disco Job for Asset Resend List, RequestID: [{0}], InvalidJob: [{1}], PrimaryIP: [{2}], ResendCimList: [{3}]",
                                AssetDiscoJobSubmitWithIDResponse.RequestID, AssetDiscoJobSubmitWithIDResponse.InvalidJob, assetResendList.PrimaryIP, assetResendList.ResendCimList);
                        }
                    }
                }
            }
            catch (RpcException ex)
            {
                if (ex.StatusCode == StatusCode.Unavailable
                    || (ex.StatusCode == StatusCode.Unknown && (ex.Status.Detail.Contains("Stream removed")
                    || ex.Status.Detail.Contains("stream timeout"))))

                {
                    Logger.WarnFormat("AssetDiscoJobSubmitServiceThread => Channel timed out, following message was received: {0}", ex.ToString());

                    // Only the transient case bumps the fallback counter on the GRPCMainService
                    // singleton; other errors return without touching it.
                    GRPCMainService.Instance.IncreaseGRPCSoapFeatureFallBackCounter();

                    return appAssetDiscoJobSubmitResponse;
                }
                else
                {
                    Logger.ErrorFormat("AssetDiscoJobSubmitServiceThread => Unforeseen error was received on the communication channel: {0}", ex.ToString());
                }
                // A non-transient RpcException is logged and yields whatever model was built
                // before the failure.
                return appAssetDiscoJobSubmitResponse;
            }
            catch (Exception e)
            {
                Logger.ErrorFormat("AssetDiscoJobSubmitServiceThread => Received error in ApplianceGetConfig: [{0}]", e.ToString());
                return appAssetDiscoJobSubmitResponse;
            }
            // Reached when the stream ends normally.
            return appAssetDiscoJobSubmitResponse;
        }
    }
}

/*
 * Fetches appliance configuration through the server-streaming GetApplianceConfig call, on a
 * channel supplied by the caller. As a background thread, ThreadMain rebuilds the request each
 * round, drains the stream, waits and repeats until the base class reports it should stop. Called
 * directly, AsyncApplianceGetConfigServiceWithoutThread makes one call and converts the streamed
 * messages into the model response. Both paths build the gRPC request from the stored model
 * request through the same ISetupApplianceConfig instance, and both classify channel-timeout
 * failures the same way.
 */
using GRPCClient.ThreadManager;
using GRPCClient.Utilities;
using GRPCLogger;
using GRPCServices.Models;
using static Dravovik.Queue.V1.QueueAPI;
using Grpc.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace GRPCServices.Service.ApplianceGetConfig
{
    public class ApplianceGetConfigService : GRPCClientThread
    {
        /// <summary>
        /// Channel opened by the caller; this class creates clients on it but never shuts it down.
        /// </summary>
        private Channel channel;
        private ApplianceGetConfigRequest applianceGetConfigRequest;
        private ISetupApplianceConfig setupApplianceConfig = new SetupApplianceConfig();

        private static readonly GRPCClientLogger Logger = new GRPCClientLogger(log4net.LogManager.GetLogger("GRPCClientService"));

        /// <summary>
        /// Only stores references; no network activity happens until ThreadMain runs or the async
        /// method is called.
        /// </summary>
        public ApplianceGetConfigService(Channel openChannel, ApplianceGetConfigRequest applianceGetConfig)
            : base("ApplianceGetConfigService")
        {
            channel = openChannel;
            applianceGetConfigRequest = applianceGetConfig;
        }

        /// <summary>
        /// ThreadMain implement infinite get config call and retry when feedback channel in broken.
        /// </summary>
        protected override void ThreadMain()
        {
            try
            {
                // One client serves every round of the loop; a different channel can only be used
                // through a new instance, since the field has no setter.
                var client = new QueueAPIClient(channel);

                // ShouldStop comes from the base thread class and is checked only between rounds,
                // so a stop request waits for the current call and the sleeps to finish.
                while (!ShouldStop())
                {
                    var req = setupApplianceConfig.GenerateGRPCApplianceGetConfigRequest(applianceGetConfigRequest);

                    if (Logger != null && Logger.IsDebugEnabled)
                    {
                        foreach (string types in req.ConfigTypes)
                        {
                            Logger.DebugFormat("ApplianceGetConfigServiceThread => Sending ConfigTypes to ApplianceGetConfig: [{0}]", types);
                        }

                        foreach (Dravovik.Queue.V1.TConfig input in req.InputParameters)
                        {
                            Logger.DebugFormat("ApplianceGetConfigServiceThread => Sending InputParameters to ApplianceGetConfig, AgentType: [{0}], ItemType: [{1}], Key1: [{2}], Key2: [{3}], Values: [{4}], ValueType: [{5}]", input.AgentType, input.ItemType, input.Key1, input.Key2, input.Values, input.ValueType);
                        }
                    }

                    try
                    {
                        // Disposing the call cancels it if it is still running, so an exception
                        // while reading does not leave the stream open.
                        using (var call = client.GetApplianceConfig(req))
                        {
                            // Blocks this thread on each MoveNext until the server sends a message
                            // or ends the stream; the messages are read and discarded, so a round
                            // lasts as long as the server keeps the stream open.
                            while (call.ResponseStream.MoveNext().GetAwaiter().GetResult())
                            {
                                var response = call.ResponseStream.Current;
                            }
                        }
                    }
                    catch (RpcException rpcCallException)
                    {
                        // Unavailable, or Unknown with a detail mentioning a removed or timed-out
                        // stream, is treated as a dropped channel and logged as a warning; any
                        // other status is logged as an error. Both branches then wait the same
                        // 3000 ms.
                        if (rpcCallException.StatusCode == StatusCode.Unavailable || (rpcCallException.StatusCode == StatusCode.Unknown && (rpcCallException.Status.Detail.Contains("Stream removed") || rpcCallException.Status.Detail.Contains("stream timeout"))))
                        {
                            if (Logger != null && Logger.IsWarnEnabled)
                            {
                                Logger.WarnFormat("ApplianceGetConfigServiceThread => Channel timed out, following message was received: {0}", rpcCallException.ToString());
                                Logger.WarnFormat("ApplianceGetConfigServiceThread => Will try to re-Connect in 30 Sec");
                            }
                            // Together with the 30000 ms wait at the end of the loop, a failed RPC
                            // round pauses about 33 seconds before the next attempt.
                            Thread.Sleep(3000);
                        }
                        else
                        {
                            if (Logger != null && Logger.IsErrorEnabled)
                            {
                                Logger.ErrorFormat("ApplianceGetConfigServiceThread => Unforeseen error was received on the communication channel: {0}", rpcCallException.ToString());
                                Logger.ErrorFormat("ApplianceGetConfigServiceThread => Will try to re-Connect in 30 Sec");
                            }
                            Thread.Sleep(3000);
                        }
                    }
                    catch (Exception e)
                    {
                        // Any other failure is logged and the loop goes on; unlike an RPC failure,
                        // it gets no extra 3000 ms pause.
                        if (Logger != null && Logger.IsErrorEnabled)
                            Logger.ErrorFormat("ApplianceGetConfigServiceThread => Received error in ApplianceGetConfig: [{0}]", e.ToString());

                    }

                    // Runs after every round, successful or not, so config requests are at least
                    // 30 seconds apart.
                    Thread.Sleep(30000);
                }
            }
            catch (Exception)
            {
                // Only failures outside the per-round handler reach here, such as client
                // construction, request generation or debug logging; throw keeps the stack trace
                // and leaves ThreadMain.
                throw;
            }
        }

        /// <summary>
        /// Async call gRPC ApplianceGetConfig, the Task will returned after gRPC client finish AppliancGetConfig service. the connection is similar to SOAP
        /// </summary>
        public async Task<ApplianceGetConfigResponse> AsyncApplianceGetConfigServiceWithoutThread()
        {
            try
            {
                var client = new QueueAPIClient(channel);

                // Built once; unlike ThreadMain, this path makes a single call with no retry.
                var req = setupApplianceConfig.GenerateGRPCApplianceGetConfigRequest(applianceGetConfigRequest);

                // Starts as an empty response so every exit path returns a non-null object, even
                // when the server sends nothing.
                ApplianceGetConfigResponse response = new ApplianceGetConfigResponse();


                if (Logger != null && Logger.IsDebugEnabled)
                {
                    foreach (string types in req.ConfigTypes)
                    {
                        Logger.DebugFormat("ApplianceGetConfigServiceThread => Sending ConfigTypes to ApplianceGetConfig: [{0}], ApplianceId: [{1}]", types, req.ApplianceId);
                    }

                    foreach (Dravovik.Queue.V1.TConfig input in req.InputParameters)
                    {
                        Logger.DebugFormat("ApplianceGetConfigServiceThread => Sending InputParameters to ApplianceGetConfig, AgentType: [{0}], ItemType: [{1}], Key1: [{2}], Key2: [{3}], Values: [{4}], ValueType: [{5}]", input.AgentType, input.ItemType, input.Key1, input.Key2, input.Values, input.ValueType);
                    }
                }

                try
                {
                    using (var call = client.GetApplianceConfig(req))
                    {
                        // Each streamed message replaces the previous result, so with messages A
                        // then B the method returns only B's converted configs.
                        while (await call.ResponseStream.MoveNext())
                        {
                            var result = call.ResponseStream.Current;

                            response = setupApplianceConfig.GenerateModelApplianceGetConfigResponse(result);

                            if (Logger != null && Logger.IsDebugEnabled)
                            {
                                foreach (Dravovik.Queue.V1.TConfig conf in result.Configs)
                                {
                                    Logger.DebugFormat("ApplianceGetConfigServiceThread => Original response received the following configurations, AgentType: [{0}], ItemType: [{1}], Key1: [{2}], Key2: [{3}], Values: [{4}], ValueType: [{5}], ApplianceId: [{6}]", conf.AgentType, conf.ItemType, conf.Key1, conf.Key2, conf.Values, conf.ValueType, result.ApplianceId);
                                }

                                foreach (GRPCServices.Models.TConfig conf in response.Configs)
                                {
                                    Logger.DebugFormat("ApplianceGetConfigServiceThread => Received the following configurations, AgentType: [{0}], ItemType: [{1}], Key1: [{2}], Key2: [{3}], Values: [{4}], ValueType: [{5}]", conf.AgentType, conf.ItemType, conf.Key1, conf.Key2, conf.Values, conf.ValueType);
                                }
                            }

                            if (Logger != null && Logger.IsInfoEnabled)
                                Logger.DebugFormat("ApplianceGetConfigServiceThread => Received ApplianceGetConfig from service: RequestID: [{0}] ApplianceId: [{1}] Number of Configs: [{2}]", response.RequestID, result.ApplianceId, response.Configs.Count());
                        }
                    }
                }
                catch (RpcException rpcCallException)
                {
                    // Same timeout classification as ThreadMain; here a dropped channel also bumps
                    // the shared fallback counter on GRPCMainService.Instance, while other RPC
                    // statuses are only logged.
                    if (rpcCallException.StatusCode == StatusCode.Unavailable || (rpcCallException.StatusCode == StatusCode.Unknown && (rpcCallException.Status.Detail.Contains("Stream removed") || rpcCallException.Status.Detail.Contains("stream timeout"))))
                    {
                        if (Logger != null && Logger.IsWarnEnabled)
                        {
                            Logger.WarnFormat("ApplianceGetConfigServiceThread => Channel timed out, following message was received: {0}", rpcCallException.ToString());
                            
                        }
                        GRPCMainService.Instance.IncreaseGRPCSoapFeatureFallBackCounter();
                    }
                    else
                    {
                        if (Logger != null && Logger.IsErrorEnabled)
                            Logger.ErrorFormat("ApplianceGetConfigServiceThread => Unforeseen error was received on the communication channel: {0}", rpcCallException.ToString());
                    }
                    // Returns whatever the stream produced before the failure, or the empty
                    // response if nothing arrived, so the failure does not reach the caller as an
                    // exception.
                    return response;
                }
                catch (Exception e)
                {
                    if (Logger != null && Logger.IsErrorEnabled)
                        Logger.ErrorFormat("ApplianceGetConfigServiceThread => Received error in ApplianceGetConfig: [{0}]", e.ToString());

                    return response;
                }

                return response;
            }
            catch (Exception)
            {
                // Reached only by failures before the call starts or in the logging around it;
                // they reach the awaiting caller as a faulted task.
                throw;
            }
        }


    }
}

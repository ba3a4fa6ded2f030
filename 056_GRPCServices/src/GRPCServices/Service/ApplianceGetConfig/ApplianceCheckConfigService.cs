/*
 * Asks the queue service over gRPC for the appliance configuration check. SetupApplianceConfig
 * converts the model request given to the constructor into a gRPC message on every attempt. A
 * background loop opens the server stream, reads it to its end and reopens it. The async method
 * instead runs one stream and converts each reply back into a model. In the async path, transient
 * channel errors raise the shared fallback counter on GRPCMainService.
 */
namespace GRPCServices.Service.ApplianceGetConfig
{
	using System;
	using System.Threading;
	using System.Linq;
	using GRPCClient.ThreadManager;
	using GRPCClient.Utilities;
	using Grpc.Core;
	using log4net;
	using GRPCLogger;
	using GRPCServices.Models;
	using Dravovik.Queue.V1;
	using System.Threading.Tasks;

	public class ApplianceCheckConfigService : GRPCClientThread
	{
		private static readonly GRPCClientLogger Logger = new GRPCClientLogger(LogManager.GetLogger("GRPCClientService"));

		private Channel channel;
		private ApplianceCheckConfigRequest applianceCheckConfigRequest;
		private ISetupApplianceConfig setupApplianceConfig = new SetupApplianceConfig();

		public ApplianceCheckConfigService(Channel openChannel, ApplianceCheckConfigRequest applianceCheckConfig) : base("ApplianceGetConfigService")
		{
			channel = openChannel;
			applianceCheckConfigRequest = applianceCheckConfig;
		}

		protected override void ThreadMain()
		{
			// One client is built for the thread's whole lifetime and reused for every reconnect
			// on the same channel.
			var client = new QueueAPI.QueueAPIClient(channel);

			while (!ShouldStop())
			{
				try
				{
					// The local shadows the field: the field keeps the model request, and the
					// local holds the gRPC message built from it.
					var applianceCheckConfigRequest = setupApplianceConfig.GenerateGRPCApplianceCheckConfigRequest(this.applianceCheckConfigRequest);

					if (Logger != null && Logger.IsDebugEnabled) Logger.DebugFormat("ApplianceCheckConfigServiceThread => Sending CheckConfigTypes to SessionId: [{0}]", applianceCheckConfigRequest.SessionId);
					using (var serverStreamingCall = client.CheckApplianceConfig(applianceCheckConfigRequest))
					{
						// Blocks synchronously for each reply and drops it; the loop only keeps
						// the stream open until the server ends it.
						while (serverStreamingCall.ResponseStream.MoveNext().GetAwaiter().GetResult())
						{
						}
					}


				}
				catch (RpcException ex)
				{
					// && binds tighter than ||, so this matches Unavailable, or Unknown with a
					// "Stream removed" or "stream timeout" detail. Both branches pause 3 seconds,
					// and the 30 second wait below follows, giving 33 seconds between attempts.
					if (ex.StatusCode == StatusCode.Unavailable || ex.StatusCode == StatusCode.Unknown && (ex.Status.Detail.Contains("Stream removed") || ex.Status.Detail.Contains("stream timeout")))
					{
						if (Logger != null && Logger.IsWarnEnabled)
						{
							Logger.WarnFormat("ApplianceCheckConfigServiceThread => Channel timed out, following message was received: {0}", ex.ToString());
							Logger.WarnFormat("ApplianceCheckConfigServiceThread => Will try to re-Connect in 30 Sec");
						}

						Thread.Sleep(3000);
					}
					else
					{
						if (Logger != null && Logger.IsErrorEnabled)
						{
							Logger.ErrorFormat("ApplianceCheckConfigServiceThread => Unforeseen error was received on the communication channel: {0}", ex.ToString());
							Logger.ErrorFormat("ApplianceCheckConfigServiceThread => Will try to re-Connect in 30 Sec");
						}

						Thread.Sleep(3000);
					}
				}
				catch (Exception ex)
				{
					if (Logger != null && Logger.IsErrorEnabled) Logger.ErrorFormat("ApplianceCheckConfigServiceThread => Received error in ApplianceGetConfig: [{0}]", ex.ToString());
				}

				//Wait for 30 secs until the next appliance config request. It is a longer running stream.
				Thread.Sleep(30000);
			}
		}

		/// <summary>
		/// Runs a single stream with no retry. Each reply replaces the previous result, so the last
		/// reply wins. With no replies or on any error, the caller gets whatever was built so far,
		/// at least an empty response object.
		/// </summary>
		public async Task<ApplianceCheckConfigResponse> AsyncApplianceGetConfigServiceWithoutThread()
		{
			var client = new QueueAPI.QueueAPIClient(channel);

			var applianceCheckConfigRequest = setupApplianceConfig.GenerateGRPCApplianceCheckConfigRequest(this.applianceCheckConfigRequest);
			var ApplianceCheckConfigResponse = new ApplianceCheckConfigResponse();

			if (Logger != null && Logger.IsDebugEnabled) Logger.DebugFormat("ApplianceCheckConfigServiceThread => Sending CheckConfigTypes for Appliance ID: [{0}]", applianceCheckConfigRequest.ApplianceId);

			try
			{
				using (var serverStreamingCall = client.CheckApplianceConfig(applianceCheckConfigRequest))
				{
					// The await frees the thread while it waits for the next reply, unlike the
					// blocking read in the thread loop.
					while (await serverStreamingCall.ResponseStream.MoveNext())
					{
						var tempApplianceCheckConfigResponse = serverStreamingCall.ResponseStream.Current;

						ApplianceCheckConfigResponse = setupApplianceConfig.GenerateModelApplianceCheckConfigResponse(tempApplianceCheckConfigResponse);

						if (Logger != null && Logger.IsDebugEnabled)
						{
							// Logs the raw gRPC reply rather than the converted model, with the
							// appliance id taken from the model request.
							foreach (var checkConfig in tempApplianceCheckConfigResponse.CheckConfigs)
							{
								Logger.DebugFormat("ApplianceCheckConfigServiceThread => Original response received the following configurations, ConfigTypes: [{0}], Signature: [{1}], ApplianceID [{2}]",
									checkConfig.ConfigTypes, checkConfig.Signature, this.applianceCheckConfigRequest.ApplianceId);
								foreach (var complexValue in checkConfig.ComplexValues)
								{
									Logger.DebugFormat("ApplianceCheckConfigServiceThread => Received the following configurations, AgentType: [{0}], ItemType: [{1}], Key1: [{2}], Key2: [{3}], Values: [{4}], ValueType: [{5}]",
										complexValue.AgentType, complexValue.ItemType, complexValue.Key1, complexValue.Key2, complexValue.Values, complexValue.ValueType);
								}
							}
						}

						if (Logger != null && Logger.IsInfoEnabled) Logger.DebugFormat("ApplianceCheckConfigServiceThread => Received ApplianceGetConfig from service: RequestID: [{0}], Number of Configs: [{1}]", ApplianceCheckConfigResponse.RequestID, ApplianceCheckConfigResponse.CheckConfigs.Count());
					}
				}
			}
			catch (RpcException ex)
			{
				if (ex.StatusCode == StatusCode.Unavailable || ex.StatusCode == StatusCode.Unknown && (ex.Status.Detail.Contains("Stream removed") || ex.Status.Detail.Contains("stream timeout")))
				{
					if (Logger != null && Logger.IsWarnEnabled)
					{
						Logger.WarnFormat("ApplianceCheckConfigServiceThread => Channel timed out, following message was received: {0}", ex.ToString());
					}

					// Only the transient errors matched above raise the shared DataStore counter;
					// other RpcExceptions and other exceptions leave it alone.
					GRPCMainService.Instance.IncreaseGRPCSoapFeatureFallBackCounter();
					return ApplianceCheckConfigResponse;
				}
				else
				{
					if (Logger != null && Logger.IsErrorEnabled)
					{
						Logger.ErrorFormat("ApplianceCheckConfigServiceThread => Unforeseen error was received on the communication channel: {0}", ex.ToString());
					}
				}

				return ApplianceCheckConfigResponse;
			}
			catch (Exception ex)
			{
				if (Logger != null && Logger.IsErrorEnabled) Logger.ErrorFormat("ApplianceCheckConfigServiceThread => Received error in ApplianceGetConfig: [{0}]", ex.ToString());

				return ApplianceCheckConfigResponse;
			}

			return ApplianceCheckConfigResponse;
		}
	}
}

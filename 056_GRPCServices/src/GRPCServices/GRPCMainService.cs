/*
 * Holds one process-wide gRPC channel and the state shared by the queue services. Start builds the
 * TLS channel through InitChannel on first use, starts a GeneralQueueMessagesService listener on
 * it and then blocks its caller for five minutes. Stop shuts the channel down before stopping the
 * base thread. The queue flag, the fallback counter and the invalid task id list all live in
 * DataStore, so these accessors share that state with the listener and with
 * ApplianceCheckConfigService.
 */
namespace GRPCServices
{
	using System;
	using System.Collections.Generic;
	using log4net;
	using GRPCLogger;
	using GRPCServices.Service;
	using GRPCClient.ThreadManager;
	using Grpc.Core;
	using GRPCServices.Service.ApplianceGetConfig;
	using GRPCServices.Security;
	using System.Threading;

	public class GRPCMainService : GRPCClientThread
	{
		private static readonly GRPCClientLogger Logger = new GRPCClientLogger(LogManager.GetLogger("GRPCClientService"));
		private static readonly GRPCMainService instance = new GRPCMainService();
		private Channel channel;
		private ApplianceGetConfigService applianceGetConfigServiceThread;
		private int sessionId = 0;
		private int applianceId = 0;

		public static GRPCMainService Instance
		{
			get { return instance; }
		}

		public GRPCMainService() : base("GRPCService")
		{
		}

		/// <summary>
		/// Empty: the work of this service runs on the caller's thread in Start and Stop, not on
		/// the base thread.
		/// </summary>
		protected override void ThreadMain()
		{
		}

		public void SetSessionId(int SessionId)
		{
			this.sessionId = SessionId;
		}

		public void SetApplianceId(int ApplianceId)
		{
			this.applianceId = ApplianceId;
		}

		/// <summary>
		/// Trusts the fetched certificate as the TLS root and targets DataStore host:port. The name
		/// override makes the TLS name check use the fetched domain instead of the host string, and
		/// keepalive pings are allowed with no call in flight. Any failure is logged and becomes
		/// null, which Start checks.
		/// </summary>
		public Channel InitChannel()
		{
			try
			{
				if (Logger.IsDebugEnabled) Logger.DebugFormat("Getting SSL credentials for channel.");
				var certificateData = CertificateChainGateway.FetchCertificateChainFromServer();
				var sslCredentials = new SslCredentials(certificateData.Certificate);
				
				if (Logger.IsDebugEnabled) Logger.DebugFormat("Got SSL credentials successfully initiating channel.");
				
				var grpcChannelOptions = new List<ChannelOption>
				{
					new ChannelOption("grpc.keepalive_permit_without_calls", 1),
					new ChannelOption("grpc.ssl_target_name_override", certificateData.Domain),
				};
												
				if (Logger.IsDebugEnabled) Logger.DebugFormat("Channel initialed successfully.");
								
				return new Channel(DataStore.GrpcService.Host + ":" + DataStore.GrpcService.Port, sslCredentials, grpcChannelOptions);
			}
			catch (Exception e)
			{
				if (Logger.IsErrorEnabled) Logger.ErrorFormat("Channel initialed failed with exception: ", e);
			}

			return null;
		}

		public bool GetApplianceUseQueue()
		{
			return DataStore.ApplianceUseQueue;
		}

		public void SetApplianceUseQueue(bool applianceUseQueue)
		{
			DataStore.ApplianceUseQueue = applianceUseQueue;
		}

		public void IncreaseGRPCSoapFeatureFallBackCounter()
		{
			DataStore.GRPCSoapFeatureFallBackCounter++;
		}

		public int GetGRPCSoapFeatureFallBackCounter()
		{
			return DataStore.GRPCSoapFeatureFallBackCounter;
		}

		public void RestartGRPCSoapFeatureFallBackCounter()
		{
			DataStore.GRPCSoapFeatureFallBackCounter = 0;
		}

		/// <summary>
		/// An existing channel is reused, so InitChannel runs only until one succeeds; after a
		/// failure the field stays null and the next call tries again. Each call that has a channel
		/// starts another listener thread.
		/// </summary>
		public void Start()
		{
			if (channel == null)
			{
				channel = InitChannel();
			}

			if (channel == null)
			{
				if(Logger != null && Logger.IsErrorEnabled)Logger.ErrorFormat("MAR30 GRPCThread => InitChannel failed");
			}
			else
			{
				if (Logger != null && Logger.IsInfoEnabled)
					Logger.InfoFormat("GRPCThread => Initialized connection to host address: [{0}] and port: [{1}]", DataStore.GrpcService.Host, DataStore.GrpcService.Port);
				
				GeneralQueueMessagesService GeneralQueueMessagesServiceThread = new GeneralQueueMessagesService(channel, applianceId);
				if (Logger != null && Logger.IsInfoEnabled) Logger.InfoFormat("GRPCThread => Starting GeneralQueueMessagesService");
				GeneralQueueMessagesServiceThread.Start();

				// Wait for 5 minutes until the next check for connectivity.
				Thread.Sleep(300000);
			}
		}

		public Channel ActiveGRPCChannel
		{
			get { return channel; }
		}

		/// <summary>
		/// Drains the list: ids are copied out before the list is replaced, so each stored id is
		/// returned once and later calls see only ids added afterwards.
		/// </summary>
		public int[] InvalidTaskListIds()
		{
			int[] tasks = DataStore.GeneralQueueMessages.ToArray();
			DataStore.GeneralQueueMessages = new List<int>();
			
			return tasks;
		}

		public void CleanOutGeneralQueMessages()
		{
			DataStore.GeneralQueueMessages = new List<int>();
		}

		/// <summary>
		/// Lets GeneralQueueMessagesService skip ids the store already holds.
		/// </summary>
		public bool CheckForDoubles(int taskId)
		{
			return DataStore.GeneralQueueMessages.Contains(taskId);
		}

		public void Stop()
		{
			if (channel != null)
			{
				// Blocks until the channel has finished shutting down, so the base thread is
				// stopped only after that.
				channel.ShutdownAsync().Wait();
			}
			
			base.Stop();

			if (Logger != null && Logger.IsInfoEnabled) Logger.InfoFormat("GRPCThread => Shutting down service");
		}
	}
}

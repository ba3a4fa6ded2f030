/*
 * Listens on a long-lived gRPC server stream for queue notifications addressed to one appliance.
 * It records invalid task ids in the shared DataStore list, which GRPCMainService hands out and
 * drains. The background loop registers, reads notifications until the stream ends or fails, then
 * waits and registers again until the thread is asked to stop. Malformed task ids are only logged,
 * and inventory notifications are read but ignored.
 */
namespace GRPCServices.Service.ApplianceGetConfig
{
	using System;
	using System.Collections.Generic;
	using System.Threading;
	using System.Linq;
	using GRPCClient.ThreadManager;
	using Grpc.Core;
	using log4net;
	using GRPCLogger;
	using Dravovik.Queue.V1;
	using Google.Protobuf.Collections;
	using Google.Protobuf;

	public class GeneralQueueMessagesService : GRPCClientThread
	{
		private static readonly GRPCClientLogger Logger = new GRPCClientLogger(LogManager.GetLogger("GRPCClientService"));

		private Channel channel;
		private long ApplianceId;

		public GeneralQueueMessagesService(Channel openChannel, long appianceId) : base("GeneralQueueMessagesService")
		{
			channel = openChannel;
			ApplianceId = appianceId;
		}

		protected override void ThreadMain()
		{
			while (!ShouldStop())
			{
				// A fresh client and registration request are made on every reconnect, while the
				// channel is kept.
				var client = new QueueAPI.QueueAPIClient(channel);

				var queueRegistrationRequest = new QueueRegistrationRequest();
				queueRegistrationRequest.ApplianceId = ApplianceId;

				try
				{
					using (var serverStreamingCall = client.RegisterForQueueMessages(queueRegistrationRequest))
					{
						// Blocks this thread until the next notification arrives or the server
						// ends the stream.
						while (serverStreamingCall.ResponseStream.MoveNext().GetAwaiter().GetResult())
						{
							var queueNotificationResponse = serverStreamingCall.ResponseStream.Current;

							// The default branch also covers a notification that carries no
							// message at all.
							switch (queueNotificationResponse.NotificationMessageCase)
							{
								case QueueNotificationResponse.NotificationMessageOneofCase.TaskSubmitNotification:
									var TaskSubmitNotification = queueNotificationResponse.TaskSubmitNotification;
									PrintMalFormedData(TaskSubmitNotification.MalformedTasks);
									AddInvalidTaskToDataStore(TaskSubmitNotification.InvalidTasks);
									break;
								case QueueNotificationResponse.NotificationMessageOneofCase.InventoryNotification:
									break;
								default:
									if (GeneralQueueMessagesService.Logger.IsInfoEnabled) GeneralQueueMessagesService.Logger.InfoFormat("GeneralQueueMessagesService => No new queue notifications to process.");
									break;
							}
						}
					}
				}
				catch (RpcException ex)
				{
					if (ex.StatusCode == StatusCode.Unavailable || ex.StatusCode == StatusCode.Unknown && (ex.Status.Detail.Contains("Stream removed") || ex.Status.Detail.Contains("stream timeout")))
					{
						// Connection problems are logged only while the appliance is set to use
						// the queue; otherwise the loop retries without any log output.
						if (GeneralQueueMessagesService.Logger != null && GeneralQueueMessagesService.Logger.IsWarnEnabled && GRPCMainService.Instance.GetApplianceUseQueue())
						{
							GeneralQueueMessagesService.Logger.WarnFormat("GeneralQueueMessagesService => Channel timed out, following message was received: {0}", ex.Message.ToString());
							GeneralQueueMessagesService.Logger.WarnFormat("GeneralQueueMessagesService => Will try to re-Connect in 30 Sec");
						}

						// This 3 second pause plus the 30 second wait below puts 33 seconds
						// between attempts after an RpcException.
						Thread.Sleep(3000);
					}
					else
					{
						if (GeneralQueueMessagesService.Logger != null && GeneralQueueMessagesService.Logger.IsErrorEnabled && GRPCMainService.Instance.GetApplianceUseQueue())
						{
							GeneralQueueMessagesService.Logger.ErrorFormat("GeneralQueueMessagesService => Unforeseen error was received on the communication channel: {0}", ex.Message.ToString());
							GeneralQueueMessagesService.Logger.ErrorFormat("GeneralQueueMessagesService => Will try to re-Connect in 30 Sec");
						}

						Thread.Sleep(3000);
					}
				}
				catch (Exception ex)
				{
					if (GeneralQueueMessagesService.Logger != null && GeneralQueueMessagesService.Logger.IsErrorEnabled && GRPCMainService.Instance.GetApplianceUseQueue()) GeneralQueueMessagesService.Logger.ErrorFormat("GeneralQueueMessagesService => Received error in ApplianceGetConfig: [{0}]", ex.ToString());
				}

				//Wait for 30 secs until the next appliance config request. It is a longer running stream.
				Thread.Sleep(30000);
			}
		}

		/// <summary>
		/// Writes each malformed task id to the error log; nothing is stored.
		/// </summary>
		private void PrintMalFormedData(RepeatedField<long> MalformedData)
		{
			if (MalformedData != null)
			{
				foreach (long MalformedTask in MalformedData)
				{
					if(GeneralQueueMessagesService.Logger.IsErrorEnabled) GeneralQueueMessagesService.Logger.ErrorFormat("Execute: Malformated data from task : " + MalformedTask);
				}
				MalformedData = null;
			}
		}

		/// <summary>
		/// New ids are gathered first and appended in one AddRange, so the store grows only by ids
		/// it did not hold before this call. A null field adds nothing.
		/// </summary>
		public void AddInvalidTaskToDataStore(RepeatedField<long> InvalidTaskIds)
		{
			if (InvalidTaskIds != null)
			{
				List<int> InvalidTasks = new List<int>();
				foreach (int InvalidTaskId in InvalidTaskIds)
				{
					//Filter of doubles because GRPC can fetch doubles
					if (!GRPCMainService.Instance.CheckForDoubles(InvalidTaskId))
					{
						if (GeneralQueueMessagesService.Logger.IsDebugEnabled) GeneralQueueMessagesService.Logger.DebugFormat("GeneralQueueMessagesService => Adding INvalid TaskID: [{0}] to the data store.", InvalidTaskId);
						InvalidTasks.Add(InvalidTaskId);
					}
				}

				DataStore.GeneralQueueMessages.AddRange(InvalidTasks);
			}
		}
	}
}

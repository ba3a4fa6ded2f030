using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace CloudStorage2
{
	internal sealed partial class CloudStorageClient : ITimeoutSettings, IStorageProvider, ISslEvents
	{
		// The kick-off of the state machine in CloudStorageClient.HandlerSteps.cs, its fields, and the two
		// steps it awaits on the owner.

		private sealed partial class BuildStateMachine
		{
			public int State;
			public AsyncTaskMethodBuilder Builder;
			public CloudStorageClient Owner;
			private int Index;
			private TaskAwaiter Awaiter;

			void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
			{
			}
		}

		[AsyncStateMachine(typeof(CloudStorageClient.BuildStateMachine))]
		private Task BuildAsync()
		{
			CloudStorageClient.BuildStateMachine machine = new CloudStorageClient.BuildStateMachine();
			machine.Builder = AsyncTaskMethodBuilder.Create();
			machine.Owner = this;
			machine.State = -1;
			machine.Builder.Start<CloudStorageClient.BuildStateMachine>(ref machine);
			return machine.Builder.Task;
		}

		// The owner's settings under the names the state machine reads them by.
		private TextBuilder3 Host { get { return Authorization; } }
		private TextBuilder3 UserName { get { return EncryptionPassword; } }
		private TextBuilder3 Password { get { return EncryptionIV; } }
		private TextBuilder3 Banner { get { return EncryptionKey; } }
		private int ResponseCode { get { return EncryptionAlgorithm; } }
		private bool IsSecureMode { get { return Overwrite; } }
		private long TransferOffset { get { return StartByte; } }
		private ProxyAuthenticator SslSettings { get { return Proxy; } }
		private Certificate2 RemoteCertificate { get { return ClientCertificate; } }
		private int SslMode { get { return SslProvider; } }
		private Certificate2 CertificateStore { get { return ServerCertificate; } set { ServerCertificate = value; } }

		/// <summary>
		/// Hands the firewall settings to the handler only when they differ. The status text is
		/// copied first, so a difference in it alone never counts as a change. Error 211 means the
		/// settings cannot change while connected: the handler is then disconnected and the
		/// settings applied again. Other codes are caught and not rethrown.
		/// </summary>
		private async Task TransferAsync(TransferEngine handler)
		{
			handler.GetFirewall().SetStatusText(Firewall.GetStatusText());
			if (handler.GetFirewall().Equals(Firewall)) return;
			bool reconnect = false;
			try
			{
				handler.SetFirewall(Firewall);
			}
			catch (CodecException ex)
			{
				reconnect = ex.GetCode() == 211;
			}
			if (reconnect)
			{
				FireLog(1, "Firewall changed, disconnect the current connection", "Info");
				await handler.CloseAsync2();
				handler.SetFirewall(Firewall);
			}
		}

		/// <summary>
		/// Same rule as TransferAsync for the local host: an unchanged value is skipped, and on
		/// error 211 the handler disconnects and the value is set again.
		/// </summary>
		private async Task ResumeTransferAsync(TransferEngine handler)
		{
			if (handler.GetLocalHost().Equals(LocalHost.AsString())) return;
			bool reconnect = false;
			try
			{
				handler.SetLocalHost(LocalHost.AsString());
			}
			catch (CodecException ex)
			{
				reconnect = ex.GetCode() == 211;
			}
			if (reconnect)
			{
				FireLog(1, "LocalHost changed, disconnect the current connection", "Info");
				await handler.CloseAsync2();
				handler.SetLocalHost(LocalHost.AsString());
			}
		}
	}
}

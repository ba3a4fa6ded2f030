using System.Threading.Tasks;

namespace CloudStorage2
{
	/// <summary>
	/// Holds one event raised off the connection's owning thread until that thread runs it (the
	/// newer form of DigestCommandRunner). Each schedule call overwrites a command not yet run;
	/// only the last one runs.
	/// </summary>
	internal sealed class EventQueue
	{
		private readonly ConnectionHandler owner;
		private readonly object syncRoot;
		private int pendingCommand = 0;
		private bool running = false;
		private CodecException pendingError;
		private string pendingName;
		private object pendingState1;
		private object pendingState2;
		private byte[] pendingData;
		private string pendingText1, pendingText2, pendingText3;
		private bool[] pendingFlags;

		internal EventQueue(ConnectionHandler owner)
		{
			this.owner = owner;
			syncRoot = owner.syncObject;
		}

		/// <summary>SSLStatus.</summary>
		internal void QueueSslStatus(string message)
		{
			pendingCommand = 2;
			pendingText3 = message;
		}

		/// <summary>SSLServerAuthentication; accept is written back by the handler.</summary>
		internal void QueueServerAuthentication(byte[] certEncoded, string subject, string issuer, string status, bool[] accept)
		{
			pendingCommand = 3;
			pendingData = certEncoded;
			pendingText1 = subject;
			pendingText2 = issuer;
			pendingText3 = status;
			pendingFlags = accept;
		}

		/// <summary>The end of the secure handshake (ProcessErrorAsync).</summary>
		internal void QueueHandshakeEnd(CodecException error, object context, object data)
		{
			pendingCommand = 6;
			pendingError = error;
			pendingState1 = context;
			pendingState2 = data;
		}

		/// <summary>A connection status line (LogStatus).</summary>
		internal void QueueStatus(string message, CodecException error)
		{
			pendingCommand = 7;
			pendingName = message;
			pendingError = error;
		}

		/// <summary>The handshake result (OnHandshakeComplete).</summary>
		internal void QueueHandshakeResult(CodecException error)
		{
			pendingCommand = 8;
			pendingError = error;
			pendingState1 = null;
			pendingState2 = null;
		}

		/// <summary>
		/// Runs the pending command on the calling (owning) thread. The command is cleared before
		/// it runs, so one scheduled meanwhile is kept for the next run; IsIdle() stays false until the
		/// handler has returned, so a waiting thread sees its result (for example accept[0]).
		/// </summary>
		internal async Task RunPendingAsync()
		{
			int command;
			lock (syncRoot)
			{
				command = pendingCommand;
				pendingCommand = 0;
				running = command != 0;
			}
			try
			{
				switch (command)
				{
					case 2:
						owner.RaiseSslStatus(pendingText3);
						break;
					case 3:
						owner.FireSSLServerAuthentication(pendingData, pendingText1, pendingText2, pendingText3, pendingFlags);
						break;
					case 6:
						await owner.ProcessErrorAsync(pendingError, pendingState1, pendingState2);
						break;
					case 7:
						owner.LogStatus(pendingName, pendingError);
						break;
					case 8:
						owner.OnHandshakeComplete(pendingError);
						break;
				}
			}
			finally
			{
				running = false;
			}
		}

		/// <summary>Whether nothing is waiting to run or running.</summary>
		internal bool IsIdle()
		{
			return pendingCommand == 0 && !running;
		}
	}
}

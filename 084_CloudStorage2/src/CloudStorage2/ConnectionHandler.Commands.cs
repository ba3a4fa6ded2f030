/*
 * Command layer of the connection handler: connecting, reading replies and writing raw bytes.
 * ConnectToHostAsync stores host and port, then CloseAsync(true) checks the connection state and
 * runs NegotiateAsync. Reads go through SendCommandAsync, which seeds incomingQueue and polls
 * until proxyHost receives a reply. Methods share connectionState (2 means connected),
 * waitStartTime and the boo flag for the wait clock.
 */
using System;
using System.Text;
using System.Threading.Tasks;

#pragma warning disable CS1591

namespace CloudStorage2 {
	internal partial class ConnectionHandler : ITimeoutSettings, ISslEvents {
		/// <summary>
		/// Runs TryReadAsync; on a CodecException it still tries NegotiateAsync(false, false),
		/// ignoring any error from it, then throws the first error. The finally clears
		/// enableDebugLog on every path.
		/// </summary>
		private async Task StartSslAsync(int mode) {
			if (!IsConnected2()) {
				throw new CodecException(211, "StartSSL can only be invoked while the control is connected.");
			}
			CodecException bwg = null;
			try {
				try {
					await TryReadAsync(mode);
				}
				catch (CodecException ex) {
					bwg = ex;
				}
				if (bwg != null) {
					try {
						await NegotiateAsync(false, false);
					}
					catch (CodecException) {
					}
					throw bwg;
				}
			}
			finally {
				enableDebugLog = false;
			}
		}

		internal async Task ConnectAsync() {
			await ConnectToHostAsync(GetRemoteHost(), GetRemotePort());
		}

		public async Task<string> ExecuteAsync() {
			if (connectionState != 2) {
				throw new CodecException(1117, "Action impossible while not connected.");
			}
			// The finally stops the wait clock only when boo is set, whether or not the read
			// succeeds.
			ResetCounters();
			string result;
			try {
				string textarea = await ReadLineAsync();
				result = textarea;
			}
			finally {
				if (boo) {
					StopWaitClock();
				}
			}
			return result;
		}

		public async Task<string> ReadLineAsync() {
			return await ReadBlockAsync(0);
		}

		public async Task ConnectToHostAsync(string host, int port) {
			SetRemoteHost(host);
			SetRemotePort(port);
			await CloseAsync(true);
		}

		public async Task<string> ReadBlockAsync(int index) {
			return await SendCommandAsync(index, null);
		}

		/// <summary>
		/// The arguments live in retryDelay and keyPassword while the call waits, and are reset to
		/// 0 and null once a reply arrives.
		/// </summary>
		public async Task<string> SendCommandAsync(int position, string text) {
			if (connectionState != 2) {
				throw new CodecException(1117, "Action impossible while not connected.");
			}
			retryDelay = position;
			keyPassword = text;
			// Clearing proxyHost makes the loop below wait for a fresh reply. Each pass checks the
			// connection first, throwing lastError if one is set.
			proxyHost = null;
			incomingQueue.Clear();
			incomingQueue.Add(settings.GetRemainder());
			await NegotiateAsync(true);
			while (proxyHost == null) {
				if (!IsConnected2()) {
					throw (lastError != null) ? lastError : new CodecException(32000, "Connection closed.");
				}
				await WaitForTimeoutAsync();
			}
			retryDelay = 0;
			keyPassword = null;
			return proxyHost;
		}

		public async Task SendBytesAsync(byte[] data) {
			await WriteBufferAsync(data);
		}

		public async Task WriteBytesAsync(byte[] data) {
			await WriteBufferAsync(data);
		}

		public async Task WriteChunkAsync(byte[] data, int offset, int length) {
			await WriteAsync(data, offset, length);
		}

		public async Task SendCommandAsync(string command) {
			// Encodes with GetCharset and adds no terminator, whereas SendLineAsync appends CRLF
			// and encodes through settings.
			await WriteBufferAsync(StringUtil.GetBytes(command, GetCharset()));
		}

		public async Task SendLineAsync(string line) {
			await WriteBufferAsync(settings.Encode(line + "\r\n"));
		}

		public async Task AuthenticateAsync() {
			await CloseAsync(false);
		}

		public async Task CloseAsync(bool isReconnect) {
			// Write timeout counts only on reconnect; flag2 marks that this call owns the timer,
			// started when waitStartTime is 0.
			bool flag = timeoutSeconds > 0 || (isReconnect && writeTimeout > 0);
			bool flag2 = flag && waitStartTime == 0;
			if (isReconnect) {
				if (connectionState == 1) {
					throw new CodecException(1105, "Already connecting. If you want to reconnect, close the current connection first.");
				}
				if (connectionState == 2) {
					throw new CodecException(104, "Already connected. If you want to reconnect, close the current connection first.");
				}
				if (flag2) {
					ResetCounters();
				}
				else {
					// When another caller already owns the timer, only bytesSent is reset.
					bytesSent = 0;
				}
			}
			try {
				await NegotiateAsync(isReconnect, flag);
			}
			finally {
				if (flag2) {
					waitStartTime = 0L;
					if (boo) {
						StopWaitClock();
					}
				}
			}
		}
	}
}

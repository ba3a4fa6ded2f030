/*
 * Runs the firewall or proxy negotiation for a connection and then carries its data.
 * StartSessionAsync sets the engine's read framing for the credentials' firewall type and starts
 * that type's exchange. ReceiveAsync then sends each incoming chunk to that type's handler, or,
 * once connectionState is 2, to the data path. ProcessFirewallReplyAsync moves the shared
 * firewallStage counter forward through the replies. Failures are recorded with SetError and the
 * engine connection is closed; ReportConnectionResultAsync reports the outcome and clears the
 * connected mark on the credentials.
 */
using System;
using System.Threading.Tasks;

namespace CloudStorage2
{
	internal partial class ConnectionHandler : ITimeoutSettings, ISslEvents
	{
		private async Task ProcessFirewallReplyAsync(byte[] data)
		{
			// StartSessionAsync sets firewallStage to 1 for firewall type 3. Every stage reads the
			// status byte at index 1, and stage 3 also reads indexes 3 and 4, so the reply must be
			// long enough for the stage it reaches.
			int stage = this.firewallStage;
			switch (stage)
			{
				case 1:
					// A status of 2 moves to stage 2 and runs ProcessResponseAsync, a status of 0
					// goes straight to stage 3, and any other value throws code 118.
					if (data[1] == 2)
					{
						this.firewallStage = 2;
						await this.ProcessResponseAsync();
					}
					else if (data[1] == 0)
					{
						this.firewallStage = 3;
						await this.ReadHeaderAsync();
					}
					else if (data[1] == 255)
					{
						this.firewallStage = 0;
						throw new CodecException(118, "Firewall error. Authentication method not accepted by server.");
					}
					else
					{
						throw new CodecException(118, "Firewall error. Authentication method not accepted by server.");
					}
					break;
				case 2:
					if (data[1] == 0)
					{
						this.firewallStage = 3;
						await this.ReadHeaderAsync();
					}
					else
					{
						// At stage 2, any status other than 0 rejects the user named by the
						// credentials.
						throw new CodecException(118, "Firewall error. User " + this.credentials.User() + " not accepted.");
					}
					break;
				case 3:
					if (data[1] == 0)
					{
						this.HandleFirewallResponse(data[3], data[4]);
					}
					else
					{
						string text;
						try
						{
							// If the errorMessages lookup throws for this status, the catch
							// reports it as unassigned. For example, status 7 with a failing
							// lookup gives "Firewall error.7: Unassigned.".
							text = data[1].ToString() + ": " + errorMessages[data[1]];
						}
						catch (Exception)
						{
							text = data[1].ToString() + ": Unassigned";
						}
						throw new CodecException(118, "Firewall error." + text + ".");
					}
					break;
				case 4:
					await this.SendNotificationAsync(data);
					break;
			}
		}

		internal async Task ReceiveAsync(byte[] data, bool isAsync)
		{
			// Once an error has been recorded, every later chunk is dropped without being
			// processed.
			if (this.lastError != null)
			{
				return;
			}
			if (this.connectionState == 2)
			{
				if (this.proxyHost == null)
				{
					this.incomingQueue.AppendBytes(data, 0, this.allowInsecure ? this.maxRetries : data.Length);
					// Queued bytes are processed either on an async delivery or once the queue
					// reaches a positive retryDelay size. The queue is then read as text, decoded
					// with keyPassword when one is set, and stored in proxyHost. The queue is
					// emptied, so later chunks take the else branch.
					if (isAsync || (this.retryDelay > 0L && this.incomingQueue.Size() >= this.retryDelay))
					{
						await this.NegotiateAsync(false);
						this.proxyHost = ((this.keyPassword == null) ? this.incomingQueue.Text() : StringUtil.DecodeWith(this.incomingQueue.ToBytes(), this.keyPassword));
						this.incomingQueue.Empty();
						NetHelpers.NoOp(this.syncObject);
					}
				}
				else
				{
					try
					{
						if (this.certificateChain != null)
						{
							await this.certificateChain.WriteBytesAsync(data, 0, this.allowInsecure ? this.maxRetries : data.Length);
						}
					}
					catch (Exception ex)
					{
						// A failed write is only recorded, and the chunk still goes on to the send
						// path below.
						this.SetError(ex);
					}
				}
				// A positive pingCount sends the chunk through SendBlockAsync; otherwise the whole
				// array goes to SendDataAsync.
				if (this.pingCount > 0L)
				{
					await this.SendBlockAsync(data, 0, this.allowInsecure ? this.maxRetries : data.Length, isAsync);
					return;
				}
				await this.SendDataAsync(data, isAsync);
				return;
			}
			try
			{
				if (this.credentials == null || this.credentials.FirewallType() == 0 || !this.credentials.Enabled())
				{
					// With no firewall negotiation, the chunk waits while this loop polls every
					// 100 ms. If the state becomes 2, the chunk is passed back into this method.
					// The chunk is dropped if the state becomes 3 or the engine socket changes or
					// becomes null.
					object lastState = this.engine.CurrentSocket();
					while (lastState == this.engine.CurrentSocket() && this.connectionState != 3)
					{
						await NetHelpers.DelayMilliseconds(this.syncObject, 100);
						if (this.connectionState == 2)
						{
							await this.ReceiveAsync(data, isAsync);
							break;
						}
						if (this.engine.CurrentSocket() == null)
						{
							break;
						}
					}
				}
				else
				{
					// Every type except 1 raises OnDataArrived first; a type not listed below gets
					// only that event.
					if (this.credentials.FirewallType() != 1)
					{
						this.OnDataArrived(data);
					}
					switch (this.credentials.FirewallType())
					{
						case 1:
							await this.ReadFirewallReplyAsync(data, isAsync);
							break;
						case 8:
							await this.ProcessProxyResponseAsync(data, isAsync);
							break;
						case 4:
						case 5:
							await this.ProcessHandshakeAsync(data, isAsync);
							break;
						case 2:
						case 10:
							await this.WriteEncryptedAsync(data, isAsync);
							break;
						case 3:
							await this.ProcessFirewallReplyAsync(data);
							break;
					}
				}
			}
			catch (CodecException ex)
			{
				this.SetError(ex);
				// If pendingLength is 1, the state is reset to 0. Exceptions from the close itself
				// are swallowed, so they cannot replace the error caught here.
				if (this.pendingLength == 1)
				{
					this.connectionState = 0;
				}
				try
				{
					await this.engine.CloseConnectionAsync(false, false);
				}
				catch (CodecException)
				{
				}
			}
		}

		private async Task StartSessionAsync(CodecException error)
		{
			// A non-null error means the connection failed, so it is logged, recorded and passed
			// to ConnectAsync, and no session setup runs.
			if (error != null)
			{
				this.LogStatus("Remote host disconnected.", error);
				this.SetError(error);
				await this.ConnectAsync(error);
				return;
			}
			this.RestartIdleClock();
			this.OpenRecording();
			try
			{
				if (this.credentials == null || this.credentials.FirewallType() == 0 || !this.credentials.Enabled())
				{
					await this.CompleteConnectionAsync();
				}
				else
				{
					// The engine's suspended flag and charset mode are saved before suspension is
					// cleared; types 8, 4 and 5 then suspend the engine again.
					this.isInitialized = this.engine.Suspended();
					this.recordBuffer = ((SocketConnection)this.engine).GetDefaultCharsetMode();
					((SocketConnection)this.engine).SetSuspended(false);
					switch (this.credentials.FirewallType())
					{
						case 1:
							this.engine.UseTerminator(CryptoProviderBase.lfByte);
							this.outgoingQueue.Empty();
							this.firewallAddress = null;
							await this.SendBasicConnectAsync();
							break;
						case 8:
							((SocketConnection)this.engine).SetSuspended(true);
							this.outgoingQueue.Empty();
							this.firewallAddress = null;
							this.buffer.ClearState();
							await this.SendPlainConnectAsync();
							break;
						case 4:
						case 5:
							((SocketConnection)this.engine).SetSuspended(true);
							this.outgoingQueue.Empty();
							this.firewallAddress = null;
							await this.SendAuthConnectAsync();
							break;
						case 2:
							// Types 2 and 10 remove the terminator and read at most 8 bytes at a
							// time.
							this.engine.UseTerminator(CryptoProviderBase.emptyBytes);
							((SocketConnection)this.engine).SetMaxReadSize(8);
							await this.ResetAsync();
							break;
						case 10:
							this.engine.UseTerminator(CryptoProviderBase.emptyBytes);
							((SocketConnection)this.engine).SetMaxReadSize(8);
							await this.ReconnectAsync();
							break;
						case 3:
							// Type 3 starts the stage counter at 1 and limits each read to 2
							// bytes.
							this.firewallStage = 1;
							this.engine.UseTerminator(CryptoProviderBase.emptyBytes);
							((SocketConnection)this.engine).SetMaxReadSize(2);
							await this.CheckConnectionAsync();
							break;
					}
				}
			}
			catch (CodecException ex)
			{
				this.SetError(ex);
				if (this.pendingLength == 1)
				{
					this.connectionState = 0;
				}
				try
				{
					await this.engine.CloseConnectionAsync(false, false);
				}
				catch (CodecException)
				{
				}
			}
		}

		private async Task ReportConnectionResultAsync(CodecException error)
		{
			if (error != null)
			{
				this.SetError(error);
			}
			this.CloseRecording();
			// bytesSent is cleared here; CompleteShutdownIfReadyAsync checks it against 3 when
			// securityMode is 1.
			this.bytesSent = 0;
			// State 1 reports the failure to ConnectAsync, using a code-32000 error when none was
			// recorded. Any other nonzero state passes the recorded error, possibly null, to
			// BindAsync.
			if (this.connectionState == 1)
			{
				await this.ConnectAsync((this.lastError == null) ? new CodecException(32000, "Could not establish connection.") : this.lastError);
			}
			else if (this.connectionState != 0)
			{
				await this.BindAsync(this.lastError);
			}
			if (this.credentials != null)
			{
				this.credentials.MarkConnected(false);
			}
		}

		private async Task CompleteShutdownIfReadyAsync()
		{
			// In securityMode 1, shutdown depends only on bytesSent being exactly 3; in every
			// other mode it needs connectionState 2.
			bool ready = this.connectionState == 2;
			if (this.securityMode == 1)
			{
				ready = this.bytesSent == 3;
			}
			if (ready)
			{
				await this.CompleteShutdownAsync();
			}
		}
	}
}

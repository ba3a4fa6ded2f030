using System;
using System.Globalization;
using System.Threading.Tasks;

namespace CloudStorage2
{
	internal partial class ConnectionHandler : ITimeoutSettings, ISslEvents
	{
		/// <summary>The socket connected (error null) or failed to.</summary>
		internal Task ReportErrorAsync(CodecException error) { return StartSessionAsync(error); }

		/// <summary>The socket closed or could not be opened.</summary>
		internal Task ReportFatalAsync(CodecException error) { return ReportConnectionResultAsync(error); }

		/// <summary>The socket can take data again.</summary>
		internal Task WaitForCloseAsync() { return CompleteShutdownIfReadyAsync(); }

		/// <summary>
		/// The SOCKS4 CONNECT request: version 4, command 1, port (high byte first), the four IPv4
		/// bytes, the user id and a terminating zero. SOCKS4 carries only IPv4, so a host name is
		/// resolved here first and remoteHost is replaced by the address.
		/// </summary>
		private async Task ResetAsync()
		{
			byte[] address = BuildAddressBytes(remoteHost);
			if (address[0] != 1)
			{
				try
				{
					remoteHost = ThreadWaiter.AddressText(remoteHost, GetTransportKeepAlive());
					address = BuildAddressBytes(remoteHost);
				}
				catch (Exception)
				{
					throw new CodecException(118, "Firewall error. Only resolved ip addresses are accepted.");
				}
			}
			byte[] user = StringUtil.EncodeUtf8(credentials.GetUser());
			byte[] request = new byte[user.Length + 9];
			request[0] = 4;
			request[1] = 1;
			request[2] = (byte)(remotePort >> 8);
			request[3] = (byte)(remotePort & 0xFF);
			Array.Copy(address, 1, request, 4, 4);
			Array.Copy(user, 0, request, 8, user.Length);
			request[request.Length - 1] = 0;
			await ProcessIncomingAsync(request);
		}

		/// <summary>
		/// The SOCKS4a CONNECT request: the address 0.0.0.1 tells the proxy that the host name follows
		/// the user id, so the proxy resolves it.
		/// </summary>
		private async Task ReconnectAsync()
		{
			byte[] user = StringUtil.EncodeUtf8(credentials.GetUser());
			byte[] host = StringUtil.EncodeUtf8(remoteHost);
			byte[] request = new byte[8 + user.Length + 1 + host.Length + 1];
			request[0] = 4;
			request[1] = 1;
			request[2] = (byte)(remotePort >> 8);
			request[3] = (byte)(remotePort & 0xFF);
			request[4] = 0;
			request[5] = 0;
			request[6] = 0;
			request[7] = 1;
			Array.Copy(user, 0, request, 8, user.Length);
			request[8 + user.Length] = 0;
			Array.Copy(host, 0, request, 9 + user.Length, host.Length);
			request[request.Length - 1] = 0;
			await ProcessIncomingAsync(request);
		}

		/// <summary>
		/// The SOCKS4 reply: code 90 grants the request; other codes are reported from
		/// identdErrorMessages (91 is its entry 1).
		/// </summary>
		private async Task WriteEncryptedAsync(byte[] data, bool lineEnd)
		{
			if (data[1] == 90)
			{
				await CompleteConnectionAsync();
				return;
			}
			string description;
			try
			{
				description = data[1].ToString() + ": " + identdErrorMessages[data[1] - 90];
			}
			catch (Exception)
			{
				description = data[1].ToString() + ": <not known>";
			}
			throw new CodecException(118, "Firewall error. " + description + ".");
		}

		/// <summary>
		/// The SOCKS5 greeting: two methods offered, 0 (no authentication) and 2 (user name and
		/// password); the proxy's choice comes back in the 2-byte reply read at stage 1.
		/// </summary>
		private async Task CheckConnectionAsync()
		{
			byte[] greeting = new byte[4];
			greeting[0] = 5;
			greeting[1] = 2;
			greeting[2] = 0;
			greeting[3] = 2;
			await ProcessIncomingAsync(greeting);
		}

		/// <summary>
		/// The SOCKS5 user name and password sub-negotiation: version 1, then a length byte before
		/// each of the two values (at most 255 bytes each).
		/// </summary>
		private async Task ProcessResponseAsync()
		{
			byte[] user = StringUtil.EncodeUtf8(credentials.GetUser());
			byte[] password = StringUtil.EncodeUtf8(credentials.GetPassword());
			byte[] request = new byte[3 + user.Length + password.Length];
			request[0] = 1;
			request[1] = (byte)user.Length;
			Array.Copy(user, 0, request, 2, user.Length);
			request[2 + user.Length] = (byte)password.Length;
			Array.Copy(password, 0, request, 3 + user.Length, password.Length);
			await ProcessIncomingAsync(request);
		}

		/// <summary>
		/// The SOCKS5 request: BIND while listening through the proxy, CONNECT otherwise. The first
		/// 5 bytes of the reply are read next.
		/// </summary>
		private async Task ReadHeaderAsync()
		{
			// A null authHeader marks connect mode in SendNotificationAsync; bind mode replaces it
			// with the address prefix.
			authHeader = null;
			((SocketConnection)engine).SetMaxReadSize(5);
			byte[] address;
			byte command;
			int port;
			if (isActionHeld)
			{
				localHostName = "";
				localPort = 0;
				remoteHost = "";
				remotePort = 0;
				address = BuildAddressBytes("");
				command = 2;
				port = 0;
			}
			else
			{
				address = BuildAddressBytes(remoteHost);
				command = 1;
				port = remotePort;
			}
			byte[] request = new byte[address.Length + 5];
			request[0] = 5;
			request[1] = command;
			request[2] = 0;
			Array.Copy(address, 0, request, 3, address.Length);
			request[3 + address.Length] = (byte)(port >> 8);
			request[4 + address.Length] = (byte)(port & 0xFF);
			await ProcessIncomingAsync(request);
		}

		/// <summary>
		/// The rest of a SOCKS5 reply (address and port). In connect mode the tunnel is open. In bind
		/// mode the first reply gives the address the proxy listens on and the second the peer's.
		/// </summary>
		private async Task SendNotificationAsync(byte[] data)
		{
			if (authHeader == null)
			{
				await CompleteConnectionAsync();
				return;
			}
			int port;
			try
			{
				int index;
				// An ending "." means IPv4 with three octets left, an empty prefix a host name, and
				// anything else IPv6 with 15 more bytes.
				if (authHeader.EndsWith(".", StringComparison.Ordinal))
				{
					index = 3;
					authHeader = authHeader + (data[0] & 0xFF).ToString() + "." + (data[1] & 0xFF).ToString() + "." + (data[2] & 0xFF).ToString();
				}
				else if (authHeader.Length == 0)
				{
					index = data.Length - 2;
					authHeader = ByteArrayHelper.DecodeRange(data, 0, index);
				}
				else
				{
					for (index = 0; index < 15; index++)
					{
						authHeader += StringUtil.FormatInt((int)data[index]);
						if (index < 14)
						{
							authHeader += ":";
						}
					}
				}
				// The port is big-endian and directly follows the address bytes.
				port = ((data[index] & 0xFF) << 8) | (data[index + 1] & 0xFF);
			}
			catch (Exception)
			{
				throw new CodecException(118, "Firewall error. " + StringUtil.RawText(firewallAddress) + ".");
			}
			if (localHostName.Length == 0)
			{
				// The first bind reply: the listening address; stage 3 waits for the second.
				localHostName = authHeader;
				localPort = port;
				firewallStage = 3;
			}
			else
			{
				remoteHost = authHeader;
				remotePort = port;
				await CompleteConnectionAsync();
			}
			authHeader = null;
		}

		/// <summary>
		/// The NTLM / Negotiate proxy tunnel (SecureSocketClient.ProcessNegotiateResponse), keyed on
		/// firewallStage: 1 reads the first status line (401/407 go on, 2xx needs no second round), 2
		/// reads the headers and keeps the challenge, 6 reads a chunk size, 3 drains the body and then
		/// answers the challenge, 4 reads the status after the token was sent, and 5 skips the
		/// remaining headers until the blank line, which opens the tunnel. handshakeStage is the body
		/// length, sequenceNumber the bytes read of it, isRenegotiating whether the body is chunked,
		/// and outgoingQueue holds the challenge (as in the digest exchange).
		/// </summary>
		private async Task ProcessHandshakeAsync(byte[] data, bool lineEnd)
		{
			incomingQueue.AddBytes(data);
			if (!lineEnd && engine.IsSuspended()) return;
			string line;
			int firstSpace;
			int secondSpace;
			string code;
			string reason;
			switch (firewallStage)
			{
				case 1:
				{
					line = incomingQueue.GetText();
					firstSpace = line.IndexOf(" ", StringComparison.Ordinal);
					secondSpace = line.IndexOf(" ", firstSpace + 1, StringComparison.Ordinal);
					code = StringUtil.Slice(line, firstSpace + 1, secondSpace);
					reason = StringUtil.TextFrom(line, secondSpace + 1);
					int status = int.Parse(code.Trim());
					if (status != 401 && status != 407 && code[0] != '2')
					{
						await NegotiateAsync(false, false);
						FireError(118, line);
						throw new CodecException(118, "Firewall error while attempting NTLM authentication. Expected 401 or 407 but got: " + status + " " + reason);
					}
					incomingQueue.Empty();
					// A 2xx reply to the first CONNECT needs no further round, so the remaining
					// headers are skipped in stage 5.
					firewallStage = code[0] == '2' ? 5 : 2;
					break;
				}
				case 2:
				{
					line = incomingQueue.GetText();
					string headerName = HeaderParser.GetName(line);
					string headerValue = HeaderParser.GetValue(line);
					if (StringUtil.EqualsNoCase(headerName, "Content-Length"))
					{
						handshakeStage = int.Parse(headerValue.Trim());
						sequenceNumber = 0;
					}
					else if (StringUtil.EqualsNoCase(headerName, "Proxy-Authenticate"))
					{
						// "NTLM <token>" or "Negotiate <token>": only the base64 challenge is kept.
						string authName = GetAuthMethod();
						if (headerValue.Length > authName.Length + 1)
						{
							outgoingQueue.AddBytes(StringUtil.GetBytes(StringUtil.TextFrom(headerValue, authName.Length + 1)));
						}
					}
					else if (StringUtil.EqualsNoCase(headerName, "Transfer-Encoding"))
					{
						if (headerValue.Length > 0 && StringUtil.EqualsNoCase(headerValue, "Chunked"))
						{
							isRenegotiating = true;
						}
					}
					if (lineEnd && data.Length == 0)
					{
						firewallStage = isRenegotiating ? 6 : 3;
						if (firewallStage == 3)
						{
							engine.SetTerminator(CryptoProviderBase.emptyBytes);
							((SocketConnection)engine).SetSuspended(false);
						}
					}
					incomingQueue.Empty();
					// With no body the challenge is answered at once; otherwise after the body.
					if (firewallStage == 3 && handshakeStage == 0)
					{
						await AnswerNegotiateChallengeAsync();
					}
					break;
				}
				case 3:
					await AnswerNegotiateChallengeAsync();
					break;
				case 6:
					if (incomingQueue.Size() > 0)
					{
						handshakeStage = int.Parse(incomingQueue.GetText().Trim(), NumberStyles.HexNumber);
						sequenceNumber = 0;
						firewallStage = 3;
						engine.SetTerminator(CryptoProviderBase.emptyBytes);
						((SocketConnection)engine).SetSuspended(false);
					}
					incomingQueue.Empty();
					break;
				case 4:
				{
					line = incomingQueue.GetText();
					firstSpace = line.IndexOf(" ", StringComparison.Ordinal);
					secondSpace = line.IndexOf(" ", firstSpace + 1, StringComparison.Ordinal);
					code = StringUtil.Slice(line, firstSpace + 1, secondSpace);
					reason = StringUtil.TextFrom(line, secondSpace + 1);
					if (code[0] != '2')
					{
						await NegotiateAsync(false, false);
						FireError(118, outgoingQueue.GetText());
						throw new CodecException(118, "Firewall error after NTLM authentication. Expected a status code beginning with 2 but got: " + code + " " + reason);
					}
					incomingQueue.Empty();
					firewallStage = 5;
					break;
				}
				case 5:
					incomingQueue.Empty();
					// The blank line that ends the successful reply's headers restores the line
					// settings kept before the tunnel began and completes the connection.
					if (lineEnd && data.Length == 0)
					{
						((SocketConnection)engine).SetSuspended(isInitialized);
						engine.SetTerminator(recordBuffer);
						await CompleteConnectionAsync();
					}
					break;
			}
		}

		/// <summary>
		/// Counts the body bytes read (ProcessNegotiateContent); once the body is done, line mode
		/// returns, a chunked body goes back for the next chunk size, and otherwise the challenge
		/// kept in outgoingQueue is answered with a second CONNECT carrying the token.
		/// </summary>
		private async Task AnswerNegotiateChallengeAsync()
		{
			sequenceNumber += incomingQueue.Size();
			incomingQueue.Empty();
			if (sequenceNumber < handshakeStage) return;
			engine.SetTerminator(CryptoProviderBase.crLfBytes);
			((SocketConnection)engine).SetSuspended(true);
			if (isRenegotiating && handshakeStage > 0)
			{
				firewallStage = 6;
				return;
			}
			string token = ComputeAuthToken(GetAuthMethod(), credentials.User(), credentials.Password(), GetRemoteHost(), outgoingQueue.GetText());
			string request = "CONNECT " + GetRemoteHost() + ":" + GetRemotePort().ToString() + " HTTP/1.0\r\nProxy-Authorization: " + GetAuthMethod() + " " + token + "\r\nProxy-Connection: Keep-Alive\r\n" + BuildUserAgentHeader() + "\r\n";
			await ProcessIncomingAsync(StringUtil.EncodeUtf8(request));
			isRenegotiating = false;
			handshakeStage = sequenceNumber = 0;
			firewallStage = 4;
		}
	}
}

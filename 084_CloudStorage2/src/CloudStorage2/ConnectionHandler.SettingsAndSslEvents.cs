/*
 * Holds a connection's socket settings, proxy/firewall handshake helpers and TLS event plumbing.
 * Most setters store or forward a value to the shared `engine` under `syncObject`, while getters
 * read back without locking. Values kept locally (received data, read size) are pushed to the
 * engine again by `ApplySettings`. TLS events raised on a thread other than `eventThread` are
 * queued and the caller blocks in `WaitForEvents`; otherwise they are handled inline and passed on
 * to `ownerCallback`.
 */
using System;

namespace CloudStorage2 {
internal partial class ConnectionHandler   : ITimeoutSettings   , ISslEvents    {
	
	public bool IsConnected() {
		return this.connectedFlag;
	}
	
	/// <summary>
	/// The array is copied, so later changes by the caller do not reach the stored value. It goes
	/// to the engine at once only when `connectionState` is 2; otherwise `ApplySettings` pushes it
	/// later.
	/// </summary>
	public void ReceiveData(byte[] data) {
		lock (this.syncObject) {
			this.receivedData = StringUtil.Duplicate(data);
			if (this.connectionState == 2) {
				this.engine.SetTerminator(this.receivedData);
			}
		}
	}
	
	public byte[] GetReceivedData() {
		return this.receivedData;
	}
	
	public virtual void SetClientCertificate(ContentStream stream) {
		this.certificateChain = stream;
	}
	
	/// <summary>
	/// Checks run in order: 0 unless `connectionState` is 2, then any cached value, then 0 if `M()`
	/// is nonzero, and only then the engine's count.
	/// </summary>
	public virtual  int GetAvailableBytes() {
		lock (this.syncObject) {
			if (this.connectionState != 2) {
				return 0;
			}
			if (this.hasCachedValue) {
				return this.cachedValue;
			}
			if (((ITimeoutSettings)this).M() != 0) {
				return 0;
			}
			return this.engine.GetBytesSent();
		}
	}
	
	public virtual  bool IsSslEnabled() {
		return this.isReady;
	}
	
	/// <summary>
	/// The value is kept in `receiveBufferSize` as well as set on the engine, so `ApplySettings`
	/// can apply it again.
	/// </summary>
	public void SetTimeout(int value) {
		lock (this.syncObject) {
			receiveBufferSize = value;
			((SocketConnection)engine).SetMaxReadSize(value);
		}
	}
	
	public  int GetTimeout() {
		return receiveBufferSize;
	}
	
	public bool HasPendingOutput() {
		return ((SocketConnection)engine).IsPaused();
	}
	
	public void SetKeepAlive(bool value) {
		lock (this.syncObject) {
			engine.SetPaused(value);
		}
	}
	
	public void SetLinger(bool value) {
		lock (this.syncObject) {
			engine.SetStatusFlag(value);
		}
	}
	
	public bool GetLinger() {
		return engine.GetLingerEnabled();
	}
	
	public void SetLingerTime(int value) {
		lock (this.syncObject) {
			engine.SetLingerTime(value);
		}
	}
	
	public int GetLingerTime() {
		return engine.GetLingerTime();
	}
	
	public void SetTcpNoDelay(bool value) {
		lock (this.syncObject) {
			engine.SetDebugEnabled(value);
		}
	}
	
	public bool GetTcpNoDelay() {
		return engine.GetDefaultCharsetMode();
	}
	
	public virtual void SetTcpKeepAlive(bool value) {
		lock (this.syncObject) {
			engine.SetUpdatesAsync(value);
		}
	}
	
	public virtual bool IsTcpKeepAlive() {
		return engine.GetKeepAliveEnabled();
	}
	
	public void SetTcpKeepAliveTime(int value) {
		lock (this.syncObject) {
			engine.SetKeepAliveTime(value);
		}
	}
	
	public int GetTcpKeepAliveTime() {
		return engine.ThrowIfCancellationRequested();
	}
	
	public virtual void SetTcpKeepAliveInterval(int value) {
		lock (this.syncObject) {
			engine.SetKeepAliveInterval(value);
		}
	}
	
	public virtual int GetTcpKeepAliveInterval() {
		return engine.GetCharset();
	}
	
	public virtual void SetInBufferSize(int value) {
		lock (this.syncObject) {
			engine.ApplyReceiveBufferSize(value);
		}
	}
	
	public int GetInBufferSize() {
		return engine.GetCharsetMode();
	}
	
	public virtual void SetOutBufferSize(int value) {
		lock (this.syncObject) {
			engine.SetSendBufferSize(value);
		}
	}
	
	public int GetOutBufferSize() {
		return engine.IsWindows();
	}
	
	internal void SetMaxTransferRate(long value) {
		lock (this.syncObject) {
			engine.SetRateLimit(value);
		}
	}
	
	internal long GetMaxTransferRate() {
		return ((SocketConnection)engine).GetCharsetMode();
	}
	
	/// <summary>
	/// A positive value turns blocking on; zero or a negative value turns it off.
	/// </summary>
	public override void SetFlowControl(int value) {
		base.SetFlowControl(value);
		engine.SetBlocking(value > 0);
	}
	
	/// <summary>
	/// True only when credentials exist, their firewall type is nonzero and they are enabled.
	/// </summary>
	public bool HasCredentials() {
		return this.credentials != null && this.credentials.GetFirewallType() != 0 && credentials.IsEnabled();
	}
	
	/// <summary>
	/// Returns a full header line ending in CRLF, or an empty string when the status text is empty,
	/// so callers can concatenate it unconditionally.
	/// </summary>
	private string BuildUserAgentHeader() {
		string userAgent = credentials.GetStatusText();
		if (!StringUtil.IsEmpty(userAgent)) {
			return "User-Agent: " + userAgent + "\r\n";
		} else {
			return "";
		}
	}
	
	private string GetAuthMethod() {
		if (credentials.GetFirewallType() == 4) {
			return "NTLM";
		}
		return "Negotiate";
	}
	
	private object GetSecurityContext() {
		return engine.GetProxy() == null ? null : engine.GetProxy().GetNullState() ;
	}
	
	/// <summary>
	/// The authenticator is built once, with the NTLMv2 and channel-binding settings current at
	/// that moment; later calls reuse it and reapply only `useCompression`. The challenge is
	/// Base64-decoded, a null token yields an empty string, and any exception, a `CodecException`
	/// included, is rethrown as a `CodecException` with code 0.
	/// </summary>
	internal string ComputeAuthToken(string user, string password, string domain, string workstation, string challenge) {
		if (authenticator == null) {
			authenticator = new NtlmAuthenticator(false, IsRunning, checkRevocation);
			authenticator.SetSessionKeyRequested(this.IsUseNtlmV2());
			authenticator.SetChannelBindings(this.GetCertificateOverride());
		}
		try {
			authenticator.SetUseNtlmResponse(useCompression);
			byte[] challengeBytes = ByteArrayHelper.DecodeBase64(challenge);
			byte[] token = authenticator.GetAuthenticationToken(user, password, hostName, domain, workstation, challengeBytes, this.GetSecurityContext());
			if (token == null)
				return "";
			string encoded = ByteArrayHelper.EncodeBase64(token);
			return encoded.Replace("\r\n", "");
		} catch (Exception ex) {
			throw new CodecException(0, CodecException.FormatMessage(ex));
		}
	}
	
	private byte[] BuildAddressBytes(string address) {
		HttpStatusLineParser parts = new HttpStatusLineParser(address, ".");
		byte[] result = new byte[5];
		result[0] = 1;
		int index = 1;
		while (parts.HasMore()) {
			try {
				if (index > 4) {
					index = 6;
					break;
				}
				result[index++] = (byte)int.Parse(parts.Next().Trim());
			} catch (FormatException ) {
				index = 6;
			}
		}
		if (index == 1 || index == 6) {
			// The length is cast to a byte and also used as the number of bytes copied from the
			// UTF-8 encoding.
			byte length = (byte)address.Length;
			result = new byte[length + 2];
			result[0] = 3;
			result[1] = length;
			Array.Copy(StringUtil.EncodeUtf8(address), 0, result, 2, length);
		}
		return result;
	}
	
	/// <summary>
	/// Chooses how many bytes to read next from the reply's address type: 5 for type 1, length plus
	/// 2 for type 3 (computed in a byte, so it wraps above 253), and 17 for type 4. Any other type
	/// throws code 118. The stage moves to 4 before the engine's read size is changed.
	/// </summary>
	private void HandleFirewallResponse(byte addressType, byte length) {
		int readSize;
		string prefix;
		switch (addressType) {
			case 1:
				prefix = (length & 255) + "" + ".";
				readSize = 5;
				break;
			case 3:
				prefix = "";
				readSize = (byte)(length + 2);
				break;
			case 4:
				prefix = StringUtil.FormatInt(length) + ":";
				readSize = 0x11;
				break;
			default:
				throw new CodecException(118, "Firewall error. " + StringUtil.RawText(firewallAddress) + ".");
		}
		if (isActionHeld) {
			authHeader = prefix;
		}
		firewallStage = 4;
		((SocketConnection)engine).SetMaxReadSize(readSize);
	}
	
	/// <summary>
	/// Restores the locally kept terminator, read size and authentication state onto the engine.
	/// </summary>
	private void ApplySettings() {
		engine.SetTerminator(receivedData);
		((SocketConnection)engine).SetMaxReadSize(receiveBufferSize);
		((SocketConnection)engine).SetSuspended(isAuthenticated);
	}
	
	protected internal virtual void OnStateChanged(object state) {}
	
	protected internal virtual void OnDataArrived(byte[] data) {}
	
	/// <summary>
	/// Errors are forwarded only while `connectionState` is 2; in any other state they are dropped.
	/// </summary>
	internal void ReportError(CodecException error) {
		if (connectionState == 2) {
			base.ReportError(error);
		}
	}
	
	internal void ClearSecureFlag() {
		this.isReady = false;
	}
	
	public void ValidateProtocolSupport() {
		// With platform security off, provider 1 is rejected before any flags change.
		if (!CryptoProviderBase.usePlatformSecurity && sslProvider == 1) { 
			throw new CodecException(202, "The value set for SSLProvider is not compatible with the value set for UseInternalSecurityAPI");
		}
		
		bool tls13Available = false;
		if (sslProvider == 1 && ((GetSslOptions() & 0x3000) == 0x3000)) {
			// A negative `unsetIndex` means the OS check has not run yet; after the first check it
			// holds 1 or 0, so the check runs only once.
			if (unsetIndex < 0) {
				unsetIndex = (IsTls13Supported() ? 1 : 0);
			}
			if (unsetIndex == 1) {
				tls13Available = true;
			} else {
				if (!isInternalProvider) {
					throw new CodecException(202, "TLS1.3 is not supported on the current version of Windows.");
				}
			}
		}
		// Provider 0 clears bit 0x8, provider 1 clears bits 0x9 and resets the status when TLS 1.3
		// is available, and provider 2 sets bit 0x8.
		if (sslProvider == 0) {
			if ((statusFlags & 0x8) != 0) {
				statusFlags &= ~0x8;
			}
		} else if (sslProvider == 1) {
			((CryptoProviderBase)this).SetStatusFlag(false);
			statusFlags &= ~0x9;
			if (tls13Available) {
				((CryptoProviderBase)this).SetStatus(0);
			}
		} else if (sslProvider == 2) {
			statusFlags |= 0x8;
		}
	}
	
	/// <summary>
	/// Needs major version 10 or higher, and then a build number (third element) of at least 20348
	/// on server editions or 22000 otherwise.
	/// </summary>
	public bool IsTls13Supported() {
		if (!CryptoProviderBase.IsWindows()) {
			return false;
		}
		bool isServer = SspiNative.IsServerEdition();
		int[] version = SspiNative.VersionNumbers();
		if (version[0] < 10) {
			return false;
		}
		if (isServer && version[2] >= 20348) {
			return true;
		} else {
			if (!isServer && version[2] >= 22000) {
				return true;
			}
		}
		return false;
	}
	
	protected internal void ValidateSslProtocols() {
		ValidateProtocolSupport();
		// Checked only when the effective security mode is 1 and status flags are present. Both
		// bit groups together give the combined message; otherwise the first group found set
		// decides the message.
		if (effectiveSecurityMode == 1 && HasStatusFlags()) {
			if ((enabledProtocols & 0x30) != 0 && (enabledProtocols & 0xc) != 0) {
				throw new CodecException(278, "Unsupported SSL protocols enabled: SSL 3.0, SSL 2.0");
			}
			if ((enabledProtocols & 0x30) != 0) {
				throw new CodecException(278, "Unsupported SSL protocol enabled: SSL 3.0");
			}
			if ((enabledProtocols & 0xc) != 0) {
				throw new CodecException(278, "Unsupported SSL protocol enabled: SSL 2.0");
			}
		}
	}
	
	/// <summary>
	/// A lone "*" (case-insensitive, trimmed) accepts everything. Otherwise each ';'-separated name
	/// is looked up, through the internal suite table or the platform table on Windows, and the
	/// first name not found throws code 202.
	/// </summary>
	public static void ValidateCipherSuites(bool useInternal, string suites) {
		if (StringUtil.EqualsNoCase(suites.Trim(), "*")) {
			return;
		}
		string[] names = StringUtil.SplitText(suites, ";", true);
		for (int i = 0; i < names.Length; i++) {
			bool valid = true;
			if (useInternal) {
				valid = CipherSuite2.GetSuiteIdByName(names[i], CryptoProviderBase.useFipsCompliant) > 0;
			} else {
				if (!CryptoProviderBase.IsWindows()) {
					throw new CodecException(702, "Functionality not available on " + PlatformInfo.GetFrameworkName() + ".");
				}
				uint id = 0;
				valid = TryLookup(names[i].ToUpper(), ref id);
			}
			if (!valid) {
				throw new CodecException(202, "Invalid SSLEnabledCipherSuites Value: " + names[i] + ".");
			}
		}
	}
	
	/// <summary>
	/// Polls every 20 ms until the queue is idle or an error has been recorded, so a stored error
	/// stops the wait even if events are still queued.
	/// </summary>
	protected internal virtual void WaitForEvents() {
		while (this.lastError == null && !eventQueue.IsIdle()) {
			TaskHelper.WaitFor(NetHelpers.DelayMilliseconds(syncObject, 20));
		}
	}
	
	internal void RaiseSslStatus(string message) {
		FireSSLStatus(message);
	}
	
	public virtual void OnBeforeClose() {}
	
	/// <summary>
	/// Off the event thread the message is queued and the caller blocks until it is handled; on
	/// that thread it goes straight to the owner.
	/// </summary>
	public virtual void FireSSLStatus(string message) {
		if (eventThread != null && (NetHelpers.GetCurrentThread() != eventThread)) {
			eventQueue.QueueSslStatus(message);
			WaitForEvents();
		} else if (ownerCallback != null) {
			ownerCallback.FireSSLStatus(message);
		}
	}
	
	internal void RaiseServerAuthenticationEvent(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
		FireSSLServerAuthentication(certEncoded, certSubject, certIssuer, status, accept);
	}
	
	/// <summary>
	/// `accept` is a one-element result array. It is set to true when all certificates are
	/// accepted. Otherwise the client certificate's raw bytes, then the trusted certificate's, are
	/// compared with the server certificate, and a value equal to the asterisk label accepts any
	/// server. The owner callback runs last and may change the decision.
	/// </summary>
	public virtual void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
		if (eventThread != null && (NetHelpers.GetCurrentThread() != eventThread)) {
			eventQueue.QueueServerAuthentication(certEncoded, certSubject, certIssuer, status, accept);
			WaitForEvents();
		} else {
			Certificate2 clientCert = this.GetClientCertificate();
			Certificate2 serverCert = new Certificate2(certEncoded);
			if (this.acceptAllCertificates) {
				accept[0] = true;
			} else if (clientCert != null) {
				byte[] clientRaw = clientCert.GetRawCertificate();
				if (!accept[0] && clientRaw.Length != 0) {
					if (StringUtil.SameBytes(clientRaw, TlsConstants.AsteriskLabel)) {
						accept[0] = true;
					} else {
						accept[0] = StringUtil.BytesMatch(clientRaw, serverCert.GetRawCertificate());
					}
				}
			}
			if (!accept[0] && trustedCertificate != null) {
				byte[] trustedRaw = trustedCertificate.GetRawCertificate();
				if (trustedRaw.Length != 0) {
					if (StringUtil.SameBytes(trustedRaw, TlsConstants.AsteriskLabel)) {
						accept[0] = true;
					} else {
						accept[0] = StringUtil.BytesMatch(trustedRaw, serverCert.GetRawCertificate());
					}
				}
			}
			// The parsed server certificate is stored in `clientCertificate` whatever the decision
			// was.
			clientCertificate = serverCert;
			if (ownerCallback != null) {
				ownerCallback.FireSSLServerAuthentication(certEncoded, certSubject, certIssuer, status, accept);
			}
		}
	}
	
	/// <summary>
	/// On success, a new security object different from the current one is stored as
	/// `previousSecurityObject` after the object previously held there is disposed. On failure the
	/// error is recorded and a renegotiation is attempted, and any `CodecException` it throws is
	/// ignored.
	/// </summary>
	public virtual void OnHandshakeComplete(CodecException error) {
		if (eventThread != null && (NetHelpers.GetCurrentThread() != eventThread)) {
			eventQueue.QueueHandshakeResult(error);
			WaitForEvents();
		} else {
			if (error == null) {
				LogStatus("SSL handshake complete.", this.lastError);
				if (engine.GetProxy() != null) {
					object securityObject = engine.GetProxy().GetTlsSink();
					if (securityObject != null && !securityObject.Equals(currentSecurityObject)) {
						if (previousSecurityObject is IDisposable) {
							((IDisposable) previousSecurityObject).Dispose();
						}
						previousSecurityObject = securityObject;
					}
					currentSecurityObject = securityObject;
				}
			} else {
				SetError(error);
				LogStatus("SSL connection broken.", this.lastError);
				try {
					TaskHelper.WaitFor(this.NegotiateAsync(false, false));
				} catch (CodecException) {
				}
			}
			// `ConnectAsync` runs after any failure and also after success when `connectionState`
			// is 2.
			if (connectionState == 2 || error != null) {
				TaskHelper.WaitFor(ConnectAsync(error));
			}
			bytesSent = 3;
		}
	}
	
	/// <summary>
	/// Queues only while disconnecting and off the event thread. Otherwise a null error reports
	/// code 0 with "OK", and a non-null error reports its own code and text.
	/// </summary>
	public void LogStatus(string message, CodecException error) {
		if (isDisconnecting && eventThread != null && (NetHelpers.GetCurrentThread() != eventThread)) {
			eventQueue.QueueStatus(message, error);
			WaitForEvents();
		} else if (error == null) {
			NotifyStatus(message, 0, "OK", "");
		} else {
			NotifyStatus(message, error.GetCode(), error.GetText(), "");
		}
	}
}
}

using System;
using System.Collections;
using System.Threading.Tasks;

namespace CloudStorage2
{
	using System.Threading;

	internal partial class ConnectionHandler : ITimeoutSettings, ISslEvents
	{
		/// <summary>
		/// Dispatches one named setting. When reader.t() is true the current value comes back as a
		/// string; otherwise the value from reader is applied and an empty string is returned. The
		/// first matching name wins, and names not matched here go on to LookupHostAsync.
		/// </summary>
		private async Task<string> inner_get(ApiRequest reader)
		{
			if (reader.n("Domain"))
			{
				if (reader.t())
				{
					return hostName;
				}
				hostName = reader.y();
				return "";
			}
			if (reader.n("ShareLocalPort"))
			{
				if (reader.t())
				{
					return engine.IsSecured().ToString();
				}
				engine.SetSecured(reader.R());
				return "";
			}
			if (reader.n("LocalHost"))
			{
				if (reader.t())
				{
					return this.GetLocalHost();
				}
				this.SetLocalHost(reader.P());
				return "";
			}
			if (reader.n("LocalPort"))
			{
				if (reader.t())
				{
					return this.GetLocalPort().ToString();
				}
				this.SetLocalPort(reader.D());
				return "";
			}
			if (reader.n("FirewallData"))
			{
				if (reader.t())
				{
					return StringUtil.fq(this.GetOutgoingData());
				}
				this.SetOutgoingBytes(StringUtil.fS(reader.y()));
				return "";
			}
			if (reader.n("FirewallListener"))
			{
				if (reader.t())
				{
					return this.IsPendingAction().ToString();
				}
				this.SetPendingAction(reader.R());
				return "";
			}
			if (reader.n("SingleLineMode"))
			{
				if (reader.t())
				{
					return this.IsEncrypted().ToString();
				}
				this.SetEncrypted(reader.R());
				return "";
			}
			if (reader.n("TcpNoDelay"))
			{
				if (reader.t())
				{
					return this.GetRequireAuth().ToString();
				}
				this.SetAllowRenegotiation(reader.R());
				return "";
			}
			if (reader.n("InBufferSize"))
			{
				if (reader.t())
				{
					return this.GetBufferLimit().ToString();
				}
				this.SetBufferLimit(reader.D());
				return "";
			}
			if (reader.n("OutBufferSize"))
			{
				if (reader.t())
				{
					return this.GetMaxAttempts().ToString();
				}
				this.SetMaxAttempts(reader.D());
				return "";
			}
			if (reader.n("MaxLineLength"))
			{
				if (reader.t())
				{
					return this.GetTimeout().ToString();
				}
				this.SetTimeout(reader.D());
				return "";
			}
			if (reader.n("UseHTTPPolicyFileMethod"))
			{
				if (reader.t())
				{
					return this.HasPendingOutput().ToString();
				}
				this.SetKeepAlive(reader.R());
				return "";
			}
			// Both names share one field.
			if (reader.n("hf13FireConnectionStatusFromMainThread") || reader.n("SynchronizeConnectionStatusEvent"))
			{
				if (reader.t()) return isDisconnecting.ToString();
				isDisconnecting = reader.R();
				return "";
			}
			if (reader.n("HF12FireFromMasterThread"))
			{
				if (reader.t()) return this.R().ToString();
				((ITimeoutSettings)this).t(reader.R());
				return "";

			}
			if (reader.n("UseIPv6"))
			{
				if (reader.t())
				{
					return this.GetTransportKeepAlive().ToString();
				}
				// A written value of "2" or "3" (surrounding spaces ignored) goes in as an integer
				// through SetTransportTtl. Any other value goes in as a boolean. A read always
				// reports GetTransportKeepAlive.
				if (reader.P().Trim().Equals("2") || reader.P().Trim().Equals("3"))
				{
					SetTransportTtl(reader.D());
				}
				else
				{
					SetTransportKeepAlive(reader.R());
				}
				return "";
			}
			if (reader.n("MaxTransferRate"))
			{
				if (reader.t())
				{
					return this.GetTotalBytes().ToString();
				}
				SetTotalBytes(reader.M());
				return "";
			}
			if (reader.n("RaiseProxyReadErrors"))
			{
				if (reader.t()) return useSystemProxy.ToString();
				useSystemProxy = reader.R();
				return "";
			}
			if (reader.n("RecvBufferSize"))
			{
				TcpConnection firewallBuffer = engine;
				if (reader.t()) return firewallBuffer.GetError().ToString();
				firewallBuffer.SetRecvBufferSize(reader.D());
				return "";
			}
			if (reader.n("IgnoreResetErrors"))
			{
				if (reader.t()) return ((SocketConnection)engine).IsKeepAlive().ToString();
				engine.SetKeepAlive(reader.R());
				return "";
			}
			if (reader.n("Blocking"))
			{
				if (reader.t()) return engine.GetBlocking().ToString();
				engine.SetBlocking(reader.R());
				return "";
			}
			if (reader.n("ForceDisconnectOnSSLExpiredContext"))
			{
				if (reader.t()) return this.IsTransportReady().ToString();
				this.SetTransportOption(reader.R());
				return "";
			}
			if (reader.n("CertChainFlags"))
			{
				if (reader.t()) return maxHandshakeRounds.ToString();
				maxHandshakeRounds = reader.D();
				return "";
			}
			if (reader.n("GracefullyShutDownSSL"))
			{
				if (reader.t()) return engine.IsBuffering().ToString();
				engine.SetBuffering(reader.R());
				return "";
			}
			if (reader.n("SSLAlgorithmList"))
			{
				if (reader.t())
				{
					return this.GetCipherSuites();
				}
				this.SetCipherSuites(reader.y());
				return "";
			}
			if (reader.n("SSLSecurityFlags"))
			{
				if (reader.t()) return GetVerifyDepth().ToString();
				SetVerifyDepth(reader.D());
				return "";

			}
			// This name can only be read. A write skips this branch and goes on to
			// LookupHostAsync.
			if (reader.n("CurrentNTLMUser") && reader.t())
			{
				return authenticator == null ? "" : authenticator.i();
			}
			if (reader.n("TLS12SignatureAlgorithms"))
			{
				if (reader.t()) return hashAlgorithmList;
				// The stored list is whatever the validator returns, not the raw input.
				hashAlgorithmList = TlsClientHandshake.ValidateTls12SignatureAlgorithms(reader.P());
				return "";
			}
			if (reader.n("ALPNExtension"))
			{
				if (reader.t()) return cipherOverride;
				cipherOverride = reader.P();
				return "";
			}
			if (reader.n("SSLExtensions"))
			{
				// A null conversion result reads as an empty string.
				if (reader.t()) return StringUtil.fc(serverRandom) ?? "";
				serverRandom = StringUtil.fL(reader.P());
				return "";
			}
			if (reader.n("AllowWeakDHKeys"))
			{
				if (reader.t()) return allowResumption.ToString();
				allowResumption = reader.R();
				return "";
			}
			if (reader.n("SSLIncludeCertChain"))
			{
				if (reader.t())
				{
					return this.GetUseSecureFallback().ToString();
				}
				this.SetUseSecureFallback(reader.R());
				return "";
			}
			if (reader.n("SSLEnabledCipherSuites"))
			{
				if (reader.t())
				{
					return this.GetCipherSuites();
				}
				this.SetCipherSuites(reader.y());
				return "";
			}
			if (reader.n("ReuseSSLSession"))
			{
				if (reader.t())
				{
					return this.GetRecording().ToString();
				}
				SetRecording(reader.R());
				return "";
			}
			if (reader.n("SSLProvider"))
			{
				if (reader.t()) return this.GetSecurityProviderName() ?? "";
				this.SetSecurityProviderName(reader.P());
				return "";
			}
			if (reader.n("SSLCipherStrength"))
			{
				if (reader.t()) return GetKeepAliveInterval().ToString();
				this.SetKeepAliveInterval(reader.D());
				return "";
			}
			if (reader.n("SSLEnabledProtocols"))
			{
				if (reader.t())
				{
					return this.GetSslOptions().ToString();
				}
				this.SetSslOptions(reader.D());
				return "";
			}
			if (reader.n("SSLClientMode"))
			{
				if (reader.t()) return GetAllowSessionReuse().ToString();
				this.SetAllowSessionReuse(reader.R());
				return "";
			}
			if (reader.n("SSLKeyLogFile"))
			{
				if (reader.t()) return sniHostName;
				sniHostName = reader.P();
				return "";
			}
			if (reader.n("UseDefaultCredentials"))
			{
				if (reader.t()) return GetServerSide().ToString();
				SetServerSide(reader.R());
				return "";

			}
			if (reader.n("AcceptAnyServerCert"))
			{
				if (reader.t()) return IsSilent().ToString();
				SetSilent(reader.R());
				return "";
			}
			if (reader.n("SSLEnableRenegotiation"))
			{
				if (reader.t()) return GetCheckHostName().ToString();
				SetCheckHostName(reader.R());
				return "";
			}
			if (reader.n("ExtendedProtection"))
			{
				if (reader.t()) return checkRevocation.ToString();
				checkRevocation = reader.R();
				return "";
			}
			if (reader.n("FirewallAutoDetect"))
			{
				// The firewall settings object is created on first use, even by a read, so reading
				// any Firewall* name leaves credentials non-null. FlushWhileBusyAsync then starts
				// asking it whether it is connected.
				if (this.credentials == null)
				{
					this.credentials = new FirewallSettings();
				}
				if (reader.t()) return credentials.GetAutoDetect().ToString();
				credentials.SetAutoDetect(reader.R());
				return "";
			}
			if (reader.n("FirewallType"))
			{
				if (this.credentials == null)
				{
					this.credentials = new FirewallSettings();
				}
				if (reader.t()) return credentials.GetFirewallType().ToString();
				credentials.SetFirewallType(reader.D());
				return "";
			}
			if (reader.n("FirewallHost"))
			{
				if (this.credentials == null)
				{
					this.credentials = new FirewallSettings();
				}
				if (reader.t()) return credentials.GetHost();
				credentials.SetHost(reader.P());
				return "";
			}
			if (reader.n("FirewallPort"))
			{
				if (this.credentials == null)
				{
					this.credentials = new FirewallSettings();
				}
				if (reader.t()) return credentials.GetPort().ToString();
				credentials.SetPort(reader.D());
				return "";
			}
			if (reader.n("FirewallUser"))
			{
				if (this.credentials == null)
				{
					this.credentials = new FirewallSettings();
				}
				if (reader.t()) return credentials.GetUser();
				credentials.SetUser(reader.P());
				return "";
			}
			if (reader.n("FirewallPassword"))
			{
				if (this.credentials == null)
				{
					this.credentials = new FirewallSettings();
				}
				if (reader.t()) return credentials.GetPassword();
				credentials.SetPassword(reader.P());
				return "";
			}
			if (reader.n("FirewallTunnelDigestAuthURI"))
			{
				if (this.credentials == null)
				{
					this.credentials = new FirewallSettings();
				}
				if (reader.t()) return credentials.GetDescription();
				credentials.SetDescription(reader.y());
				return "";
			}
			if (reader.n("FirewallAuthorization"))
			{
				if (this.credentials == null)
				{
					this.credentials = new FirewallSettings();
				}
				if (reader.t()) return credentials.GetAuthorization();
				credentials.SetAuthorization(reader.P());
				return "";
			}
			// Tunnel scheme numbers and firewall type numbers are not the same. A read maps type 8
			// to "1", keeps 4 and 5, and reports "3" for any other type. A write maps 3 to type 1
			// and 1 to type 8, keeps 4 and 5, and rejects every other value. So reading after
			// writing 3 gives "3" back, but a type set directly through FirewallType, such as 2,
			// also reads back as "3".
			if (reader.n("FirewallTunnelAuthScheme"))
			{
				if (this.credentials == null)
				{
					this.credentials = new FirewallSettings();
				}
				int tunnelScheme;
				if (reader.t())
				{
					tunnelScheme = credentials.GetFirewallType();
					if (tunnelScheme == 8)
					{
						return "1";
					}
					return tunnelScheme == 4 ? "4": (tunnelScheme== 5 ? "5": "3");
				}
				tunnelScheme = reader.D();
				if (tunnelScheme == 3)
				{
					this.credentials.SetFirewallType(1);
				}
				else if (tunnelScheme == 1)
				{
					this.credentials.SetFirewallType(8);
				}
				else if (tunnelScheme == 4)
				{
					this.credentials.SetFirewallType(4);
				}
				else if (tunnelScheme == 5)
				{
					this.credentials.SetFirewallType(5);
				}
				else
				{
					// Error 202 is thrown before anything is stored, so an invalid scheme leaves
					// the earlier firewall type in place.
					throw new CodecException(202, "Invalid FirewallTunnelAuthScheme value(" + tunnelScheme + ")");
				}
				return "";
			}
			if (reader.n("CloseStreamAfterTransfer"))
			{
				if (reader.t()) return noDelay.ToString();
				noDelay = reader.R();
				return "";
			}
			if (reader.n("UseSystemSSPI"))
			{
				if (reader.t()) return this.IsRunning.ToString();
				IsRunning = reader.R();
				return "";

			}
			if (reader.n("KerberosSPN"))
			{
				if (reader.t()) return customData;
				customData = reader.P();
				return "";
			}
			if (reader.n("TCPKeepAlive"))
			{
				if (reader.t())
				{
					return this.IsEncryptionEnabled().ToString();
				}
				this.SetEncryptionEnabled(reader.R());
				return "";
			}
			if (reader.n("KeepAliveTime"))
			{
				if (reader.t())
				{
					return this.GetRetryCount().ToString();
				}
				this.SetRetryCount(reader.D());
				return "";
			}
			if (reader.n("KeepAliveInterval"))
			{
				if (reader.t())
				{
					return this.GetPortRange().ToString();
				}
				this.SetPortRange(reader.D());
				return "";
			}
			if (reader.n("LingerTime"))
			{
				if (reader.t())
				{
					return GetSendLimit().ToString();
				}
				SetReceiveLimit(reader.D());
				return "";

			}
			if (reader.n("Linger"))
			{
				if (reader.t()) return GetInsecureFlag().ToString();
				this.SetCompression(reader.R());
				return "";

			}
			if (reader.n("NoLMResponseNTLMv1"))
			{
				if (reader.t()) return useCompression.ToString();
				useCompression = reader.R();
				return "";
			}
			if (reader.n("UseNTLMV2"))
			{
				if (reader.t()) return IsProxyEnabled().ToString();
				this.SetProxyEnabled(reader.R());
				return "";
			}
			if (reader.n("KerberosKDC"))
			{
				if (reader.t()) return proxyUrl;
				proxyUrl = reader.P();
				return "";
			}
			// Both log names return the same text, and it is empty when no authenticator exists.
			// Writes fall through.
			if ((reader.n("KerberosLog") || reader.n("NegotiateLog")) && reader.t())
			{
				return this.authenticator != null ? authenticator.n() : "";
			}
			if (reader.n("HTTPErrorEncoding"))
			{
				if (reader.t()) return textEncoding;
				textEncoding = reader.P();
				return "";
			}
			if (reader.n("ConnectionTimeout"))
			{
				if (reader.t()) return this.writeTimeout.ToString();
				this.writeTimeout = reader.D();
				return "";
			}
			if (reader.n("CACertFilePaths"))
			{
				if (reader.t()) return this.caBundlePaths ?? "";
				caBundlePaths = reader.y();
				return "";
			}
			if (reader.n("TLS13SignatureAlgorithms"))
			{
				if (reader.t()) return this.signatureSchemes;
				signatureSchemes = TlsClientHandshake.ValidateTls13SignatureAlgorithms(reader.P());
				return "";
			}
			if (reader.n("TLS13KeyShareGroups"))
			{
				if (reader.t()) return preferredGroups;
				// Key share groups and TLS 1.3 supported groups are validated with true.
				// TLS12SupportedGroups passes false.
				preferredGroups = TlsClientHandshake.ValidateSupportedGroups(reader.P(), true);
				return "";
			}
			if (reader.n("TLS13SupportedGroups"))
			{
				if (reader.t()) return namedGroups;
				namedGroups = TlsClientHandshake.ValidateSupportedGroups(reader.P(), true);
				return "";

			}
			if (reader.n("TLS12SupportedGroups"))
			{
				if (reader.t()) return ecCurveList;
				ecCurveList = TlsClientHandshake.ValidateSupportedGroups(reader.P(), false);
				return "";

			}
			if (reader.n("LogSSLPackets"))
			{
				if (reader.t()) return requireCertificate.ToString();
				requireCertificate = reader.R();
				return "";

			}
			if (reader.n("SSLDebugEnabled"))
			{
				if (reader.t()) return useCompression2.ToString();
				useCompression2 = reader.R();
				return "";
			}
			if (reader.n("ProxyExceptionsList"))
			{
				if (reader.t())
				{
					return this.GetSessionId();
				}
				this.SetSessionId(reader.y());
				return "";
			}
			// Both spellings address the same setting, as do the paired names for CA certs, CRL
			// and OCSP below.
			if (reader.n("MaskSensitiveData") || reader.n("MaskSensitive"))
			{
				if (reader.t()) return IsValidated().ToString();
				SetValidated(reader.R());
				return "";

			}
			if (reader.n("AllowPlatformAES"))
			{
				if (reader.t()) return enableRenegotiation.ToString();
				enableRenegotiation = reader.R();
				return "";

			}
			if (reader.n("ReduceMemoryAllocation"))
			{
				if (reader.t()) return allowInsecure.ToString();
				allowInsecure = reader.R();
				return "";

			}
			if (reader.n("CACerts") || reader.n("SSLCACerts"))
			{
				if (reader.t()) return alpnProtocols;
				alpnProtocols = reader.y();
				return "";
			}
			if (reader.n("SSLServerCACerts") || reader.n("SSLClientCACerts"))
			{
				if (reader.t()) return certPolicy;
				certPolicy = reader.y();
				return "";
			}
			if (reader.n("SSLExcludedCACerts"))
			{
				if (reader.t()) return this.cipherPolicy.e;
				cipherPolicy.e = reader.y();
				return "";
			}
			if (reader.n("CheckCRL") || reader.n("SSLCheckCRL"))
			{
				if (reader.t()) return this.cipherPolicy.R.ToString();
				cipherPolicy.R = reader.D();
				return "";
			}
			if (reader.n("CheckOCSP") || reader.n("SSLCheckOCSP"))
			{
				if (reader.t()) return cipherPolicy.f.ToString();
				cipherPolicy.f = reader.D();
				return "";
			}
			// Only reads match here; a write to RemoteHostIP reaches LookupHostAsync.
			if (reader.n("RemoteHostIP") && reader.t())
			{
				return this.GetRemoteAddress();
			}
			// Negotiated TLS details can only be read. A write to one of these names does not
			// match here and falls through to LookupHostAsync.
			if (reader.t() && (reader.n("SSLNegotiatedVersion") || reader.n("SSLNegotiatedCipher") || reader.n("SSLNegotiatedCipherEncAlg") || reader.n("SSLNegotiatedCipherSuite") || reader.n("SSLNegotiatedKeySize") || reader.n("SSLNegotiatedKeyExchange") || (reader.n("SSLNegotiatedKeyExchangeSize"))))
			{
				TcpConnection connection = engine;
				// An empty string is returned when there is no engine or it has no saved state,
				// for example before a handshake.
				IDictionary sslInfo = connection == null ? null : connection.GetSavedState();
				if (sslInfo == null)
				{
					return "";
				}
				// SSLNegotiatedCipherEncAlg gives the SSLNegotiatedCipher entry when that entry
				// exists. Otherwise it is looked up under its own key, like every other name here.
				if (reader.n("SSLNegotiatedCipherEncAlg") && sslInfo.Contains("SSLNegotiatedCipher")) return (string)NetHelpers.SyncGet(sslInfo, "SSLNegotiatedCipher");
				// A key missing from the saved state reads as an empty string rather than null.
				if (!sslInfo.Contains(reader.J()))
				{
					return "";
				}
				return (string)NetHelpers.SyncGet(sslInfo, reader.J());
			}
			if (reader.n("IgnoreUnsupportedTLSVersions"))
			{
				if (reader.t()) return isInternalProvider.ToString();
				isInternalProvider = reader.R();
				return "";

			}
			if (reader.n("SSLUseExtendedMasterSecret"))
			{
				if (reader.t()) return cipherPolicy.y.ToString();
				cipherPolicy.y = reader.R();
				return "";
			}
			if (reader.n("SSLRequireReuseSSLSession"))
			{
				if (reader.t()) return cipherPolicy.p.ToString();
				cipherPolicy.p = reader.R();
				return "";
			}
			// Any name not handled above, including writes to read-only names, is resolved here.
			return await LookupHostAsync(reader);
		}
		/// <summary>
		/// Waits in 20 ms steps while either the connection or the firewall link reports it is
		/// connected, within a budget of M() times bok milliseconds. For example, a product of 3000
		/// allows at most 150 steps. A budget of zero or less returns at once without flushing.
		/// </summary>
		private async Task FlushWhileBusyAsync()
		{
			int remainingWait = ((ITimeoutSettings)this).M() * bok;
			while (remainingWait > 0 && (IsConnected2() || (credentials != null && credentials.IsConnected())))
			{
				await NetHelpers.DelayMilliseconds(syncObject, 20);
				remainingWait -= 20;
				// Flushing happens only when the caller runs on the thread stored in bon. Other
				// threads only wait.
				if (NetHelpers.GetCurrentThread() == this.bon)
				{
					object lockObject = syncObject;
					// The flush is started while syncObject is held, and the lock is always
					// released even if starting it throws.
					Monitor.Enter(lockObject);
					try
					{
						this.engine.FlushAsync();
					}
					finally
					{
						Monitor.Exit(lockObject);
					}
					// After each flush the event queue is given a chance to run before the next
					// wait.
					await eventQueue.o();
				}
			}
		}
		private async Task ReadPendingAsync()
		{
			await ReadAsync();
		}
		private async Task WriteDefaultAsync()
		{
			// When boj is zero, 20 is written instead of boi.
			await this.WriteAsync(boj != 0 ? boi : 20);
		}
		private async Task StopEngineAsync()
		{
			// The sent-byte count is cleared only after the stop completes. If StopAsync throws,
			// the count keeps its old value.
			await engine.StopAsync();
			bytesSent = 0;
		}
	}
}

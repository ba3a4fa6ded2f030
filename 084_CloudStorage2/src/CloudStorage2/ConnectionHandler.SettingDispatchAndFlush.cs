/*
 * Reads and writes connection settings by name and holds small async helpers that wait for pending
 * traffic, read, write and stop the engine. inner_get tests setting names in a fixed order and
 * maps each one onto a field or accessor of the handler, its engine, the firewall settings object
 * or cipherPolicy. Every branch ends in a return, so the first match decides the result, and
 * unmatched names fall through to LookupHostAsync. The firewall branches share credentials, which
 * any of them creates on first use, and the negotiated-TLS branches read the engine's saved state
 * dictionary. FlushWhileBusyAsync polls both links in 20 ms steps and flushes only on the thread
 * stored in eventThread, while StopEngineAsync clears bytesSent after the engine stops.
 */
using System;
using System.Collections;
using System.Threading.Tasks;

namespace CloudStorage2
{
	using System.Threading;

	internal partial class ConnectionHandler : ITimeoutSettings, ISslEvents
	{
		/// <summary>
		/// Dispatches one named setting. When reader.AsksForValue() is true the current value comes back as a
		/// string; otherwise the value from reader is applied and an empty string is returned. The
		/// first matching name wins, and names not matched here go on to LookupHostAsync.
		/// </summary>
		private async Task<string> inner_get(ApiRequest reader)
		{
			// Each branch has the same shape: a read formats the current value with ToString, and
			// a write converts the reader's text with ValueString, ValueText, ValueAsBool,
			// ValueAsInt or ValueAsLong. Boolean reads use bool.ToString, so they return "True" or
			// "False", not "1" or "0".
			if (reader.NameEquals("Domain"))
			{
				if (reader.AsksForValue())
				{
					return hostName;
				}
				hostName = reader.ValueString();
				return "";
			}
			// ShareLocalPort reads and writes the engine's secured flag through IsSecured and
			// SetSecured.
			if (reader.NameEquals("ShareLocalPort"))
			{
				if (reader.AsksForValue())
				{
					return engine.IsSecured().ToString();
				}
				engine.SetSecured(reader.ValueAsBool());
				return "";
			}
			if (reader.NameEquals("LocalHost"))
			{
				if (reader.AsksForValue())
				{
					return this.GetLocalHost();
				}
				this.SetLocalHost(reader.ValueText());
				return "";
			}
			if (reader.NameEquals("LocalPort"))
			{
				if (reader.AsksForValue())
				{
					return this.GetLocalPort().ToString();
				}
				this.SetLocalPort(reader.ValueAsInt());
				return "";
			}
			// The value is held as bytes. A write encodes the text with StringUtil.EncodeUtf8
			// before SetOutgoingBytes, and a read decodes GetOutgoingData with
			// StringUtil.FromUtf8, so text goes in and comes back as a string.
			if (reader.NameEquals("FirewallData"))
			{
				if (reader.AsksForValue())
				{
					return StringUtil.FromUtf8(this.GetOutgoingData());
				}
				this.SetOutgoingBytes(StringUtil.EncodeUtf8(reader.ValueString()));
				return "";
			}
			if (reader.NameEquals("FirewallListener"))
			{
				if (reader.AsksForValue())
				{
					return this.IsPendingAction().ToString();
				}
				this.SetPendingAction(reader.ValueAsBool());
				return "";
			}
			if (reader.NameEquals("SingleLineMode"))
			{
				if (reader.AsksForValue())
				{
					return this.IsEncrypted().ToString();
				}
				this.SetEncrypted(reader.ValueAsBool());
				return "";
			}
			if (reader.NameEquals("TcpNoDelay"))
			{
				if (reader.AsksForValue())
				{
					return this.GetTcpNoDelay().ToString();
				}
				this.SetTcpNoDelay(reader.ValueAsBool());
				return "";
			}
			if (reader.NameEquals("InBufferSize"))
			{
				if (reader.AsksForValue())
				{
					return this.GetInBufferSize().ToString();
				}
				this.SetInBufferSize(reader.ValueAsInt());
				return "";
			}
			if (reader.NameEquals("OutBufferSize"))
			{
				if (reader.AsksForValue())
				{
					return this.GetOutBufferSize().ToString();
				}
				this.SetOutBufferSize(reader.ValueAsInt());
				return "";
			}
			// MaxLineLength reads through GetTimeout and writes through SetTimeout.
			if (reader.NameEquals("MaxLineLength"))
			{
				if (reader.AsksForValue())
				{
					return this.GetTimeout().ToString();
				}
				this.SetTimeout(reader.ValueAsInt());
				return "";
			}
			if (reader.NameEquals("UseHTTPPolicyFileMethod"))
			{
				if (reader.AsksForValue())
				{
					return this.HasPendingOutput().ToString();
				}
				this.SetKeepAlive(reader.ValueAsBool());
				return "";
			}
			// Both names reach the isDisconnecting field, so a value written under one name is
			// what a read under the other returns.
			if (reader.NameEquals("hf13FireConnectionStatusFromMainThread") || reader.NameEquals("SynchronizeConnectionStatusEvent"))
			{
				if (reader.AsksForValue()) return isDisconnecting.ToString();
				isDisconnecting = reader.ValueAsBool();
				return "";
			}
			if (reader.NameEquals("HF12FireFromMasterThread"))
			{
				if (reader.AsksForValue()) return this.FiresOnEventThread().ToString();
				((ITimeoutSettings)this).FireEventsOnThisThread(reader.ValueAsBool());
				return "";

			}
			if (reader.NameEquals("UseIPv6"))
			{
				if (reader.AsksForValue())
				{
					return this.GetTransportKeepAlive().ToString();
				}
				// The write path depends on the trimmed text. " 3 " trims to "3", so
				// SetTransportTtl receives 3. Any other text, including "0" or "1", is parsed as a
				// boolean for SetTransportKeepAlive. A read always returns GetTransportKeepAlive.
				if (reader.ValueText().Trim().Equals("2") || reader.ValueText().Trim().Equals("3"))
				{
					SetTransportTtl(reader.ValueAsInt());
				}
				else
				{
					SetTransportKeepAlive(reader.ValueAsBool());
				}
				return "";
			}
			if (reader.NameEquals("MaxTransferRate"))
			{
				if (reader.AsksForValue())
				{
					return this.GetMaxTransferRate().ToString();
				}
				// MaxTransferRate is the only setting in this method that is parsed with
				// ValueAsLong.
				SetMaxTransferRate(reader.ValueAsLong());
				return "";
			}
			if (reader.NameEquals("RaiseProxyReadErrors"))
			{
				if (reader.AsksForValue()) return useSystemProxy.ToString();
				useSystemProxy = reader.ValueAsBool();
				return "";
			}
			if (reader.NameEquals("RecvBufferSize"))
			{
				TcpConnection firewallBuffer = engine;
				if (reader.AsksForValue()) return firewallBuffer.GetError().ToString();
				firewallBuffer.SetRecvBufferSize(reader.ValueAsInt());
				return "";
			}
			if (reader.NameEquals("IgnoreResetErrors"))
			{
				if (reader.AsksForValue()) return ((SocketConnection)engine).IsKeepAlive().ToString();
				engine.SetKeepAlive(reader.ValueAsBool());
				return "";
			}
			if (reader.NameEquals("Blocking"))
			{
				if (reader.AsksForValue()) return engine.GetBlocking().ToString();
				engine.SetBlocking(reader.ValueAsBool());
				return "";
			}
			if (reader.NameEquals("ForceDisconnectOnSSLExpiredContext"))
			{
				if (reader.AsksForValue()) return this.IsTransportReady().ToString();
				this.SetTransportOption(reader.ValueAsBool());
				return "";
			}
			if (reader.NameEquals("CertChainFlags"))
			{
				if (reader.AsksForValue()) return maxHandshakeRounds.ToString();
				maxHandshakeRounds = reader.ValueAsInt();
				return "";
			}
			if (reader.NameEquals("GracefullyShutDownSSL"))
			{
				if (reader.AsksForValue()) return engine.IsBuffering().ToString();
				engine.SetBuffering(reader.ValueAsBool());
				return "";
			}
			if (reader.NameEquals("SSLAlgorithmList"))
			{
				if (reader.AsksForValue())
				{
					return this.GetCipherSuites();
				}
				this.SetCipherSuites(reader.ValueString());
				return "";
			}
			if (reader.NameEquals("SSLSecurityFlags"))
			{
				if (reader.AsksForValue()) return GetVerifyDepth().ToString();
				SetVerifyDepth(reader.ValueAsInt());
				return "";

			}
			// This branch is read-only because the test includes AsksForValue. A write to
			// CurrentNTLMUser matches nothing below and falls through to LookupHostAsync. When
			// authenticator is null, the read returns an empty string.
			if (reader.NameEquals("CurrentNTLMUser") && reader.AsksForValue())
			{
				return authenticator == null ? "" : authenticator.i();
			}
			if (reader.NameEquals("TLS12SignatureAlgorithms"))
			{
				if (reader.AsksForValue()) return hashAlgorithmList;
				// The text is passed through TlsClientHandshake.ValidateTls12SignatureAlgorithms
				// and the result is stored, so a later read returns that result rather than the
				// raw input.
				hashAlgorithmList = TlsClientHandshake.ValidateTls12SignatureAlgorithms(reader.ValueText());
				return "";
			}
			if (reader.NameEquals("ALPNExtension"))
			{
				if (reader.AsksForValue()) return cipherOverride;
				cipherOverride = reader.ValueText();
				return "";
			}
			if (reader.NameEquals("SSLExtensions"))
			{
				// Stored as bytes: a write converts hex text with StringUtil.FromHex, and a read
				// converts back with ToLowerHex. For example, "0A" reads back as "0a". A null
				// result from ToLowerHex reads as an empty string.
				if (reader.AsksForValue()) return StringUtil.ToLowerHex(serverRandom) ?? "";
				serverRandom = StringUtil.FromHex(reader.ValueText());
				return "";
			}
			if (reader.NameEquals("AllowWeakDHKeys"))
			{
				if (reader.AsksForValue()) return allowResumption.ToString();
				allowResumption = reader.ValueAsBool();
				return "";
			}
			if (reader.NameEquals("SSLIncludeCertChain"))
			{
				if (reader.AsksForValue())
				{
					return this.GetUseSecureFallback().ToString();
				}
				this.SetUseSecureFallback(reader.ValueAsBool());
				return "";
			}
			// This branch uses the same GetCipherSuites and SetCipherSuites pair as
			// SSLAlgorithmList, so both names read and write through one setting.
			if (reader.NameEquals("SSLEnabledCipherSuites"))
			{
				if (reader.AsksForValue())
				{
					return this.GetCipherSuites();
				}
				this.SetCipherSuites(reader.ValueString());
				return "";
			}
			if (reader.NameEquals("ReuseSSLSession"))
			{
				if (reader.AsksForValue())
				{
					return this.GetReuseSslSession().ToString();
				}
				SetReuseSslSession(reader.ValueAsBool());
				return "";
			}
			if (reader.NameEquals("SSLProvider"))
			{
				if (reader.AsksForValue()) return this.GetSecurityProviderName() ?? "";
				this.SetSecurityProviderName(reader.ValueText());
				return "";
			}
			if (reader.NameEquals("SSLCipherStrength"))
			{
				if (reader.AsksForValue()) return GetSslCipherStrength().ToString();
				this.SetSslCipherStrength(reader.ValueAsInt());
				return "";
			}
			if (reader.NameEquals("SSLEnabledProtocols"))
			{
				if (reader.AsksForValue())
				{
					return this.GetSslOptions().ToString();
				}
				this.SetSslOptions(reader.ValueAsInt());
				return "";
			}
			if (reader.NameEquals("SSLClientMode"))
			{
				if (reader.AsksForValue()) return GetSslClientMode().ToString();
				this.SetSslClientMode(reader.ValueAsBool());
				return "";
			}
			if (reader.NameEquals("SSLKeyLogFile"))
			{
				if (reader.AsksForValue()) return sniHostName;
				sniHostName = reader.ValueText();
				return "";
			}
			if (reader.NameEquals("UseDefaultCredentials"))
			{
				if (reader.AsksForValue()) return GetUseDefaultCredentials().ToString();
				SetUseDefaultCredentials(reader.ValueAsBool());
				return "";

			}
			if (reader.NameEquals("AcceptAnyServerCert"))
			{
				if (reader.AsksForValue()) return IsAcceptAnyServerCert().ToString();
				SetAcceptAnyServerCert(reader.ValueAsBool());
				return "";
			}
			if (reader.NameEquals("SSLEnableRenegotiation"))
			{
				if (reader.AsksForValue()) return GetSslEnableRenegotiation().ToString();
				SetSslEnableRenegotiation(reader.ValueAsBool());
				return "";
			}
			if (reader.NameEquals("ExtendedProtection"))
			{
				if (reader.AsksForValue()) return checkRevocation.ToString();
				checkRevocation = reader.ValueAsBool();
				return "";
			}
			// Every firewall branch creates credentials if it is null, even for a read. Reading a
			// firewall value before any write therefore returns the default of a new
			// FirewallSettings instead of hitting a null reference.
			if (reader.NameEquals("FirewallAutoDetect"))
			{
				if (this.credentials == null)
				{
					this.credentials = new FirewallSettings();
				}
				if (reader.AsksForValue()) return credentials.GetAutoDetect().ToString();
				credentials.SetAutoDetect(reader.ValueAsBool());
				return "";
			}
			if (reader.NameEquals("FirewallType"))
			{
				if (this.credentials == null)
				{
					this.credentials = new FirewallSettings();
				}
				if (reader.AsksForValue()) return credentials.GetFirewallType().ToString();
				credentials.SetFirewallType(reader.ValueAsInt());
				return "";
			}
			if (reader.NameEquals("FirewallHost"))
			{
				if (this.credentials == null)
				{
					this.credentials = new FirewallSettings();
				}
				if (reader.AsksForValue()) return credentials.GetHost();
				credentials.SetHost(reader.ValueText());
				return "";
			}
			if (reader.NameEquals("FirewallPort"))
			{
				if (this.credentials == null)
				{
					this.credentials = new FirewallSettings();
				}
				if (reader.AsksForValue()) return credentials.GetPort().ToString();
				credentials.SetPort(reader.ValueAsInt());
				return "";
			}
			if (reader.NameEquals("FirewallUser"))
			{
				if (this.credentials == null)
				{
					this.credentials = new FirewallSettings();
				}
				if (reader.AsksForValue()) return credentials.GetUser();
				credentials.SetUser(reader.ValueText());
				return "";
			}
			if (reader.NameEquals("FirewallPassword"))
			{
				if (this.credentials == null)
				{
					this.credentials = new FirewallSettings();
				}
				if (reader.AsksForValue()) return credentials.GetPassword();
				credentials.SetPassword(reader.ValueText());
				return "";
			}
			if (reader.NameEquals("FirewallTunnelDigestAuthURI"))
			{
				if (this.credentials == null)
				{
					this.credentials = new FirewallSettings();
				}
				if (reader.AsksForValue()) return credentials.GetDescription();
				credentials.SetDescription(reader.ValueString());
				return "";
			}
			if (reader.NameEquals("FirewallAuthorization"))
			{
				if (this.credentials == null)
				{
					this.credentials = new FirewallSettings();
				}
				if (reader.AsksForValue()) return credentials.GetAuthorization();
				credentials.SetAuthorization(reader.ValueText());
				return "";
			}
			if (reader.NameEquals("FirewallTunnelAuthScheme"))
			{
				if (this.credentials == null)
				{
					this.credentials = new FirewallSettings();
				}
				int tunnelScheme;
				if (reader.AsksForValue())
				{
					tunnelScheme = credentials.GetFirewallType();
					// A read maps the stored firewall type back to a scheme number. Type 8 gives
					// "1", types 4 and 5 give themselves, and every other type, including 1, gives
					// "3".
					if (tunnelScheme == 8)
					{
						return "1";
					}
					return tunnelScheme == 4 ? "4": (tunnelScheme== 5 ? "5": "3");
				}
				// A write maps scheme to firewall type: 3 becomes type 1, 1 becomes type 8, and 4
				// and 5 stay the same. Any other number throws CodecException 202 and leaves the
				// type unchanged. For example, writing 1 stores 8, which reads back as "1".
				tunnelScheme = reader.ValueAsInt();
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
					throw new CodecException(202, "Invalid FirewallTunnelAuthScheme value(" + tunnelScheme + ")");
				}
				return "";
			}
			if (reader.NameEquals("CloseStreamAfterTransfer"))
			{
				if (reader.AsksForValue()) return noDelay.ToString();
				noDelay = reader.ValueAsBool();
				return "";
			}
			if (reader.NameEquals("UseSystemSSPI"))
			{
				if (reader.AsksForValue()) return this.IsRunning.ToString();
				IsRunning = reader.ValueAsBool();
				return "";

			}
			if (reader.NameEquals("KerberosSPN"))
			{
				if (reader.AsksForValue()) return customData;
				customData = reader.ValueText();
				return "";
			}
			if (reader.NameEquals("TCPKeepAlive"))
			{
				if (reader.AsksForValue())
				{
					return this.IsTcpKeepAlive().ToString();
				}
				this.SetTcpKeepAlive(reader.ValueAsBool());
				return "";
			}
			if (reader.NameEquals("KeepAliveTime"))
			{
				if (reader.AsksForValue())
				{
					return this.GetTcpKeepAliveTime().ToString();
				}
				this.SetTcpKeepAliveTime(reader.ValueAsInt());
				return "";
			}
			if (reader.NameEquals("KeepAliveInterval"))
			{
				if (reader.AsksForValue())
				{
					return this.GetTcpKeepAliveInterval().ToString();
				}
				this.SetTcpKeepAliveInterval(reader.ValueAsInt());
				return "";
			}
			if (reader.NameEquals("LingerTime"))
			{
				if (reader.AsksForValue())
				{
					return GetLingerTime().ToString();
				}
				SetLingerTime(reader.ValueAsInt());
				return "";

			}
			if (reader.NameEquals("Linger"))
			{
				if (reader.AsksForValue()) return GetLinger().ToString();
				this.SetLinger(reader.ValueAsBool());
				return "";

			}
			if (reader.NameEquals("NoLMResponseNTLMv1"))
			{
				if (reader.AsksForValue()) return useCompression.ToString();
				useCompression = reader.ValueAsBool();
				return "";
			}
			if (reader.NameEquals("UseNTLMV2"))
			{
				if (reader.AsksForValue()) return IsUseNtlmV2().ToString();
				this.SetUseNtlmV2(reader.ValueAsBool());
				return "";
			}
			if (reader.NameEquals("KerberosKDC"))
			{
				if (reader.AsksForValue()) return proxyUrl;
				proxyUrl = reader.ValueText();
				return "";
			}
			// Both log names are read-only and return an empty string when authenticator is null.
			// Writes to them fall through to LookupHostAsync.
			if ((reader.NameEquals("KerberosLog") || reader.NameEquals("NegotiateLog")) && reader.AsksForValue())
			{
				return this.authenticator != null ? authenticator.n() : "";
			}
			if (reader.NameEquals("HTTPErrorEncoding"))
			{
				if (reader.AsksForValue()) return textEncoding;
				textEncoding = reader.ValueText();
				return "";
			}
			if (reader.NameEquals("ConnectionTimeout"))
			{
				if (reader.AsksForValue()) return this.writeTimeout.ToString();
				this.writeTimeout = reader.ValueAsInt();
				return "";
			}
			if (reader.NameEquals("CACertFilePaths"))
			{
				if (reader.AsksForValue()) return this.caBundlePaths ?? "";
				caBundlePaths = reader.ValueString();
				return "";
			}
			if (reader.NameEquals("TLS13SignatureAlgorithms"))
			{
				if (reader.AsksForValue()) return this.signatureSchemes;
				signatureSchemes = TlsClientHandshake.ValidateTls13SignatureAlgorithms(reader.ValueText());
				return "";
			}
			// Each group list is stored as the result of
			// TlsClientHandshake.ValidateSupportedGroups. The two TLS 1.3 settings pass true and
			// TLS12SupportedGroups passes false, so the same input text can be treated differently
			// depending on the name.
			if (reader.NameEquals("TLS13KeyShareGroups"))
			{
				if (reader.AsksForValue()) return preferredGroups;
				preferredGroups = TlsClientHandshake.ValidateSupportedGroups(reader.ValueText(), true);
				return "";
			}
			if (reader.NameEquals("TLS13SupportedGroups"))
			{
				if (reader.AsksForValue()) return namedGroups;
				namedGroups = TlsClientHandshake.ValidateSupportedGroups(reader.ValueText(), true);
				return "";

			}
			if (reader.NameEquals("TLS12SupportedGroups"))
			{
				if (reader.AsksForValue()) return ecCurveList;
				ecCurveList = TlsClientHandshake.ValidateSupportedGroups(reader.ValueText(), false);
				return "";

			}
			if (reader.NameEquals("LogSSLPackets"))
			{
				if (reader.AsksForValue()) return requireCertificate.ToString();
				requireCertificate = reader.ValueAsBool();
				return "";

			}
			if (reader.NameEquals("SSLDebugEnabled"))
			{
				if (reader.AsksForValue()) return useCompression2.ToString();
				useCompression2 = reader.ValueAsBool();
				return "";
			}
			if (reader.NameEquals("ProxyExceptionsList"))
			{
				if (reader.AsksForValue())
				{
					return this.GetSessionId();
				}
				this.SetSessionId(reader.ValueString());
				return "";
			}
			if (reader.NameEquals("MaskSensitiveData") || reader.NameEquals("MaskSensitive"))
			{
				if (reader.AsksForValue()) return IsValidated().ToString();
				SetValidated(reader.ValueAsBool());
				return "";

			}
			if (reader.NameEquals("AllowPlatformAES"))
			{
				if (reader.AsksForValue()) return enableRenegotiation.ToString();
				enableRenegotiation = reader.ValueAsBool();
				return "";

			}
			if (reader.NameEquals("ReduceMemoryAllocation"))
			{
				if (reader.AsksForValue()) return allowInsecure.ToString();
				allowInsecure = reader.ValueAsBool();
				return "";

			}
			// Two pairs of names each share one field: CACerts and SSLCACerts store in
			// alpnProtocols, and SSLServerCACerts and SSLClientCACerts store in certPolicy.
			if (reader.NameEquals("CACerts") || reader.NameEquals("SSLCACerts"))
			{
				if (reader.AsksForValue()) return alpnProtocols;
				alpnProtocols = reader.ValueString();
				return "";
			}
			if (reader.NameEquals("SSLServerCACerts") || reader.NameEquals("SSLClientCACerts"))
			{
				if (reader.AsksForValue()) return certPolicy;
				certPolicy = reader.ValueString();
				return "";
			}
			if (reader.NameEquals("SSLExcludedCACerts"))
			{
				if (reader.AsksForValue()) return this.cipherPolicy.ExcludedCaCerts;
				cipherPolicy.ExcludedCaCerts = reader.ValueString();
				return "";
			}
			// CheckCRL and CheckOCSP are held as integers in cipherPolicy and parsed with
			// ValueAsInt, so a text such as "true" goes through integer parsing.
			if (reader.NameEquals("CheckCRL") || reader.NameEquals("SSLCheckCRL"))
			{
				if (reader.AsksForValue()) return this.cipherPolicy.CheckCrl.ToString();
				cipherPolicy.CheckCrl = reader.ValueAsInt();
				return "";
			}
			if (reader.NameEquals("CheckOCSP") || reader.NameEquals("SSLCheckOCSP"))
			{
				if (reader.AsksForValue()) return cipherPolicy.CheckOcsp.ToString();
				cipherPolicy.CheckOcsp = reader.ValueAsInt();
				return "";
			}
			// Read-only: a write to RemoteHostIP falls through to LookupHostAsync.
			if (reader.NameEquals("RemoteHostIP") && reader.AsksForValue())
			{
				return this.GetRemoteAddress();
			}
			// This read-only group looks up each name as a key in the engine's saved state
			// dictionary. Writes to these names skip the group and fall through to
			// LookupHostAsync.
			if (reader.AsksForValue() && (reader.NameEquals("SSLNegotiatedVersion") || reader.NameEquals("SSLNegotiatedCipher") || reader.NameEquals("SSLNegotiatedCipherEncAlg") || reader.NameEquals("SSLNegotiatedCipherSuite") || reader.NameEquals("SSLNegotiatedKeySize") || reader.NameEquals("SSLNegotiatedKeyExchange") || (reader.NameEquals("SSLNegotiatedKeyExchangeSize"))))
			{
				TcpConnection connection = engine;
				IDictionary sslInfo = connection == null ? null : connection.GetSavedState();
				// A null engine, a null dictionary or a missing key each give an empty string
				// instead of an error.
				if (sslInfo == null)
				{
					return "";
				}
				// SSLNegotiatedCipherEncAlg returns the SSLNegotiatedCipher entry when the
				// dictionary holds that key. Only if that key is absent does it look up its own
				// name.
				if (reader.NameEquals("SSLNegotiatedCipherEncAlg") && sslInfo.Contains("SSLNegotiatedCipher")) return (string)NetHelpers.SyncGet(sslInfo, "SSLNegotiatedCipher");
				if (!sslInfo.Contains(reader.GetName()))
				{
					return "";
				}
				// NetHelpers.SyncGet fetches the entry under syncObject-free dictionary access as
				// shown, and the cast requires the stored value to be a string or null.
				return (string)NetHelpers.SyncGet(sslInfo, reader.GetName());
			}
			if (reader.NameEquals("IgnoreUnsupportedTLSVersions"))
			{
				if (reader.AsksForValue()) return isInternalProvider.ToString();
				isInternalProvider = reader.ValueAsBool();
				return "";

			}
			if (reader.NameEquals("SSLUseExtendedMasterSecret"))
			{
				if (reader.AsksForValue()) return cipherPolicy.UseExtendedMasterSecret.ToString();
				cipherPolicy.UseExtendedMasterSecret = reader.ValueAsBool();
				return "";
			}
			if (reader.NameEquals("SSLRequireReuseSSLSession"))
			{
				if (reader.AsksForValue()) return cipherPolicy.RequireSessionReuse.ToString();
				cipherPolicy.RequireSessionReuse = reader.ValueAsBool();
				return "";
			}
			// Only names no branch above claimed reach this call, including writes to the
			// read-only names. The awaited result of LookupHostAsync becomes this method's result.
			return await LookupHostAsync(reader);
		}
		/// <summary>
		/// Waits in 20 ms steps while either the connection or the firewall link reports it is
		/// connected, within a budget of M() times millisPerTimeoutUnit milliseconds. For example, a product of 3000
		/// allows at most 150 steps. A budget of zero or less returns at once without flushing.
		/// </summary>
		private async Task FlushWhileBusyAsync()
		{
			// The budget in milliseconds is the product of M() and millisPerTimeoutUnit, computed
			// as an int.
			int remainingWait = ((ITimeoutSettings)this).M() * millisPerTimeoutUnit;
			// The loop stops when the budget is spent or neither link reports connected.
			// credentials may be null, so its state is checked only when it exists.
			while (remainingWait > 0 && (IsConnected2() || (credentials != null && credentials.IsConnected())))
			{
				await NetHelpers.DelayMilliseconds(syncObject, 20);
				// The budget drops by 20 per step after the delay. A budget of 50 runs three steps
				// (50, 30, 10) and stops at -10.
				remainingWait -= 20;
				// Flushing happens only when the caller runs on the thread stored in eventThread. Other
				// threads only wait.
				if (NetHelpers.GetCurrentThread() == this.eventThread)
				{
					// The flush runs while holding the syncObject monitor, and the finally block
					// releases the monitor even when the call throws.
					object lockObject = syncObject;
					Monitor.Enter(lockObject);
					try
					{
						this.engine.FlushAsync();
					}
					finally
					{
						Monitor.Exit(lockObject);
					}
					// Queued events run after the monitor is released and are awaited before the
					// next polling step.
					await eventQueue.RunPendingAsync();
				}
			}
		}
		private async Task ReadPendingAsync()
		{
			await ReadAsync();
		}
		private async Task WriteDefaultAsync()
		{
			// When waitStartTime is zero, 20 is written instead of timeoutSeconds.
			await this.WriteAsync(waitStartTime != 0 ? timeoutSeconds : 20);
		}
		private async Task StopEngineAsync()
		{
			await engine.StopAsync();
			// bytesSent is cleared only after StopAsync completes. If the stop throws, the count
			// is left as it was.
			bytesSent = 0;
		}
	}
}

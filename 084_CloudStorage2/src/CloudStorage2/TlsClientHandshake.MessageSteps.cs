using System;
using System.Security.Cryptography;
using System.Threading.Tasks;

namespace CloudStorage2
{
	internal sealed partial class TlsClientHandshake : IAsyncStreamControl
	{
		/// <summary>
		/// Sends an alert record: level 1 is a warning, 2 is fatal; the description is the TLS alert
		/// code (0 close_notify, 10 unexpected_message, 40 handshake_failure ...).
		/// </summary>
		private async Task ReadPskBindersAsync(int level, int description)
		{
			PacketBuffer payload = new PacketBuffer(2);
			payload.WriteByteValue(level);
			payload.WriteByteValue(description);
			short version = pendingState != null ? pendingState.ProtocolVersion : activeState.ProtocolVersion;
			await SendHandshakeAsync((byte)21, version, payload);
		}

		/// <summary>
		/// A handshake message arrived in a state that does not expect it: unexpected_message is sent
		/// and the handshake ends.
		/// </summary>
		private async Task LoadCertificateAsync(string messageName)
		{
			await ReadPskBindersAsync(2, 10);
			RaiseSslStatus("Unexpected " + messageName + " message received from peer. Aborting.");
			throw new CodecException(276, messageName);
		}

		/// <summary>
		/// The client's first hello: the SSL 2.0 form while SSL 3.0 is enabled and TLS 1.3 is not,
		/// otherwise the ClientHello.
		/// </summary>
		private async Task SendHelloRetryAsync()
		{
			if (HasHandshakeFlags() && !HasCompressFlags())
			{
				await SendSsl2ClientHelloAsync();
			}
			else
			{
				await SendServerFinishedAsync();
			}
		}

		private async Task SendSsl2ClientHelloAsync()
		{
			connectionState = 0;
			writeAhead = null;
			handshakeMessages = new PacketBuffer();
			pendingState = BuildPendingState();
			PacketBuffer message = new PacketBuffer();
			message.WriteInt16(0);
			// SSL2 ClientHello message type
			message.WriteByte((byte)1);
			pendingState.ServerVersion = GetMaximumVersion();
			message.WriteShort(pendingState.ServerVersion);
			RaiseSslStatus(DescribeEnabledVersions());
			int[] suites = CipherSuite2.FilterSuiteIds(hostNameFilter, (int)pendingState.ServerVersion, requireClientCert, protocolFlags, CryptoProviderBase.useFipsCompliant);
			byte[] sessionId = pendingState.ClientRandom;
			if (sessionId == null)
			{
				sessionId = CryptoProviderBase.emptyBytes;
			}
			message.WriteInt16(suites.Length * 3);
			message.WriteInt16(sessionId.Length);
			// challenge length
			message.WriteInt16(16);
			for (int i = 0; i < suites.Length; i++)
			{
				message.WriteInt24(suites[i]);
			}
			RaiseSslStatus(FormatCipherSuites(suites));
			message.WriteBytes(sessionId);
			// The challenge is the last 16 bytes of the client random; its first 16 are zeroed, as
			// a server pads a 16-byte challenge to 32 with leading zeros.
			for (int i = 0; i < 16; i++)
			{
				pendingState.SessionId[i] = 0;
			}
			message.WriteRange(pendingState.SessionId, 16, 16);
			// The 2-byte SSL2 record header holds the length with the high bit set.
			int recordLength = message.GetLength() - 2;
			recordLength = recordLength & 0x7fff | 0x8000;
			message.SetInt16(0, recordLength);
			handshakeMessages.WriteRange(message.GetBuffer(), 2, message.GetLength() - 2);
			await ProcessHandshakeAsync(message);
			RaiseSslStatus("ClientHello (SSL2) message sent");
		}

		/// <summary>
		/// Sends the ClientHello. After a HELLO_RETRY_REQUEST the transcript and the pending state
		/// are kept; otherwise both start anew.
		/// </summary>
		private async Task SendServerFinishedAsync()
		{
			connectionState = 0;
			writeAhead = null;
			if (!(handshakeMessages != null && HasCompressFlags()) || pendingState != null && !pendingState.IsResumed)
			{
				handshakeMessages = new PacketBuffer();
				pendingState = BuildPendingState();
			}
			pendingState.ServerVersion = GetMaximumVersion();
			if (!isTls13 && !pendingState.IsResumed)
			{
				pendingState.ProtocolVersion = pendingState.ServerVersion;
			}
			cipherSuites = CipherSuite2.FilterSuiteIds(hostNameFilter, HasCompressFlags() ? 772 : (int)pendingState.ServerVersion, requireClientCert, protocolFlags, CryptoProviderBase.useFipsCompliant);
			RaiseSslStatus(DescribeEnabledVersions());
			RaiseSslStatus(FormatCipherSuites(cipherSuites));
			extensionsIn.Clear();
			extensionsOut.Clear();
			if (HasCompressFlags() && IsResumptionAvailable() && resumableSession.GetHashData().Length != 0 && resumableSession.HasExtension())
			{
				ComputeEarlyBinder();
			}
			PacketBuffer message = BuildServerHelloMessage();
			if (debugEnabled) LogHexDump("ClientHello", message.ToArray());
			await SendHandshakeMessageAsync(message);
			RaiseSslStatus("ClientHello message sent");
		}

		private async Task ProcessHelloRequestAsync(PacketBuffer reader, int length)
		{
			RaiseSslStatus("HelloRequest message received; server wants to renegotiate connection");
			// The request is only acted on in connection state 10; in any other state it is
			// reported and otherwise ignored.
			if (connectionState == 10)
			{
				if (!GetUseExtendedMaster())
				{
					RaiseSslStatus("Renegotiate is disabled. Send NO_RENEGOTIATION alert message.");
					await ReadPskBindersAsync(1, 100);
				}
				else
				{
					await SendServerFinishedAsync();
				}
			}
		}

		private async Task SendSessionTicketAsync(PacketBuffer reader, int length)
		{
			RaiseSslStatus("CertificateRequest message received");
			if (connectionState != 1)
			{
				await LoadCertificateAsync("CertificateRequest");
			}
			// ClientCertificateType certificate_types<1..2^8-1>
			int typeCount = reader.ReadByte() & 0xFFFF;
			int[] types = new int[typeCount];
			for (int i = 0; i < typeCount; i++)
			{
				types[i] = reader.ReadByte();
			}
			int authoritiesLength = reader.ReadInt16();
			reader.ReadBytes(authoritiesLength);
			// A certificate (and its CertificateVerify) is sent with the client's flight.
			pendingState.UseExtendedMaster = true;
		}

		private async Task ReadKeyExchangeAsync(PacketBuffer buffer, int length)
		{
			RaiseSslStatus("ServerKeyExchange message received");
			if (connectionState != 1)
			{
				await LoadCertificateAsync("ServerKeyExchange");
			}
			// The suite's key exchange kind picks how the rest of this message is read.
			switch (pendingState.ClientKeyState.cipher.GetKeyExchangeKind())
			{
				case 1:
				case 2:
					await ReadApplicationDataAsync(buffer, length);
					break;
				case 11:
				case 12:
				case 15:
					await SendChangeCipherSpecAsync(buffer, length);
					break;
				case 13:
				case 14:
					await LoadCertificateAsync("ServerKeyExchange");
					break;
				default:
					await ReadAlertAsync(buffer, length);
					break;
			}
		}

		/// <summary>The ServerKeyExchange of the ECDHE suites; only named curves are supported.</summary>
		private async Task SendChangeCipherSpecAsync(PacketBuffer reader, int length)
		{
			KeyAgreement agreement = KeyAgreement.CreateEcdhAgreement();
			int start = reader.GetPosition();
			byte curveType = reader.ReadByte();
			if (curveType == 3)
			{
				int curveId = reader.ReadInt16() & 0xFFFF;
				RaiseSslStatus("Selected Group: " + TlsConstants.GetGroupName(curveId));
				byte[] point = reader.ReadBytes(reader.ReadByte() & 0xFF);
				EcdhKeyAgreement ecdh = (EcdhKeyAgreement)agreement;
				ecdh.SetCurve(curveId, false);
				ecdh.SetPeerPublicBytes(point);
			}
			else throw new CodecException("Unsupported curve type: " + curveType.ToString());
			byte[] data = reader.GetSegment(start, reader.GetPosition() - start);
			if (!pendingState.ClientKeyState.cipher.IsAnonymous())
			{
				bool pss = false;
				string hashName = pendingState.ClientKeyState.cipher.IsRsaKeyExchange() ? "MD5SHA1" : "SHA1";
				if (pendingState.IsTls12Version())
				{
					int hashId = reader.ReadByte();
					int scheme = hashId << 8 | reader.ReadByte();
					if (hashId == 1) hashName = "MD5";
					else if (hashId == 2) hashName = "SHA1";
					else if (hashId == 3) hashName = "SHA224";
					else if (hashId == 4) hashName = "SHA256";
					else if (hashId == 5) hashName = "SHA384";
					else if (hashId == 6) hashName = "SHA512";
					else if (scheme == 2052 || scheme == 2057)
					{
						hashName = "SHA256";
						pss = true;
					}
					else if (scheme == 2053 || scheme == 2058)
					{
						hashName = "SHA384";
						pss = true;
					}
					else if (scheme == 2054 || scheme == 2059)
					{
						hashName = "SHA512";
						pss = true;
					}
					else
					{
						RaiseSslStatus("onServerECDHKeyExchange: Unknown hash algorithm value 0x" + ByteArrayHelper.IntText(scheme));
					}
				}
				await SendHandshakeAsync(data, reader, hashName, pss);
				trustedAuthorities = FormatSignatureName(pendingState.LocalCertificate, hashName, pss);
			}
			pendingState.CipherContext = agreement;
		}

		/// <summary>The ServerKeyExchange of the DHE suites: prime, generator and the server's public value.</summary>
		private async Task ReadAlertAsync(PacketBuffer reader, int length)
		{
			KeyAgreement agreement = KeyAgreement.CreatePublicValueAgreement();
			int start = reader.GetPosition();
			agreement.SetPrimeBytes(reader.ReadBytes(reader.ReadInt16()));
			agreement.SetGeneratorBytes(reader.ReadBytes(reader.ReadInt16()));
			agreement.SetPeerPublicBytes(reader.ReadBytes(reader.ReadInt16()));
			if (!requireClientCert && agreement.GetPrimeBytes().Length * 8 < 1024)
			{
				await ReadPskBindersAsync(2, 47);
				throw new CodecException(286, "Received a weak ephemeral Diffie-Hellman key (less than 1024 bits) in Server Key Exchange handshake message.");
			}
			byte[] data = reader.GetSegment(start, reader.GetPosition() - start);
			if (!pendingState.ClientKeyState.cipher.IsAnonymous())
			{
				bool pss = false;
				string hashName = pendingState.ClientKeyState.cipher.IsRsaKeyExchange() ? "MD5SHA1" : "SHA1";
				if (pendingState.IsTls12Version()) hashName = SelectSchemeHash(reader, hashName, ref pss, "onServerDHKeyExchange");
				await SendHandshakeAsync(data, reader, hashName, pss);
				trustedAuthorities = FormatSignatureName(pendingState.LocalCertificate, hashName, pss);
			}
			pendingState.CipherContext = agreement;
		}

		/// <summary>The ServerKeyExchange of the export RSA suites: a temporary RSA public key.</summary>
		private async Task ReadApplicationDataAsync(PacketBuffer reader, int length)
		{
			RSAParameters parameters = default(RSAParameters);
			int start = reader.GetPosition();
			parameters.Modulus = reader.ReadBytes(reader.ReadInt16());
			parameters.Exponent = reader.ReadBytes(reader.ReadInt16());
			byte[] data = reader.GetSegment(start, reader.GetPosition() - start);
			bool pss = false;
			string hashName = pendingState.ClientKeyState.cipher.IsRsaKeyExchange() ? "MD5SHA1" : "SHA1";
			if (pendingState.IsTls12Version()) hashName = SelectSchemeHash(reader, hashName, ref pss, "onServerRSAKeyExchange");
			await SendHandshakeAsync(data, reader, hashName, pss);
			pendingState.SetRsaParameters(parameters);
			trustedAuthorities = FormatSignatureName(pendingState.LocalCertificate, hashName, pss);
		}

		/// <summary>
		/// Reads a TLS 1.2 signature scheme and returns its hash (RSA/ECDSA PKCS#1 or PSS); with RSA key
		/// exchange the suite's SHA-2 hash comes first, and other values keep that hash.
		/// </summary>
		private string SelectSchemeHash(PacketBuffer reader, string hashName, ref bool pss, string source)
		{
			int scheme = reader.ReadInt16();
			if (pendingState.ClientKeyState.cipher.IsRsaKeyExchange())
			{
				hashName = "SHA256";
				if (pendingState.TlsVersionIndex == 2) hashName = "SHA384";
			}
			if (scheme == 513) return "SHA1";
			if (scheme == 1025) return "SHA256";
			if (scheme == 1537) return "SHA512";
			if (scheme == 2052 || scheme == 2057)
			{
				pss = true;
				return "SHA256";
			}
			if (scheme == 2053 || scheme == 2058)
			{
				pss = true;
				return "SHA384";
			}
			if (scheme == 2054 || scheme == 2059)
			{
				pss = true;
				return "SHA512";
			}
			RaiseSslStatus(source + ": Unknown hash algorithm value 0x" + ByteArrayHelper.IntText(scheme));
			return hashName;
		}

		/// <summary>
		/// ServerHelloDone: the client's flight (certificate if requested, key exchange, certificate
		/// verify, ChangeCipherSpec and Finished) is gathered and sent at once.
		/// </summary>
		private async Task SendErrorAsync(int length)
		{
			RaiseSslStatus("ServerHelloDone message received");
			connectionState = 8;
			InitReceiveBuffer();
			try
			{
				if (pendingState.UseExtendedMaster)
				{
					await SendCertificateAsync();
				}
				await SendClientKeyExchangeAsync();
				if (pendingState.UseExtendedMaster)
				{
					await SendCertificateVerifyAsync();
				}
				await ReadClientCertificateAsync();
				await SendCompletionAsync(pendingState);
			}
			finally
			{
				await FlushPendingAsync();
			}
		}

		/// <summary>The client's key exchange as the server reads it, by the suite's key exchange kind.</summary>
		private async Task ReadFinishedMessageAsync(PacketBuffer reader, int length)
		{
			if (connectionState != 8 && connectionState != 4)
			{
				await LoadCertificateAsync("ClientKeyExchange");
			}
			switch (pendingState.ClientKeyState.cipher.GetKeyExchangeKind())
			{
				case 1:
				case 2:
					ReadRsaKeyExchange(reader, length);
					break;
				case 11:
				case 12:
				case 13:
				case 14:
				case 15:
					ReadEcdhKeyExchange(reader);
					break;
				default:
					ReadDhKeyExchange(reader, length);
					break;
			}
		}

		/// <summary>Checks the peer's Finished against the verify data computed from the transcript.</summary>
		private async Task ReadHandshakeMessageAsync(PacketBuffer reader, int length)
		{
			if (hasQuicParams) SwitchToPendingRead();
			if (connectionState != 8)
			{
				await LoadCertificateAsync("Finished");
			}
			byte[] theirVerify = reader.ReadBytes(length);
			LogHexDump("theirVerify", theirVerify);
			byte[] label = activeState.GetFinishedLabel(false);
			LogHexDump("label", label);
			byte[] ourVerify = ComputeFinishedVerifyData(activeState, label, false);
			LogHexDump("ourVerify", ourVerify);
			if (!ByteArrayHelper.BytesEqual(ourVerify, theirVerify))
			{
				await ReadPskBindersAsync(2, 40);
				throw new CodecException(286, "Could not verify the Finished message received");
			}
			// Kept for the renegotiation_info extension.
			if (IsServer())
			{
				preMasterSecret = theirVerify;
			}
			else
			{
				masterSecret = theirVerify;
			}
			RaiseSslStatus("Finished message received and verified successfully");
		}

		private async Task SendCompletionAsync(TlsConnectionState state)
		{
			byte[] label = state.GetFinishedLabel(true);
			PacketBuffer message = CreateSingleRecord(20);
			// The verify data sent is kept for the renegotiation_info extension.
			if (IsServer())
			{
				masterSecret = ComputeFinishedVerifyData(state, label, true);
				message.WriteBytes(masterSecret);
			}
			else
			{
				preMasterSecret = ComputeFinishedVerifyData(state, label, true);
				message.WriteBytes(preMasterSecret);
			}
			await SendHandshakeMessageAsync(message);
			RaiseSslStatus("Finished message sent");
		}

		/// <summary>Sends ChangeCipherSpec, stores the session and switches the write side to the new keys.</summary>
		private async Task ReadClientCertificateAsync()
		{
			PacketBuffer payload = new PacketBuffer();
			payload.WriteByteValue(1);
			await SendHandshakeAsync((byte)20, pendingState.ProtocolVersion, payload);
			if (isClientMode)
			{
				resumableSession = new SessionCacheEntry(pendingState.ClientRandom, pendingState.ServerRandom);
				resumableSession.SetLabel(serverName2);
			}
			else
			{
				SaveSession(new SessionCacheEntry(pendingState.ClientRandom, pendingState.ServerRandom));
			}
			if (!isClientMode || activeState == null)
			{
				activeState = pendingState;
			}
			activeState.ServerKeyState = pendingState.ServerKeyState;
			activeState.ServerKeyState.Reset();
			RaiseSslStatus("ChangeCipherSpec message sent. Switching write context");
		}

		private Task ReadClientHelloExtensionsAsync()
		{
			return SendCertificateAsync();
		}

		private Task ReadSupportedVersionsAsync()
		{
			return SendCertificateVerifyAsync();
		}

		/// <summary>
		/// The handshake is complete: the negotiated parameters are reported and stored, the
		/// transcript is dropped and the owner is told.
		/// </summary>
		private async Task WaitForClientAsync()
		{
			string message = "Negotiated SSL parameters:";
			message += " Protocol: ";
			string protocol;
			switch (activeState.ProtocolVersion)
			{
				case 768:
					protocol = "SSL3";
					break;
				case 769:
					protocol = "TLS1";
					break;
				case 770:
					protocol = "TLS1.1";
					break;
				case 771:
					protocol = "TLS1.2";
					break;
				case 772:
					protocol = "TLS1.3";
					break;
				default:
					protocol = "";
					break;
			}
			message += protocol;
			CipherSuite2 suite = activeState.ClientKeyState.cipher;
			message += " Cipher: " + suite.GetCipherName() + " Cipher strength: " + (suite.GetKeyLength() * 8).ToString();
			if (!suite.IsAead())
			{
				message += " Hash: " + suite.GetHashName();
				message += " Hash Strength: " + ByteArrayHelper.HexDigits((long)suite.GetMacLength(), 4);
			}
			string keyExchange;
			if (isTls13) keyExchange = TlsConstants.GetGroupName(activeState.CipherContext.GetRequestedSize());
			else keyExchange = suite.GetKeyExchangeName();
			message += " Key exchange: " + keyExchange + " Key exchange strength: " + activeState.GetMaxSignatureSize().ToString();
			if (isTls13)
			{
				message += " Local Signature scheme: " + (activeState.PeerSignatureScheme == 0 ? "None" : TlsConstants.GetSignatureSchemeName(activeState.PeerSignatureScheme));
				message += " Remote Signature scheme: " + (activeState.SignatureScheme == 0 ? "None" : TlsConstants.GetSignatureSchemeName(activeState.SignatureScheme));
			}
			else
			{
				message += " Local Signature scheme: " + (clientCertAlias.Length == 0 ? "None" : clientCertAlias);
				message += " Remote Signature scheme: " + (trustedAuthorities.Length == 0 ? "None" : trustedAuthorities);
			}
			sslParameters["SSLNegotiatedVersion"] = protocol;
			sslParameters["SSLNegotiatedCipher"] = suite.GetCipherName();
			sslParameters["SSLNegotiatedCipherSuite"] = suite.GetName();
			sslParameters["SSLNegotiatedKeySize"] = (suite.GetKeyLength() * 8).ToString();
			sslParameters["SSLNegotiatedKeyExchange"] = keyExchange;
			sslParameters["SSLNegotiatedKeyExchangeSize"] = activeState.GetMaxSignatureSize().ToString();
			if (isTls13)
			{
				// The resumption secret for later session tickets.
				try
				{
					byte[] transcript = activeState.ComputeFinishedHash(handshakeMessages.ToArray());
					activeState.ServerWriteKey = CipherSuite2.ComputeKeyedPrf(suite.GetHashKind(), activeState.ServerRandom, TlsUtilities.ResMasterLabel, transcript, TlsUtilities.EmptyLabel);
				}
				catch (Exception ex)
				{
					throw new CodecException(ex);
				}
				if (resumableSession == null)
				{
					resumableSession = new SessionCacheEntry(CryptoProviderBase.emptyBytes, CryptoProviderBase.emptyBytes);
				}
			}
			RaiseSslStatus(message);
			handshakeMessages = null;
			connectionState = 10;
			activeState.IsResumed = false;
			if (isClosing)
			{
				isClosing = false;
				RaiseSslStatus("Rehandshake done");
			}
			else
			{
				await SendAlertAsync(null);
			}
		}
		/// <summary>The server's ServerHello for the pending state, with the TLS 1.3 or the earlier extensions.</summary>
		private async Task SendKeyUpdateAsync(TlsConnectionState state)
		{
			bool tls13Version = TlsConnectionState.IsTls13Version(state.ProtocolVersion);
			PacketBuffer message = CreateSingleRecord(2);
			if (tls13Version) message.WriteInt16(0x0303); // legacy version
			else message.WriteShort(state.ProtocolVersion);
			message.WriteBytes(state.MasterSecret); // server random
			message.WriteByteValue(state.ClientRandom.Length); // session id
			message.WriteBytes(state.ClientRandom);
			int suiteId = state.ClientKeyState.cipher.GetSuiteId();
			message.WriteInt16(suiteId);
			PacketBuffer extensions = new PacketBuffer();
			message.WriteByteValue(state.ClientKeyState.GetLevel()); // legacy_compression_method
			if (isTls13)
			{
				extensions.WriteInt16(51); // key_share
				PacketBuffer share = new PacketBuffer();
				share.WriteInt16(state.CipherContext.GetRequestedSize());
				byte[] publicKey = state.CipherContext.GetPublicValuePadded();
				share.WriteInt16(publicKey.Length);
				share.WriteBytes(publicKey);
				extensions.WriteInt16(share.GetLength());
				extensions.WriteBytes(share.ToArray());
				share.Reset();
				share.WriteShort(state.ProtocolVersion);
				extensions.WriteInt16(43); // supported_versions
				extensions.WriteInt16(share.GetLength());
				extensions.WriteBytes(share.ToArray());
				if (!(cipherSuite < 0))
				{
					// pre_shared_key accepted
					extensions.WriteInt16(41);
					extensions.WriteInt16(2);
					extensions.WriteInt16(cipherSuite);
				}
			}
			else
			{
				if (CipherSuite2.IsEcdhSuiteId(suiteId))
				{
					// ec_point_formats
					PacketBuffer formats = new PacketBuffer();
					for (int i = 0; i < ConnectionCounter.Length; i++)
					{
						formats.WriteByteValue(ConnectionCounter[i]);
					}
					WriteExtension(extensions, 11, formats.ToArray(), 1);
				}
				// renegotiation_info: empty on the first handshake, both verify data afterwards
				if (hasRenegotiationInfo)
				{
					if (masterSecret.Length == 0) WriteExtension(extensions, 65281, CryptoProviderBase.emptyBytes, 1);
					else WriteExtension(extensions, 65281, TlsConstants.ConcatBytes(masterSecret, preMasterSecret), 1);
				}
				if (extendedMasterSecret)
				{
					extensions.WriteBytes(new byte[] { 0, 23, 0, 0 });
				}
			}
			int extensionsLength = extensions.GetLength();
			if (extensionsLength > 0)
			{
				message.WriteInt16(extensionsLength);
				message.WriteBytes(extensions.ToArray());
			}
			await SendHandshakeMessageAsync(message);
			if (debugEnabled)
			{
				LogHexDump("ServerHello", message.ToArray());
			}
			RaiseSslStatus("ServerHello message sent");
		}

		private Task SendEncryptedExtensionsAsync()
		{
			return SendServerKeyParamsAsync();
		}

		/// <summary>The TLS 1.3 CertificateRequest: the request context and the signature_algorithms extension.</summary>
		private async Task SendNewSessionAsync()
		{
			PacketBuffer message = CreateSingleRecord(13);
			int contextLength = pendingState.ExportedKeys != null ? pendingState.ExportedKeys.Length : 0;
			message.WriteByteValue(contextLength);
			if (contextLength > 0) message.WriteBytes(pendingState.ExportedKeys);
			PacketBuffer extension = new PacketBuffer();
			extension.WriteInt16(13); // signature_algorithms
			string[] names = StringUtil.SplitText(curveNames, ",", true, false);
			extension.WriteInt16(names.Length * 2 + 2);
			extension.WriteInt16(names.Length * 2);
			for (int i = 0; i < names.Length; i++)
			{
				extension.WriteInt16(TlsConstants.GetSignatureSchemeId(names[i]));
			}
			message.WriteInt16(extension.GetLength());
			message.WriteBytes(extension.ToArray());
			await SendHandshakeMessageAsync(message);
			RaiseSslStatus("CertificateRequest message sent");
		}

		/// <summary>
		/// The CertificateRequest of earlier versions: RSA and DSS certificate types, the TLS 1.2
		/// signature algorithms and the names of the system's CA certificates (at most 16K of them).
		/// </summary>
		private async Task ReadPostHandshakeAsync()
		{
			PacketBuffer message = CreateSingleRecord(13);
			message.WriteByteValue(2);
			message.WriteByteValue(1);
			message.WriteByteValue(2);
			if (pendingState.IsTls12Version())
			{
				byte[] algorithms = TlsClientHandshake.ParseSignatureAlgorithms("sha256-rsa,sha1-dsa");
				message.WriteInt16(algorithms.Length);
				message.WriteBytes(algorithms);
			}
			System.Collections.Generic.List<Certificate2> authorities = CertificateIssuer.GetStoreCertificates("/etc/ssl/ca-bundle.pem;/etc/pki/tls/certs/ca-bundle.crt;/etc/ssl/certs/ca-certificates.crt;/etc/pki/tls/cacert.pem", true);
			int lengthPosition = message.GetLength();
			message.WriteInt16(0); // length is written later
			int total = 0;
			for (int i = 0; i < authorities.Count; i++)
			{
				byte[] name = DistinguishedName2.EncodeName(authorities[i].GetSubjectName());
				if (message.GetLength() + name.Length + 2 > 16384)
				{
					RaiseSslStatus("CA certificates list exceeds 16K. The list will be truncated.");
					break;
				}
				message.WriteInt16(name.Length);
				message.WriteBytes(name);
				total += name.Length + 2;
			}
			message.SetInt16(lengthPosition, total);
			await SendHandshakeMessageAsync(message);
			connectionState = 3;
			RaiseSslStatus("CertificateRequest message sent");
		}

		private async Task ReadEndOfEarlyDataAsync()
		{
			PacketBuffer message = CreateSingleRecord(14); // ServerHelloDone
			await SendHandshakeMessageAsync(message);
			RaiseSslStatus("ServerHelloDone message sent");
		}
	}
}

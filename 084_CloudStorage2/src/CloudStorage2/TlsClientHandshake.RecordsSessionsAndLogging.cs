/*
 * Derives TLS key material and record digests for a connection state. It also builds and checks
 * TLS 1.3 resumption binders and the tickets this class issues, maps protocol versions to the
 * enabled-version flags, validates configuration strings and writes debug output through
 * RaiseSslStatus. BuildPendingState creates the state that ComputeMasterSecret and DeriveKeys
 * read: the local hello random goes into SessionId in client mode and into MasterSecret otherwise,
 * while the record digest helpers read activeState instead. EncryptSessionTicket and
 * DecryptSessionTicket share the static ticketKey. The three nested state machines drive handshake
 * start and finalization, coordinating through connectionState, which is set to 20 once the
 * guarded step has run.
 */
using System;
using System.Runtime.CompilerServices;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using System.Globalization;

namespace CloudStorage2
{
	internal sealed partial class TlsClientHandshake : IAsyncStreamControl {
		#region Variables
		public static int[] ConnectionCounter = new int[1];
		/// <summary>
		/// Drawn once when the type is initialized and never stored, so a ticket only verifies
		/// within the process that issued it. Bytes 0 to 15 key the AES transform and bytes 16 to
		/// 31 key HMAC-SHA256 in both ticket methods.
		/// </summary>
		private static byte[] ticketKey = CryptoEngine.GenerateRandomBytes(32); // _ticket_key
		/// <summary>
		/// EncryptSessionTicket and DecryptSessionTicket both use this mode with PaddingMode.None,
		/// so the two must change together or existing tickets stop decoding.
		/// </summary>
		private const CipherMode CounterMode = (CipherMode)6;
		#endregion
		#region Private
		/// <summary>
		/// The seed is the client random followed by the server random, and 48 bytes are requested.
		/// The client random is read from SessionId and the server random from MasterSecret, which
		/// is where BuildPendingState files them. Swapping the order gives a different secret from
		/// the peer's.
		/// </summary>
		private byte[] ComputeMasterSecret(byte[] preMasterSecret) { // PRF
			byte[] clientRandom = pendingState.SessionId;
			LogHexDump("client-random", clientRandom);
			byte[] serverRandom = pendingState.MasterSecret;
			LogHexDump("server-random", serverRandom);
			byte[] seed = TlsConstants.ConcatBytes(clientRandom, serverRandom);
			return pendingState.ComputeKeyBlock(preMasterSecret, seed, 48);
		}
		/// <summary>
		/// Resets the instance, then streams both arrays so the digest equals hash(first || second)
		/// without allocating a joined copy. Initialize matters because the same instance may still
		/// hold state from an earlier call. Each TransformBlock copies the input back onto itself,
		/// so the arrays are left unchanged.
		/// </summary>
		private byte[] HashPair(System.Security.Cryptography.HashAlgorithm hash, byte[] first, byte[] second) {
			hash.Initialize();
			hash.TransformBlock(first, 0, first.Length, first, 0);
			hash.TransformFinalBlock(second, 0, second.Length);
			return CryptoHelpers.GetHashValue(hash);
		}
		/// <summary>
		/// Same streaming as HashPair, producing hash(first || second || third).
		/// </summary>
		private byte[] HashTriple(System.Security.Cryptography.HashAlgorithm hash, byte[] first, byte[] second, byte[] third) { // combined_hash3
			hash.Initialize();
			hash.TransformBlock(first, 0, first.Length, first, 0);
			hash.TransformBlock(second, 0, second.Length, second, 0);
			hash.TransformFinalBlock(third, 0, third.Length);
			return CryptoHelpers.GetHashValue(hash);
		}
		/// <summary>
		/// Starts from version 769 (TLS1.0 in GetVersionName) with mode and certificate settings
		/// taken from this object, and carries ClientRandom, ServerRandom and LocalCertificate over
		/// from activeState when one exists. When resumption is requested, the cached session is
		/// valid and its label matches serverName2, ClientRandom and ServerRandom are replaced with
		/// the session's certificate and key data.
		/// </summary>
		private TlsConnectionState BuildPendingState() { // NewConnectionState
			TlsConnectionState connection = new TlsConnectionState();
			connection.ClientKeyState.SetEncrypt(enableNagle);
			connection.ServerKeyState.SetEncrypt(enableNagle);
			connection.IsClient = isClientMode;
			connection.ProtocolVersion = 769;
			connection.PeerCertificate = certificateSource;
			if (activeState != null) {
				connection.ClientRandom = activeState.ClientRandom;
				connection.LocalCertificate = activeState.LocalCertificate;
				connection.ServerRandom = activeState.ServerRandom;
			}
			if (resumableSession != null && resumableSession.IsValid()) { // Resume previous session
				if (resumeRequested && resumableSession.MatchesLabel(serverName2)) {
					connection.ClientRandom = resumableSession.GetCertificateData();
					connection.ServerRandom = resumableSession.GetKeyData();
					RaiseSslStatus("Resuming previous SSL session.");
				}
			}
			PacketBuffer random = new PacketBuffer();
			// The 32-byte random is 4 bytes taken from the clock in seconds followed by 28 random
			// bytes.
			random.WriteUInt32(Clock.MonotonicMilliseconds() / 1000L); // Unix timestamp
			random.WriteBytes(CryptoEngine.GenerateRandomBytes(28));
			// Only the local side's random is written here: a client fills SessionId and a server
			// fills MasterSecret, matching the reads in ComputeMasterSecret.
			if (isClientMode) {
				connection.SessionId = random.ToArray();
			} else {
				connection.MasterSecret = random.ToArray();
			}
			return connection;
		}
		/// <summary>
		/// Expands the secret held in ServerRandom into per-direction keys. SSL3.0 states use an
		/// empty label, and the seed is MasterSecret then SessionId, the reverse of
		/// ComputeMasterSecret's seed order.
		/// </summary>
		private void DeriveKeys(TlsConnectionState connection) {
			byte[] secret = connection.ServerRandom;
			CipherSuite2 suite = connection.ClientKeyState.cipher;
			byte[] label = connection.IsSsl30Version() ? CryptoProviderBase.emptyBytes : TlsConstants.KeyExpansionLabel;
			byte[] seed = TlsConstants.ConcatBytes(connection.MasterSecret, connection.SessionId);
			// AEAD layout, with 2*(keyLength+4) bytes read in order. For example, a 16-byte key
			// gives 40 bytes: client key 0 to 15, server key 16 to 31, client 4-byte value 32 to
			// 35, server value 36 to 39. The ciphers get empty IVs and the 4-byte values go to
			// SetMacKeyPair.
			if (suite.IsAead()) {
				byte[] keyBlock = connection.DecryptPremasterSecret(secret, label, seed, 2 * (suite.GetKeyLength() + 4));
				LogHexDump("Key Block", keyBlock);
				PacketBuffer reader = new PacketBuffer(keyBlock);
				byte[] clientKey = reader.ReadBytes(suite.GetKeyLength()); byte[] serverKey = reader.ReadBytes(suite.GetKeyLength());
				byte[] clientIv = reader.ReadBytes(4); byte[] serverIv = reader.ReadBytes(4);
				connection.EncryptWithClientKeys(clientKey, CryptoProviderBase.emptyBytes); connection.DecryptWithServerKeys(serverKey, CryptoProviderBase.emptyBytes);
				connection.SetMacKeyPair(clientIv, serverIv);
			}
			else {
				// A fixed 256-byte block is consumed positionally: client MAC, server MAC, client
				// key, server key, then the two IVs. The reads must keep this order, and the
				// summed lengths must fit in 256 bytes or ReadBytes runs past the end.
				byte[] keyBlock = connection.DecryptPremasterSecret(secret, label, seed, 256);
				LogHexDump("Key Block", keyBlock);
				PacketBuffer reader = new PacketBuffer(keyBlock);
				byte[] clientMacKey = reader.ReadBytes(suite.GetMacLength()); LogHexDump("Client MAC Key", clientMacKey);
				byte[] serverMacKey = reader.ReadBytes(suite.GetMacLength()); LogHexDump("Server MAC Key", serverMacKey);
				byte[] clientKey = reader.ReadBytes(suite.GetKeyLength()); byte[] serverKey = reader.ReadBytes(suite.GetKeyLength());
				// For suites flagged by IsWeak, both keys are re-expanded to GetFixedIvLength
				// bytes under the client and server write-key labels, with a seed of SessionId
				// then MasterSecret. The reader is also replaced by a fresh block of two nonces
				// made under IvBlockLabel with an empty secret, so the IV reads that follow come
				// from that block.
				if (suite.IsWeak()) {
					seed = TlsConstants.ConcatBytes(connection.SessionId, connection.MasterSecret);
					clientKey = connection.DecryptPremasterSecret(clientKey, TlsConstants.ClientWriteKeyLabel, seed, suite.GetFixedIvLength()); serverKey = connection.DecryptPremasterSecret(serverKey, TlsConstants.ServerWriteKeyLabel, seed, suite.GetFixedIvLength());
					reader = new PacketBuffer(connection.DecryptPremasterSecret(CryptoProviderBase.emptyBytes, TlsConstants.IvBlockLabel, seed, 2 * suite.GetNonceLength()));
				}
				byte[] clientIv = reader.ReadBytes(suite.GetNonceLength()); byte[] serverIv = reader.ReadBytes(suite.GetNonceLength());
				LogHexDump("Client Encryption Key", clientKey); LogHexDump("Server Encryption Key", serverKey);
				LogHexDump("Client IV", clientIv); LogHexDump("server IV", serverIv);
				// The MAC key pair is installed through SetIvPair before each cipher receives its
				// key and IV.
				connection.SetIvPair(clientMacKey, serverMacKey);
				connection.EncryptWithClientKeys(clientKey, clientIv); connection.DecryptWithServerKeys(serverKey, serverIv);
			}
		}
		/// <summary>
		/// Accepts a version only when its flag group is enabled: 768 with handshake flags, 769
		/// with cipher flags, 770 with key flags and 771 with sign flags. If none of those matched,
		/// compress flags also admit 771 and any version IsTls13Version accepts. For example, 772
		/// with only sign flags set returns false.
		/// </summary>
		private bool IsSupportedVersion(short version) { // IsSupportedVersion
			if (version == 768 && HasHandshakeFlags()) return true;
			else if (version == 769 && this.HasCipherFlags()) return true;
			else if (version == 770 && HasKeyFlags()) return true;
			else if (version == 771 && HasSignFlags()) return true;
			else if (HasCompressFlags()) return TlsConnectionState.IsTls13Version(version) || version == 771;
			return false;
		}
		private Task<bool> HandleMessageAsync(Certificate2 certificate, ObjectList2 candidates) {
			return VerifyCertificateAsync(certificate, candidates);
		}
		/// <summary>
		/// Computes the value for the active state's server key state and appends it to output.
		/// </summary>
		private void EncryptAndAppend(byte[] data, PacketBuffer output, long sequence, byte contentType) { // Encrypt
			byte[] encrypted = EncryptRecord(activeState.ServerKeyState, data, 0, data.Length, sequence, contentType);
			output.WriteBytes(encrypted);
		}
		/// <summary>
		/// Chooses the path from activeState's version, not from the passed cipherState. Both paths
		/// return a digest over a sequence, type and length header plus the data.
		/// </summary>
		private byte[] EncryptRecord(CipherState cipherState, byte[] data, int offset, int count, long sequence, byte contentType) {
			if (activeState.IsTls13OrLater()) {
				return this.EncryptRecordTls13(cipherState, data, offset, count, sequence, contentType);
			} else return EncryptRecordLegacy(cipherState, data, offset, count, sequence, contentType);
		}
		/// <summary>
		/// The input is sequence (8), content type (1), version (2) and length (2), then the data,
		/// so count 100 gives a 113-byte buffer. The result is cipherState.cipher.ComputeMac over
		/// it.
		/// </summary>
		private byte[] EncryptRecordTls13(CipherState cipherState, byte[] data, int offset, int count, long sequence, byte contentType) {
			PacketBuffer input = new PacketBuffer(13 + count);
			input.WriteInt64(sequence);
			input.WriteByte(contentType);
			input.WriteShort(activeState.ProtocolVersion);
			input.WriteInt16(count);
			input.WriteRange(data, offset, count);
			return cipherState.cipher.ComputeMac(input.ToArray());
		}
		/// <summary>
		/// Two-pass digest. The inner hash covers macKey, the inner pad, sequence (8), type (1),
		/// length (2) and the data. The outer hash covers macKey, the outer pad and the inner hash.
		/// Unlike the TLS 1.3 path, no version field is included.
		/// </summary>
		private byte[] EncryptRecordLegacy(CipherState cipherState, byte[] data, int offset, int count, long sequence, byte contentType) {
			CipherSuite2 suite = cipherState.cipher;
			byte[] macKey = suite.GetMacKey();
			byte[] innerPad = suite.GetSsl3InnerPad();
			PacketBuffer input = new PacketBuffer(macKey.Length + 8 + 1 + 2 + count + innerPad.Length);
			input.WriteBytes(macKey);
			input.WriteBytes(innerPad);
			input.WriteInt64(sequence);
			input.WriteByte(contentType);
			input.WriteInt16(count);
			input.WriteRange(data, offset, count);
			string hashAlgorithmName = suite.GetHashName();
			byte[] innerHash = HashWithAlgorithm(hashAlgorithmName, input.ToArray());
			byte[] outerInput = TlsConstants.ConcatThreeBytes(macKey, suite.GetSsl3OuterPad(), innerHash);
			return HashWithAlgorithm(hashAlgorithmName, outerInput);
		}
		/// <summary>
		/// Creates a new hash instance on every call, so concurrent callers never share hash state.
		/// </summary>
		private static byte[] HashWithAlgorithm(string algorithmName, byte[] data) {
			System.Security.Cryptography.HashAlgorithm algorithm = CryptoHelpers.CreateHashInstance(algorithmName);
			return algorithm.ComputeHash(data);
		}
		private Task SendHandshakeAsync(byte[] signature, PacketBuffer keyExchange, string algorithmName, bool verifyFlag) {
			return VerifyKeyExchangeSignatureAsync(signature, keyExchange, algorithmName, verifyFlag);
		}
		/// <summary>
		/// Hashes client random, server random and the parameters in that order with the named
		/// algorithm, then signs the digest with pendingState.SignHash. A verifier must hash the
		/// same bytes in the same order.
		/// </summary>
		private byte[] ComputeFinishedData(byte[] parameters, string algorithmName) { // GenerateParamsSignature
			byte[] data = TlsConstants.ConcatThreeBytes(pendingState.SessionId, pendingState.MasterSecret, parameters);
			data = CreateHashAlgorithm(algorithmName).ComputeHash(data);
			return pendingState.SignHash(data);
		}
		/// <summary>
		/// If GetKeyAlgorithmName yields "RSA", algorithm "sha256" with usePss gives
		/// "RSA_SHA256_PSS", and without usePss "RSA_SHA256". A null certificate gives an empty
		/// string.
		/// </summary>
		private string FormatSignatureName(Certificate2 certificate, string algorithmName, bool usePss) { // GetCertificateSignaturePolicyName
			if (certificate == null) return "";
			return certificate.GetKeyAlgorithmName() + "_" + algorithmName.ToUpper(CultureInfo.InvariantCulture) + (usePss ? "_PSS" : "");
		}
		private byte[] GenerateRandomBytes() {
			return CryptoHelpers.GenerateRandomBytes(32);
		}
		/// <summary>
		/// Zeroes the array in place, so every holder of the same reference sees the cleared bytes.
		/// </summary>
		private void ClearBytes(byte[] data) { // KeyMaterialClear
			for (int index = 0; index < data.Length; index++) {
				data[index] = 0;
			}
		}
		/// <summary>
		/// Does nothing when no sessionStore is configured.
		/// </summary>
		private void SaveSession(SessionCacheEntry session) { // SaveSessionData
			if (sessionStore != null) {
				sessionStore.Store(session);
			}
		}
		/// <summary>
		/// Returns null when no sessionStore is configured, the same result as a lookup miss.
		/// </summary>
		private SessionCacheEntry LoadSession(byte[] sessionId) { // RetrieveSessionData
			if (sessionStore != null) {
				return sessionStore.Lookup(sessionId);
			}
			return null;
		}
		/// <summary>
		/// Highest enabled version. Sign or compress flags give 771, since compress flags do not
		/// raise it past 771 here, then key flags give 770 and cipher flags 769. Handshake flags
		/// alone are not counted, so they throw code 278.
		/// </summary>
		private short GetMaximumVersion() { // GetServerVersion
			if (HasSignFlags() || HasCompressFlags())
				return 771;
			else if (HasKeyFlags())
				return 770;
			else if (this.HasCipherFlags())
				return 769;
			throw new CodecException(278, "No supported protocol versions enabled");
		}
		/// <summary>
		/// Lowest enabled version, checked upward from 769. Handshake flags are not considered, so
		/// a configuration with only those flags throws.
		/// </summary>
		private short GetMinimumVersion() { // GetClientTLSVersion
			if (this.HasCipherFlags())
				return 769;
			else if (HasKeyFlags())
				return 770;
			else if (HasSignFlags() || HasCompressFlags())
				return 771;
			throw new CodecException(278, "No supported protocol versions enabled");
		}
		private string GetVersionName(short version) { // GetProtocolVersionDescription
			switch (version) {
				case 768: return "SSL3.0";
				case 769: return "TLS1.0";
				case 770: return "TLS1.1";
				case 771: return "TLS1.2";
				case 772: return "TLS1.3";
			}
			return "Unknown SSL/TLS version";
		}
		private Task<short> SelectVersionAsync(short version) {
			return NegotiateVersionAsync(version);
		}
		private Task<short> ProcessServerHelloAsync(ClientHello hello) {
			return NegotiateClientVersionAsync(hello);
		}
		/// <summary>
		/// Same validity test as BuildPendingState's resume branch, minus the serverName2 label
		/// check.
		/// </summary>
		private bool IsResumptionAvailable() { // CanResumePreviousSession
			return resumeRequested && resumableSession != null && resumableSession.IsValid();
		}
		/// <summary>
		/// Builds a throwaway 772 state only to get the cached session's suite. emptyBytes is first
		/// set to a zero array of binder length, and the hello built and padded with it is then
		/// used to compute the real binder, which replaces it. pskNonce and resumptionSecret keep
		/// the session data used. Any failure is rethrown wrapped in CodecException.
		/// </summary>
		private void ComputeEarlyBinder() { // PrepareTLS13Resumption
			try {
				TlsConnectionState connection = new TlsConnectionState();
				connection.ProtocolVersion = 772;
				connection.ClientKeyState.CreateEngine(resumableSession.GetFlags());
				connection.UpdateHashAlgorithm();
				CipherSuite2 suite = connection.ClientKeyState.cipher;
				emptyBytes = new byte[suite.GetMacLength()];
				obfuscatedTicketAge = resumableSession.GetRemainingTime();
				PacketBuffer hello = this.BuildServerHelloMessage();
				AddRecordPadding(hello);
				this.emptyBytes = this.ComputePskBinderValue(hello.ToArray(), suite, resumableSession.GetKeyData(), resumableSession.GetExtraData());
				this.pskNonce = resumableSession.GetExtraData();
				this.resumptionSecret = resumableSession.GetKeyData();
			} catch (System.Exception ex) {
				throw new CodecException(ex);
			}
		}
		/// <summary>
		/// The hash covers the hello minus its last 3+macLength bytes, so with a 32-byte MAC length
		/// 35 bytes are dropped. The chain runs: psk from the resumption key under ResumptionLabel
		/// and the nonce; an early secret from HMAC with a zero array of MAC length and psk; a
		/// binder key from that secret and the hash of empty input; a finished key; and finally the
		/// HMAC of the truncated hello's hash.
		/// </summary>
		private byte[] ComputePskBinderValue(byte[] hello, CipherSuite2 suite, byte[] resumptionKey, byte[] nonce) { // CalcPSKBinder
			LogHexDump("CalcPSKBinder ClientHello", hello);
			LogHexDump("CalcPSKBinder Cipher", StringUtil.Utf8Bytes(suite.GetCipherName()));
			LogHexDump("CalcPSKBinder ResumptionSecret", resumptionKey);
			LogHexDump("CalcPSKBinder Nonce", nonce);
			PacketBuffer truncated = new PacketBuffer(hello, 0, hello.Length - (3 + suite.GetMacLength())); // everything except PSKBinder
			byte[] psk = CipherSuite2.ComputeTlsPrf(suite.GetHashKind(), resumptionKey, TlsConstants.ResumptionLabel, nonce, suite.GetMacLength(), TlsConstants.EmptyLabel);
			byte[] earlySecret = CipherSuite2.ComputeHmac(suite.GetHashKind(), new byte[suite.GetMacLength()], psk);
			byte[] binderKey = CipherSuite2.ComputeKeyedPrf(suite.GetHashKind(), earlySecret, TlsConstants.ResumptionBinderLabel, HashWithAlgorithm(suite.GetHashName(), CryptoProviderBase.emptyBytes), TlsConstants.EmptyLabel);
			byte[] helloHash = HashWithAlgorithm(suite.GetHashName(), truncated.ToArray()); // ClientHello hash
			byte[] finishedKey = CipherSuite2.ComputeTlsPrf(suite.GetHashKind(), binderKey, TlsConstants.FinishedLabel, CryptoProviderBase.emptyBytes, suite.GetMacLength(), TlsConstants.EmptyLabel);
			CryptoEngine hmac = new CryptoEngine();
			hmac.InitializeHmac(CipherSuite2.GetHmacName(suite.GetHashKind()), finishedKey);
			hmac.UpdateHmac(helloHash, true);
			return hmac.GetHmacResult();
		}
		/// <summary>
		/// Parses two lists. Identities are a 2-byte total, then for each a 2-byte length, the
		/// identity bytes and a 4-byte age. Binders are a 2-byte total, then for each a 1-byte
		/// length and the binder. The list counts must match or code 276 is thrown. hello must be
		/// the full message, since ComputePskBinderValue trims the binder bytes itself.
		/// </summary>
		private byte[] SelectPskIdentity(byte[] extension, byte[] hello, int[] selected) {
			try {
				ObjectList2 identities = new ObjectList2();
				ObjectList2 ages = new ObjectList2();
				ObjectList2 binders = new ObjectList2();
				PacketBuffer reader = new PacketBuffer(extension);
				int remaining = reader.ReadInt16();
				int identityLength;
				while (remaining > 0) {
					identityLength = reader.ReadInt16();
					identities.Add(reader.ReadBytes(identityLength));
					ages.Add(reader.ReadInt32());
					remaining -= 2 + identityLength + 4;
				}
				remaining = reader.ReadInt16();
				int binderLength;
				while (remaining > 0) {
					binderLength = reader.ReadByte();
					binders.Add(reader.ReadBytes(binderLength));
					remaining -= 1 + binderLength;
				}
				if (identities.Count != binders.Count) {
					throw new CodecException(276, "Invalid Pre-Shared Key extension");
				}
				// Identities are tried in order and the first match wins. A match needs a ticket
				// that decodes, is at most 604800 seconds (seven days) old, and whose binder,
				// recomputed with an empty nonce, equals the one sent. The match's index goes to
				// selected[0] and its secret is returned.
				int index = 0;
				while (index < identities.Count) {
					int[] suiteId = new int[1];
					long[] issued = new long[1];
					byte[] secret = CryptoProviderBase.emptyBytes;
					bool decoded;
					// A ticket that fails its MAC or parse only skips this identity; the loop goes
					// on to the next.
					try { // Ignore exceptions, as we can continue w/o resumption
						secret = this.DecryptSessionTicket((byte[])identities[index], suiteId, issued);
						decoded = true;
					} catch (Exception) {
						decoded = false;
					}
					if (decoded && StringUtil.UnixSeconds() - issued[0] <= 604800L) {
						TlsConnectionState connection = new TlsConnectionState();
						connection.ProtocolVersion = 772;
						connection.ClientKeyState.CreateEngine(suiteId[0]);
						connection.UpdateHashAlgorithm();
						CipherSuite2 suite = connection.ClientKeyState.cipher;
						byte[] binder = ComputePskBinderValue(hello, suite, secret, new byte[0]);
						if (StringUtil.SameBytes(binder, (byte[])binders[index])) {
							selected[0] = index;
							return secret;
						}
					}
					index++;
				}
			} catch (Exception ex) {
				throw new CodecException(ex);
			}
			// No identity matched: the caller sees -1 and an empty secret.
			selected[0] = -1;
			return CryptoProviderBase.emptyBytes; // No PSK match
		}
		/// <summary>
		/// The plaintext is 772, the suite id, the secret length, the secret and a 4-byte issue
		/// time. It is encrypted with a fresh 16-byte IV and framed as 16-byte label, IV, 2-byte
		/// length and ciphertext, then an HMAC-SHA256 over all of that is appended. A 32-byte
		/// secret gives 42 plaintext bytes and a 108-byte ticket.
		/// </summary>
		private byte[] EncryptSessionTicket(int suiteId, byte[] secret, long issued) { // BuildResumptionTicket
			byte[] encryptionKey = StringUtil.SliceBytes(ticketKey, 0, 16);
			byte[] macKey = StringUtil.SliceBytes(ticketKey, 16, 16);
			byte[] iv = CryptoEngine.GenerateRandomBytes(16);
			PacketBuffer plain = new PacketBuffer();
			plain.WriteInt16(772);
			plain.WriteInt16(suiteId);
			plain.WriteInt16(secret.Length);
			plain.WriteBytes(secret);
			plain.WriteUInt32(issued);
			CryptoEngine aes = new CryptoEngine();
			aes.InitializeSymmetric("AES", encryptionKey, iv, false, CounterMode, PaddingMode.None);
			byte[] encrypted = aes.DecryptBlocks(plain.ToArray(), 0, plain.GetLength(), true);
			PacketBuffer ticket = new PacketBuffer();
			ticket.WriteBytes(StringUtil.Utf8Bytes("TLS13 Ticket Key"));
			ticket.WriteBytes(iv);
			ticket.WriteInt16(encrypted.Length);
			ticket.WriteBytes(encrypted);
			CryptoEngine hmac = new CryptoEngine();
			hmac.InitializeHmac("HMACSHA256", macKey);
			hmac.UpdateHmac(ticket.ToArray(), true);
			ticket.WriteBytes(hmac.GetHmacResult());
			return ticket.ToArray();
		}
		/// <summary>
		/// Reverses EncryptSessionTicket's layout. The HMAC is checked over the first 34+length
		/// bytes (label, IV, length and ciphertext) before anything is decrypted, and a mismatch
		/// throws. The suite id and issue time come back through the one-element arrays.
		/// </summary>
		private byte[] DecryptSessionTicket(byte[] ticket, int[] suiteId, long[] issued) { // DecodeResumptionTicket
			byte[] encryptionKey = StringUtil.SliceBytes(ticketKey, 0, 16);
			byte[] macKey = StringUtil.SliceBytes(ticketKey, 16, 16);
			PacketBuffer reader = new PacketBuffer(ticket, 0, ticket.Length);
			byte[] label = reader.ReadBytes(16);
			byte[] iv = reader.ReadBytes(16);
			byte[] encrypted = reader.ReadBytes(reader.ReadInt16());
			byte[] mac = reader.ReadBytes(32);
			byte[] macInput = StringUtil.SliceBytes(ticket, 0, 34 + encrypted.Length);
			CryptoEngine hmac = new CryptoEngine();
			hmac.InitializeHmac("HMACSHA256", macKey);
			hmac.UpdateHmac(macInput, true);
			if (!StringUtil.SameBytes(hmac.GetHmacResult(), mac)) {
				throw new CodecException("Invalid ticket mac");
			}
			CryptoEngine aes = new CryptoEngine();
			aes.InitializeSymmetric("AES", encryptionKey, iv, false, CounterMode, PaddingMode.None);
			byte[] plain = aes.DecryptBlocks(encrypted, 0, encrypted.Length, true);
			reader = new PacketBuffer(plain);
			int version = reader.ReadInt16();
			suiteId[0] = reader.ReadInt16();
			byte[] secret = reader.ReadBytes(reader.ReadInt16());
			issued[0] = reader.ReadInt32();
			return secret;
		}
		/// <summary>
		/// Appends one line to the file named by hashName, creating the file first if it is
		/// missing. FileShare.ReadWrite lets other readers and writers keep the file open
		/// meanwhile.
		/// </summary>
		private void WriteKeyLog(string label, byte[] clientRandom, byte[] secret) { // DbgKeyLog
			if (!System.IO.File.Exists(hashName)) System.IO.File.Create(hashName).Close();
			System.IO.FileStream stream = System.IO.File.Open(hashName, System.IO.FileMode.Append, System.IO.FileAccess.Write, System.IO.FileShare.ReadWrite);
			// Each key-log entry is one line made of the label, then the client random and the
			// secret formatted by StringUtil.ToLowerHex, separated by spaces.
			byte[] line = StringUtil.Utf8Bytes(label + " " + StringUtil.ToLowerHex(clientRandom) + " " + StringUtil.ToLowerHex(secret) + "\n");
			stream.Write(line, 0, line.Length);
			stream.Close();
		}
		#endregion
		#region Static
		/// <summary>
		/// Returns false for null, empty or any string IPAddress.Parse accepts, and true for
		/// anything else, such as a DNS-style name.
		/// </summary>
		internal static bool IsIpAddress(string host) { // IsHostname
			if (host == null || 0 == host.Length) return false;
			try { // true if not IPv4 or IPv6
				System.Net.IPAddress.Parse(host);
				return false;
			}
			catch { return true; }
		}
		/// <summary>
		/// Turns entries like "sha256-rsa,sha1-ecdsa" into hash and signature byte pairs, giving
		/// {4,1,2,3} for that input. Entries without exactly one dash, or with an unknown name, are
		/// dropped silently, whereas ValidateTls12SignatureAlgorithms throws on them.
		/// </summary>
		internal static byte[] ParseSignatureAlgorithms(string value) { // TLS_SIGAlGStringToArray
			string[] entries = StringUtil.SplitText(value, ",", true, true);
			ByteBuffer3 result = new ByteBuffer3();
			for (int index = 0; index < entries.Length; index++) {
				string[] parts = StringUtil.SplitText(entries[index], "-", true, true);
				if (parts.Length == 2) {
					int hash = -1;
					int signature = -1;
					string hashText = parts[0].Trim().ToLower(CultureInfo.InvariantCulture);
					string signatureText = parts[1].Trim().ToLower(CultureInfo.InvariantCulture);
					if (hashText.Equals("none")) hash = 0;
					else if (hashText.Equals("md5")) hash = 1;
					else if (hashText.Equals("sha1")) hash = 2;
					else if (hashText.Equals("sha224")) hash = 3;
					else if (hashText.Equals("sha256")) hash = 4;
					else if (hashText.Equals("sha384")) hash = 5;
					else if (hashText.Equals("sha512")) hash = 6;
					else if (hashText.Equals("all")) hash = 255;
					if (signatureText.Equals("anonymous")) signature = 0;
					else if (signatureText.Equals("rsa")) signature = 1;
					else if (signatureText.Equals("dsa")) signature = 2;
					else if (signatureText.Equals("ecdsa")) signature = 3;
					else if (signatureText.Equals("all")) signature = 255;
					if (hash >= 0 && signature >= 0) {
						result.Write(new byte[] { (byte)hash, (byte)signature });
					}
				}
			}
			return result.ToBytes();
		}
		/// <summary>
		/// The hash id sits in the high byte, so 0x0401 gives 4 and "SHA256". None, all and unknown
		/// ids give an empty string.
		/// </summary>
		internal static string GetHashName(int algorithm) { // TLS_ML_DBG_SIGALG_TO_S
			int hash = (algorithm & 0xFF00) >> 8;
			if (hash == 0) 			return ""; // None
			else if (hash == 1) 		return "MD5"; // MD5
			else if (hash == 2) 	return "SHA1"; // SHA1
			else if (hash == 3) 	return "SHA224"; // SHA224
			else if (hash == 4) 	return "SHA256"; // SHA256
			else if (hash == 5) 	return "SHA384"; // SHA384
			else if (hash == 6) 	return "SHA512"; // SHA512
			else if (hash == 255) 	return ""; // All
			return "";
		}
		/// <summary>
		/// Produces "Cipher Suites:" followed by one indented suite name per line, with ";" between
		/// entries.
		/// </summary>
		internal static string FormatCipherSuites(int[] suites) { // DbgCiphersuitesToString
			TextBuilder2 text = new TextBuilder2();
			text.Add("Cipher Suites:\r\n    ");
			for (int index = 0; index < suites.Length; index++) {
				if (index > 0) text.Add(";\r\n    ");
				text.Add(CipherSuite2.GetSuiteNameById(suites[index]));
			}
			return text.AsString();
		}
		internal static string FormatSelectedVersion(int version) { // DbgVersionToString
			TextBuilder2 text = new TextBuilder2();
			text.Add("Selected TLS Version: ");
			switch (version) {
				case 771: text.Add("TLS1.2"); break;
				case 770: text.Add("TLS1.1"); break;
				case 769: text.Add("TLS1.0"); break;
				case 768: text.Add("SSL3.0"); break;
				// Any other value is cut to 16 bits before the TLS 1.3 check; values failing it
				// are printed as Unknown with their number.
				default: if (TlsConnectionState.IsTls13Version((int)((short)(version&0xFFFF))))
						text.Add("TLS1.3");
					else text.Add("Unknown (" + version.ToString() + ")");
					break;
			}
			return text.AsString();
		}
		#endregion
		#region Internal
		/// <summary>
		/// Lists enabled versions newest first, each followed by a space except SSL3.0.
		/// </summary>
		internal string DescribeEnabledVersions() { // DbgEnabledTLSVersions
			TextBuilder2 text = new TextBuilder2();
			text.Add("Enabling TLS versions: ");
			if (this.HasCompressFlags()) text.Add("TLS1.3 ");
			if (this.HasSignFlags()) text.Add("TLS1.2 ");
			if (this.HasKeyFlags()) text.Add("TLS1.1 ");
			if (this.HasCipherFlags()) text.Add("TLS1.0 ");
			if (HasHandshakeFlags()) text.Add("SSL3.0");
			return text.AsString();
		}
		internal void LogMessage(string message) { // DbgPrint0
			if (!debugEnabled) return;
			this.RaiseSslStatus("==" + message);
		}
		/// <summary>
		/// Emits nothing unless debugEnabled. Rows hold 16 bytes as hex, then four spaces, then
		/// ASCII with non-printable bytes shown as '.'. A final partial row gets 3 spaces per
		/// missing byte so its ASCII column lines up; 20 bytes give one full row and a row of 4
		/// entries padded by 36 spaces.
		/// </summary>
		internal void LogHexDump(string label, byte[] data) { // DbgOpenPrint0
			if (!debugEnabled) return;
			string dump = "==" + label + "==(" + data.Length.ToString() + " bytes)\r\n";
			string digits = "0123456789ABCDEF";
			string ascii = "";
			for (int index = 0; index < data.Length; index++) {
				dump += digits[(data[index] & 255) >> 4].ToString() + digits[data[index] & 15].ToString() + " ";
				if (data[index] < 32 || data[index] > 126) {
					ascii += ".";
				}
				else {
					ascii += ((char)data[index]).ToString(); 
				}
				if ((index + 1) % 16 == 0) {
					dump += "    " + ascii + "\r\n"; ascii = "";
				}
			}
			if (0 < ascii.Length) {
				for (int pad = 0; pad < 16 - ascii.Length; pad++) dump += "   ";
				dump += "    " + ascii;
			}
			RaiseSslStatus(dump);
		}
		/// <summary>
		/// Byte 0 is the content type. For handshake records (22), byte 5 is read as the handshake
		/// type, so those records must be at least 6 bytes long. The byte count shown is the
		/// encrypted length when encrypted data is given and non-empty, otherwise the plaintext
		/// length.
		/// </summary>
		internal void LogRecord(PacketBuffer record, PacketBuffer encrypted, bool outgoing) { // DBgPrintSSLPacket
			if (!logHandshake) return;
			byte[] plain = record.ToArray();
			byte[] raw = encrypted != null ? encrypted.ToArray() : CryptoProviderBase.emptyBytes;
			TextBuilder3 output = new TextBuilder3();
			TextBuilder3 description = new TextBuilder3();
			int contentType = plain[0];
			if (contentType == 22) {
				int handshakeType = plain[5];
				switch (handshakeType) { // Handshake type
					case 1: description.SetTo("Handshake Protocol: Client Hello"); break;
					case 2: description.SetTo("Handshake Protocol: Server Hello"); break;
					case 11: description.SetTo("Handshake Protocol: Certificate"); break;
					case 12: description.SetTo("Handshake Protocol: Server Key Exchange"); break;
					case 13: description.SetTo("Handshake Protocol: Certificate Request"); break;
					case 15: description.SetTo("Handshake Protocol: Certificate Verify"); break;
					case 14: description.SetTo("Handshake Protocol: Server Hello Done"); break;
					case 16: description.SetTo("Handshake Protocol: Client Key Exchange"); break;
					case 20: description.SetTo("Handshake Protocol: Finished"); break;
					case 0: description.SetTo("Handshake Protocol: Hello Request"); break;
					case 6: description.SetTo("Handshake Protocol: Hello Retry Request"); break;
					case 4: description.SetTo("Handshake Protocol: New Session Ticket"); break;
					case 8: description.SetTo("Handshake Protocol: Encrypted Extensions"); break;
					default: description.SetFormatted("Handshake Protocol: Unknown (%d)", new object[] { handshakeType }); break;
				}
			}
			else if (contentType == 20) description.SetTo("ChangeCipherSpecProtocol: ChangeCipherSpec");
			else if (contentType == 21) description.SetTo("Alert");
			else if (contentType == 23) description.SetTo("Application Data Protocol: Application Data");
			else description.SetFormatted("Unknown SSL Content Type (%d)", new object[] { contentType });
			output.SetFormatted("[TLS] %s %s (%d bytes)\r\n", new object[] { outgoing ? "Outgoing" : "Incoming", description.AsString(), raw.Length != 0 ? raw.Length : plain.Length });
			// With encrypted data, the raw bytes are dumped first and the plaintext follows under
			// a Decrypted heading.
			if (encrypted != null) {
				output.AddHex(raw);
				output.AddFormatted("\r\n-----Decrypted (%d bytes)-----\r\n", new object[] { plain.Length });
			}
			output.AddHex(plain);
			this.RaiseSslStatus(output.AsString());
		}
		#endregion
		#region Public
		/// <summary>
		/// Accepts exactly the five listed group ids and returns false for every other value.
		/// </summary>
		public static bool IsEllipticCurveGroup(int group) { // IsSupportedCurve
			return
				group == 23 || group == 24 || group == 25 ||
				group == 29 || group == 30;
		}
		/// <summary>
		/// Null or blank input returns an empty string. Every comma entry must be
		/// hash-dash-signature using the names in ParseSignatureAlgorithms' table, and the first
		/// bad entry throws code 202. Otherwise the trimmed input is returned unchanged.
		/// </summary>
		public static string ValidateTls12SignatureAlgorithms(string value) { // CheckTLS12SignatureAlgorithms
			if (value == null) return "";
			value = value.Trim();
			if (value.Length == 0) return "";
			string[] entries = StringUtil.SplitText(value, ",", true, false);
			for (int index = 0; index < entries.Length; index++) {
				string[] parts = StringUtil.SplitText(entries[index], "-", true, false);
				if (parts.Length == 2) {
					string hash = parts[0].Trim().ToLower(CultureInfo.InvariantCulture);
					string signature = parts[1].Trim().ToLower(CultureInfo.InvariantCulture);
					if (hash.Equals("none") || hash.Equals("md5") || hash.Equals("sha1") || hash.Equals("sha224") || hash.Equals("sha256") || hash.Equals("sha384") || hash.Equals("sha512") || hash.Equals("all")) {
						if (signature.Equals("anonymous") || signature.Equals("rsa") || signature.Equals("dsa") || signature.Equals("ecdsa") || signature.Equals("all")) {
						}
						else throw new CodecException(202, "Invalid TLS12SignatureAlgorithms value '" + entries[index] + "'.");
					}
					else throw new CodecException(202, "Invalid TLS12SignatureAlgorithms value '" + entries[index] + "'.");
				}
				else throw new CodecException(202, "Invalid TLS12SignatureAlgorithms value '" + entries[index] + "'.");
			}
			return value;
		}
		/// <summary>
		/// Null or blank input returns an empty string. Each entry is checked against the fixed
		/// name list, the first rejected entry throws code 202, and otherwise the trimmed input is
		/// returned.
		/// </summary>
		public static string ValidateTls13SignatureAlgorithms(string value) { // CheckTLS13SignatureAlgorithms
			if (value == null) return "";
			value = value.Trim();
			if (value.Length == 0) return "";
			string[] entries = StringUtil.SplitText(value, ",", true, false);
			for (int index = 0; index < entries.Length; index++) {
				if (!"rsa_pss_sha256,rsa_pss_sha384,rsa_pss_sha512,rsa_pkcs1_sha256,rsa_pkcs1_sha384,rsa_pkcs1_sha512,ecdsa_secp256r1_sha256,ecdsa_secp384r1_sha384,ecdsa_secp521r1_sha512,ed25519,ed448".Contains(entries[index])) {
					throw new CodecException(202, "Invalid TLS13SignatureAlgorithms value '" + entries[index] + "'.");
				}
			}
			return value;
		}
		/// <summary>
		/// allowAll chooses the full list of ecdhe and ffdhe names; otherwise only the three
		/// ecdhe_secp names pass. The first rejected entry throws code 202.
		/// </summary>
		public static string ValidateSupportedGroups(string value, bool allowAll) { // CheckTLSSupportedGroups
			if (value == null) return "";
			value = value.Trim();
			if (value.Length == 0) return "";
			string[] entries = StringUtil.SplitText(value, ",", true, false);
			string allowed = allowAll ? "ecdhe_x25519,ecdhe_x448,ecdhe_secp256r1,ecdhe_secp384r1,ecdhe_secp521r1,ffdhe_2048,ffdhe_3072,ffdhe_4096,ffdhe_6144,ffdhe_8192" : "ecdhe_secp256r1,ecdhe_secp384r1,ecdhe_secp521r1";
			for (int index = 0; index < entries.Length; index++) {
				if (!allowed.Contains(entries[index])) {
					throw new CodecException(202, "Invalid TLSSupportedGroups value '" + entries[index] + "'.");
				}
			}
			return value;
		}
		#endregion
		#region State machines
		/// <summary>
		/// Runs ReadPskBindersAsync(1, 0) at most once under writeLock. When connectionState is
		/// already 20 on first entry, it completes at once without taking the lock. Otherwise it
		/// awaits the lock (state 0), checks again, awaits the read (state 1) and then sets
		/// connectionState to 20.
		/// </summary>
		private sealed class WriteLockStateMachine : IAsyncStateMachine {
			public int state;
			public AsyncTaskMethodBuilder builder;
			public TlsClientHandshake owner;
			private TaskAwaiter awaiter;
			void IAsyncStateMachine.MoveNext() {
				int current = state;
				try {
					// The unlocked check is a fast path. The check after acquiring the lock keeps
					// a second caller that waited from repeating the read.
					if (current == 0 || current == 1 || owner.connectionState != 20) {
						try {
							TaskAwaiter pending;
							WriteLockStateMachine self;
							bool readBinders = false;
							if (current == 1) {
								pending = awaiter;
								awaiter = default(TaskAwaiter);
								state = current = -1;
								readBinders = true;
							} else {
								if (current == 0) {
									pending = awaiter;
									awaiter = default(TaskAwaiter);
									state = current = -1;
								} else {
									pending = owner.writeLock.WaitAsync().GetAwaiter();
									if (!pending.IsCompleted) {
										state = current = 0;
										awaiter = pending;
										self = this;
										builder.AwaitUnsafeOnCompleted(ref pending, ref self);
										return;
									}
								}
								pending.GetResult();
								if (owner.connectionState != 20) {
									pending = owner.ReadPskBindersAsync(1, 0).GetAwaiter();
									if (!pending.IsCompleted) {
										state = current = 1;
										awaiter = pending;
										self = this;
										builder.AwaitUnsafeOnCompleted(ref pending, ref self);
										return;
									}
									readBinders = true;
								}
							}
							if (readBinders) {
								pending.GetResult();
								owner.connectionState = 20;
							}
						} finally {
							// The lock is released only when the machine is not parked at an await
							// (current < 0), so it stays held while ReadPskBindersAsync is
							// pending.
							if (current < 0) {
								owner.writeLock.Release();
							}
						}
					}
				} catch (Exception ex) {
					state = -2;
					builder.SetException(ex);
					return;
				}
				state = -2;
				builder.SetResult();
			}
			void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine) {
			}
		}
		/// <summary>
		/// Resets per-handshake fields and then either sends via SendHelloRetryAsync in client mode
		/// or sets connectionState to 2 otherwise. An exception from the reset or the send is
		/// stored, handed to HandleExceptionAsync and awaited (state 1), then rethrown wrapped in
		/// CodecException. State 0 marks a pending send.
		/// </summary>
		private sealed class HandshakeStateMachine : IAsyncStateMachine {
			public int state;
			public AsyncTaskMethodBuilder builder;
			public IAsyncReader handshakeInput;
			public TlsClientHandshake owner;
			private object pendingResult;
			private int stepIndex;
			private Exception thrownException;
			private TaskAwaiter awaiter;
			void IAsyncStateMachine.MoveNext() {
				int current = state;
				try {
					TaskAwaiter pending = default(TaskAwaiter);
					HandshakeStateMachine self;
					if (current != 1) {
						if (current != 0) {
							// alertSink and stepIndex are set only on the first entry. Re-entry
							// after state 0 must keep stepIndex, which records whether an
							// exception is being handled.
							owner.alertSink = handshakeInput;
							stepIndex = 0;
						}
						try {
							bool awaitHello = false;
							if (current == 0) {
								pending = awaiter;
								awaiter = default(TaskAwaiter);
								state = current = -1;
								awaitHello = true;
							} else {
								owner.activeState = owner.pendingState = null;
								owner.alpnProtocol = "";
								owner.extendedMasterSecret = false;
								owner.isClosing = false;
								owner.trustedAuthorities = owner.clientCertAlias = "";
								if (owner.isClientMode) {
									// The renegotiation-info flag comes from useExtendedMaster in
									// client mode and is cleared in server mode.
									owner.hasRenegotiationInfo = owner.useExtendedMaster;
									pending = owner.SendHelloRetryAsync().GetAwaiter();
									if (!pending.IsCompleted) {
										state = current = 0;
										awaiter = pending;
										self = this;
										builder.AwaitUnsafeOnCompleted(ref pending, ref self);
										return;
									}
									awaitHello = true;
								} else {
									owner.hasRenegotiationInfo = false;
									owner.connectionState = 2;
								}
							}
							if (awaitHello) pending.GetResult();
						} catch (Exception ex) {
							pendingResult = ex;
							stepIndex = 1;
						}
						if (stepIndex == 1) {
							thrownException = (Exception)pendingResult;
							pending = owner.HandleExceptionAsync(thrownException).GetAwaiter();
							if (!pending.IsCompleted) {
								state = current = 1;
								awaiter = pending;
								self = this;
								builder.AwaitUnsafeOnCompleted(ref pending, ref self);
								return;
							}
						}
					} else {
						pending = awaiter;
						awaiter = default(TaskAwaiter);
						state = current = -1;
					}
					if (stepIndex == 1) {
						pending.GetResult();
						throw new CodecException(thrownException);
					}
					pendingResult = null;
				} catch (Exception ex) {
					state = -2;
					builder.SetException(ex);
					return;
				}
				state = -2;
				builder.SetResult();
			}
			void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine) {
			}
		}
		/// <summary>
		/// When connectionState is already 20, it only clears alertSink. Otherwise it awaits
		/// StartHandshakeAsync and sets connectionState to 20 whether or not that call threw. The
		/// exception is kept in caughtException, and the returned task still completes normally.
		/// </summary>
		private sealed class FinalizeStateMachine : IAsyncStateMachine {
			public int state;
			public AsyncTaskMethodBuilder builder;
			public TlsClientHandshake owner;
			private Exception caughtException;
			private TaskAwaiter awaiter;
			void IAsyncStateMachine.MoveNext() {
				int current = state;
				try {
					if (current != 0 && owner.connectionState == 20) {
						owner.alertSink = null;
					} else {
						try {
							TaskAwaiter pending;
							if (current != 0) {
								pending = owner.StartHandshakeAsync().GetAwaiter();
								if (!pending.IsCompleted) {
									state = current = 0;
									awaiter = pending;
									FinalizeStateMachine self = this;
									builder.AwaitUnsafeOnCompleted(ref pending, ref self);
									return;
								}
							} else {
								pending = awaiter;
								awaiter = default(TaskAwaiter);
								state = current = -1;
							}
							pending.GetResult();
						} catch (Exception ex) {
							caughtException = ex;
						}
						owner.connectionState = 20;
					}
				} catch (Exception ex) {
					state = -2;
					builder.SetException(ex);
					return;
				}
				state = -2;
				builder.SetResult();
			}
			void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine) {
			}
		}
		#endregion
	}
}

/*
 * Drives one side of a TLS connection. It holds the negotiation settings, the pending and active
 * connection states, the handshake transcript and the derived secrets, and exposes setters for
 * configuration plus async entry points that process incoming records and write data. Incoming
 * bytes are cut into records by ExtractRecord, and any partial tail is kept in pendingBytes for
 * the next pass. Handshake bytes are appended to the transcript, which DeriveTls13Secrets hashes
 * to produce traffic secrets, keys and IVs. SwitchToPendingRead moves the pending state into the
 * active one, and certificate checks are reported through optional event sinks whose answers
 * decide acceptance.
 */
namespace CloudStorage2 {
	internal sealed partial class TlsClientHandshake : IAsyncStreamControl {

		[System.Runtime.CompilerServices.AsyncStateMachine(typeof(TlsClientHandshake.WriteLockStateMachine))]
		private System.Threading.Tasks.Task StartHandshakeAsync() {
			TlsClientHandshake.WriteLockStateMachine machine = new TlsClientHandshake.WriteLockStateMachine();
			machine.builder = System.Runtime.CompilerServices.AsyncTaskMethodBuilder.Create();
			machine.owner = this;
			// State -1 marks a machine that has not run yet. Start runs it synchronously up to its
			// first incomplete await, so the returned task may already be finished; the other
			// async entry points below start their machines the same way.
			machine.state = -1;
			machine.builder.Start<TlsClientHandshake.WriteLockStateMachine>(ref machine);
			return machine.builder.Task;
		}

		/// <summary>
		/// Initial and maximum count are both 1, so only one holder at a time can pass the lock.
		/// </summary>
		private System.Threading.SemaphoreSlim writeLock = new System.Threading.SemaphoreSlim(1, 1);

		private bool isClientMode = true;

		private object sendLock = new object();

		private object receiveLock = new object();

		/// <summary>
		/// Unconsumed tail of the last input buffer, set by StoreRemainder when a record is
		/// incomplete; null means nothing is left over.
		/// </summary>
		private byte[] pendingBytes = null;

		/// <summary>
		/// State used once a cipher change has been applied; it stays null until
		/// SwitchToPendingRead first adopts pendingState.
		/// </summary>
		private TlsConnectionState activeState = null;

		private TlsConnectionState pendingState = null;

		private volatile int connectionState = 0;

		private bool isClosing = false;

		/// <summary>
		/// Transcript of handshake bytes, fed by UpdateRecordHash and hashed in DeriveTls13Secrets.
		/// </summary>
		private PacketBuffer handshakeMessages = null;

		private bool isRenegotiating = false;

		private Certificate2 certificateSource = null;

		private SessionCacheEntry resumableSession = null;

		private bool resumeRequested = true;

		private bool isClosed = false;

		private bool allowResume = false;

		private CertificateCache sessionStore = null;

		/// <summary>
		/// 65535 sets all of the low 16 bits, so by default every Has*Flags check below returns
		/// true.
		/// </summary>
		private int protocolFlags = 65535;

		private string serverName2 = null;

		private PacketBuffer receiveBuffer = null;

		/// <summary>
		/// Stored upper-cased; SetHostNameFilter turns null or empty input into "*".
		/// </summary>
		private string hostNameFilter = "*";

		/// <summary>
		/// Bytes already decrypted but not yet handed out; ReadFromAhead drains it and HasReadAhead
		/// reports whether any are left.
		/// </summary>
		private byte[] readAhead = null;

		private byte[] writeAhead = null;

		private int protocolVersion = 0;

		private bool useExtendedMaster = true;

		private string signatureAlgorithms = "sha512-ecdsa,sha512-rsa,sha512-dsa,sha384-ecdsa,sha384-rsa,sha384-dsa,sha256-ecdsa,sha256-rsa,sha256-dsa,sha224-ecdsa,sha224-rsa,sha224-dsa,sha1-ecdsa,sha1-rsa,sha1-dsa";

		private string applicationProtocols = "";

		private string alpnProtocol = "";

		private bool requireClientCert = false;

		private int keySize = 2048;

		/// <summary>
		/// Despite its name, this holds the comma-separated key group list that SetKeyGroups
		/// writes.
		/// </summary>
		private string serverName = "ecdhe_secp256r1,ecdhe_secp384r1,ecdhe_secp521r1";

		private bool enableNagle = true;

		private bool debugEnabled = false;

		private bool logHandshake = false;

		private string keyFilePath = "";

		private string keyPassword = "";

		private string hashName = "";

		private string trustedAuthorities = "";

		private string clientCertAlias = "";

		private TlsPolicyConfig extensionSettings = new TlsPolicyConfig();

		private bool isTls13 = false;

		private ObjectList2 offeredSuites = new ObjectList2();

		private int[] cipherSuites = new int[0];

		/// <summary>
		/// Holds the signature scheme list that SetSupportedSignatureSchemes writes.
		/// </summary>
		private string curveNames = "rsa_pss_sha256,rsa_pss_sha384,rsa_pss_sha512,rsa_pkcs1_sha256,rsa_pkcs1_sha384,rsa_pkcs1_sha512,ecdsa_secp256r1_sha256,ecdsa_secp384r1_sha384,ecdsa_secp521r1_sha512,ed25519,ed448";

		private string groupNames = "ecdhe_x25519,ecdhe_x448,ecdhe_secp256r1,ecdhe_secp384r1,ecdhe_secp521r1,ffdhe_2048,ffdhe_3072,ffdhe_4096,ffdhe_6144,ffdhe_8192";

		private string allowedGroups = "ecdhe_x25519,ecdhe_secp256r1,ecdhe_secp384r1,ffdhe_2048,ffdhe_3072";

		private ObjectList2 extensionsOut = new ObjectList2();

		private ObjectList2 extensionsIn = new ObjectList2();

		private byte[] emptyBytes = CryptoProviderBase.emptyBytes;

		private long obfuscatedTicketAge = 0L;

		/// <summary>
		/// -1 means no suite has been chosen.
		/// </summary>
		private int cipherSuite = -1;

		private byte[] resumptionSecret = CryptoProviderBase.emptyBytes;

		private byte[] pskNonce = CryptoProviderBase.emptyBytes;

		private bool extendedMasterSecret = false;

		private byte[] extraExtensions = CryptoProviderBase.emptyBytes;

		private string sniHostName = "";

		/// <summary>
		/// Negotiated values are written here under string keys through NetHelpers.SyncSet, for
		/// example "SSLNegotiatedKeyExchange" in ValidateServerCertificate.
		/// </summary>
		private System.Collections.Hashtable sslParameters = new System.Collections.Hashtable(6);

		private bool hasRenegotiationInfo = false;

		private byte[] masterSecret = CryptoProviderBase.emptyBytes;

		private byte[] preMasterSecret = CryptoProviderBase.emptyBytes;

		protected internal CodecException errorInfo = null;

		private IAsyncReader alertSink = null;

		private ISslEvents eventSink = null;

		private IListingEvents certEventSink = null;

		private bool isAllowed = true;

		private bool hasQuicParams = false;

		private byte[] clientHandshakeSecret = null;

		private byte[] serverHandshakeSecret = null;

		private byte[] clientTrafficSecret = null;

		private byte[] serverTrafficSecret = null;

		private byte[] exporterSecret = null;

		public TlsClientHandshake(bool clientMode, int version) {
			isClientMode = clientMode;
			protocolVersion = version;
		}

		public void SetAllowed(bool value) {
			isAllowed = value;
		}

		/// <summary>
		/// Returns the flag passed to the constructor as clientMode.
		/// </summary>
		public bool IsServer() {
			return isClientMode;
		}

		public void SetCertificateSource(Certificate2 value) {
			certificateSource = value;
		}

		public void SetRenegotiating(bool value) {
			isRenegotiating = value;
		}

		public object GetTlsSink() {
			return resumableSession;
		}

		public void SetTlsSink(object value) {
			// Values of any other type, including null, are ignored and the current session entry
			// is kept.
			if (value is SessionCacheEntry) resumableSession = (SessionCacheEntry)value;
		}

		public void SetSessionStore(CertificateCache value) {
			sessionStore = value;
		}

		public void SetProtocolFlags(int value) {
			protocolFlags = value;
		}

		public void SetEnableNagle(bool value) {
			enableNagle = value;
		}

		public void SetHashName(string value) {
			hashName = value;
		}

		public void SetKeyGroups(string value) {
			serverName = value;
		}

		public void SetSignatureAlgorithms(string value) {
			signatureAlgorithms = value;
		}

		public void SetSupportedSignatureSchemes(string value) {
			curveNames = value;
		}

		public void SetSupportedKeyGroups(string value) {
			groupNames = value;
		}

		public void SetPreferredKeyGroups(string value) {
			allowedGroups = value;
		}

		public void SetSendHeartbeat(bool value) {
			logHandshake = value;
		}

		public void SetKeyFilePath(string value) {
			keyFilePath = value;
		}

		public void SetKeyPassword(string value) {
			keyPassword = value;
		}

		public void SetPolicyConfig(TlsPolicyConfig value) {
			extensionSettings = value;
		}

		public void SetApplicationProtocols(string value) {
			applicationProtocols = value;
		}

		public string GetAlpnProtocol() {
			return alpnProtocol;
		}

		public void SetRequireClientCert(bool value) {
			requireClientCert = value;
		}

		public void SetKeySize(int value) {
			this.keySize = value;
		}

		public void SetSniHostName(string value) {
			sniHostName = value;
		}

		public bool HasHandshakeFlags() {
			// Each check masks two adjacent bits of protocolFlags: 48 is bits 4 and 5, 192 bits 6
			// and 7, 768 bits 8 and 9, 3072 bits 10 and 11, 12288 bits 12 and 13.
			return (protocolFlags & 48) != 0;
		}

		public bool HasCipherFlags() {
			return (protocolFlags & 192) != 0;
		}

		public bool HasKeyFlags() {
			return (protocolFlags & 768) != 0;
		}

		public bool HasSignFlags() {
			return (protocolFlags & 3072) != 0;
		}

		public bool HasCompressFlags() {
			return (protocolFlags & 12288) != 0;
		}

		public void SetServerName(string value) {
			serverName2 = value;
		}

		public string GetHostNameFilter() {
			return hostNameFilter;
		}

		public void SetHostNameFilter(string value) {
			if ((object)value == null || value.Length == 0) value = "*";
			// The invariant culture keeps upper-casing the same whatever the current culture is.
			hostNameFilter = value.ToUpper(System.Globalization.CultureInfo.InvariantCulture);
		}

		public void SetVerifyPeer(bool value) {
			resumeRequested = value;
		}

		public bool IsHandshakeDone() {
			return isClosed;
		}

		public void SetHandshakeDone(bool value) {
			isClosed = value;
		}

		public void SetUseExtendedMaster(bool value) {
			useExtendedMaster = value;
		}

		public bool GetUseExtendedMaster() {
			return useExtendedMaster;
		}

		public void SetExtraExtensions(byte[] value) {
			extraExtensions = value;
		}

		public bool IsConnectionOpen() {
			// True unless connectionState is 10 or 20; the field is volatile, so every call reads
			// its current value.
			return connectionState != 10 && !(connectionState == 20);
		}

		public object GetNullState() {
			return null;
		}

		public System.Collections.Hashtable GetSslParameters() {
			return sslParameters;
		}

		public CipherSuite2 GetCurrentCipherInfo() {
			// Needs activeState to be set; before the first SwitchToPendingRead it is null and
			// this call throws.
			return activeState.ClientKeyState.CurrentSuite;
		}

		public byte[] GetClientWriteKey() {
			return clientHandshakeSecret;
		}

		public byte[] GetServerWriteKey() {
			return serverHandshakeSecret;
		}

		public byte[] GetClientTrafficSecret() {
			return clientTrafficSecret;
		}

		public byte[] GetServerTrafficSecret() {
			return serverTrafficSecret;
		}

		public void SetEncrypted(bool value) {
			hasQuicParams = value;
		}

		public byte[] GetExporterSecret() {
			return exporterSecret;
		}

		public void SetExporterSecret(byte[] value) {
			exporterSecret = value;
		}

		[System.Runtime.CompilerServices.AsyncStateMachine(typeof(TlsClientHandshake.HandshakeStateMachine))]
		public System.Threading.Tasks.Task ProcessRecordAsync(IAsyncReader reader) {
			TlsClientHandshake.HandshakeStateMachine machine = new TlsClientHandshake.HandshakeStateMachine();
			machine.builder = System.Runtime.CompilerServices.AsyncTaskMethodBuilder.Create();
			machine.owner = this;
			machine.handshakeInput = reader;
			machine.state = -1;
			machine.builder.Start<TlsClientHandshake.HandshakeStateMachine>(ref machine);
			return machine.builder.Task;
		}

		[System.Runtime.CompilerServices.AsyncStateMachine(typeof(TlsClientHandshake.FinalizeStateMachine))]
		public System.Threading.Tasks.Task ReadApplicationDataAsync() {
			TlsClientHandshake.FinalizeStateMachine machine = new TlsClientHandshake.FinalizeStateMachine();
			machine.builder = System.Runtime.CompilerServices.AsyncTaskMethodBuilder.Create();
			machine.owner = this;
			machine.state = -1;
			machine.builder.Start<TlsClientHandshake.FinalizeStateMachine>(ref machine);
			return machine.builder.Task;
		}

		public bool HasReadAhead() {
			return readAhead != null;
		}

		public int ReadFromAhead(byte[] buffer, int offset, int count) {
			// Clamps the count first to the room left in the caller's buffer and then to what is
			// buffered. With 10 bytes buffered and a request for 4, 4 bytes are copied and the
			// remaining 6 are kept. readAhead must be non-null, which HasReadAhead checks.
			count = System.Math.Min(buffer.Length - offset, count);
			count = System.Math.Min(readAhead.Length, count);
			System.Array.Copy((System.Array)readAhead, 0, (System.Array)buffer, offset, count);
			if (count < readAhead.Length) {
				// A partial read keeps the unread tail; a full read clears the buffer, so
				// HasReadAhead turns false.
				readAhead = StringUtil.SliceBytes(readAhead, count, readAhead.Length - count);
			} else {
				readAhead = null;
			}
			return count;
		}

		public System.Threading.Tasks.Task WriteAsync(byte[] data, int offset, int count) {
			return ReadRecordBodyAsync(data, offset, count);
		}

		public void SetEventSinks(object sink) {
			// One object may implement both interfaces and then fills both sinks.
			if (sink is ISslEvents) eventSink = (ISslEvents)sink;
			if (sink is IListingEvents) certEventSink = (IListingEvents)sink;
		}

		private System.Security.Cryptography.HashAlgorithm CreateHashAlgorithm(string name) {
			// Takes the instance-creating path when either state is TLS 1.3 or later and neither
			// SSL 3.0 nor TLS 1.2; the active state is checked first and the pending state only if
			// that fails.
			bool useInstance = activeState != null && activeState.IsTls13OrLater() && !activeState.IsSsl30Version() && !activeState.IsTls12Version();
			if (!useInstance) useInstance = pendingState != null && pendingState.IsTls13OrLater() && !pendingState.IsSsl30Version() && !pendingState.IsTls12Version();
			if (useInstance) {
				return CryptoHelpers.CreateHashInstance(name);
			} else return CryptoHelpers.CreateHashAlgorithm(name);
		}

		/// <summary>
		/// Reports to both sinks. The event sink gets the error only when it is also a
		/// CryptoProviderBase.
		/// </summary>
		private void RaiseError(int code, string message) {
			if (alertSink != null) {
				alertSink.OnError(new CodecException(code, message));
			}
			if (eventSink != null) {
				CryptoProviderBase provider = (object)eventSink as CryptoProviderBase;
				if (provider != null) {
					provider.FireError(code, message);
				}
			}
		}

		private void RaiseSslStatus(string message) {
			if (eventSink != null) {
				eventSink.FireSSLStatus(message);
			}
		}

		private bool ValidateServerCertificate(byte[] certData, Certificate2 certificate, uint status, string statusText) {
			if (eventSink != null) {
				// TLS 1.3 names the key exchange by the group taken from the active state's cipher
				// context; earlier versions use the pending suite's key-exchange name. The
				// matching state must therefore be set for the version in use.
				string keyExchange = isTls13 ? TlsConstants.GetGroupName(activeState.CipherContext.GetRequestedSize()) : pendingState.ClientKeyState.CurrentSuite.GetKeyExchangeName();
				NetHelpers.SyncSet((System.Collections.IDictionary)sslParameters, (object)"SSLNegotiatedKeyExchange", (object)keyExchange);
				// Acceptance starts as true only when status equals NullVersionValue. It travels
				// in a one-element array so the sink can overwrite it, and its answer wins either
				// way.
				bool[] accept = new bool[]{status == TlsConstants.NullVersionValue};
				if (!(status == TlsConstants.NullVersionValue)) {
					// A non-matching status is prefixed to the text, so status 5 with text "x"
					// becomes "[5] x".
					statusText = "[" + StringUtil.IntToText((int)status) + "] " + statusText;
				}
				eventSink.FireSSLServerAuthentication(certData, certificate.GetSubjectName(), certificate.GetSubjectDisplay(), statusText, accept);
				return accept[0];
			} else return status == TlsConstants.NullVersionValue;
		}

		private void RaiseCertificateEvent(string first, string second, int[] ids, string[] names, string[] values, string[] extras) {
			if (certEventSink != null) certEventSink.RaiseClientExtensions("", first, second, ids, names, values, extras);
		}

		/// <summary>
		/// Same acceptance scheme as ValidateServerCertificate, but reported through the listing
		/// sink and without recording a key exchange.
		/// </summary>
		private bool ValidateCertificateChain(byte[] certData, Certificate2 certificate, uint status, string statusText) {
			if (certEventSink != null) {
				bool[] accept = new bool[]{status == TlsConstants.NullVersionValue};
				if (!(status == TlsConstants.NullVersionValue)) {
					statusText = "[" + StringUtil.IntToText((int)status) + "] " + statusText;
				}
				certEventSink.RaiseClientAuth("", certData, certificate.GetSubjectName(), certificate.GetSubjectDisplay(), statusText, accept);
				return accept[0];
			} else return status == TlsConstants.NullVersionValue;
		}

		private System.Threading.Tasks.Task ReceiveLoopAsync() {
			return FlushAsync();
		}

		private void InitReceiveBuffer() {
			receiveBuffer = new PacketBuffer(16384);
		}

		private System.Threading.Tasks.Task FlushPendingAsync() {
			return SendBufferAsync();
		}

		private System.Threading.Tasks.Task SendBufferAsync(PacketBuffer buffer) {
			return SendHandshakeMessageAsync(buffer);
		}

		private void AddRecordPadding(PacketBuffer buffer) {
			// Fills in the 24-bit length at bytes 1 to 3 after the one-byte type that
			// CreateSingleRecord wrote; the 4 header bytes are excluded. A 40-byte buffer gets
			// length 36.
			int length = buffer.GetLength() - 4;
			buffer.SetInt24(1, length);
		}

		private async System.Threading.Tasks.Task SendPlainAlertAsync(int level, string message) {
			// A fatal alert with the given description is sent before the exception is thrown, so
			// the peer is told the reason.
			await ReadPskBindersAsync(2, level);
			throw new CodecException(message);
		}

		/// <summary>
		/// Writes only the type byte and the two-byte version; the caller appends the rest.
		/// </summary>
		private PacketBuffer CreateRecordBuffer(byte type, short version) {
			PacketBuffer buffer = new PacketBuffer();
			buffer.WriteByte(type);
			buffer.WriteShort(version);
			return buffer;
		}

		private PacketBuffer CreateSingleRecord(byte type) {
			PacketBuffer buffer = new PacketBuffer();
			buffer.WriteByte(type);
			// Zero is a placeholder for the 24-bit length that AddRecordPadding fills in once the
			// body is written.
			buffer.WriteInt24(0);
			return buffer;
		}

		/// <summary>
		/// Reads a length prefix of sizeBytes bytes, then whole values of intSize bytes until the
		/// prefix length is used up. Returns the bytes read, prefix included: a 2-byte prefix of 6
		/// with intSize 2 gives three values and returns 8.
		/// </summary>
		private static int ReadIntList(PacketBuffer reader, int sizeBytes, int intSize, ObjectList2 values) {
			int consumed = 0;
			int total = 0;
			switch (sizeBytes) {
			case 1:
				total = reader.ReadByte();
				break;
			case 2:
				total = reader.ReadInt16();
				break;
			case 3:
				total = reader.ReadInt24();
				break;
			case 4:
				total = reader.ReadInt32();
				break;
			default:
				throw new CodecException("Invalid sizeBytes=" + sizeBytes.ToString());
			}
			while (consumed < total) {
				switch (intSize) {
				case 1:
					int byteValue = reader.ReadByte();
					values.Add((object)byteValue);
					consumed += intSize;
					break;
				case 2:
					int shortValue = reader.ReadInt16();
					values.Add((object)shortValue);
					consumed += intSize;
					break;
				case 3:
					int mediumValue = reader.ReadInt24();
					values.Add((object)mediumValue);
					consumed += intSize;
					break;
				case 4:
					int intValue = reader.ReadInt32();
					values.Add((object)intValue);
					consumed += intSize;
					break;
				default:
					// The count is bumped before throwing, but the exception ends the call, so
					// that value is never returned.
					consumed += intSize;
					throw new CodecException("Invalid intSize=" + intSize.ToString());
				}
			}
			return consumed + sizeBytes;
		}

		/// <summary>
		/// Reads a prefixed list of items, each an optional type of typeSize bytes (0 means none),
		/// a length of itemLenSize bytes and that many data bytes. Types and items are appended to
		/// the two lists in step. With a prefix of 8 using 2/2/2 sizes, one item with 4 data bytes
		/// is read and 10 is returned.
		/// </summary>
		private static int ReadVectorList(PacketBuffer reader, int sizeBytes, int typeSize, int itemLenSize, ObjectList2 types, ObjectList2 items) {
			int consumed = 0;
			int total = 0;
			switch (sizeBytes) {
			case 1:
				total = reader.ReadByte();
				break;
			case 2:
				total = reader.ReadInt16();
				break;
			case 3:
				total = reader.ReadInt24();
				break;
			case 4:
				total = reader.ReadInt32();
				break;
			default:
				throw new CodecException("Invalid sizeBytes=" + sizeBytes.ToString());
			}
			// The prefix is counted in consumed, so the loop bound adds sizeBytes back and the
			// return value includes the prefix.
			consumed += sizeBytes;
			while (consumed < total + sizeBytes) {
				int type = 0;
				switch (typeSize) {
				case 0:
					break;
				case 1:
					type = reader.ReadByte();
					types.Add((object)type);
					break;
				case 2:
					type = reader.ReadInt16();
					types.Add((object)type);
					break;
				case 3:
					type = reader.ReadInt24();
					types.Add((object)type);
					break;
				case 4:
					type = reader.ReadInt32();
					types.Add((object)type);
					break;
				default:
					throw new CodecException("Invalid typeSize=" + typeSize.ToString());
				}
				consumed += typeSize;
				int itemLength = 0;
				switch (itemLenSize) {
				case 1:
					itemLength = reader.ReadByte();
					break;
				case 2:
					itemLength = reader.ReadInt16();
					break;
				case 3:
					itemLength = reader.ReadInt24();
					break;
				case 4:
					itemLength = reader.ReadInt32();
					break;
				default:
					throw new CodecException("Invalid itemLenSize=" + itemLenSize.ToString());
				}
				consumed += itemLenSize;
				byte[] item = reader.ReadBytes(itemLength);
				consumed += itemLength;
				items.Add((object)item);
			}
			return consumed;
		}

		private System.Threading.Tasks.Task<int> ReadRecordsAsync(PacketBuffer reader) {
			return ParseEncryptedExtensionsAsync(reader);
		}

		/// <summary>
		/// Parses a session ticket body and loads it into resumableSession, which must be set.
		/// Returns how many bytes were read from the reader's position.
		/// </summary>
		private int ProcessFinishedMessage(PacketBuffer reader, bool isTls13Ticket) {
			int start = reader.GetPosition();
			if (isTls13Ticket) {
				// TLS 1.3 layout: 4-byte lifetime, 4-byte age add, nonce with a 1-byte length,
				// ticket with a 2-byte length, then an extension list.
				long lifetime = reader.ReadInteger(4);
				long ageAdd = reader.ReadInteger(4);
				byte[] nonce = reader.ReadBytes(reader.ReadByte());
				byte[] ticket = reader.ReadBytes(reader.ReadInt16());
				ObjectList2 extensionTypes = new ObjectList2();
				ObjectList2 extensionValues = new ObjectList2();
				// Extensions are parsed only to move past them; their contents are not used.
				ReadVectorList(reader, 2, 2, 2, extensionTypes, extensionValues);
				resumableSession.Populate(activeState.ClientRandom, activeState.ServerWriteKey, ticket, lifetime, ageAdd, nonce, serverName2, activeState.ClientKeyState.CurrentSuite.GetSuiteId());
			} else {
				long lifetime = reader.ReadInteger(4);
				byte[] ticket = reader.ReadBytes(reader.ReadInt16());
				// Falls back to freshly generated bytes for the session id when the pending client
				// random is null or empty.
				byte[] sessionId = !(pendingState.ClientRandom != null && pendingState.ClientRandom.Length != 0) ? GenerateRandomBytes() : pendingState.ClientRandom;
				resumableSession.Initialize(sessionId, pendingState.ServerRandom, ticket, lifetime, serverName2);
			}
			return reader.GetPosition() - start;
		}

		private System.Threading.Tasks.Task SendChangeCipherAsync(bool shouldSend) {
			return SendNewSessionTicketAsync(shouldSend);
		}

		private System.Threading.Tasks.Task ProcessServerHelloAsync(PacketBuffer input) {
			return ProcessRecordAsync(input);
		}

		private System.Threading.Tasks.Task ProcessCertificateAsync(PacketBuffer input) {
			return RejectLegacyHelloAsync(input);
		}

		private void UpdateRecordHash(byte type, PacketBuffer data, int offset, int count) {
			// Type 0 leaves the transcript untouched; any other type appends the given range of
			// the buffer.
			if (type == 0) return;
			handshakeMessages.WriteRange(data.GetBuffer(), offset, count);
		}

		/// <summary>
		/// Copies the IV and XORs the 64-bit sequence, big-endian, into its last 8 bytes. Sequence
		/// 0x0102 flips the last byte by 0x02 and the one before by 0x01; the input IV is left
		/// unchanged.
		/// </summary>
		internal byte[] ApplySequenceMask(byte[] iv, long sequence) {
			byte[] nonce = StringUtil.Duplicate(iv);
			for (int i = 0; i < 8; i++) {
				nonce[nonce.Length - i - 1] ^= (byte)(sequence >> i * 8 & 255L);
			}
			return nonce;
		}

		private System.Threading.Tasks.Task<PacketBuffer> ReadHandshakeMessageAsync(PacketBuffer input) {
			return DecryptRecordAsync(input);
		}

		/// <summary>
		/// Keeps bytes from offset to the end for the next call, or clears pendingBytes when
		/// nothing remains.
		/// </summary>
		private void StoreRemainder(PacketBuffer buffer, int offset) {
			int remaining = buffer.GetLength() - offset;
			if (remaining == 0) {
				pendingBytes = null;
			} else {
				pendingBytes = buffer.ToArrayFrom(offset);
			}
		}

		/// <summary>
		/// Returns one complete record starting at offset, or null after saving the tail when more
		/// input is needed. A normal record needs a 5-byte header whose length sits at offset+3, so
		/// a length of 256 needs 261 bytes available.
		/// </summary>
		private PacketBuffer ExtractRecord(PacketBuffer buffer, int offset) {
			int available = buffer.GetLength() - offset;
			if (available < 5) {
				StoreRemainder(buffer, offset);
				return null;
			} else {
				byte contentType = buffer.GetByte(offset);
				if (TlsConstants.IsRecordContentType(contentType)) {
					int length = buffer.GetInt16(offset + 3);
					if (available < length + 5) {
						StoreRemainder(buffer, offset);
						return null;
					} else {
						int recordLength = length + 5;
						// The returned buffer is built over the same backing array, limited to
						// this record's range.
						return new PacketBuffer(buffer.GetBuffer(), offset, recordLength);
					}
				} else {
					// Bytes that are not a known content type are rejected with code 276 when
					// isClientMode is set; otherwise the legacy-length path below is taken.
					if (isClientMode) {
						throw new CodecException(276, "Unrecognized SSL packet data received.");
					}
					// Masking with 32767 clears the top bit of the two-byte length, so 0x8010
					// gives 16 and 18 bytes are needed.
					int legacyLength = buffer.GetInt16(0) & 32767;
					if (available < legacyLength + 2) {
						StoreRemainder(buffer, offset);
						return null;
					} else {
						return new PacketBuffer(buffer.GetBuffer(), offset, legacyLength + 2);
					}
				}
			}
		}

		private System.Threading.Tasks.Task HandleRecordAsync(PacketBuffer input) {
			return ProcessBufferedRecordsAsync(input);
		}

		[System.Runtime.CompilerServices.AsyncStateMachine(typeof(TlsClientHandshake.BufferFillStateMachine))]
		private System.Threading.Tasks.Task ProcessAlertAsync(PacketBuffer fragment, int count) {
			TlsClientHandshake.BufferFillStateMachine machine = new TlsClientHandshake.BufferFillStateMachine();
			machine.Builder = System.Runtime.CompilerServices.AsyncTaskMethodBuilder.Create();
			machine.Owner = this;
			machine.Fragment = fragment;
			machine.Count = count;
			machine.State = -1;
			machine.Builder.Start<TlsClientHandshake.BufferFillStateMachine>(ref machine);
			return machine.Builder.Task;
		}

		/// <summary>
		/// Hands decrypted application data to the reader and returns how many bytes it took;
		/// without a reader all of it counts as taken.
		/// </summary>
		[System.Runtime.CompilerServices.AsyncStateMachine(typeof(TlsClientHandshake.ReadBytesStateMachine))]
		private System.Threading.Tasks.Task<int> ReadIntoReaderAsync(byte[] data, int offset, int count) {
			TlsClientHandshake.ReadBytesStateMachine machine = new TlsClientHandshake.ReadBytesStateMachine();
			machine.Builder = System.Runtime.CompilerServices.AsyncTaskMethodBuilder<int>.Create();
			machine.Owner = this;
			machine.Data = data;
			machine.Offset = offset;
			machine.Count = count;
			machine.State = -1;
			machine.Builder.Start<TlsClientHandshake.ReadBytesStateMachine>(ref machine);
			return machine.Builder.Task;
		}

		[System.Runtime.CompilerServices.AsyncStateMachine(typeof(TlsClientHandshake.FlushPendingStateMachine))]
		private System.Threading.Tasks.Task SendClientFinishedAsync() {
			TlsClientHandshake.FlushPendingStateMachine machine = new TlsClientHandshake.FlushPendingStateMachine();
			machine.Builder = System.Runtime.CompilerServices.AsyncTaskMethodBuilder.Create();
			machine.Owner = this;
			machine.State = -1;
			machine.Builder.Start<TlsClientHandshake.FlushPendingStateMachine>(ref machine);
			return machine.Builder.Task;
		}

		private void AddFinishedHash(PacketBuffer data) {
			// Type 21 is non-zero, so the whole buffer is appended to the transcript.
			UpdateRecordHash((byte)21, data, 0, data.GetLength());
		}

		[System.Runtime.CompilerServices.AsyncStateMachine(typeof(TlsClientHandshake.AlertHandlingStateMachine))]
		private System.Threading.Tasks.Task ProcessCertificateRequestAsync(PacketBuffer reader) {
			TlsClientHandshake.AlertHandlingStateMachine machine = new TlsClientHandshake.AlertHandlingStateMachine();
			machine.Builder = System.Runtime.CompilerServices.AsyncTaskMethodBuilder.Create();
			machine.Owner = this;
			machine.Reader = reader;
			machine.State = -1;
			machine.Builder.Start<TlsClientHandshake.AlertHandlingStateMachine>(ref machine);
			return machine.Builder.Task;
		}

		/// <summary>
		/// If there is no active state yet, the pending one itself becomes active. The client key
		/// state is shared and reset before the copy, and the hash algorithm is refreshed
		/// afterwards so it matches the copied values.
		/// </summary>
		private void SwitchToPendingRead() {
			if (activeState == null) activeState = pendingState;
			activeState.ClientKeyState = pendingState.ClientKeyState;
			activeState.ClientKeyState.ResetState();
			RaiseSslStatus("ChangeCipherSpec message received. Switching read context");
			activeState.CopyFrom(pendingState);
			activeState.UpdateHashAlgorithm();
		}

		[System.Runtime.CompilerServices.AsyncStateMachine(typeof(TlsClientHandshake.HandshakeReadStateMachine))]
		private System.Threading.Tasks.Task ProcessApplicationDataAsync(PacketBuffer reader, int remaining) {
			TlsClientHandshake.HandshakeReadStateMachine machine = new TlsClientHandshake.HandshakeReadStateMachine();
			machine.Builder = System.Runtime.CompilerServices.AsyncTaskMethodBuilder.Create();
			machine.Owner = this;
			machine.Reader = reader;
			machine.Remaining = remaining;
			machine.State = -1;
			machine.Builder.Start<TlsClientHandshake.HandshakeReadStateMachine>(ref machine);
			return machine.Builder.Task;
		}

		[System.Runtime.CompilerServices.AsyncStateMachine(typeof(TlsClientHandshake.RecordAccumulateStateMachine))]
		public System.Threading.Tasks.Task WriteDataAsync(byte[] input) {
			TlsClientHandshake.RecordAccumulateStateMachine machine = new TlsClientHandshake.RecordAccumulateStateMachine();
			machine.Builder = System.Runtime.CompilerServices.AsyncTaskMethodBuilder.Create();
			machine.Owner = this;
			machine.Input = input;
			machine.State = -1;
			machine.Builder.Start<TlsClientHandshake.RecordAccumulateStateMachine>(ref machine);
			return machine.Builder.Task;
		}

		public System.Threading.Tasks.Task ProcessKeyExchangeAsync(PacketBuffer buffer) {
			return ProcessHandshakeMessageAsync(buffer);
		}

		private void DeriveTls13Secrets(bool isServer) {
			// Hashes the transcript, then derives both application traffic secrets and the
			// exporter secret from that hash. Keys and IVs come from the traffic secrets, so the
			// two secrets must exist before the later steps run.
			byte[] messages = GetHandshakeHash();
			LogHexDump("data for h4, hsMessages", messages);
			byte[] handshakeHash = activeState.ComputeFinishedHash(messages);
			LogHexDump("h4", handshakeHash);
			CipherSuite2 suite = activeState.GetKeyContext(isServer);
			clientTrafficSecret = CipherSuite2.ComputeKeyedPrf(suite.GetHashKind(), activeState.ServerRandom, TlsConstants.ClientAppTrafficLabel, handshakeHash, TlsConstants.EmptyLabel);
			// Key log lines are written only when hashName is non-empty.
			if (hashName.Length > 0) this.WriteKeyLog("CLIENT_TRAFFIC_SECRET_0", activeState.SessionId, clientTrafficSecret);
			LogHexDump("context.Tls13_ClientTrafficSecret", clientTrafficSecret);
			serverTrafficSecret = CipherSuite2.ComputeKeyedPrf(suite.GetHashKind(), activeState.ServerRandom, TlsConstants.ServerAppTrafficLabel, handshakeHash, TlsConstants.EmptyLabel);
			if (hashName.Length > 0) this.WriteKeyLog("SERVER_TRAFFIC_SECRET_0", activeState.SessionId, serverTrafficSecret);
			LogHexDump("context.Tls13_ServerTrafficSecret", serverTrafficSecret);
			// ClientWriteIv receives the exporter secret here.
			activeState.ClientWriteIv = CipherSuite2.ComputeKeyedPrf(suite.GetHashKind(), activeState.ServerRandom, TlsConstants.ExporterMasterSecretLabel, handshakeHash, TlsConstants.EmptyLabel);
			if (hashName.Length > 0) this.WriteKeyLog("EXPORTER_SECRET", activeState.SessionId, activeState.ClientWriteIv);
			LogHexDump("context.Tls13_ExportSecret", activeState.ClientWriteIv);
			// Per the labels, ServerWriteIv receives the client traffic key, ClientMacKey the
			// client IV, ServerMacKey the server key and PskIdentity the server IV, with lengths
			// taken from the suite.
			activeState.ServerWriteIv = CipherSuite2.ComputeTlsPrf(suite.GetHashKind(), clientTrafficSecret, StringUtil.Utf8Bytes("key"), CryptoProviderBase.emptyBytes, suite.GetKeyLength(), TlsConstants.EmptyLabel);
			LogHexDump("context.Tls13_ClientTrafficKey", activeState.ServerWriteIv);
			activeState.ClientMacKey = CipherSuite2.ComputeTlsPrf(suite.GetHashKind(), clientTrafficSecret, StringUtil.Utf8Bytes("iv"), CryptoProviderBase.emptyBytes, suite.GetNonceLength(), TlsConstants.EmptyLabel);
			LogHexDump("context.Tls13_ClientTrafficIV", activeState.ClientMacKey);
			activeState.ServerMacKey = CipherSuite2.ComputeTlsPrf(suite.GetHashKind(), serverTrafficSecret, StringUtil.Utf8Bytes("key"), CryptoProviderBase.emptyBytes, suite.GetKeyLength(), TlsConstants.EmptyLabel);
			LogHexDump("context.Tls13_ServerTrafficKey", activeState.ServerMacKey);
			activeState.PskIdentity = CipherSuite2.ComputeTlsPrf(suite.GetHashKind(), serverTrafficSecret, StringUtil.Utf8Bytes("iv"), CryptoProviderBase.emptyBytes, suite.GetNonceLength(), TlsConstants.EmptyLabel);
			LogHexDump("context.Tls13_ServerTrafficIV", activeState.PskIdentity);
		}

		/// <summary>
		/// Maps each comma-separated scheme name to its id and keeps only the ids matching the
		/// certificate's key. A null certificate or any key code other than 1, 3 or 4 returns an
		/// empty list.
		/// </summary>
		private static ObjectList2 FilterCipherSuites(Certificate2 certificate, string schemes) {
			string[] names = StringUtil.SplitText(schemes, ",", true, false);
			int[] ids = new int[names.Length];
			for (int i = 0; i < names.Length; i++) {
				ids[i] = TlsConstants.GetSignatureSchemeId(names[i]);
			}
			ObjectList2 result = new ObjectList2();
			int keyAlgorithm = 0;
			if (certificate != null) {
				keyAlgorithm = certificate.GetKeyAlgorithmCode();
			}
			if (keyAlgorithm == 1) {
				for (int i = 0; i < ids.Length; i++) {
					int id = ids[i];
					bool isRsaPss = id == 2052 || id == 2053 || id == 2054;
					if (isRsaPss) {
						result.Add((object)id);
					}
				}
			} else if (keyAlgorithm == 3) {
				// Code 3 takes the EC key and code 4 the Ed key; each keeps only the one scheme id
				// paired with the key's curve id, so a list can hold several matches only if that
				// id repeats.
				int curve = ((EcParams)CertificateIssuer.ExtractEcKey(certificate)).curveId;
				for (int i = 0; i < ids.Length; i++) {
					int id = ids[i];
					if (curve == 0 && id == 1027) {
						result.Add((object)id);
					} else if (curve == 1 && id == 1283) {
						result.Add((object)id);
					} else if (curve == 2 && id == 1539) {
						result.Add((object)id);
					}
				}
			} else if (keyAlgorithm == 4) {
				int curve = ((EcParams)CertificateIssuer.ExtractEdKey(certificate)).curveId;
				for (int i = 0; i < ids.Length; i++) {
					int id = ids[i];
					if (curve == 3 && id == 2055) {
						result.Add((object)id);
					} else if (curve == 4 && id == 2056) {
						result.Add((object)id);
					}
				}
			}
			return result;
		}

	}
}

/*
 * Runs both sides of a TLS/SSL connection over an IBufferStream. Incoming bytes are cut into
 * records, decrypted, and routed to the handshake, alert, ChangeCipherSpec or application-data
 * handlers; outgoing data is split into records and encrypted with the active keys. Two
 * HandshakeState objects carry the work: handshakeState holds the negotiation in progress, and
 * activeState holds the keys that protect records now, while the integer state field records which
 * message is expected next. Every handshake message sent or received is appended to
 * handshakeMessages, whose hash feeds Finished, CertificateVerify and the TLS 1.3 key schedule, so
 * the order of append and compute calls matters. Setters run before StartHandshake; after that,
 * ProcessIncomingBytes drives the exchange and WriteAppData and ReadAppData move application data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;

namespace CloudStorage2 {
	// Helper class implementing high-level SSL functions shared by client and server components
	internal sealed class SslEngine : IConnectionStream {
		/// <summary>
		/// Cipher mode passed to both CreateTicket and OpenTicket; the two must agree, or tickets
		/// issued by this process cannot be read back.
		/// </summary>
		private const CipherMode TicketCipherMode = (CipherMode)6;
		/// <summary>
		/// Default for tls13SignatureAlgorithms, and the list ValidateTls13SigAlgs checks each
		/// configured item against; names become ids through TlsUtilities.SignatureSchemeFromName.
		/// </summary>
		private const string Tls13SignatureSchemes = "rsa_pss_sha256,rsa_pss_sha384,rsa_pss_sha512,rsa_pkcs1_sha256,rsa_pkcs1_sha384,rsa_pkcs1_sha512,ecdsa_secp256r1_sha256,ecdsa_secp384r1_sha384,ecdsa_secp521r1_sha512,ed25519,ed448";
		/// <summary>
		/// Every group name this engine knows for TLS 1.3. It is the default for
		/// tls13SupportedGroups, the allowed set in ValidateSupportedGroups when tls13 is true, and
		/// the list a group requested by a HelloRetryRequest must belong to.
		/// </summary>
		private const string AllNamedGroups = "ecdhe_x25519,ecdhe_x448,ecdhe_secp256r1,ecdhe_secp384r1,ecdhe_secp521r1,ffdhe_2048,ffdhe_3072,ffdhe_4096,ffdhe_6144,ffdhe_8192";
		/// <summary>
		/// Subset of groups still offered or accepted when CryptoBase.UseFipsCompliantApi is set;
		/// names missing here are skipped in BuildHelloExtensions and OnClientHello.
		/// </summary>
		private const string FipsNamedGroups = "ecdhe_secp256r1,ecdhe_secp384r1,ecdhe_secp521r1,ffdhe_2048,ffdhe_3072,ffdhe_4096,ffdhe_6144,ffdhe_8192";
		/// <summary>
		/// Default for tls13KeyShareGroups. Only groups named here get a key share generated for
		/// the first ClientHello; the others are only listed in supported_groups.
		/// </summary>
		private const string DefaultKeyShareGroups = "ecdhe_x25519,ecdhe_secp256r1,ecdhe_secp384r1,ffdhe_2048,ffdhe_3072";
		/// <summary>
		/// Default TLS 1.2 group list, and the only names ValidateSupportedGroups accepts when
		/// tls13 is false.
		/// </summary>
		private const string Tls12NamedGroups = "ecdhe_secp256r1,ecdhe_secp384r1,ecdhe_secp521r1";
		/// <summary>
		/// Semicolon-separated CA bundle files read by KeyCertificateCodec.LoadSystemCertificates.
		/// They supply the CA names in a TLS 1.2 CertificateRequest and help complete our own chain
		/// in SendCertificate.
		/// </summary>
		private const string SystemCaBundles = "/etc/ssl/ca-bundle.pem;/etc/pki/tls/certs/ca-bundle.crt;/etc/ssl/certs/ca-certificates.crt;/etc/pki/tls/cacert.pem";

		// Public stuff
		public SslEngine(bool mode, int flags) {
			// mode is fixed for the life of the engine. True makes StartHandshake send the first
			// hello and makes VerifyPeerCertificate use FireServerAuthentication; false makes the
			// engine wait for a ClientHello. flags go unchanged to the certificate validator, and
			// bit 31 of them turns off the server-name match.
			serverMode = mode; connectionFlags = flags;
		}
		/// <summary>
		/// Sets checkRevocationLocally, which VerifyPeerCertificate passes to the certificate
		/// validator; serverMode itself changes only in the constructor.
		/// </summary>
		public void SetServerModeFlag(bool value) { checkRevocationLocally = value; }
		public bool IsServerMode() {
			return serverMode;
		}
		
		// SSL parameters
		public void SetLocalCert(Certificate4 cert) {
			// This certificate is presented and signed with. CreateHandshakeState copies it into
			// each new HandshakeState, and on the accepting side the certificate-select event in
			// OnClientHello may replace it.
			localCertificate = cert;
		}
		/// <summary>
		/// On the accepting side this makes SendServerFlight send a CertificateRequest (unless the
		/// suite is anonymous DH), and makes OnCertificate fail when the peer sends no certificate.
		/// </summary>
		public void SetRequireClientCert(bool value) { // AuthenticateClients
			requireClientCert = value;
		}
		/// <summary>
		/// Returns the SessionEntry set by the caller or created during a handshake, typed as
		/// object; null before either.
		/// </summary>
		public object GetSessionObject() { // SSLSession
			return session;
		}
		public void SetSessionObject(object value) { // SSLSession
			// Objects that are not a SessionEntry are ignored and the current session stays. A
			// session set here is offered for resumption when CreateHandshakeState finds it valid
			// and matching serverName.
			if (value is SessionEntry) session = (SessionEntry)value;
		}
		public void SetSessionCache(SessionCache cache) {
			// FindSession looks up resumable sessions on the accepting side in this cache, and
			// StoreSession fills it from SendChangeCipherSpec; null turns both off.
			sessionCache = cache;
		}
		public void SetProtocolFlags(int flags) { // SSLAcceptableVersions
			// Bit mask tested by the Has...Flag methods. The default 65535 sets every bit they
			// test; IsVersionEnabled shows which mask enables which version number.
			protocolFlags = flags;
		}
		public void SetRecordStateEnabled(bool value) {
			// Passed to SetEnabled on both record states of every HandshakeState made by
			// CreateHandshakeState, so it only affects handshakes that start later.
			recordStateEnabled = value;
		}
		public void SetKeyLogFile(string value) { // SSLKeyLogFile
			// When non-empty, WriteKeyLog appends one line per derived secret to this file:
			// CLIENT_RANDOM for TLS 1.2 and earlier, the traffic secrets for TLS 1.3. An empty
			// string turns logging off.
			keyLogFile = value;
		}
		public void SetTls12SupportedGroups(string value) { // TLS12SupportedCurves
			// Comma-separated group names offered in supported_groups for TLS 1.2 ECDHE suites and
			// intersected with a client's list in OnClientHello; ValidateSupportedGroups with
			// tls13 false can check values beforehand.
			tls12SupportedGroups = value;
		}
		public void SetTls12SignatureAlgorithms(string value) { // TLS12SignatureAlgorithms
			// Comma-separated hash-sig pairs. They are sent as signature_algorithms in a TLS 1.2
			// style ClientHello, and VerifyPeerCertificate uses them on the connecting side to
			// restrict the peer's chain.
			tls12SignatureAlgorithms = value;
		}
		public void SetTls13SignatureAlgorithms(string value) { // TLS13SignatureAlgorithms
			// Comma-separated scheme names. They limit what the TLS 1.3 ClientHello and
			// CertificateRequest advertise, and which schemes GetSignatureSchemesForCertificate
			// lets our certificate sign with.
			tls13SignatureAlgorithms = value;
		}
		public void SetTls13Groups(string value) {
			// Group names offered in TLS 1.3 supported_groups and accepted from a client; which of
			// them get key shares is a separate setting.
			tls13SupportedGroups = value;
		}
		public void SetTls13KeyShareGroups(string value) {
			// A group from tls13SupportedGroups gets a key share in the first ClientHello when its
			// name occurs in this string, found by string Contains over the whole comma-separated
			// value.
			tls13KeyShareGroups = value;
		}
		public void SetCaptureTrace(bool value) { // DebugTrace
			// Turns on TraceRecord, which reports each record sent or received through FireStatus
			// as a hex dump.
			captureTrace = value;
		}
		public void SetClientCertPath(string value) {
			// SendCertificate loads this string into a CertificateStore2, and its certificates
			// serve as extra intermediates when our own chain is built.
			clientCertPath = value;
		}
		public void SetTrustedCaFile(string value) {
			// Passed as the trusted CA file to the certificate validator in VerifyPeerCertificate.
			trustedCaFile = value;
		}
		public void SetTlsOptions(DigestOptions options) {
			// This object is read in several places: UseSessionAlgorithms enables
			// extended_master_secret, IsVerbose changes how a non-resumed handshake is reported,
			// and ComputeFlags and ExpectedChecksum feed certificate validation. It must not be
			// null.
			tlsOptions = options;
		}
		public void SetAlpnProtocols(string value) {
			// Comma-separated ALPN names sent in the ClientHello; names longer than 255 characters
			// are dropped when the extension is built.
			alpnProtocols = value;
		}
		public string GetNegotiatedAlpn() {
			// Protocol taken from the peer's ALPN answer in ServerHello or EncryptedExtensions;
			// StartHandshake resets it to empty.
			return negotiatedAlpn;
		}
		public void SetAllowWeakDh(bool value) { // AllowWeakDHKeyExchange
			// When false, OnDhServerKeyExchange refuses a server DH prime shorter than 1024 bits;
			// the value also goes to the cipher suite filter and selector.
			allowWeakDh = value;
		}
		public void SetDhKeySize(int value) { // DHKeySize
			// Prime size given to KeyExchange.ConfigureGroup when this side sends a DHE
			// ServerKeyExchange.
			dhKeySize = value;
		}
		/// <summary>
		/// The Use... and Enable... methods below only forward to the matching setters.
		/// </summary>
		public void EnableRecordState(bool value) { SetRecordStateEnabled(value); }
		public void UseTls12SignatureAlgorithms(string value) { SetTls12SignatureAlgorithms(value); }
		public void UseTls12SupportedGroups(string value) { SetTls12SupportedGroups(value); }
		public void UseTls13SignatureAlgorithms(string value) { SetTls13SignatureAlgorithms(value); }
		public void UseTls13KeyShareGroups(string value) { SetTls13KeyShareGroups(value); }
		public void UseAlpnProtocols(string value) { SetAlpnProtocols(value); }
		public void UseDhKeySize(int value) { SetDhKeySize(value); }
		public void SetServerName(string value) {
			// The certificate validator checks the peer certificate against this name
			// (certificateServerName). It is separate from serverName, which drives SNI, session
			// matching and the ValidateServerName check.
			certificateServerName = value;
		}
		public bool HasTls10Flag() { // allow/disallow SSL30 session
			// Tests mask 48 (bits 4 and 5). IsVersionEnabled and NegotiateVersion treat it as
			// enabling version 768, and SendInitialHello uses it to pick the SSL2-format hello.
			return (protocolFlags & 48) != 0;
		}
		public bool HasTls11Flag() { // allow/disallow TLS10 session
			// Tests mask 192 (bits 6 and 7); IsVersionEnabled, NegotiateVersion and
			// BuildHelloExtensions treat it as enabling version 769.
			return (protocolFlags & 192) != 0;
		}
		public bool HasTls12Flag() { // allow/disallow TLS11 session
			// Tests mask 768 (bits 8 and 9); the version checks treat it as enabling version 770.
			return (protocolFlags & 768) != 0;
		}
		public bool HasTls13Flag() { // allow/disallow TLS12 session
			// Tests mask 3072 (bits 10 and 11). The version checks treat it as enabling version
			// 771, and it makes GetMaxVersion return 771.
			return (protocolFlags & 3072) != 0;
		}
		public bool HasTls13OnlyFlag() { // allow/disallow TLS13 session
			// Tests mask 12288 (bits 12 and 13). The version checks treat it as enabling version
			// 772, and while it is set the ClientHello carries supported_versions, key_share and
			// the TLS 1.3 signature list.
			return (protocolFlags & 12288) != 0;
		}
		
		public void SetServerNameOverride(string value) { // Hostname
			// serverName is matched against cached sessions, stored with new sessions and tickets,
			// and checked against the peer certificate in VerifyPeerCertificate.
			serverName = value;
		}
		
		public string GetCipherFilter() {
			return cipherFilter;
		}
		public void SetCipherFilter(string value) {
			// Null or empty becomes "*"; the stored filter is upper-cased with the invariant
			// culture before it reaches CipherSuite.FilterSuiteIds and SelectSuite.
			if (value == null || value.Length == 0) value = "*";
			cipherFilter = value.ToUpper(System.Globalization.CultureInfo.InvariantCulture);
		}
		public void SetVerifyPeer(bool value) { // ReuseSSLSession
			// Sets reuseSession. When false, CreateHandshakeState ignores the saved session and
			// CanResumeSession returns false, so no session id, ticket or PSK is offered.
			reuseSession = value;
		}
		public bool IsClientModeValue() {
			// clientMode is read only in OnCertificate: when false, only the first certificate of
			// the peer's list is read.
			return this.clientMode;
		}
		public void SetClientMode(bool value) {
			this.clientMode = value;
		}
		public void SetAllowRenegotiation(bool value) { // allow/disallow Rehandshake
			// Checked when a ClientHello or HelloRequest arrives on an established connection; on
			// the connecting side it also seeds secureRenegotiation in StartHandshake.
			allowRenegotiation = value;
		}
		public bool GetAllowRenegotiation() {
			return allowRenegotiation;
		}
		public void SetExtraClientHello(byte[] value) { // ExtraExtensionData
			// These bytes are appended unchanged to the ClientHello extensions block, so they must
			// already be complete type/length/data entries. They are placed before pre_shared_key,
			// which has to stay last.
			this.extraClientHelloData = value;
		}
		public bool IsHandshaking() { // status
			// True in every state except 10 (established) and 20 (closed); WriteAppData and
			// SendApplicationData wait while it is true.
			return state != 10 && state != 20;
		}
		public object GetNullSession() { // ssl status
			return null;
		}
		public Hashtable GetSslInfoTable() { // ssl attributes
			// OnHandshakeComplete and FireServerAuthentication store keys such as
			// SSLNegotiatedVersion and SSLNegotiatedCipherSuite here; the caller gets the live
			// table itself.
			return sslInfo;
		}
		public CipherSuite GetCurrentCipherInfo() {
			// Reads the active read transform, so it needs activeState, which stays null until the
			// first key switch.
			return this.activeState.ReadState.Transform;
		}
		public byte[] GetClientHandshakeSecret() {
			// This and the next three secrets come from the TLS 1.3 key schedule
			// (DeriveHandshakeSecrets, DeriveApplicationSecrets) and stay null for earlier
			// versions.
			return clientHandshakeSecret;
		}
		public byte[] GetServerHandshakeSecret() {
			return serverHandshakeSecret;
		}
		public byte[] GetClientTrafficSecret() {
			return clientTrafficSecret;
		}
		public byte[] GetServerTrafficSecret() {
			return serverTrafficSecret;
		}
		public void SetSendCertRequest(bool value) {
			// This flag makes SendRecordPayload write payloads with no record header or
			// encryption, makes OnFinished switch the read context first, and lets
			// BuildHelloExtensions send sessionTicket as extension 57.
			sendCertRequest = value;
		}
		public byte[] GetSessionTicket() {
			// sessionTicket is filled from extension 57 in EncryptedExtensions, and
			// BuildHelloExtensions sends it back as extension 57 when sendCertRequest is set.
			return sessionTicket;
		}
		public void SetSessionTicket(byte[] value) {
			sessionTicket = value;
		}
		/// <summary>
		/// Resets the per-handshake fields, then either sends the first hello (serverMode true) or
		/// sets state 2 to wait for a ClientHello. The stream has to be set first, because every
		/// send ends in WriteRaw.
		/// </summary>
		public void StartHandshake(IBufferStream value) {
			stream = value;
			try {
				// With activeState cleared, the hello goes out in the clear and
				// CreateHandshakeState carries nothing over from an earlier connection.
				this.activeState = handshakeState = null;
				negotiatedAlpn = "";
				extendedMasterSecret = false;
				rehandshakeInProgress = false;
				remoteSignatureScheme = localSignatureScheme = "";
				if (serverMode) { 
					// On the connecting side, renegotiation_info is offered only when
					// renegotiation is allowed.
					secureRenegotiation = allowRenegotiation;
					SendInitialHello(); 
				}
				else {
					secureRenegotiation = false;
					// State 2: only a ClientHello, or an SSL2-format record, is accepted next.
					state = 2;
				}
			}
			catch (Exception ex) {
				// Any failure is reported to the stream and the event sink, then rethrown wrapped;
				// the handshake cannot continue after that.
				BroadcastException(ex);
				throw new CryptoException(ex); // irrecoverable
			}
		}
		public void ShutdownEngine() {
			// The first call sends close_notify and moves to state 20; a call once already closed
			// only detaches the stream. Send errors are ignored because the peer may already have
			// closed the connection.
			if (state != 20) {
				try {
					this.SendCloseNotify(); // CloseNotify
				}
				catch (Exception) {
					// peer could have terminated the connection
				}
				state = 20;
			}
			else { // reset stream pointer
				stream = null;
			}
		}
		public bool HasPendingAppData() { // IsEncrypted
			// True while decrypted data waits because the stream accepted less than was delivered;
			// ReadAppData drains it.
			return pendingAppData != null;
		}
		/// <summary>
		/// Copies min(buffer space, count, pending length) bytes and keeps the rest. Example: 100
		/// bytes pending and count 40 with room in buffer: 40 bytes are copied and 60 stay pending.
		/// pendingAppData must not be null, so callers check HasPendingAppData first.
		/// </summary>
		public int ReadAppData(byte[] buffer, int pos, int count) {
			// get decrypted data
			count = System.Math.Min(buffer.Length - pos, count);
			count = System.Math.Min(pendingAppData.Length, count);
			ArrayHelper.ArrayCopy(pendingAppData, 0, buffer, pos, count);
			if (count < pendingAppData.Length) {
				pendingAppData = ByteArrayHelper.CopyBytes(pendingAppData, count, pendingAppData.Length - count);
			}
			else {
				pendingAppData = null;
			}
			return count;
		}
		/// <summary>
		/// Joins any leftover partial record with the new bytes, processes every complete record,
		/// and lets ExtractRecord keep the unused tail in pendingRecordData. Errors are broadcast
		/// and always leave as CryptoException; zero new bytes does nothing.
		/// </summary>
		public void ProcessIncomingBytes(byte[] data, int pos, int count) {
			if (count == 0) return;
			Exception error = null;
			ByteReader reader = null;
			// Only building the joined buffer happens under readLock; record processing runs
			// outside it.
			lock (readLock) {
				int pendingLength = pendingRecordData != null ? pendingRecordData.Length : 0;
				reader = new ByteReader(pendingLength + count);
				if (pendingLength > 0) {
					reader.WriteBytes(pendingRecordData);
				}
				reader.WriteBytes(data, pos, count);
			}
			try {
				ProcessRecords(reader);
			}
			catch (Exception ex) {
				error = ex;
			}
			if (error != null) {
				BroadcastException(error);
				if (error is CryptoException) {
					throw (CryptoException)error;
				}
				throw new CryptoException(error);
			}
			// A close_notify received in this batch moved state to 20, so the stream is told to
			// release its handler.
			if (state == 20 && stream != null) {
				stream.ReleaseHandler(true); // CloseNotify alert received
			}
		}
		/// <summary>
		/// writeLock serialises writers. After shutdown the bytes go to the stream without
		/// encryption. Otherwise the call waits until the handshake has finished, or until a
		/// rehandshake is in progress (then the current keys still apply), and sends the data as
		/// records.
		/// </summary>
		public void WriteAppData(byte[] data, int pos, int count, int mode) { // EncryptMessage
			lock (writeLock) {
				if (state == 20 && stream != null) {
					// shutting down, send via stream directly
					stream.SendWithTag(data, pos, count, mode, count);
					return;
				}
				// Each pass asks the stream to poll; the loop ends only when the incoming path
				// moves state to 10 or 20 or sets rehandshakeInProgress.
				while (this.IsHandshaking() && !rehandshakeInProgress) { WaitForData(); }
				try {
					this.SendApplicationData(data, pos, count, mode);
				}
				catch (Exception ex) {
					BroadcastException(ex);
					if (ex is CryptoException) {
						throw;
					}
					throw new CryptoException(ex);
				}
			}
		}
		public void SetEventSinks(object value) {
			// One object may implement both interfaces and then serves both roles; an object
			// implementing neither leaves both sinks unchanged.
			if (value is ISslEventSink) eventSink = (ISslEventSink)value;
			if (value is IFolderEvents) certificateEvents = (IFolderEvents)value;
		}
		private HashAlgorithm CreateSignatureHash(string hashName) { // hash
			// Hash for key-exchange signatures. The provider-backed algorithm is used when
			// activeState, or failing that handshakeState, is at least TLS 1.0 but neither SSL 3.0
			// nor TLS 1.2; otherwise CryptoUtilities.CreateHashAlgorithm.
			bool useProvider = this.activeState != null && this.activeState.IsAtLeastTls10() && !this.activeState.IsSsl30() && !this.activeState.IsTls12();
			if (!useProvider) useProvider = handshakeState != null && handshakeState.IsAtLeastTls10() && !handshakeState.IsSsl30() && !handshakeState.IsTls12();
			if (useProvider) {
				return CryptoUtilities.CreateHashAlgorithmFromProvider(hashName);
			}
			else return CryptoUtilities.CreateHashAlgorithm(hashName);
		}
		 
		// Private stuff
		private void ReportError(int code, string message) {
			// notify exception to engine
			if (stream != null) {
				// ReportError tells the stream and the user about a problem without throwing, for
				// cases such as chain building or certificate warnings where the handshake goes
				// on.
				stream.OnError(new CryptoException(code, message));
			}
			// notify exception to user
			if (eventSink != null) {
				CryptoBase component = eventSink as CryptoBase;
				if (component != null) {
					component.FireError(code, message);
				}
			}
		}
		/// <summary>
		/// Converts ex to a CryptoException and tells the stream and the user. Unless the handshake
		/// had finished (state 10), it also completes the pending handshake with this error so a
		/// waiting client is released. It does not throw.
		/// </summary>
		private void BroadcastException(Exception ex) { // BroadcastException
			// convert to native control-based exception
			CryptoException error;
			if (ex is CryptoException) error = (CryptoException)ex;
			else error = new CryptoException(ex);

			// notify exception to engine
			if (stream != null) {
				stream.OnError(error);
			}
			// notify exception to user
			if (eventSink != null) {
				CryptoBase component = eventSink as CryptoBase;
				// The user sees the original exception's message, not the wrapper's.
				if (component != null) component.FireError(error.Code(), ex.Message);
			}
			if (state != 10) { // disconnect
				NotifyHandshakeDone(error);
			}
		}
		private void FireStatus(string message) {
			// fire SSLStatus
			if (eventSink != null) {
				eventSink.FireSSLStatus(message);
			}
		}
		/// <summary>
		/// Lets the user overrule validation. accept starts true only for status 0 and the event
		/// may flip it either way; a non-zero status is put in brackets in front of the message.
		/// Without an event sink only status 0 is accepted.
		/// </summary>
		private bool FireServerAuthentication(byte[] certData, Certificate4 cert, uint status, string message) {
			// fire SSLServerAuthentication
			if (eventSink != null) {
				// The key-exchange name is stored before the event so handlers can read it from
				// sslInfo; TLS 1.3 reports the group of the active key share.
				string keyExchange = isTls13 ? TlsUtilities.GroupName(this.activeState.SigningKey.GetRequestedSize()) : handshakeState.ReadState.Transform.GetKeyExchangeName();
				ThreadWaiter.Store(sslInfo, "SSLNegotiatedKeyExchange", keyExchange);
				bool[] accept = { status == TlsUtilities.ZeroUInt };
				if (status != TlsUtilities.ZeroUInt) message = "[" + ByteArrayHelper.IntText((int)status) + "] " + message;
				eventSink.FireSSLServerAuthentication(certData, cert.GetSubjectName(), cert.GetIssuerName(), message, accept);
				return accept[0];			
			}
			else return status == TlsUtilities.ZeroUInt;
		}
		private void NotifyHandshakeDone(CryptoException error) {
			// Only a SecureSocketClient sink is told the result (null means success) and has
			// lastError set; the stream is told to go idle in every case.
			if (eventSink != null) {
				if (eventSink is SecureSocketClient) {
					SecureSocketClient client = (SecureSocketClient)eventSink;
					lastError = error;
					client.CompleteSslHandshake(error);
				}
			}
			if (stream != null) {
				stream.OnIdle();
			}
		}
		private void FireCertificateSelect(string cipherSuites, string signatureSchemes, int[] storeType, string[] store, string[] password, string[] subject) {
			// The one-element arrays are in/out slots: the handler may replace store type, store,
			// password and subject, and OnClientHello compares them with the current certificate
			// afterwards.
			if (certificateEvents != null) certificateEvents.OnCertificateSelect("", cipherSuites, signatureSchemes, storeType, store, password, subject);
		}
		/// <summary>
		/// Same accept logic as FireServerAuthentication, for the peer certificate checked on the
		/// accepting side; without certificate events only status 0 is accepted.
		/// </summary>
		private bool FireClientAuthentication(byte[] certData, Certificate4 cert, uint status, string message) {
			// fire ClientAuthentication
			if (certificateEvents != null) {
				bool[] accept = { status == TlsUtilities.ZeroUInt };
				if (status != TlsUtilities.ZeroUInt) message = "[" + ByteArrayHelper.IntText((int)status) + "] " + message;
				certificateEvents.OnClientCertificateRequest("", certData, cert.GetSubjectName(), cert.GetIssuerName(), message, accept);
				return accept[0];			
			}
			else return status == TlsUtilities.ZeroUInt;
		}
		/// <summary>
		/// Asks the stream to poll for input so the handshake can advance while a writer waits;
		/// without an event sink nothing is requested.
		/// </summary>
		private void WaitForData() {
			// wait for data from peer
			if (eventSink != null) {
				stream.RequestPoll();
			}
		}
		private void BeginBuffering() {
			// From here until FlushBuffered, WriteRaw appends to outputBuffer instead of sending,
			// so several handshake records leave in one stream write. The 16384 only sizes the new
			// buffer.
			outputBuffer = new ByteReader(16384);
		}
		private void FlushBuffered() {
			// outputBuffer is cleared before the write so that WriteRaw sends to the stream
			// instead of appending to the buffer it is flushing.
			ByteReader buffered = outputBuffer;
			outputBuffer = null;
			WriteRaw(buffered);
		}
		/// <summary>
		/// Splits data into records of at most 16384 bytes; example: 40000 bytes become 16384,
		/// 16384 and 7232. Mode 2 also hands a copy of each chunk to stream.SendTagged, and mode 3
		/// hands it null after each chunk.
		/// </summary>
		private void SendApplicationData(byte[] buffer, int pos, int count, int mode) {
			int remaining = count;
			while (remaining > 0) {
				int chunk = System.Math.Min(16384, remaining);
				while (this.IsHandshaking() && !rehandshakeInProgress) { WaitForData(); } // wait for event
				// Type 23 is application data; the version comes from activeState, which must
				// exist by now.
				SendRecord((byte)23, this.activeState.ProtocolVersion, buffer, pos, chunk);
				if (mode == 2 && stream != null) {
					// keep send payload through channel
					byte[] payload = ByteArrayHelper.CopyBytes(buffer, pos, chunk);
					stream.SendTagged(payload);
				}
				else if (mode == 3 && stream != null) {
					// This is end of stream -> clear sending keeper
					stream.SendTagged(null);
				}
				pos += chunk;
				remaining -= chunk;
			}
		}
		/// <summary>
		/// The normal path frames the payload as a record through SendRecord. With sendCertRequest
		/// set, the payload bytes go out as they are, with no header and no encryption.
		/// </summary>
		private void SendRecordPayload(byte contentType, short version, ByteReader payload) {
			if (sendCertRequest) { // no need for ssl encryption
				WriteRaw(payload);
				if (captureTrace) this.TraceRecord(payload, null, true);
			}
			else {
				SendRecord(contentType, version, payload.GetContent(), 0, payload.GetLength()); 
			}
		}
		/// <summary>
		/// Builds type, version, 2-byte length and payload. Once the active write state is
		/// encrypted, the record goes to EncryptAndSend, which reads that header back, so the
		/// ByteReader is rewound first. TLS 1.3 always puts 0x0303 in the header.
		/// </summary>
		private void SendRecord(byte contentType, short version, byte[] buffer, int pos, int count) {
			if (isTls13) {
				version = 0x0303;
			}
			ByteReader record = NewRecordHeader(contentType, version);
			record.WriteUInt16(count);
			record.WriteBytes(buffer, pos, count);
			if (this.activeState != null && this.activeState.IsWriteEncrypted()) {
				record.Rewind();
				EncryptAndSend(record);
			}
			else {
				WriteRaw(record);
				if (captureTrace) this.TraceRecord(record, null, true);
			}
		}
		private void SendHandshake(ByteReader message) {
			// The length is patched first, then the finished message enters handshakeMessages
			// before it is sent, so any hash taken after this call includes it. handshakeMessages
			// must not be null here.
			this.SetHandshakeLength(message);
			handshakeMessages.WriteBytes(message.GetContent());
			SendRecordPayload((byte)22, handshakeState.ProtocolVersion, message);
		}
		private void SetHandshakeLength(ByteReader message) {
			// Length excludes the 4-byte header: a 42-byte message gets 38 in bytes 1 to 3.
			int length = message.GetLength() - 4;
			message.PutUInt24At(1, length);
		}
		private void FailWithAlert(int alert, string message) {
			// Fatal alert (level 2), then a throw, so code after a call to this never runs.
			SendAlert(2, alert);
			throw new CryptoException(message);
		}
		/// <summary>
		/// Reads back the plaintext record built by SendRecord and writes its protected form. TLS
		/// 1.3 appends the real content type to the plaintext and labels the outer record 23. AEAD
		/// suites build nonce and additional data from the sequence number; other suites add a MAC,
		/// block padding and, from TLS 1.1, a random IV before encrypting.
		/// </summary>
		private void EncryptAndSend(ByteReader record) {
			byte recordType = record.ReadByte();
			byte contentType = recordType;
			short version = record.ReadInt16();
			if (isTls13) { // TLS1.3
				recordType = 23;
			}
			int length = record.ReadInt16();
			ByteReader data = new ByteReader();
			// For non-AEAD suites this value serves both as the IV length and as the padding block
			// size.
			int blockSize = this.activeState.WriteState.Transform.GetExplicitNonceLength();
			byte[] plain = record.ReadBytes(length);
			ByteReader output;
			if (isTls13) { // TLS1.3
				DebugHexDump("AEAD plainText", plain);
				// No padding is added; the zero-fill loop below only matters for a non-zero
				// paddingLength.
				int paddingLength = 0;
				byte[] newBuf = new byte[plain.Length + 1 + paddingLength];
				ArrayHelper.ArrayCopy(plain, 0, newBuf, 0, plain.Length);
				newBuf[plain.Length] = contentType;
				for (int i = 0; i < paddingLength; i++) newBuf[plain.Length + i + 1] = 0;
				plain = newBuf;
				DebugHexDump("AEAD plainTextWithPadding", newBuf);
			}
			output = NewRecordHeader(recordType, version);
			if (this.activeState.WriteState.Transform.IsAead()) { // AEAD
				ByteReader nonce = new ByteReader(), additionalData = new ByteReader();
				// Taking the sequence number advances it, so every record gets a different nonce.
				long sequence = this.activeState.WriteState.NextSequenceNumber();
				if (isTls13) { // TLS1.3
					// TLS 1.3 nonce is the write IV XOR the sequence number. Additional data is
					// the outer header with the ciphertext length, that is inner plaintext plus
					// tag; example: 100 data bytes and a 16-byte tag give inner plaintext 101 and
					// length field 117.
					byte[] iv = this.activeState.WriteState.GetKeyMaterial();
					// encrypt the sequence number
					nonce.WriteBytes(ComputeTls13Nonce(iv, sequence));
					// store the additional_data
					additionalData.AppendByte(recordType);
					additionalData.WriteInt16(version);
					additionalData.WriteUInt16(plain.Length + this.activeState.WriteState.Transform.GetTagSize());
				}
				else { // TLS1.2
					// TLS 1.2: the nonce is the implicit part from GetKeyMaterial followed by the
					// 8-byte sequence number, which also goes in front of the ciphertext as the
					// explicit nonce; additional data carries the plaintext length.
					nonce.WriteBytes(this.activeState.WriteState.GetKeyMaterial());
					nonce.WriteUInt64(sequence);
					additionalData.WriteUInt64(sequence);
					additionalData.AppendByte(recordType);
					additionalData.WriteInt16(version);
					additionalData.WriteUInt16(length);
				}
				// setting to cipher context
				this.activeState.WriteState.Transform.UpdateAeadState(nonce.ToArray(), additionalData.ToArray(), null); 
				if (dumpInternals) {
					DebugHexDump("AEAD encrypt Nonce", nonce.ToArray());
					DebugHexDump("AEAD encrypt additional_data", additionalData.ToArray());
					DebugHexDump("AEAD encrypt Key", this.activeState.WriteState.Transform.GetIv());
				}
				// encrypt data + tag
				byte[] encrypted = this.activeState.WriteState.Transform.EncryptBlock(plain);
				DebugHexDump("AEAD encrypted data+tag", encrypted);
				if (isTls13) { // TLS1.3
					output.WriteUInt16(encrypted.Length);
					output.WriteBytes(encrypted);
				}
				else { // TLS1.2
					// The length counts the 8-byte explicit nonce plus ciphertext and tag.
					output.WriteUInt16(8 + encrypted.Length);
					output.WriteUInt64(sequence); // sequence number
					output.WriteBytes(encrypted);
				}
				WriteRaw(output);
			}
			else {
				// Block ciphers from TLS 1.1 on send a fresh random IV of one block ahead of the
				// data; RC4 and earlier versions do not.
				if (!this.activeState.WriteState.Transform.IsRc4() && this.activeState.IsTls11OrLater()) { // TLS1.1+ with block ciphers includes IV
					byte[] iv = CryptoUtilities.GenerateRandomBytes(blockSize);
					data.WriteBytes(iv);
				}
				data.WriteBytes(plain);
				long sequence = this.activeState.WriteState.NextSequenceNumber();
				// The MAC covers only the plaintext, together with the sequence number and outer
				// record type.
				this.AppendMac(plain, data, sequence, recordType);
				if (!this.activeState.WriteState.Transform.IsRc4()) {
					// adding to pad
					int len = data.GetLength();
					// Pads so that data, padding and the final length byte fill whole blocks;
					// every padding byte and the length byte hold paddingLen. Example with 16-byte
					// blocks: length 45 gives 46 % 16 = 14, pad 2, total 48; length 47 gives pad
					// 16, reset to 0, total 48.
					int paddingLen = blockSize - (len + 1) % blockSize;
					if (paddingLen == blockSize) paddingLen = 0;
					for (int i = 0; i < paddingLen; i++) data.WriteUInt8(paddingLen);
					data.WriteUInt8(paddingLen);
				}
				// encrypt
				byte[] clearText = data.ToArray();
				DebugHexDump("Plain", clearText);
				byte[] encrypted = this.activeState.WriteState.Transform.EncryptBlock(clearText);
				DebugHexDump("Encrypted", encrypted);
				output.WriteUInt16(encrypted.Length);
				output.WriteBytes(encrypted);
				WriteRaw(output);
			}
			if (captureTrace) this.TraceRecord(record, output, true);
		}
		private void WriteRaw(ByteReader record) {
			// Sends the whole content with tag 1, or appends it to outputBuffer while buffering;
			// with neither a stream nor a buffer the bytes go nowhere.
			byte[] buffer = record.GetContent();
			int count = record.GetLength();
			if (outputBuffer == null) {
				if (stream != null) {
					stream.SendWithTag(buffer, 0, count, 1, count);
				}
			}
			else outputBuffer.WriteBytes(buffer, 0, count);
		}
		private ByteReader NewRecordHeader(byte contentType, short version) {
			ByteReader header = new ByteReader();
			header.AppendByte(contentType);
			header.WriteInt16(version);
			return header;
		}
		private ByteReader NewHandshakeMessage(byte messageType) {
			// Type byte plus a 3-byte zero length that SetHandshakeLength fills in once the body
			// is complete.
			ByteReader message = new ByteReader();
			message.AppendByte(messageType);
			message.WriteUInt24(0);
			return message;
		}
		/// <summary>
		/// Reads a length prefix of sizeBytes bytes, then values of intSize bytes until that many
		/// bytes are used, and returns the bytes consumed including the prefix. Example (2, 2) over
		/// 00 04 00 17 00 18: total 4, items 23 and 24, returns 6.
		/// </summary>
		private static int ReadIntList(ByteReader reader, int sizeBytes, int intSize, ObjectList items) {
			int i = 0, total = 0;
			switch (sizeBytes) {
				case 1:
					total = reader.ReadByte();
					break;
				case 2:
					total = reader.ReadInt16();
					break;
				case 3:
					total = reader.ReadUInt24();
					break;
				case 4:
					total = reader.ReadInt32();
					break;
				default:
					throw new CryptoException("Invalid sizeBytes=" + sizeBytes);
			}
			while (i < total) {
				switch (intSize) {
					case 1:
						int byteValue = reader.ReadByte();
						items.Add(byteValue);
						i += intSize;
						break;
					case 2:
						int shortValue = reader.ReadInt16();
						items.Add(shortValue);
						i += intSize;
						break;
					case 3: 
						int threeByteValue = reader.ReadUInt24();
						items.Add(threeByteValue);
						i += intSize;
						break;
					case 4:
						int intValue = reader.ReadInt32();
						items.Add(intValue);
						i += intSize;
						break;
					default:
						i += intSize;
						throw new CryptoException("Invalid intSize=" + intSize);
				}
			}
			return i + sizeBytes;
		}
		/// <summary>
		/// Parses a length-prefixed list of (type, length, data) entries, such as an extensions
		/// block, into parallel lists; typeSize 0 means entries carry no type. Returns the bytes
		/// consumed including the prefix. Example (2, 2, 2) over 00 06 00 2b 00 02 03 04: one
		/// entry, type 43, data 03 04, returns 8.
		/// </summary>
		private static int ReadTypedItems(ByteReader reader, int sizeBytes, int typeSize, int itemLenSize, 
			ObjectList types, ObjectList items)
		{
			int i = 0, total = 0;
			switch (sizeBytes) {
				case 1:
					total = reader.ReadByte();
					break;
				case 2:
					total = reader.ReadInt16();
					break;
				case 3:
					total = reader.ReadUInt24();
					break;
				case 4:
					total = reader.ReadInt32();
					break;
				default:
					throw new CryptoException("Invalid sizeBytes=" + sizeBytes);
			}
			i += sizeBytes;
			while (i < total + sizeBytes) {
				// read type
				int type = 0;
				switch (typeSize) {
					case 0:
						break;
					case 1:
						type = reader.ReadByte();
						types.Add(type);
						break;
					case 2:
						type = reader.ReadInt16();
						types.Add(type);
						break;
					case 3: 
						type = reader.ReadUInt24();
						types.Add(type);
						break;
					case 4:
						type = reader.ReadInt32();
						types.Add(type);
						break;
					default:
						throw new CryptoException("Invalid typeSize=" + typeSize);
				}
				i += typeSize;
				int itemLength = 0;
				switch (itemLenSize) {
					case 1:
						itemLength = reader.ReadByte();
						break;
					case 2:
						itemLength = reader.ReadInt16();
						break;
					case 3: 
						itemLength = reader.ReadUInt24();
						break;
					case 4:
						itemLength = reader.ReadInt32();
						break;
					default:
						throw new CryptoException("Invalid itemLenSize=" + itemLenSize);
				}
				i += itemLenSize;
				byte[] item = reader.ReadBytes(itemLength);
				i += itemLength;
				items.Add(item);
			}
			return i;
		}
		/// <summary>
		/// Client side of TLS 1.3 EncryptedExtensions. server_name is skipped, supported_groups is
		/// only length-checked, ALPN and extension 57 are recorded, and any other type ends the
		/// handshake with alert 47. Returns the bytes consumed including the 2-byte block length so
		/// the caller can compare it with the body length.
		/// </summary>
		private int ReadEncryptedExtensions(ByteReader reader) {
			// read all extensions
			int total = reader.ReadInt16();
			int i = 0;
			while (i < total) {
				int type = (reader.ReadInt16() & 0xFFFF);
				int length = reader.ReadInt16();
				// i advances by the declared length before the body is read, so the loop bound
				// relies on each case reading exactly length bytes.
				i += 4 + length;
				switch (type) {
					case 0: // EXT_SERVER_NAME
						reader.Skip(length);
						break;
					case 1: // EXT_MAX_FRAGMENT_LENGTH
						reader.Skip(length);
						FailWithAlert(47, "Unsupported extension: EXT_MAX_FRAGMENT_LENGTH");
						break;
					case 10: { // EXT_SUPPORTED_GROUPS
						ObjectList groups = new ObjectList();
						int read = ReadIntList(reader, 2, 2, groups);
						if (read != length) {
							FailWithAlert(50, "Invalid EXT_SUPPORTED_GROUPS size.");
						}
						break;
					}
					case 14: // EXT_USE_SRTP
						reader.Skip(length);
						FailWithAlert(47, "Unsupported extension: EXT_USE_SRTP");
						break;
					case 15: // EXT_HEARTBEAT
						reader.Skip(length);
						FailWithAlert(47, "Unsupported extension: EXT_HEARTBEAT");
						break;
					case 16: { // EXT_APPLICATION_LAYER_PROTOCOL_NEGOTIATION
						// ALPN body: a 2-byte list length, then names each with a 1-byte length,
						// joined with commas into negotiatedAlpn.
						reader.ReadInt16(); // total length
						int read = 2;
						negotiatedAlpn = "";
						while (read < length) {
							int len = reader.ReadByte() & 0xFF;
							if (len > 0 && negotiatedAlpn.Length > 0) negotiatedAlpn += ",";
							if (len > 0) negotiatedAlpn += ByteArrayHelper.Latin1Text(reader.ReadBytes(len));
							read += len + 1;
						}
						break;
					}
					case 19: // EXT_CLIENT_CERTIFICATE_TYPE
						reader.Skip(length);
						FailWithAlert(47, "Unsupported extension: EXT_CLIENT_CERTIFICATE_TYPE");
						break;
					case 42: // EXT_EARLY_DATA
						reader.Skip(length);
						FailWithAlert(47, "Unsupported extension: EXT_EARLY_DATA");
						break;
					case 57:
						sessionTicket = reader.ReadBytes(length);
						break;
					default:
						reader.Skip(length);
						FailWithAlert(47, "Unsupported extension: " + type);
						break;
				}
			}
			// Next the client expects Finished directly when resuming (8), or the server's
			// Certificate and CertificateVerify otherwise (31).
			state = resumed ? 8 : 31; // Resume or Full handshake
			return i + 2;
		}
		/// <summary>
		/// Stores the ticket in session and returns the bytes read, which ProcessHandshakeMessage
		/// compares with the body length. The TLS 1.3 layout has lifetime, age add, nonce, ticket
		/// and an extensions list; the older layout only lifetime and ticket. session must already
		/// exist.
		/// </summary>
		private int ReadNewSessionTicket(ByteReader reader, bool tls13) {
			int start = reader.GetPosition();
			
			if (tls13) { // TLS1.3 format
				long lifetime = reader.ReadInteger(4);
				long ageAdd = reader.ReadInteger(4); // ticket_age_add
				byte[] nonce = reader.ReadBytes(reader.ReadByte());
				byte[] ticket = reader.ReadBytes(reader.ReadInt16());
				ObjectList types = new ObjectList();
				ObjectList items = new ObjectList();
				ReadTypedItems(reader, 2, 2, 2, types, items);
				// Resumption material comes from activeState, where EarlySecret holds the
				// resumption secret computed in OnHandshakeComplete.
				session.Populate(this.activeState.SessionId, this.activeState.EarlySecret, ticket, lifetime, ageAdd, nonce,
					serverName, this.activeState.ReadState.Transform.GetSuiteId());
			}
			else {
				long lifetime = reader.ReadInteger(4);
				byte[] ticket = reader.ReadBytes(reader.ReadInt16());
				// When the handshake has no session id, a fresh random 32-byte id is used instead.
				byte[] sessionId = !(handshakeState.SessionId != null && handshakeState.SessionId.Length != 0) ?
					this.NewSessionId() : handshakeState.SessionId;
				session.Reset(sessionId, handshakeState.ClientRandom, ticket, lifetime, serverName);
			}			
			return reader.GetPosition() - start;
		}		
		private void SendNewSessionTicket(bool send) {
			// Sends a TLS 1.3 ticket sealed by CreateTicket from the suite, the resumption secret
			// in activeState.EarlySecret and the current time. It calls SetHandshakeLength and
			// SendRecordPayload directly instead of SendHandshake, because OnHandshakeComplete has
			// already set handshakeMessages to null.
			if (send) {
				ByteReader message = NewHandshakeMessage(4);
				// generate ticket
				byte[] data = CreateTicket(this.activeState.ReadState.Transform.GetSuiteId(), this.activeState.EarlySecret, ByteArrayHelper.UnixSeconds());
				// 604800 seconds is also the age limit ReadPreSharedKey applies when the ticket
				// comes back.
				message.WriteUInt32(604800); // 7 days, in seconds
				message.WriteBytes(CryptoEngine2.GenerateRandomBytes(4)); // random for ticket age
				// Zero-length ticket nonce; ReadPreSharedKey computes binders with an empty nonce
				// to match.
				message.WriteUInt8(0);
				message.WriteUInt16(data.Length);
				message.WriteBytes(data);
				message.WriteUInt16(0); // no ticket extension for now
				SetHandshakeLength(message);
				SendRecordPayload((byte)22, handshakeState.ProtocolVersion, message);
				FireStatus("NewSessionTicket message sent");
			}
		}
		/// <summary>
		/// Handles one complete record: decrypts it when the read state is encrypted, joins it to a
		/// handshake message left unfinished by the previous record, then dispatches by content
		/// type. After close (state 20) records pass to the stream untouched.
		/// </summary>
		private void ProcessRecord(ByteReader record) {
			ByteReader current = record;
			ByteReader encrypted = new ByteReader();
			if (state == 20) {
				// connection is closed, pass through
				WriteToStream(current.GetContent(), 0, current.GetLength());
			}
			else {
				byte contentType = current.ByteAt(0);
				if (this.activeState != null && this.activeState.IsReadEncrypted()) { // encrypted?
					// In TLS 1.3 only type 23 records are protected; other types, such as a
					// ChangeCipherSpec, are read as they are.
					if (!isTls13 || contentType == 23) {
						if (captureTrace) encrypted.WriteBytes(record.ToArray());
						current = DecryptRecord(current);
					}
				}
				// GetMaxVersion is only a fallback when no state exists; the header read below
				// replaces it in the normal path.
				int version = this.activeState != null ? this.activeState.ProtocolVersion : handshakeState != null ? handshakeState.ProtocolVersion : GetMaxVersion();
				int length = 0;
				// get cached record from version detection
				if (partialHandshake != null) {
					// concatenate buffered and current data
					byte[] joined = TlsUtilities.ConcatBytes(partialHandshake, current.BytesFrom(5));
					current = new ByteReader(joined);
					contentType = 22;
					length = joined.Length;
					partialHandshake = null;
				}
				else {
					contentType = current.ReadByte();
					version = current.ReadInt16();
					length = current.ReadInt16();
				}
				if (captureTrace) this.TraceRecord(current, encrypted.GetLength() > 0 ? encrypted : null, false);
				switch (contentType) {
					case 22: // handshake
						ProcessHandshakeRecord(current, length);
						return;
					case 21: // alert
						ProcessAlert(current);
						return;
					case 20: // ChangeCipherSpec
						// On the accepting side, ChangeCipherSpec is only valid once
						// handshakeState.ClientRandom, which this class uses for the master
						// secret, has been set.
						if (!serverMode && handshakeState.ClientRandom == null) {
							this.UnexpectedMessage("ChangeCipherSpec");
						}
						this.SwitchReadContext();
						return;
					case 23: // AppData
						this.DeliverAppData(current, length);
						return;
				}
				// v2 header
				if (state == 2) {
					// Bytes with no known content type are tolerated only as an SSL2-format record
					// while waiting for the first ClientHello.
					ProcessSsl2Record(record);
				}
				else {
					throw new CryptoException(278, "SSL data packet with unknown Content Type");
				}
			}
		}
		private void ProcessSsl2Record(ByteReader record) {
			// SSL2-format hellos are always refused. For an SSL2 ClientHello (type 1) a handshake
			// state is created first so that SendAlert has a protocol version to put in the alert.
			record.Rewind();
			int length = (record.ReadInt16() & 0x7FFF); // record length
			byte messageType = record.ReadByte(); // message type
			
			if (messageType == 1) {
				handshakeState = CreateHandshakeState();
				handshakeState.ProtocolVersion = record.ReadInt16();
				SendAlert(2, 40);
				throw new CryptoException(278, "SSL 3.0 and SSL 2.0 are not supported");
			}
			throw new CryptoException(278, "SSL 2.0 not supported");
		}
		private void AppendHandshakeMessage(byte messageType, ByteReader reader, int pos, int length) {
			// Type 0 (HelloRequest) never enters the transcript; everything else is appended as
			// given.
			if (messageType == 0) return;
			handshakeMessages.WriteBytes(reader.GetContent(), pos, length);
		}
		/// <summary>
		/// XORs the 64-bit sequence number, big-endian, into the last 8 bytes of a copy of iv.
		/// Example: a 12-byte iv and sequence 1 change only the last byte, XOR 1.
		/// </summary>
		internal byte[] ComputeTls13Nonce(byte[] iv, long sequence) {
			// xor the sequence number into the iv
			byte[] nonce = ByteArrayHelper.CloneBytes(iv);
			for (int i = 0; i < 8; i++) {
				nonce[nonce.Length - i - 1] ^= (byte)((sequence >> (i * 8)) & 0xff);
			}
			return nonce;
		}
		/// <summary>
		/// Reverses EncryptAndSend and returns a new plaintext record (type, version, length, data)
		/// rewound to its start. Every failure sends a fatal alert and throws code 286. The read
		/// sequence number advances once per record, before authentication is checked.
		/// </summary>
		private ByteReader DecryptRecord(ByteReader record) {
			ByteReader result = new ByteReader();
			byte contentType = record.ReadByte();
			short version = record.ReadInt16();
			int length = record.ReadInt16();
			if (this.activeState.ReadState.Transform.IsAead()) { // AEAD
				ByteReader nonce = new ByteReader(), additionalData = new ByteReader();
				byte[] cipherText = CryptoBase.EmptyBytes;
				byte[] tag = CryptoBase.EmptyBytes;
				if (isTls13) {
					// A TLS 1.3 record has to be longer than the tag, leaving room at least for
					// the inner content type byte.
					if (!(length > this.activeState.ReadState.Transform.GetTagSize())) {
						SendAlert(2, 50);
						throw new CryptoException(286, "AEAD encrypted packet is too short.");
					}
					byte[] iv = this.activeState.ReadState.GetKeyMaterial();
					long sequence = this.activeState.ReadState.NextSequenceNumber();
					nonce.WriteBytes(ComputeTls13Nonce(iv, sequence));
					// split authentication tag from payload
					cipherText = record.ReadBytes(record.Remaining() - this.activeState.ReadState.Transform.GetTagSize());
					tag = record.ReadBytes(this.activeState.ReadState.Transform.GetTagSize());
					additionalData.AppendByte(contentType);
					additionalData.WriteInt16(version);
					additionalData.WriteUInt16(length);
				}
				else { // TLS1.2: explicit nonce in record
					// TLS 1.2 records start with the 8-byte explicit nonce, and the ciphertext is
					// what remains after it and the tag. Example: length 45 and a 16-byte tag
					// leave 21 bytes of ciphertext.
					if (length < 8 + this.activeState.ReadState.Transform.GetTagSize()) {
						SendAlert(2, 50);
						throw new CryptoException(286, "AEAD encrypted packet is too short.");
					}
					long sequence = this.activeState.ReadState.NextSequenceNumber();
					// build additional_data
					byte[] explicitNonce = record.ReadBytes(8);
					int dataLength = length - 8 - this.activeState.ReadState.Transform.GetTagSize();
					// The full nonce is the transform's implicit IV followed by the explicit 8
					// bytes from the record.
					nonce.WriteBytes(this.activeState.ReadState.Transform.GetIvBuffer());
					nonce.WriteBytes(explicitNonce);
					additionalData.WriteUInt64(sequence);
					additionalData.AppendByte(contentType);
					additionalData.WriteInt16(version);
					additionalData.WriteUInt16(dataLength);
					// split authentication tag from payload
					cipherText = record.ReadBytes(dataLength);
					tag = record.ReadBytes(this.activeState.ReadState.Transform.GetTagSize());
				}
				try {
					this.activeState.ReadState.Transform.UpdateAeadState(nonce.ToArray(), additionalData.ToArray(), tag);
					if (dumpInternals) {
						DebugHexDump("AEAD decrypt Nonce", nonce.ToArray());
						DebugHexDump("AEAD decrypt additional_data", additionalData.ToArray());
						DebugHexDump("AEAD decrypt tag", tag);
						DebugHexDump("AEAD encrypt Key", this.activeState.ReadState.Transform.GetIv());
						DebugHexDump("AEAD encrypted data", cipherText);
					}
					byte[] plain = this.activeState.ReadState.Transform.DecryptBlock(cipherText);
					DebugHexDump("PlainText from Decrypted", plain);
					if (isTls13) {
						// Trailing zero bytes are padding, and the last non-zero byte is the real
						// content type. Example: plaintext ending 41 17 00 00 gives padding 2,
						// type 0x17 (23), data ending 41.
						int padding = 0;
						for (int k = plain.Length - 1; k >= 0; k--) {
							if (plain[k] == 0) {
								padding++;
								continue;
							}
							break;
						}
						byte realContentType = plain[plain.Length - padding - 1];
						if (dumpInternals) DebugLog("Data realContentType:" + realContentType.ToString());
						plain = ByteArrayHelper.CopyBytes(plain, 0, plain.Length - padding - 1);
						result.AppendByte(realContentType);
					}
					else result.AppendByte(contentType);
					result.WriteInt16(version);
					DebugHexDump("AEAD decrypted plaintext", plain);
					result.WriteUInt16(plain.Length);
					result.WriteBytes(plain);
				}
				catch (Exception ex) { // authentication failed!
					// Any exception from the AEAD transform, including a tag mismatch, becomes
					// alert 20 and code 286; the detail only reaches the debug log.
					if (dumpInternals) DebugLog("AEAD decrypt failed. (" + CryptoException.ExceptionMessage(ex) + ")");
					SendAlert(2, 20);
					throw new CryptoException(286, "AEAD decrypt failed.");
				}
			}
			else { // block or stream cipher
				result.AppendByte(contentType);
				result.WriteInt16(version);
				byte[] buffer = record.ReadBytes(length);
				DebugHexDump("Encrypted data", buffer);
				byte[] decrypted = this.activeState.ReadState.Transform.DecryptBlock(buffer);
				DebugHexDump("Decrypted data", decrypted);
				int decryptedLength = decrypted.Length;
				int padding = 0, offset = 0;
				if (!this.activeState.ReadState.Transform.IsRc4()) {
					// The last decrypted byte gives the padding length, which must be smaller than
					// the decrypted length.
					padding = decrypted[decryptedLength - 1] & 0xFF;
					if (!(padding < decryptedLength)) {
						SendAlert(2, 20);
						throw new CryptoException(286, "Invalid padding found in encrypted packet");
					}
					// Records from TLS 1.1 on start with an IV, which offset skips.
					if (this.activeState.IsTls11OrLater()) { // TLS1.1+ includes IV
						offset += this.activeState.ReadState.Transform.GetExplicitNonceLength(); // ignore iv
					}
				}
				int macLength = this.activeState.ReadState.Transform.GetMacLength();
				// dataEnd is where the MAC starts. Example: 48 decrypted bytes, 16-byte IV,
				// 20-byte MAC, last byte 6: dataEnd = 48 - 20 - 7 = 21, so 5 data bytes from
				// offset 16.
				int dataEnd = decryptedLength - macLength - 
					(this.activeState.ReadState.Transform.IsRc4() ? 0 : padding + 1);
				long sequence = this.activeState.ReadState.NextSequenceNumber();
				byte[] mac = ComputeRecordMac(this.activeState.ReadState, decrypted, offset, 
					dataEnd - offset, sequence, contentType);
				
				if (!this.activeState.ReadState.Transform.IsRc4()) {
					if (this.activeState.IsAtLeastTls10()) {
						// From TLS 1.0 on every padding byte must equal the padding length; SSL
						// 3.0 padding bytes are not checked.
						for (int i = decryptedLength - 2; i > decryptedLength - 1 - padding; i--) {
							if (!(decrypted[i] == (byte)padding)) {
								SendAlert(2, 20);
								throw new CryptoException(286, 
									"Invalid padding found in encrypted packet");
							}
						}
					}
				}
				// MAC bytes are compared one by one and the first mismatch ends the connection.
				for (int i = 0; i < macLength; i++) {
					if (!(decrypted[dataEnd + i] == mac[i])) {
						SendAlert(2, 20);
						throw new CryptoException(286, "Invalid MAC found in encrypted packet");
					}
				}
				result.WriteUInt16(dataEnd - offset);
				result.WriteBytes(decrypted, offset, dataEnd - offset);
			}
			result.Rewind();
			return result;
		}
		private void SaveRemainder(ByteReader reader, int pos) {
			// Keeps the bytes from pos to the end for the next call; when nothing is left the
			// field is cleared.
			int count = reader.GetLength() - pos;
			if (count == 0) {
				pendingRecordData = null;
			}
			else {
				pendingRecordData = reader.BytesFrom(pos);
			}
		}
		/// <summary>
		/// Returns a view of the next complete record at pos, or saves the tail and returns null
		/// when fewer than 5 header bytes or fewer than the declared length are present. Example:
		/// 3000 bytes left with a declared length of 4000: the tail is saved and null returned.
		/// </summary>
		private ByteReader ExtractRecord(ByteReader reader, int pos) {
			int count = reader.GetLength() - pos;
			if (count < 5) { // need to get at least header
				this.SaveRemainder(reader, pos);
				return null;
			}
			byte contentType = reader.ByteAt(pos);
			if (TlsUtilities.IsRecordContentType(contentType)) {
				int recordLength = reader.UInt16At(pos + 3);
				if (count < recordLength + 5) {
					this.SaveRemainder(reader, pos);
					return null;
				}
				int total = recordLength + 5;
				return new ByteReader(reader.GetContent(), pos, total);
			}
			else {
				// Data that does not start with a known content type is accepted only when
				// serverMode is false, where it is read as an SSL2 record: a 2-byte header with a
				// 15-bit length.
				if (serverMode) {
					throw new CryptoException(276, "Unrecognized SSL packet data received.");
				}
				// SSL2
				int recordLength = (reader.UInt16At(0) & 0x7FFF);
				if (count < recordLength + 2) {
					this.SaveRemainder(reader, pos);
					return null;
				}
				else return new ByteReader(reader.GetContent(), pos, recordLength + 2);
			}
		}
		/// <summary>
		/// Processes records back to back until ExtractRecord runs out of complete ones. Its last
		/// call always saves the tail, possibly empty, so pendingRecordData ends up holding exactly
		/// the unprocessed bytes.
		/// </summary>
		private void ProcessRecords(ByteReader reader) {
			int offset = 0;
			bool more = true;
			while (more) {
				ByteReader record = ExtractRecord(reader, offset);
				if (record != null && record.GetLength() != 0) {
					offset += record.GetLength();
					ProcessRecord(record);
				}
				else more = false;
			}
		}
		/// <summary>
		/// Pushes decrypted data to the stream, which may accept only part. Older pending data goes
		/// first, and if that is still not fully accepted the new data is queued behind it, so the
		/// order is kept.
		/// </summary>
		private void DeliverAppData(ByteReader record, int count) {
			// Save data
			if (stream != null) {
				int written = 0;
				int pos = record.GetPosition();
				byte[] buffer = record.GetContent();
				if (pendingAppData != null) {
					written = WriteToStream(pendingAppData, 0, pendingAppData.Length);
					if (written < pendingAppData.Length) {
						// something remains
						ByteReader joined = new ByteReader(pendingAppData.Length - written + count);
						joined.WriteBytes(pendingAppData, written, pendingAppData.Length - written);
						joined.WriteBytes(buffer, pos, count);
						pendingAppData = joined.GetContent();
						return;
					}
				}
				written = WriteToStream(buffer, pos, count);
				if (written < count) {
					// something remains -> set to cache
					pendingAppData = ByteArrayHelper.CopyBytes(buffer, pos + written, count - written); 
				}
				else pendingAppData = null;
			}
		}
		private int WriteToStream(byte[] buffer, int pos, int count) {
			// Returns how many bytes the stream accepted; with no stream, everything counts as
			// accepted.
			if (stream != null) {
				return stream.WriteFromBuffer(buffer, pos, count);
			}
			else return count;
		}
		private void FlushPendingAppData() {
			// pending data should be handed back immediately
			if (stream != null && pendingAppData != null) {
				WriteToStream(pendingAppData, 0, pendingAppData.Length);
			}
		}
		private void SaveAlertData(ByteReader record) {
			// Adds the whole alert record to the transcript under type 21; ProcessAlert calls this
			// for TLS 1.3 alerts with description 1.
			AppendHandshakeMessage((byte)21, record, 0, record.GetLength());
		}
		private void SendCloseNotify() { // send closenotify
			// Level 1, description 0, which ProcessAlert on the other side reads as a close
			// request.
			SendAlert(1, 0);
		}
		/// <summary>
		/// Description 0 means close: pending data is flushed, close_notify answered unless already
		/// closed, and state set to 20. Any other level-2 alert is broadcast as error 286, and the
		/// rest are only reported as status. This method does not throw for a fatal alert.
		/// </summary>
		private void ProcessAlert(ByteReader record) {
			// read alert
			byte level = record.ReadByte();
			byte description = record.ReadByte();
			string message = TlsUtilities.AlertName((int)description, isTls13);

			if (isTls13 && description == 1) { // TLS1.3
				SaveAlertData(record);
			}
			
			if (description == 0) {
				FlushPendingAppData();
				FireStatus("Received ALERT_CLOSE_NOTIFY, closing SSL connection");
				if (state != 20) {
					try {
						this.SendCloseNotify(); // answer with close notify
					}
					catch (CryptoException) {
					}
				}
				state = 20;
			}
			else if (level == 2) {
				// disconnection
				BroadcastException(new CryptoException(286, "Received fatal alert: " + message));
			}
			else {
				FireStatus("Warning Alert: " + message);
			}
		}
		private void SwitchReadContext() {
			// Puts the negotiated read keys into use after ChangeCipherSpec: handshakeState is
			// adopted as activeState if none exists yet, then the rest of the negotiated state is
			// copied across.
			if (this.activeState == null) this.activeState = handshakeState;
			this.activeState.ReadState = handshakeState.ReadState;
			this.activeState.ReadState.Activate();
			FireStatus("ChangeCipherSpec message received. Switching read context");
			this.activeState.CopyFrom(handshakeState);
			this.activeState.InitializeHashIndex();
		}
		/// <summary>
		/// Splits a handshake record body into messages by their 4-byte headers. A message ending
		/// exactly at the record end is read in place, a shorter one is copied out, and one running
		/// past the end goes to partialHandshake for ProcessRecord to complete. Example: 100 bytes
		/// holding messages of 40 and 60: the first is copied out, the second read in place.
		/// </summary>
		private void ProcessHandshakeRecord(ByteReader reader, int remaining) {
			// read handshake
			while (remaining > 0) {
				int pos = reader.GetPosition();
				int bodyLength = reader.UInt24At(pos + 1);
				int messageLength = bodyLength + 4; // header size + msg size
				if (messageLength == remaining) {
					ProcessHandshakeMessage(reader);
					partialHandshake = null;
					remaining -= messageLength;
				}
				else if (messageLength < remaining) {
					ByteReader message = new ByteReader(reader.ReadBytes(messageLength));
					ProcessHandshakeMessage(message);
					partialHandshake = null;
					remaining -= messageLength;
				}
				else {
					partialHandshake = reader.BytesFrom(pos); // need more data for processing
					remaining = 0;
				}
			}
		}
		/// <summary>
		/// Entry for handshake messages that arrive without record framing: joins them with
		/// leftover bytes, processes each complete message (4-byte header plus 24-bit length), and
		/// keeps a trailing fragment in pendingRecordData, the same buffer ProcessIncomingBytes
		/// uses.
		/// </summary>
		public void ProcessIncomingHandshake(byte[] buffer) {
			// concatenate cached and new data
			ByteReader reader = null;
			lock (readLock) {
				int pendingLength = pendingRecordData != null ? pendingRecordData.Length : 0;
				reader = new ByteReader(pendingLength + buffer.Length);
				if (pendingLength > 0) {
					reader.WriteBytes(pendingRecordData);
				}
				reader.WriteBytes(buffer);
			}

			reader.Rewind();
			while (reader.Remaining() >= 4) {
				int bodyLength = ByteArrayHelper.BigEndianInt(reader.BytesAt(reader.GetPosition() + 1, 3), 0, 3);
				if (!(reader.Remaining() < bodyLength + 4)) {
					ByteReader message = new ByteReader(reader.ReadBytes(bodyLength + 4));
					ProcessHandshakeMessage(message);
				}
				else break; // wait for more data
			}
			// keep the remainder
			lock (readLock) {
				pendingRecordData = reader.ReadBytes(reader.Remaining());
			}
		}
		/// <summary>
		/// Dispatches one message by type and keeps handshakeMessages in step. Most messages are
		/// appended before their handler so later derivations see them; CertificateVerify and
		/// Finished are appended after, because their contents are computed over the transcript
		/// without themselves.
		/// </summary>
		public void ProcessHandshakeMessage(ByteReader reader) {
			int pos = reader.GetPosition();
			byte messageType = reader.ReadByte();
			int bodyLength = reader.ReadUInt24();
			int length = bodyLength + 4; // type + size = 4
			switch (messageType) {
				case 4: { // NewSessionTicket
					if (dumpInternals) DebugHexDump("NEW_SESSION_TICKET", reader.BytesAt(pos, length));
					// TLS 1.2 tickets enter the transcript; TLS 1.3 tickets arrive after it is
					// closed.
					if (!isTls13) // TLS1.3 does not need the previous handshake hash
						AppendHandshakeMessage(messageType, reader, pos, length);
					int read = this.ReadNewSessionTicket(reader, isTls13);
					if (read != bodyLength) {
						FailWithAlert(50, "Invalid NEW_SESSION_TICKET length.");
					}
					break;
				}
				case 8: { // EncryptedExtensions
					if (dumpInternals) DebugHexDump("EncryptedExtensions", reader.BytesAt(pos, length));
					AppendHandshakeMessage(messageType, reader, pos, length);
					int read = this.ReadEncryptedExtensions(reader);
					if (read != bodyLength) {
						FailWithAlert(50, "Invalid Encrypted Extensions length.");
					}
					break;
				}
				case 1: // ClientHello
					// A ClientHello starts a new transcript, except for the second ClientHello
					// after our HelloRetryRequest, which must follow the synthetic message_hash
					// already in place.
					if (!isTls13 || !(handshakeState != null && handshakeState.UsesExtendedMaster))
						// In case of HELLO_RETRY_REQUEST reception,
						// messages in 'hsMessages' should only contain ClientHello and 
						// "synthetic" message_hash. See https://www.rfc-editor.org/rfc/rfc8446#section-4.4.1
						handshakeMessages = new ByteReader();
					AppendHandshakeMessage(messageType, reader, pos, length);
					if (dumpInternals) DebugHexDump("ClientHello", reader.BytesAt(pos, length));
					OnClientHello(reader, bodyLength);
					break;
				case 2: // ServerHello
					if (dumpInternals) DebugHexDump("ServerHello", reader.BytesAt(pos, length));
					AppendHandshakeMessage(messageType, reader, pos, length);
					OnServerHello(reader, bodyLength);
					break;
				case 11: // Certificate
					if (dumpInternals) DebugHexDump("CERTIFICATE", reader.BytesAt(pos, length));
					AppendHandshakeMessage(messageType, reader, pos, length);
					OnCertificate(reader, bodyLength);
					break;
				case 12: // ServerKeyExchange
					AppendHandshakeMessage(messageType, reader, pos, length);
					OnServerKeyExchange(reader, bodyLength);
					break;
				case 13: // CertificateRequest
					AppendHandshakeMessage(messageType, reader, pos, length);
					if (isTls13) {	// TLS1.3
						OnTls13CertificateRequest(reader, bodyLength);
					}
					else {
						OnCertificateRequest(reader, bodyLength);
					}
					break;
				case 15: // CertificateVerify
					if (dumpInternals) DebugHexDump("CERTIFICATE_VERIFY", reader.BytesAt(pos, length));
					OnCertificateVerify(reader, bodyLength);
					AppendHandshakeMessage(messageType, reader, pos, length);
					break;
				case 14: // ServerHelloDone
					AppendHandshakeMessage(messageType, reader, pos, length);
					this.OnServerHelloDone(bodyLength);
					break;
				case 16: // ClientKeyExchange
					AppendHandshakeMessage(messageType, reader, pos, length);
					OnClientKeyExchange(reader, bodyLength);
					// The ClientKeyExchange handler has just computed the master secret, so the
					// key block can be derived at once.
					DeriveKeyBlock(handshakeState);
					break;
				case 20: // Finished
					if (dumpInternals) DebugHexDump("FINISHED", reader.BytesAt(pos, length));
					OnFinished(reader, bodyLength);
					AppendHandshakeMessage(messageType, reader, pos, length);
					// TLS 1.3: on the side that sent the first hello (handshakeState.IsServer is
					// true there), application secrets are derived from a transcript ending with
					// the peer's Finished, the certificate messages go out if a CertificateRequest
					// set IsResumed, and then our Finished. Both sides then switch to application
					// keys.
					if (isTls13) {
						if (handshakeState.IsServer) {
							DeriveApplicationSecrets(false);
							if (handshakeState.IsResumed) {
								SendCertificate();
								SendCertificateVerify();
							}
							this.SendFinished(handshakeState);
						}
						this.SwitchToApplicationKeys(handshakeState);
					}
					else {
						// TLS 1.2: the side that has not sent its Finished yet answers now with
						// ChangeCipherSpec and Finished; that is the connecting side on resumption
						// and the accepting side on a full handshake.
						if ((serverMode && resumed) || (!serverMode && !resumed)) {
							this.SendChangeCipherSpec();
							this.SendFinished(handshakeState);
						}
					}
					OnHandshakeComplete();

					// Only the accepting side issues a TLS 1.3 ticket, after OnHandshakeComplete
					// has computed the resumption secret.
					if (isTls13 && !handshakeState.IsServer) {
						SendNewSessionTicket(true);
					}
					break;
				case 0: // HelloRequest
					OnHelloRequest(reader, bodyLength);
					break;
				case 6: // HelloRetryRequest
					if (dumpInternals) DebugHexDump("Tls_1_3_HELLO_RETRY_REQUEST", reader.BytesAt(pos, length));
					AppendHandshakeMessage(messageType, reader, pos, length);
					this.OnHelloRetryRequest(reader, bodyLength);
					break;
				default:
					FireStatus("Unexpected Handshake message: " + messageType);
					break;
			}
		}
		/// <summary>
		/// TLS 1.3 application secrets from the master secret in activeState.ClientRandom and the
		/// transcript through the server Finished. Results are parked in existing fields:
		/// HandshakeSecret gets the exporter secret, MasterSecret and ResumptionSecret the client
		/// key and IV, FinishedKey and KeyBlock the server key and IV. SwitchToApplicationKeys
		/// reads them back in that pairing, so both must change together.
		/// </summary>
		private void DeriveApplicationSecrets(bool forServer) {
			byte[] messages = GetHandshakeMessages(); 
			DebugHexDump("data for h4, hsMessages", messages);
			byte[] transcript = this.activeState.ComputeHandshakeHash(messages);
			DebugHexDump("h4", transcript);
			CipherSuite suite = this.activeState.SelectState(forServer);
			clientTrafficSecret = CipherSuite.ComputeTlsPrf(suite.GetMacId(), this.activeState.ClientRandom, TlsUtilities.ClientAppTrafficLabel, transcript, TlsUtilities.EmptyLabel);
			if (keyLogFile.Length > 0) WriteKeyLog("CLIENT_TRAFFIC_SECRET_0", this.activeState.ServerRandom, clientTrafficSecret);
			DebugHexDump("context.Tls13_ClientTrafficSecret", clientTrafficSecret);
			serverTrafficSecret = CipherSuite.ComputeTlsPrf(suite.GetMacId(), this.activeState.ClientRandom, TlsUtilities.ServerAppTrafficLabel, transcript, TlsUtilities.EmptyLabel);
			if (keyLogFile.Length > 0) WriteKeyLog("SERVER_TRAFFIC_SECRET_0", this.activeState.ServerRandom, serverTrafficSecret);
			DebugHexDump("context.Tls13_ServerTrafficSecret", serverTrafficSecret);
			this.activeState.HandshakeSecret = CipherSuite.ComputeTlsPrf(suite.GetMacId(), this.activeState.ClientRandom,
				TlsUtilities.ExporterMasterLabel, transcript, TlsUtilities.EmptyLabel);
			if (keyLogFile.Length > 0) WriteKeyLog("EXPORTER_SECRET", this.activeState.ServerRandom, this.activeState.HandshakeSecret);
			DebugHexDump("context.Tls13_ExportSecret", this.activeState.HandshakeSecret);
			// Client traffic 
			this.activeState.MasterSecret = CipherSuite.ComputePrf(suite.GetMacId(),
				clientTrafficSecret, 
				ByteArrayHelper.Latin1Bytes("key"), 
				CryptoBase.EmptyBytes, 
				suite.GetKeyLength(),					// keylength
				TlsUtilities.EmptyLabel 
			);
			DebugHexDump("context.Tls13_ClientTrafficKey", this.activeState.MasterSecret);
			this.activeState.ResumptionSecret = CipherSuite.ComputePrf(suite.GetMacId(),
				clientTrafficSecret, 
				ByteArrayHelper.Latin1Bytes("iv"), 
				CryptoBase.EmptyBytes, 
				suite.GetExplicitNonceLength(),			// iv length
				TlsUtilities.EmptyLabel 
			);
			DebugHexDump("context.Tls13_ClientTrafficIV", this.activeState.ResumptionSecret);
			// Server traffic 
			this.activeState.FinishedKey = CipherSuite.ComputePrf(suite.GetMacId(),
				serverTrafficSecret, 
				ByteArrayHelper.Latin1Bytes("key"), 
				CryptoBase.EmptyBytes, 
				suite.GetKeyLength(),					// keylength
				TlsUtilities.EmptyLabel 
			);
			DebugHexDump("context.Tls13_ServerTrafficKey", this.activeState.FinishedKey);
			this.activeState.KeyBlock = CipherSuite.ComputePrf(suite.GetMacId(),
				serverTrafficSecret, 
				ByteArrayHelper.Latin1Bytes("iv"), 
				CryptoBase.EmptyBytes, 
				suite.GetExplicitNonceLength(),			// iv length
				TlsUtilities.EmptyLabel 
			);
			DebugHexDump("context.Tls13_ServerTrafficIV", this.activeState.KeyBlock);
		}
		private void OnHelloRequest(ByteReader reader, int length) {
			// Acts only on an established connection (state 10), where it either refuses with
			// warning alert 100 or starts renegotiation with a new ClientHello; in other states
			// the request is ignored.
			FireStatus("HelloRequest message received; server wants to renegotiate connection");
			if (state != 10) { }
			else if (!this.GetAllowRenegotiation()) {
				FireStatus("Renegotiate is disabled. Send NO_RENEGOTIATION alert message.");
				this.SendAlert(1, 100); // no renegotiation
			}
			else this.SendClientHello();
		}
		/// <summary>
		/// Handles a type 6 retry message. Only one retry is allowed, and UsesExtendedMaster
		/// records that one happened. The key_share extension must name a group from
		/// AllNamedGroups; that id goes into handshakeState.Flags so BuildHelloExtensions sends a
		/// share for it alone, and a new ClientHello follows.
		/// </summary>
		private void OnHelloRetryRequest(ByteReader reader, int length) {
			// HELLO_RETRY_REQUEST is sent by server
			if (handshakeState.UsesExtendedMaster) {
				FailWithAlert(10, "HELLO_RETRY_REQUEST can only be sent once.");
			}
			handshakeState.UsesExtendedMaster = true;

			int legacyVersion = reader.ReadInt16(); // legacy_version = 0x0303
			int read = 2;
			ObjectList types = new ObjectList();
			ObjectList items = new ObjectList();
			read += ReadTypedItems(reader, 2, 2, 2, types, items);
			if (read != length) {
				FailWithAlert(50, "Invalid length of HELLO_RETRY_REQUEST");
			}
			int groupId = 0;
			for (int i = 0; i < types.Count; i++) {
				int type = (int)types[i];
				if (type == 51) { // key_share
					byte[] bytes = (byte[])items[i];
					// Only the first two bytes of the key_share body are read: the requested group
					// id, big-endian.
					groupId = bytes[0] & 0xFF;
					groupId <<= 8;
					groupId |= bytes[1] & 0xFF;
					break;
				}
			}
			// A group id of 0 counts as missing.
			if (groupId == 0) {
				FailWithAlert(50, "Cannot find group id in HELLO_RETRY_REQUEST");
			}
			// check the group is supported
			bool found = false;
			string[] names = ByteArrayHelper.SplitText(AllNamedGroups, ",", true, false);
			for (int i = 0; i < names.Length; i++) {
				string name = names[i];
				int id = TlsUtilities.GroupFromName(name);
				if (id == groupId) {
					found = true;
					break;
				}
			}
			if (!found) {
				FailWithAlert(50, "Cannot find a matching group id in HELLO_RETRY_REQUEST, the selected groupid is: " + groupId);
			}
			handshakeState.Flags = groupId; // group id
			
			// send the actual client_hello message
			this.SendClientHello();
		}
		/// <summary>
		/// Accepting side: parses the ClientHello, negotiates version, suite, signature scheme and
		/// group, and either sends a HelloRetryRequest and returns, or sends the whole server
		/// flight through SendServerFlight. On an established connection with renegotiation off, it
		/// answers with alert 100 instead.
		/// </summary>
		private void OnClientHello(ByteReader reader, int length) {
			FireStatus("ClientHello message received");
			
			if (state == 10 && !this.GetAllowRenegotiation()) {
				FireStatus("Renegotiate is disabled. Send NO_RENEGOTIATION alert message.");
				this.SendAlert(1, 100); // no renegotiation
			}
			else {
				// Only valid before a handshake (2) or as renegotiation on an established
				// connection (10).
				if (state != 10 && state != 2) {
					this.UnexpectedMessage("ClientHello");
				}
				FireStatus(FormatEnabledVersions());
				
				if (isTls13 && handshakeState != null && handshakeState.UsesExtendedMaster) {
					// TLS1.3 HELLO_RETRY_REQUEST sent
				}
				else {
					// A fresh handshake state, except after our HelloRetryRequest, where the
					// existing one keeps the chosen suite and the rewritten transcript.
					handshakeState = CreateHandshakeState();
				}

				ServerHello hello = new ServerHello();
				// ServerHello.Parse takes the version information from the raw bytes; the reader
				// itself still sits at the legacy version, which the next line skips.
				hello.Parse(reader.GetContent(), new int[] { reader.GetPosition() });
				reader.ReadInt16();
				// CipherSuite here holds the client's legacy version; OnRsaClientKeyExchange
				// compares the pre-master's first two bytes with it.
				handshakeState.CipherSuite = (short)hello.Version;
				short version = this.NegotiateVersion(hello);
				isTls13 = HandshakeState.IsTls13Value(version);
				handshakeState.ProtocolVersion = version;
				// ServerRandom receives the client's 32-byte random; this class keeps the client
				// random in ServerRandom and the accepting side's own random in PreMasterSecret.
				handshakeState.ServerRandom = reader.ReadBytes(32);
				byte[] sessionId = reader.ReadBytes(reader.ReadByte());

				// A cached session matching the id lets SendServerFlight run the abbreviated TLS
				// 1.2 handshake.
				SessionEntry resumable = FindSession(sessionId);
				if (resumable != null) FireStatus("Resuming previous SSL session.");

				int suiteCount = reader.ReadInt16() / 2;
				int[] suites = new int[suiteCount];
				for (int i = 0; i < suiteCount; i++) {
					suites[i] = (reader.ReadInt16() & 0xFFFF);
				}
				FireStatus(FormatCipherSuites(suites));
				byte[] compressionMethods = reader.ReadBytes(reader.ReadByte());

				// null compression must be offered
				int compression = -1;
				// The null method (0) must be among those offered, otherwise alert 40.
				for (int i = 0; i < compressionMethods.Length; i++) {
					if (compressionMethods[i] == 0) {
						compression = compressionMethods[i];
						break;
					}
				}
				if (compression != 0) {
					SendAlert(2, 40);
					throw new CryptoException(278, "Could not agree on a compression method");
				}
				ObjectList extensionTypes = new ObjectList();
				ObjectList extensionData = new ObjectList();
				// read extension
				int extensionsLength = reader.Remaining();
				// Everything left after the compression methods is the extensions block, which
				// must parse to exactly that many bytes.
				if (extensionsLength > 0) {
					int read = ReadTypedItems(reader, 2, 2, 2, extensionTypes, extensionData);
					if (read != extensionsLength) {
						FailWithAlert(50, "Invalid Extensions.");
					}
				}
				ObjectList keyShareGroups = new ObjectList();
				ObjectList keyShareData = new ObjectList();
				ObjectList tls13Groups = new ObjectList();
				ObjectList tls12Groups = new ObjectList();
				ObjectList peerSignatureSchemes = new ObjectList();
				selectedPskIndex = -1;
				for (int i = 0; i < extensionTypes.Count; i++) {
					int type = (int)extensionTypes[i] & 0xFFFF;
					byte[] data = (byte[])extensionData[i];
					switch (type) {
						case 10: { // EXT_SUPPORTED_GROUPS
							ObjectList groups = new ObjectList();
							int read = ReadIntList(new ByteReader(data), 2, 2, groups);
							if (read != data.Length) {
								FailWithAlert(50, "Invalid EXT_SUPPORTED_GROUPS");
							}
							string[] tls13Names = ByteArrayHelper.SplitText(tls13SupportedGroups, ",", true, false);
							string[] tls12Names = ByteArrayHelper.SplitText(tls12SupportedGroups, ",", true, false);
							// Groups keep the client's order and are filtered by our TLS 1.3 and
							// TLS 1.2 lists separately; under the FIPS API only names in
							// FipsNamedGroups count for TLS 1.3.
							for (int k = 0; k < groups.Count; k++) {
								int group = (int)groups[k];
								for (int m = 0; m < tls13Names.Length; m++) {
									if (CryptoBase.UseFipsCompliantApi && !FipsNamedGroups.Contains(tls13Names[m])) {
										// Skip the named groups unavailable with the FIPS-compliant API.
										continue;
									}
									int id = TlsUtilities.GroupFromName(tls13Names[m]);
									if (id == group) {
										tls13Groups.Add(group);
										break;
									}
								}
								for (int m = 0; m < tls12Names.Length; m++) {
									int id = TlsUtilities.GroupFromName(tls12Names[m]);
									if (id == group) {
										tls12Groups.Add(group);
										break;
									}
								}
							}
							break;
						}
						case 51: { // EXT_KEY_SHARE
							ByteReader shares = new ByteReader(data);
							int read = ReadTypedItems(shares, 2, 2, 2, keyShareGroups, keyShareData);
							if (read != data.Length) {
								FailWithAlert(50, "Invalid EXT_KEY_SHARE");
							}
							break;
						}
						case 45: { // EXT_PSK_KEY_EXCHANGE_MODES
							// Modes are read only to check that the count byte matches the
							// content.
							ByteReader modes = new ByteReader(data);
							int count = modes.ReadByte();
							while (count > 0) {
								int mode = modes.ReadByte();
								count--;
							}
							if (modes.Remaining() != 0) {
								FailWithAlert(50, "Invalid EXT_PSK_KEY_EXCHANGE_MODES");
							}
							break;
						}
						case 0: // EXT_SERVER_NAME
							break;
						case 16: // ALPN
							break;
						case 13: { // EXT_SIGNATURE_ALGORITHMS
							int read = ReadIntList(new ByteReader(data), 2, 2, peerSignatureSchemes);
							if (read != data.Length) {
								FailWithAlert(50, "Invalid EXT_SIG_ALG");
							}
							break;
						}
						case 65281: { // EXT_RENEGOTIATION_INFO
							ByteReader info = new ByteReader(data);
							int len = info.ReadByte();
							// An empty body marks a first handshake. Otherwise it must be 12 or 36
							// bytes and equal clientVerifyData, the client's last Finished value;
							// a match on an established connection starts a rehandshake.
							if (len == 0) { // first handshake
								serverVerifyData = clientVerifyData = CryptoBase.EmptyBytes;
							}
							else {
								if (len != 12 && len != 36) {
									SendAlert(2, 47);
									throw new CryptoException(286, "Invalid EXT_RENEGOTIATION_INFO");
								}
								if (!ByteArrayHelper.BytesEqual(info.ReadBytes(len), clientVerifyData)) { 
									SendAlert(2, 47);
									throw new CryptoException(286, "Invalid EXT_RENEGOTIATION_INFO");
								}
								if (state == 10) {
									// this is a rehandshake
									rehandshakeInProgress = true;
									FireStatus("Rehandshake start");
								}
							}
							secureRenegotiation = true;
							break;
						}
						case 41: { // EXT_PRE_SHARED_KEY
							// The PSK binder is checked against the ClientHello bytes;
							// ReadPreSharedKey returns the resumption secret and the index of the
							// first identity whose binder matches, or -1.
							byte[] clientHello = reader.BytesAt(5, length + 4);
							int[] index = new int[] { -1 };
							pskResumptionSecret = ReadPreSharedKey(data, clientHello, index);
							pskNonce = CryptoBase.EmptyBytes;
							selectedPskIndex = index[0];
							resumed = selectedPskIndex >= 0;
							break;
						}
						case 23: // extended_master_secret
							// extended_master_secret is honoured only when
							// tlsOptions.UseSessionAlgorithms is set.
							if (tlsOptions.UseSessionAlgorithms) {
								extendedMasterSecret = true;
							}
							break;
					}
				}

				string suiteNames = "";
				string schemeNames = "";
				int suiteIndex = 0;
				while (suiteIndex < suites.Length) {
					// Suite value 255 in the list signals secure renegotiation even without the
					// extension.
					if (suites[suiteIndex] == 255) {
						secureRenegotiation = true;
						clientVerifyData = serverVerifyData = CryptoBase.EmptyBytes;
					}
					// Unknown suite ids are left out of the names passed to the certificate-select
					// event.
					string suiteName = CipherSuite.CipherSuiteName(suites[suiteIndex]);
					if (suiteName.StartsWith("Unknown", System.StringComparison.Ordinal)) {	// clients may offer unknown suites
					}
					else {
						if (suiteNames.Length > 0) suiteNames += ",";
						suiteNames += suiteName;
					}
					suiteIndex++;
				}
				int schemeIndex = 0;
				while (schemeIndex < peerSignatureSchemes.Count) {
					string schemeName = TlsUtilities.SignatureSchemeName((int)peerSignatureSchemes[schemeIndex]);
					if (schemeName.Equals(((int)peerSignatureSchemes[schemeIndex]).ToString())) {	// clients may offer unknown schemes
					}
					else {
						if (schemeNames.Length > 0) schemeNames += ",";
						schemeNames += schemeName;
					}
					schemeIndex++;
				}
				// The current certificate settings go to the event in one-element arrays. If all
				// three strings come back non-null and store type, store, password or subject
				// differ, a new Certificate4 is built from them.
				string storeData = ByteArrayHelper.Utf8String(localCertificate.GetStoreData());
				int[] storeType = new int[] { localCertificate.GetStoreType() };
				string[] store = new string[] { storeData };
				string[] password = new string[] { localCertificate.GetStorePassword() };
				string[] subject = new string[] { localCertificate.GetSubjectName() };

				FireCertificateSelect(suiteNames, schemeNames, storeType, store, password, subject);
				if (store[0] != null && password[0] != null && subject[0] != null) {
					if (!(storeType[0] == localCertificate.GetStoreType() && store[0].Equals(storeData)
							&& password[0].Equals(localCertificate.GetStorePassword()))
							|| !subject[0].Equals(localCertificate.GetSubjectName())) {
						// certificate replaced
						localCertificate = new Certificate4(storeType[0], store[0], 
							password[0], subject[0]);
						handshakeState.Certificate = localCertificate;
						FireStatus("The certificate is changed in the event SSLConnectionRequest.");
					}
				}
				
				// select the signature scheme matching our certificate
				int selectedScheme = 0;
				// Picks the first scheme, in the client's order, that our certificate can sign
				// with; both scheme fields get it here, and SendCertificateVerify later sends
				// PeerSignatureScheme.
				if (peerSignatureSchemes.Count != 0) {
					ObjectList ourSchemes = GetSignatureSchemesForCertificate(localCertificate, tls13SignatureAlgorithms);
					for (int k = 0; k < peerSignatureSchemes.Count; k++) {
						int scheme = (int)peerSignatureSchemes[k];
						for (int i = 0; i < ourSchemes.Count; i++) {
							if (scheme == (int)ourSchemes[i]) {
								handshakeState.LocalSignatureScheme = scheme;
								selectedScheme = scheme;
								break;
							}
						}
						if (selectedScheme != 0) {
							handshakeState.PeerSignatureScheme = selectedScheme;
							break;
						}
					}
					if (dumpInternals) {
						DebugLog("Selected Tls13_PeerSignatureScheme:" + TlsUtilities.SignatureSchemeName(handshakeState.LocalSignatureScheme));
						DebugLog("Selected Tls13_OurSignatureScheme:" + TlsUtilities.SignatureSchemeName(handshakeState.PeerSignatureScheme));
					}
				}

				// check
				if (protocolFlags == 12288 && !isTls13) {
					// When the flags enable nothing but mask 12288, any outcome other than TLS 1.3
					// is refused with alert 40.
					SendAlert(2, 40);
					throw new CryptoException(278,
						"Could not agree on tls version. Only tls 1.3 is accepted.");
				}

				// TLS 1.3 needs a CertificateVerify scheme, so finding none is fatal.
				if (isTls13 && selectedScheme == 0) {
					FailWithAlert(40, "Cannot find a matching signature scheme.");
				}
				
				CipherSuite suite = CipherSuite.SelectSuite(suites,
					localCertificate, isTls13 ? tls13Groups : tls12Groups,
					cipherFilter,
					requireClientCert,
					allowWeakDh,
					isTls13,
					(int)version);
				
				if (suite == null) {
					SendAlert(2, 40);
					throw new CryptoException(278,
						"Could not agree on a cipher suite");
				}
				
				// TLS1.3 negotiated but suite is for TLS1.2
				if (isTls13 && suite.GetSuiteFlags() != 772) {
					// If the chosen suite belongs to an earlier version, the handshake falls back
					// to that version, taken from the suite flags, instead of failing.
					isTls13 = false;
					version = (short)(suite.GetSuiteFlags() & 0xFFFF);
					handshakeState.ProtocolVersion = version;
				}
					
				FireStatus(FormatSelectedVersion(version));
				FireStatus("Selected Cipher Suite: " + suite);

				// With TLS 1.3 enabled but an older version chosen, a fixed marker overwrites the
				// end of our random (PreMasterSecret) before ServerHello sends it; 771 and 770 use
				// different markers, and OnServerHello checks them on the connecting side.
				if (HasTls13OnlyFlag() && !HandshakeState.IsTls13Value(version) && !isTls13) {
					byte[] marker = null;
					if (version == 771) {
						marker = TlsUtilities.DowngradeTls13Marker;
					}
					else if (version == 770) {
						marker = TlsUtilities.DowngradeTls12Marker;
					}
					if (marker != null) { // downgrade indication
						ArrayHelper.ArrayCopy(marker, 0, handshakeState.PreMasterSecret, handshakeState.PreMasterSecret.Length - marker.Length, marker.Length);
					}
				}

				// tls1.3 keyshare
				if (isTls13) {
					byte[] selectedShare = null;
					int group = 0;
					// Without a common TLS 1.3 group neither a key share nor a retry is possible.
					if (tls13Groups.Count == 0) {
						SendAlert(2, 40);
						throw new CryptoException(278,
							"Could not agree on a group");
					}
					KeyExchange exchange;
					// Takes the first client key share, in the client's order, whose group is in
					// tls13Groups.
					for (int i = 0; i < keyShareData.Count; i++) {
						int shareGroup = (int)keyShareGroups[i];
						for (int k = 0; k < tls13Groups.Count; k++) {
							if ((int)tls13Groups[k] == shareGroup) {
								selectedShare = (byte[])keyShareData[i];
								group = shareGroup;
								break;
							}
						}
						if (selectedShare != null) {
							break;
						}
					}
					FireStatus("Selected Group: " + TlsUtilities.GroupName(group));

					// No usable share: unless a retry already happened, the first common group is
					// requested with a HelloRetryRequest. The transcript so far is replaced by the
					// synthetic message_hash: type 254, a 24-bit length whose top two bytes are 0,
					// then the hash, e.g. 00 00 20 for a 32-byte hash.
					if (selectedShare == null) { 
						if (tls13Groups.Count > 0 && !handshakeState.UsesExtendedMaster) {
							// we have to send HELLO_RETRY_REQUEST
							handshakeState.SessionId = sessionId;
							handshakeState.ReadState.ReplaceTransform(suite);
							handshakeState.ReadState.SetEpoch(compression);
							// calculate transcript hash
							handshakeState.InitializeHashIndex();
							byte[] transcriptHash = handshakeState.ComputeHandshakeHash(handshakeMessages.GetContent());
							handshakeMessages.Clear();
							// synthetic message_hash
							handshakeMessages.WriteUInt8(254);
							handshakeMessages.WriteBytes(new byte[2]); // 24 bits length
							handshakeMessages.WriteUInt8(transcriptHash.Length);
							handshakeMessages.WriteBytes(transcriptHash);
							this.SendHelloRetryRequest(handshakeState, suite.GetSuiteId(), (int)tls13Groups[0]);
							return; // waiting for next trial from the client.
						}

						// A second ClientHello that still has no usable share is fatal.
						FailWithAlert(50, "Invalid key share for DHE group.");
					}

					// Groups accepted by IsDheGroup are set up through
					// EcdhKeyExchange.SetTlsCurve, the rest through KeyExchange.ConfigureGroup;
					// the client's share becomes the peer public value.
					if (IsDheGroup(group)) {
						exchange = KeyExchange.CreateEcdhExchange();
						EcdhKeyExchange ecdh = (EcdhKeyExchange)exchange;
						ecdh.SetTlsCurve(group, true);
						ecdh.Prepare();
					}
					else {
						exchange = KeyExchange.CreateServerExchange();
						exchange.ConfigureGroup(false, group, true);
					}
					handshakeState.SigningKey = exchange;

					DebugHexDump("selectedKeyShare", selectedShare);
					handshakeState.SigningKey.SetPeerPublicBytes(selectedShare);
				}
				else if (suite.IsEcdhKeyExchange()) { // ECDHE
					int group;
					// Static ECDH suites must use the curve of our certificate; ephemeral ones
					// take the first common TLS 1.2 group in the client's order.
					if (suite.IsEcdhStatic()) {
						group = EcdhKeyExchange.ToTlsCurveId(((EcCurveInfo)KeyCertificateCodec.GetEcKeyObject(localCertificate)).curveId);
					}
					else {
						if (tls12Groups.Count == 0) {
							SendAlert(2, 40);
							throw new CryptoException(278, 
								"Could not agree on a group");
						}
						group = (int)tls12Groups[0];
					}
					FireStatus("Selected Group: " + TlsUtilities.GroupName(group));
					KeyExchange exchange = KeyExchange.CreateEcdhExchange();
					((EcdhKeyExchange)exchange).SetTlsCurve(group, false);
					handshakeState.SigningKey = exchange;
				}

				// make new session when session is not available
				if (!isTls13 && resumable == null) {
					// TLS 1.2 without a cached session gets a new random 32-byte id; TLS 1.3 and
					// resumptions echo the client's id.
					sessionId = NewSessionId();
				}
				handshakeState.SessionId = sessionId;
				// compression, always 0 by now, is stored as the record states' epoch and sent
				// back in ServerHello.
				handshakeState.ReadState.ReplaceTransform(suite);
				handshakeState.ReadState.SetEpoch(compression);
				handshakeState.WriteState.ReplaceTransform(suite);
				handshakeState.WriteState.SetEpoch(compression);
				handshakeState.InitializeHashIndex();
				SendServerFlight(resumable);
			}
		}
		/// <summary>
		/// Returns the configured scheme ids our certificate's key can sign with, in the configured
		/// order. RSA keys allow only 2052 to 2054; ECDSA keys the single id tied to curve 0, 1 or
		/// 2; key type 4 the id tied to curve 3 or 4. Other key types and a null certificate give
		/// an empty list.
		/// </summary>
		private static ObjectList GetSignatureSchemesForCertificate(Certificate4 cert, string schemes) {
			string[] names = ByteArrayHelper.SplitText(schemes, ",", true, false);
			int[] ids = new int[names.Length];
			for (int i = 0; i < names.Length; i++) {
				ids[i] = TlsUtilities.SignatureSchemeFromName(names[i]);
			}
			ObjectList result = new ObjectList();
			int keyType = 0;
			// For TLS1.3, only negotiate signature types which match our certificate type.
			if (cert != null) {
				keyType = cert.GetKeyAlgorithmCode();
			}
			if (keyType == 1) { // rsa
				for (int i = 0; i < ids.Length; i++) {
					int id = ids[i];
					if (id == 2052 || id == 2053 || id == 2054) {
						result.Add(id);
					}
				}
			}
			else if (keyType == 3) { // ecdsa
				// NIST curves: P-256, P-384, P-521.
				int curve = ((EcCurveInfo)KeyCertificateCodec.GetEcKeyObject(cert)).curveId;
				for (int i = 0; i < ids.Length; i++) {
					int id = ids[i];
					if (curve == 0 && id == 1027) {
						result.Add(id);
					}
					else if (curve == 1 && id == 1283) {
						result.Add(id);
					}
					else if (curve == 2 && id == 1539) {
						result.Add(id);
					}
				}
			}
			else if (keyType == 4) { // Ed25519/Ed448
				int curve = ((EcCurveInfo)KeyCertificateCodec.GetEdKeyObject(cert)).curveId;
				for (int i = 0; i < ids.Length; i++) {
					int id = ids[i];
					if (curve == 3 && id == 2055) {
						result.Add(id);
					}
					else if (curve == 4 && id == 2056) {
						result.Add(id);
					}
				}
			}
			return result;
		}
		/// <summary>
		/// A type 2 message carrying the fixed retry random, the client's session id, the chosen
		/// suite, a key_share with only the group id, and supported_versions. SendHandshake puts it
		/// after the synthetic message_hash in the transcript, and the state is marked so a second
		/// retry is refused.
		/// </summary>
		private void SendHelloRetryRequest(HandshakeState hs, int suiteId, int group) {
			ByteReader message = null; // server_hello
			message = NewHandshakeMessage(2);
			message.WriteUInt16(771); // legacy_version = 0x0303
			message.WriteBytes(TlsUtilities.EmptyByteArray); // fixed random for HELLO_RETRY_REQUEST
			message.WriteUInt8(hs.SessionId.Length);
			message.WriteBytes(hs.SessionId);
			message.WriteUInt16(suiteId); // cipher suite, 2 bytes
			message.WriteUInt8(hs.ReadState.GetEpoch()); // legacy_compression_method
			ByteReader extensions = new ByteReader();
			extensions.WriteUInt16(51); // key_share
			extensions.WriteUInt16(2);
			extensions.WriteUInt16(group);
			extensions.WriteUInt16(43); // supported_versions
			extensions.WriteUInt16(2); // Size of extension_data
			extensions.WriteInt16(hs.ProtocolVersion);
			message.WriteUInt16(extensions.GetLength());
			message.WriteBytes(extensions.ToArray()); 

			SendHandshake(message);
			FireStatus("HelloRetryRequest message sent");
			hs.UsesExtendedMaster = true; // HELLO_RETRY_REQUEST sent
		}
		private void SendEncryptedExtensions(HandshakeState hs) {
			// Always an empty extension list (body 00 00), already protected with the handshake
			// keys.
			ByteReader message = NewHandshakeMessage(8); // EncryptedExtensions
			ByteReader extensions = new ByteReader();
			message.WriteUInt16(extensions.GetLength());
			message.WriteBytes(extensions.ToArray());
			SendHandshake(message);
			FireStatus("Encrypted Extensions message sent");
		}
		/// <summary>
		/// TLS 1.3: ServerHello goes out in the clear, handshake secrets follow from a transcript
		/// that now includes it, then EncryptedExtensions, an optional CertificateRequest,
		/// Certificate and CertificateVerify (skipped when resuming by PSK) and Finished, all
		/// encrypted. Application secrets are derived now but used only after the client's
		/// Finished. Next state is 3 when a client certificate is required, else 8.
		/// </summary>
		private void SendServerFlight(SessionEntry resumable) {
			this.SendServerHello(handshakeState);
			if (isTls13) {
				DeriveHandshakeSecrets(); // derive secrets and prepare to send encrypted messages
				SendEncryptedExtensions(handshakeState);
				if (!resumed) {
					if (requireClientCert && !handshakeState.ReadState.Transform.IsAnonymousDh()) {
						SendTls13CertificateRequest();
					}
					SendCertificate();
					SendCertificateVerify();
				}
				this.SendFinished(handshakeState);
				// prepare keys for remaining steps
				DeriveApplicationSecrets(true);
				state = (requireClientCert && !handshakeState.ReadState.Transform.IsAnonymousDh()) ? 3 : 8;
			}
			else {
				// TLS 1.2: a cached session gives the abbreviated handshake, where this side sends
				// ChangeCipherSpec and Finished at once. Otherwise Certificate, ServerKeyExchange,
				// an optional CertificateRequest and ServerHelloDone leave in one buffered write,
				// and SendCertificateRequest changes state to 3.
				state = 8;
				if (this.activeState == null) 
					this.activeState = CreateHandshakeState();
				if (resumable != null) { // resuming is available
					// The cached master secret goes into ClientRandom, where this class keeps the
					// master secret.
					handshakeState.ClientRandom = resumable.GetMasterSecret();
					resumed = true;
					DeriveKeyBlock(handshakeState);
					this.SendChangeCipherSpec();
					this.SendFinished(handshakeState);
				}
				else { // new session
					this.BeginBuffering(); // buffer messages
					try {
						if (localCertificate != null && !handshakeState.ReadState.Transform.IsAnonymousDh()) {
							SendCertificate();
						}
						this.SendServerKeyExchange();
						if (requireClientCert && !handshakeState.ReadState.Transform.IsAnonymousDh()) {
							SendCertificateRequest();
						}
						this.SendServerHelloDone();
					}
					finally {
						// finally sends whatever was already built, even if a later message threw.
						this.FlushBuffered(); // send messages built above
					}
				}
			}			
		}
		/// <summary>
		/// TLS 1.3 key schedule up to the handshake keys. The PSK is derived from the resumption
		/// secret or is all zeros; early secret = HMAC(zeros, PSK); a derived value salts HMAC over
		/// the shared secret to give the handshake secret; traffic secrets come from it and the
		/// transcript through ServerHello, and keys and IVs from those with the "key" and "iv"
		/// labels. Both sides call this once ServerHello is in handshakeMessages.
		/// </summary>
		private void DeriveHandshakeSecrets() {
			handshakeState.TrafficSecret = null;
			handshakeState.SigningKey.ComputeSharedSecret();
			byte[] sharedSecret = handshakeState.SigningKey.GetSharedSecret();
			DebugHexDump("dhSecret", sharedSecret);
			handshakeState.InitializeHashIndex();
			CipherSuite suite = handshakeState.ReadState.Transform; // current cipher
			byte[] zeros = new byte[suite.GetMacLength()];
			// resumption
			if (resumed) {
				// TrafficSecret holds the PSK for this schedule.
				handshakeState.TrafficSecret = CipherSuite.ComputePrf(suite.GetMacId(), 
					pskResumptionSecret,
					ByteArrayHelper.Latin1Bytes("resumption"), 
					pskNonce,
					suite.GetMacLength(), // hash length
					TlsUtilities.EmptyLabel);
			}
			else if (handshakeState.TrafficSecret == null) {
				handshakeState.TrafficSecret = zeros;
			}
			DebugHexDump("PSK", handshakeState.TrafficSecret);

			// early secret is obtained from PSK
			byte[] earlySecret = CipherSuite.ComputeHmac(suite.GetMacId(), 
				zeros,
				handshakeState.TrafficSecret);
			if (keyLogFile.Length > 0) WriteKeyLog("CLIENT_EARLY_TRAFFIC_SECRET", handshakeState.ServerRandom, earlySecret);
			DebugHexDump("Tls13_EarlySecret", earlySecret);
			byte[] emptyHash = CryptoUtilities.CreateHashAlgorithm(suite.GetHashName()).ComputeHash(CryptoBase.EmptyBytes);
			DebugHexDump("h0", emptyHash);
			
			byte[] derived = earlySecret;
			derived = CipherSuite.ComputeTlsPrf(suite.GetMacId(), 
				earlySecret,
				TlsUtilities.DerivedLabel,
				emptyHash,
				TlsUtilities.EmptyLabel);
			DebugHexDump("preHandshakeSecret", derived);			
			// handshake secret is obtained from DHE
			byte[] handshakeSecret = CipherSuite.ComputeHmac(suite.GetMacId(), 
				derived,
				sharedSecret);
			DebugHexDump("Tls13_HandshakeSecret", handshakeSecret);			
			if (dumpInternals) DebugHexDump("h2 bytes:", handshakeMessages.ToArray());
			byte[] transcript = handshakeState.ComputeHandshakeHash(handshakeMessages.ToArray());
			DebugHexDump("h2", transcript);
			clientHandshakeSecret = CipherSuite.ComputeTlsPrf(suite.GetMacId(), 
				handshakeSecret,
				TlsUtilities.ClientHandshakeTrafficLabel,
				transcript,
				TlsUtilities.EmptyLabel);
			if (keyLogFile.Length > 0) WriteKeyLog("CLIENT_HANDSHAKE_TRAFFIC_SECRET", handshakeState.ServerRandom, clientHandshakeSecret);
			DebugHexDump("Tls13_ClientHandshakeTrafficSecret", clientHandshakeSecret);
			serverHandshakeSecret = CipherSuite.ComputeTlsPrf(suite.GetMacId(), 
				handshakeSecret,
				TlsUtilities.ServerHandshakeTrafficLabel,
				transcript,
				TlsUtilities.EmptyLabel);
			if (keyLogFile.Length > 0) WriteKeyLog("SERVER_HANDSHAKE_TRAFFIC_SECRET", handshakeState.ServerRandom, serverHandshakeSecret);
			DebugHexDump("Tls13_ServerHandshakeTrafficSecret", serverHandshakeSecret);
			byte[] clientKey = CipherSuite.ComputePrf(suite.GetMacId(), 
				clientHandshakeSecret,
				ByteArrayHelper.Latin1Bytes("key"), 
				CryptoBase.EmptyBytes, 
				suite.GetKeyLength(),
				TlsUtilities.EmptyLabel);
			DebugHexDump("Tls13_ClientHandshakeKey", clientKey);
			byte[] clientIv = CipherSuite.ComputePrf(suite.GetMacId(), 
				clientHandshakeSecret,
				ByteArrayHelper.Latin1Bytes("iv"), 
				CryptoBase.EmptyBytes, 
				suite.GetExplicitNonceLength(),
				TlsUtilities.EmptyLabel);
			DebugHexDump("Tls13_ClientHandshakeIV", clientIv);
			byte[] serverKey = CipherSuite.ComputePrf(suite.GetMacId(), 
				serverHandshakeSecret,
				ByteArrayHelper.Latin1Bytes("key"), 
				CryptoBase.EmptyBytes, 
				suite.GetKeyLength(),
				TlsUtilities.EmptyLabel);
			DebugHexDump("Tls13_ServerHandshakeKey", serverKey);
			byte[] serverIv = CipherSuite.ComputePrf(suite.GetMacId(), 
				serverHandshakeSecret,
				ByteArrayHelper.Latin1Bytes("iv"), 
				CryptoBase.EmptyBytes, 
				suite.GetExplicitNonceLength(),
				TlsUtilities.EmptyLabel);
			DebugHexDump("Tls13_ServerHandshakeIV", serverIv);
			// master secret
			byte[] derivedMaster = CipherSuite.ComputeTlsPrf(suite.GetMacId(), 
				handshakeSecret,
				TlsUtilities.DerivedLabel, 
				emptyHash,
				TlsUtilities.EmptyLabel);
			// Master secret = HMAC(derived handshake secret, zeros), kept in ClientRandom for
			// DeriveApplicationSecrets and the Finished computation.
			handshakeState.ClientRandom = CipherSuite.ComputeHmac(suite.GetMacId(), 
				derivedMaster,
				zeros);
			DebugHexDump("MasterSecret", handshakeState.ClientRandom);
			// Client handshake keys go to the encryption slots and server keys to the decryption
			// slots, whichever side runs this.
			handshakeState.SetEncryptionKeys(clientKey, clientIv);
			handshakeState.SetDecryptionKeys(serverKey, serverIv);
			// finished keys
			byte[] clientFinishedKey = CipherSuite.ComputePrf(suite.GetMacId(), 
				clientHandshakeSecret,
				TlsUtilities.FinishedLabel, 
				CryptoBase.EmptyBytes, 
				suite.GetMacLength(), // hash length
				TlsUtilities.EmptyLabel); 
			DebugHexDump("client_finished_key", clientFinishedKey);
			byte[] serverFinishedKey = CipherSuite.ComputePrf(suite.GetMacId(), 
				serverHandshakeSecret,
				TlsUtilities.FinishedLabel, 
				CryptoBase.EmptyBytes,
				suite.GetMacLength(), // hash length
				TlsUtilities.EmptyLabel);
			DebugHexDump("server_finished_key", serverFinishedKey);
			// The two finished keys become the base keys; ComputeVerifyData's TLS 1.3 path MACs
			// with the transform SelectState returns.
			handshakeState.SetBaseKeys(clientFinishedKey, serverFinishedKey);
			handshakeState.SetNonces(clientIv, serverIv);
			// Activating both states makes every later record use the handshake keys; activeState
			// is created or refreshed to match.
			handshakeState.ReadState.Activate(); // reset read context
			handshakeState.WriteState.Activate();
			if (this.activeState == null) this.activeState = handshakeState;
			else this.activeState.CopyFrom(handshakeState);
		}
		/// <summary>
		/// Connecting side: checks the ServerHello against what was offered and spots a
		/// HelloRetryRequest by its fixed random. For TLS 1.3 it reads key_share, pre_shared_key
		/// and cookie and derives handshake secrets; for older versions it checks the downgrade
		/// marker, applies suite and extensions, and resumes when the session id matches the saved
		/// session.
		/// </summary>
		private void OnServerHello(ByteReader reader, int length) {
			bool helloRetry = false;
			FireStatus("ServerHello message received");
			if (state != 0) {
				this.UnexpectedMessage("ServerHello");
			}
			// read contents
			short version = reader.ReadInt16();

			if (!this.IsVersionEnabled(version)) {
				throw new CryptoException(276,
					"Error during handshake: The client and server cannot communicate, " +
					"because they do not possess a common algorithm.");
			}
			length -= 2;
			// The server random goes into PreMasterSecret, the field this class uses for it.
			handshakeState.PreMasterSecret = reader.ReadBytes(32);
			DebugHexDump("ServerRandom", handshakeState.PreMasterSecret);
			// A random equal to TlsUtilities.EmptyByteArray, the value SendHelloRetryRequest
			// writes, marks a HelloRetryRequest; a second one is fatal.
			if (ByteArrayHelper.BytesEqual(handshakeState.PreMasterSecret, TlsUtilities.EmptyByteArray)) { // HELLO_RETRY_REQUEST
				if (handshakeState.UsesExtendedMaster) {
					FailWithAlert(10, "HELLO_RETRY_REQUEST can only be sent once.");
				}
				helloRetry = true;
				handshakeState.UsesExtendedMaster = true;
			}
			length -= 32;

			handshakeState.ProtocolVersion = version;
			byte[] sessionId = null;
			// A legacy version of 771 may stand for TLS 1.3; TryGetSupportedVersion looks ahead at
			// supported_versions without moving the reader.
			if (version == 771) {
				int[] selected = { version };
				if (TryGetSupportedVersion(reader, selected)) {
					version = (short)(selected[0] & 0xFFFF);
					handshakeState.ProtocolVersion = version;
				}
			}
			isTls13 = HandshakeState.IsTls13Value(version);
			if (isTls13) { // TLS1.3
				bool offered = false;
				// The chosen version must be one we put in supported_versions, else alert 70.
				for (int i = 0; i < offeredVersions.Count; i++) {
					if (version == (int)offeredVersions[i]) {
						offered = true;
						break;
					}
				}
				if (!offered) {
					FailWithAlert(70, "Invalid version.");
				}
				this.FireStatus(FormatSelectedVersion(version));
				handshakeState.SessionId = reader.ReadBytes(reader.ReadByte());
				length -= handshakeState.SessionId.Length + 1;
				
				short suiteId = reader.ReadInt16();
				length -= 2;
				bool suiteOffered = false;
				// The suite must be one we offered, else alert 47.
				for (int i = 0; i < offeredCipherSuites.Length; i++) {
					if (suiteId == offeredCipherSuites[i]) {
						suiteOffered = true;
						break;
					}
				}
				if (!suiteOffered) {
					FailWithAlert(47, "Cipher suite invalid.");
				}
				this.FireStatus("Selected cipher suite: " + CipherSuite.CipherSuiteName(suiteId));
				handshakeState.ReadState.CreateTransform(suiteId);
				handshakeState.WriteState.CreateTransform(suiteId);
				byte compression = reader.ReadByte();
				length -= 1;
				handshakeState.ReadState.SetEpoch(compression);
				handshakeState.WriteState.SetEpoch(compression);

				resumed = false;
				// parsing extension
				if (length > 0) {
					int extensionsLength = reader.ReadInt16();
					short group = 0;
					short keyLength = 0;
					byte[] groupKey = null;
					while (extensionsLength > 0) {
						int type = reader.ReadInt16();
						int extLength = reader.ReadInt16();
						switch (type) {
							case 51: // key_share in ServerHello
								// A retry's key_share holds only the requested group, which must
								// be known and is kept in Flags for the next ClientHello.
								if (helloRetry) { // HelloRetryRequest has only named group
									bool found = false;
									int requested = reader.ReadInt16();
									string[] names = ByteArrayHelper.SplitText(AllNamedGroups, ",", true, false);
									for (int i = 0; i < names.Length; i++) {
										if (requested == TlsUtilities.GroupFromName(names[i])) {
											found = true;
											break;
										}
									}
									if (!found) {
										FailWithAlert(50,
											"Cannot find a matching group id in HELLO_RETRY_REQUEST, the selected groupid is: " + requested);
									}
									handshakeState.Flags = requested; // Selected Group
								}
								else {
									// A real ServerHello carries exactly one share; its group must
									// match one of our generated keyShares, which then becomes
									// SigningKey.
									if (handshakeState.SigningKey != null) {
										FailWithAlert(47,
											"The server sent more than one server_share entry.");
									}

									group = reader.ReadInt16(); // server_share.selected_group
									FireStatus("Selected Group: " + TlsUtilities.GroupName(group));
									keyLength = reader.ReadInt16(); // server_share.key_exchange length
									groupKey = reader.ReadBytes(keyLength);
									DebugHexDump("group_key", groupKey);
									for (int i = 0; i < keyShares.Count; i++) {
										KeyExchange share = (KeyExchange)keyShares[i];
										if (share.GetRequestedSize() == group) {
											handshakeState.SigningKey = share;
											break;
										}
									}
									if (handshakeState.SigningKey == null) {
										FailWithAlert(47,
											"No matching group found.");
									}
								}
								break;
							case 41: { // EXT_PRE_SHARED_KEY
								int identity = reader.ReadInt16();
								// Only identity 0 is accepted, since the ClientHello offers a
								// single PSK identity.
								if (identity == 0) {
									resumed = true; // resumption
								}
								else {
									FailWithAlert(47,
										"Invalid EXT_PRE_SHARED_KEY.");
								}
								break;
							}
							case 44: // EXT_COOKIE
								// A cookie is kept in PeerVerifyData and echoed in the next
								// ClientHello.
								handshakeState.PeerVerifyData = reader.ReadBytes(reader.ReadInt16());
								break;
							default:
								reader.ReadBytes(extLength); // just skip
								break;
						}
						// Each extension is stepped over by its 4-byte header plus declared
						// length.
						extensionsLength -= 4 + extLength;
					}
					// server_share is included
					if (!helloRetry) {
						DebugHexDump("group_key", groupKey);
						handshakeState.SigningKey.SetPeerPublicBytes(groupKey);
						this.DeriveHandshakeSecrets(); 
					}
					
				}
				// After a retry the transcript becomes the synthetic message_hash of the first
				// ClientHello followed by the retry message, and a new ClientHello is sent; the
				// cleared session id makes it go out empty.
				if (helloRetry) { // build hello message again
					handshakeState.SessionId = null;
					handshakeState.InitializeHashIndex();
					byte[] messages = handshakeMessages.GetContent(); // contains ClientHello and this message
					// replace ClientHello1 with a synthetic message_hash message
					int helloLength = messages.Length - (reader.GetLength() - 4 - 1);
					byte[] transcriptHash = handshakeState.ComputeHandshakeHash(handshakeMessages.BytesAt(0, helloLength));

					// reset hsMessages and set transcript
					handshakeMessages.Clear();
					handshakeMessages.WriteUInt8(254);
					handshakeMessages.WriteBytes(new byte[2]); // 24 bits length
					handshakeMessages.WriteUInt8(transcriptHash.Length);
					handshakeMessages.WriteBytes(transcriptHash);
					handshakeMessages.WriteBytes(messages, helloLength, messages.Length - helloLength);
					SendClientHello();
				}
				else {	// next state is encrypted extensions
					// State 30: EncryptedExtensions is expected next.
					state = 30;
				}
			}
			else {
				// With TLS 1.3 enabled, a lower version whose server random ends with the matching
				// marker is refused with alert 47.
				if (HasTls13OnlyFlag()) { // client supports tls1.3: check downgrade marker
					byte[] marker = null;
					string message = "";
					if (version == 771) {
						marker = TlsUtilities.DowngradeTls13Marker;
						message = "tls 1.2 downgrade attack detected.";
					}
					else {
						marker = TlsUtilities.DowngradeTls12Marker;
						message = "tls 1.1 downgrade attack detected.";
					}
					if (marker != null) {
						int offset = handshakeState.PreMasterSecret.Length - marker.Length;
						int i;
						// Compares from the last byte backwards; i below 0 afterwards means every
						// marker byte matched.
						for (i = marker.Length - 1; i >= 0; i--) {
							if (!(marker[i] == handshakeState.PreMasterSecret[offset + i])) {
								break;
							}
						}
						if (i < 0) {
							FailWithAlert(47, message);
						}
					}
				}
				sessionId = reader.ReadBytes(reader.ReadByte());
				length -= sessionId.Length + 1;
				int suiteId = (int)(reader.ReadInt16() & 0xFFFF);
				byte compression = reader.ReadByte();
				length -= 3;
				handshakeState.SessionId = sessionId;
				handshakeState.ReadState.CreateTransform(suiteId);
				handshakeState.ReadState.SetEpoch(compression);
				handshakeState.WriteState.CreateTransform(suiteId);
				handshakeState.WriteState.SetEpoch(compression);
				handshakeState.InitializeHashIndex();
				if (length > 0) { // parsing extension
					int extensionsLength = reader.ReadInt16();
					ReadServerHelloExtensions(reader, extensionsLength);
				}
				FireStatus(FormatSelectedVersion(handshakeState.ProtocolVersion));
				FireStatus("Selected " + handshakeState.ReadState.Transform?.ToString() + " cipher suite");
				state = 1;
				resumed = false;
				// check whether we can use cached session
				if (session != null && sessionId.Length != 0) {
					// A non-empty id equal to the saved session's id means the server accepted
					// resumption: keys come from the stored master secret and Finished is expected
					// next (state 8).
					if (session.MatchesSessionId(sessionId)) {
						state = 8; // resume, no need for ServerKeyExchange
						DeriveKeyBlock(handshakeState);

						// write log
						if (keyLogFile.Length > 0 && handshakeState.ProtocolVersion != 772) {
							WriteKeyLog("CLIENT_RANDOM", handshakeState.ServerRandom, handshakeState.ClientRandom);
						}

						if (this.activeState == null) this.activeState = handshakeState;
						else this.activeState.CopyFrom(handshakeState);
						resumed = true;
						FireStatus("Resuming previous SSL session.");
					}
				}
			}
		}
		/// <summary>
		/// TLS 1.2 ServerHello extensions: ALPN and extended_master_secret are recorded, everything
		/// else is skipped by its length.
		/// </summary>
		private void ReadServerHelloExtensions(ByteReader reader, int length) {
			while (length > 0) {
				int type = reader.ReadInt16();
				int extLength = reader.ReadInt16();
				switch (type) {
					case 16: { // ALPN
						int len = reader.ReadInt16();
						while (len > 0) {
							int nameLength = reader.ReadByte();
							if (negotiatedAlpn.Length > 0) negotiatedAlpn += ",";
							negotiatedAlpn = ByteArrayHelper.Latin1Text(reader.ReadBytes(nameLength));
							len -= nameLength + 1;
						}
						break;
					}
					case 23: // extended_master_secret
						if (tlsOptions.UseSessionAlgorithms) {
							extendedMasterSecret = true;
						}
						break;
					default:
						reader.ReadBytes(extLength); // just skip
						break;
				}
				length -= 4 + extLength;
			}
		}
		/// <summary>
		/// Steps past session id, suite and compression to the extensions and returns the first two
		/// bytes of supported_versions in selected[0]. Any read error gives false, and the reader
		/// position is restored in every case.
		/// </summary>
		private bool TryGetSupportedVersion(ByteReader reader, int[] selected) {
			int start = reader.GetPosition();
			try {
				reader.ReadBytes(reader.ReadByte());
				reader.ReadInt16();
				reader.ReadByte();
				if (reader.Remaining() > 2) {
					int total = reader.ReadInt16();
					int end = total + reader.GetPosition();
					while (reader.GetPosition() < end) {
						int type = reader.ReadInt16();
						int extLength = reader.ReadInt16();
						if (type == 43) { // supported_versions
							selected[0] = reader.ReadInt16();
							return true;
						}
						reader.ReadBytes(extLength); // just skip
					}
				}
				return false;
			}
			catch (Exception) {
				return false;
			}
			finally {
				reader.SetPosition(start);
			}
		}
		/// <summary>
		/// Reads the peer's chain (TLS 1.3 adds a request context and per-entry extensions), makes
		/// the first certificate the peer certificate in PrivateKeyCertificate, validates it, and
		/// for static ECDH suites builds the key exchange from its public key.
		/// </summary>
		private void OnCertificate(ByteReader reader, int length) {
			FireStatus("Certificate message received");
			if (isTls13) { // TLS1.3
				if (state != 3 && state != 31) {
					this.UnexpectedMessage("Certificate");
				}
			}
			else {
				// TLS 1.2 order: the connecting side expects Certificate right after ServerHello
				// (state 1), the accepting side only after its CertificateRequest (state 3).
				if ((serverMode && state != 1) || (!serverMode && state != 3)) {
					this.UnexpectedMessage("Certificate");
				}
			}
			int read = 0;
			
			if (isTls13) { // TLS1.3
				int len = reader.ReadByte(); // certificate request context
				read++;
				byte[] context = reader.ReadBytes(len);
				read += len;
			}
			
			ObjectList certificates = new ObjectList();
			int total = reader.ReadUInt24();
			read += 3;
			int i = 0;
			while (i < total) {
				int certLength = reader.ReadUInt24();
				i += 3;
				// Zero-length entries are passed over by their 3-byte length alone.
				if (certLength > 0) {
					byte[] certData = reader.ReadBytes(certLength);
					certificates.Add(certData);
					i += certLength;
					if (isTls13) { // TLS1.3 CertificateEntry has extensions
						int extensionsLength = reader.ReadInt16();
						i += 2;
						if (extensionsLength > 0) {
							ObjectList types = new ObjectList();
							ObjectList items = new ObjectList();
							int extRead = ReadTypedItems(reader, 2, 2, 2, types, items);
							i += extRead;
							if (extensionsLength != extRead) {
								FailWithAlert(50, "Invalid contentLen");
							}
						}
					}
					// When clientMode is false only the first certificate is read and the rest of
					// the list stays unread.
					if (!this.IsClientModeValue()) {
						break;
					}
				}
			}
			if (certificates.Count > 0) {
				handshakeState.PrivateKeyCertificate = new Certificate4((byte[])certificates[0]);
			}
			if (handshakeState.PrivateKeyCertificate == null) {
				if (!serverMode && requireClientCert) {
					throw new CryptoException(276, 
						"Client did not send any certificates and SSLAuthenticateClients is true");
				}
			}
			VerifyPeerCertificate(handshakeState.PrivateKeyCertificate, certificates);
			if (handshakeState.ReadState.Transform.GetKeyExchangeType() == 13 || 
				handshakeState.ReadState.Transform.GetKeyExchangeType() == 14) {
				// static ECDH uses the public key of the certificate
				KeyExchange exchange = KeyExchange.CreateEcdhExchange();
				EcdhKeyExchange ecdh = (EcdhKeyExchange)exchange;
				EcCurveInfo curve = (EcCurveInfo)KeyCertificateCodec.GetEcKeyObject(handshakeState.PrivateKeyCertificate);
				ecdh.SetParameters(curve);
				handshakeState.SigningKey = exchange;
			}
			// CertificateVerify is expected next (state 4), except on the TLS 1.2 connecting side,
			// which stays in state 1 for ServerKeyExchange.
			if (!serverMode || isTls13) state = 4;
			remoteSignatureScheme = handshakeState.PrivateKeyCertificate.GetHashAlgorithm();
		}
		/// <summary>
		/// Checks the peer's signature over the transcript up to, but not including, this message.
		/// TLS 1.3 takes the hash from the scheme, TLS 1.2 from the high byte of the scheme id;
		/// older versions use MD5SHA1 for RSA and SHA1 otherwise, with SHA256 or SHA384 for RSA
		/// when HashIndex is 1 or 2.
		/// </summary>
		private void OnCertificateVerify(ByteReader reader, int length) {
			FireStatus("CertificateVerify message received");
			if (state != 4) {
				this.UnexpectedMessage("CertificateVerify");
			}
			string hashName = "";
			if (handshakeState.IsTls12() || handshakeState.IsTls13()) {
				int scheme = reader.ReadInt16();
				
				if (handshakeState.IsTls13()) {
					handshakeState.LocalSignatureScheme = scheme;
				}
				else {
					hashName = HashNameFromId(scheme);
				}
				if (dumpInternals) DebugLog("CertificateVerify SignatureScheme:" + TlsUtilities.SignatureSchemeName(scheme));
			}
			byte[] signature = reader.ReadBytes(reader.ReadInt16());
			DebugHexDump("signature", signature);
			byte[] messages = GetHandshakeMessages();
			DebugHexDump("data for h2 : hsMessages", messages);
			bool isRsa = handshakeState.PrivateKeyCertificate.GetKeyAlgorithmCode() == 1;

			if (hashName.Length == 0) {
				hashName = isRsa ? "MD5SHA1" : "SHA1";
				if (isRsa && handshakeState.HashIndex == 1) hashName = "SHA256";
				if (isRsa && handshakeState.HashIndex == 2) hashName = "SHA384";
			}
			byte[] toVerify = null;
			if (handshakeState.IsSsl30()) {
				toVerify = this.ComputeSsl3Hash(null, handshakeState.ClientRandom, messages);
			}
			else {
				if (handshakeState.IsTls13()) {
					hashName = TlsUtilities.SignatureHashName(handshakeState.LocalSignatureScheme);
					toVerify = handshakeState.ComputeCertificateVerify(messages, false);
				}
				else {
					toVerify = CryptoUtilities.CreateHashAlgorithmFromProvider(hashName).ComputeHash(messages);
				}
				DebugHexDump("toVerify", toVerify);
			}
			if (!handshakeState.VerifySignature(toVerify, signature, hashName)) {
				FireStatus("Could not validate client certificate verify message");
				throw new CryptoException(276, "Could not verify certificate verify signature");
			}
			remoteSignatureScheme = FormatSignatureScheme(handshakeState.PrivateKeyCertificate, hashName, false);
			// Finished is expected next.
			state = 8;
		}

		/// <summary>
		/// Key exchange types 1 and 2 carry RSA parameters, 11, 12 and 15 ECDHE, 13 and 14 (static
		/// ECDH) must not send this message, and all others are DH.
		/// </summary>
		private void OnServerKeyExchange(ByteReader reader, int length) {
			FireStatus("ServerKeyExchange message received");
			if (state != 1) {
				this.UnexpectedMessage("ServerKeyExchange");
			}
			
			switch (handshakeState.ReadState.Transform.GetKeyExchangeType()) { // key exchange type
				case 1:
				case 2:
					OnRsaServerKeyExchange(reader, length);
					break;
				case 11:
				case 12:
				case 15:
					OnEcdhServerKeyExchange(reader, length);
					break;
				case 13:
				case 14:
					this.UnexpectedMessage("ServerKeyExchange");
					break;
				default:
					OnDhServerKeyExchange(reader, length);
					break;
			}
		}
		/// <summary>
		/// Saves the request context in SignatureInput so SendCertificate echoes it, and picks the
		/// first requested scheme our certificate supports. A choice from extension 50 overrides
		/// one from 13 whatever their order. IsResumed = true marks that a certificate was
		/// requested, which makes the Finished handler send Certificate and CertificateVerify.
		/// </summary>
		private void OnTls13CertificateRequest(ByteReader reader, int length) {
			FireStatus("CertificateRequest message received");
			if (state != 31) {
				this.UnexpectedMessage("CertificateRequest");
			}
			
			// read and save the request context
			byte contextLength = reader.ReadByte();
			length--;
			handshakeState.SignatureInput = reader.ReadBytes(contextLength);
			length -= contextLength;
			ByteReader extensions = new ByteReader();
			int extensionsLength = reader.ReadInt16();
			length -= 2;
			extensions.SetContent(reader.ReadBytes(extensionsLength));
			// The extensions block may not be longer than what remains of the message.
			if (length < extensionsLength) {
				FailWithAlert(40, "Failed to parse the extensions of CertificateRequest.");
			}
			else {
				// read supported signature algorithms
				bool certSchemeSelected = false;
				while (length > 0) {
					int extType = extensions.ReadInt16();
					length -= 2;
					int extLength = extensions.ReadInt16();
					length = length - 2 - extLength;
					if (extLength > extensions.Remaining()) {
						FailWithAlert(40, "Invalid extension: bad length.");
						return;
					}

					switch (extType) {
						case 13: // EXT_SIGNATURE_ALGORITHMS
						case 50: // EXT_SIGNATURE_ALGORITHMS_CERT
							ObjectList requested = new ObjectList();
							ReadIntList(extensions, 2, 2, requested);
							ObjectList ourSchemes = GetSignatureSchemesForCertificate(localCertificate, tls13SignatureAlgorithms);
							if (ourSchemes.Count == 0) {
								FailWithAlert(40, "Invalid signature schemes: " + tls13SignatureAlgorithms);
							}
							int selected = 0;
							for (int k = 0; k < requested.Count; k++) {
								int scheme = (int)requested[k];
								for (int i = 0; i < ourSchemes.Count; i++) {
									if (scheme == (int)ourSchemes[i]) {
										selected = scheme;
										break;
									}
								}
								if (selected > 0) {
									break;
								}
							}
							if (selected == 0) {
								FailWithAlert(109, "No matching signature scheme.");
							}
							if (extType == 50) {
								if (dumpInternals) DebugLog("Selected Tls13_OurSignatureScheme(EXT_SIG_ALG_CERT):" + TlsUtilities.SignatureSchemeName(selected));
								// this overrides signature_algorithms
								certSchemeSelected = true;
								handshakeState.PeerSignatureScheme = selected;
							}
							else if (!certSchemeSelected) {
								if (dumpInternals) DebugLog("Selected Tls13_OurSignatureScheme(EXT_SIG_ALG):" + TlsUtilities.SignatureSchemeName(selected));
								handshakeState.PeerSignatureScheme = selected;
							}
							break;
						default:
							extensions.Skip(extLength);
							FireStatus("Unknown extention \"" + extType + "\" in the CertificateRequest, ignore it.");
							break;
					}
				}			
				state = 3;
				handshakeState.IsResumed = true;
			}
		}
		/// <summary>
		/// TLS 1.2: certificate types and CA names are read and ignored; IsResumed = true tells
		/// OnServerHelloDone to send Certificate and CertificateVerify.
		/// </summary>
		private void OnCertificateRequest(ByteReader reader, int length) {
			FireStatus("CertificateRequest message received");
			
			if (state != 1) {
				this.UnexpectedMessage("CertificateRequest");
			}
			// ClientCertificateType client_certificate_types<1..2^8-1>;
			int typeCount = reader.ReadByte() & 0xFFFF;
			int[] types = new int[typeCount];
			for (int i = 0; i < typeCount; i++) {
				types[i] = reader.ReadByte();
			}
			int authoritiesLength = reader.ReadInt16();
			reader.ReadBytes(authoritiesLength);

			handshakeState.IsResumed = true;
		}
		/// <summary>
		/// Only named curves (type 3) are accepted. The signed parameters are the bytes from the
		/// curve type through the point, and unless the suite is anonymous they are verified with
		/// the hash the TLS 1.2 signature id selects.
		/// </summary>
		private void OnEcdhServerKeyExchange(ByteReader reader, int length) {
			KeyExchange exchange = KeyExchange.CreateEcdhExchange();
			
			// supports only named curves
			int start = reader.GetPosition();
			byte curveType = reader.ReadByte();
			if (curveType == 3) { // named_curve
				int curveId = (int)(reader.ReadInt16() & 0xFFFF);
				FireStatus("Selected Group: " + TlsUtilities.GroupName(curveId));
				byte[] point = reader.ReadBytes(reader.ReadByte() & 0xFF);
				EcdhKeyExchange ecdh = (EcdhKeyExchange)exchange;
				ecdh.SetTlsCurve(curveId, false);
				ecdh.SetPeerPublicBytes(point);
			}
			else throw new CryptoException("Unsupported curve type: " + curveType);

			// get parameters
			int end = reader.GetPosition();
			int paramsLength = end - start;
			byte[] data = reader.BytesAt(start, paramsLength);
			
			// calculate hash
			if (!handshakeState.ReadState.Transform.IsAnonymousDh()) {
				bool pss = false;
				string hashName = handshakeState.ReadState.Transform.IsRsaKeyExchange() ? "MD5SHA1" : "SHA1";
				if (handshakeState.IsTls12()) {
					// The first byte is a hash id, 1 to 6 for MD5 up to SHA512; otherwise both
					// bytes together are read as a PSS scheme, e.g. 2052 or 2057 gives SHA256 with
					// PSS. Unknown values keep the default hash and are only reported.
					int hashId = reader.ReadByte();
					int scheme = hashId << 8 | reader.ReadByte();
					if (hashId == 1) hashName = "MD5";
					else if (hashId == 2) hashName = "SHA1";
					else if (hashId == 3) hashName = "SHA224";
					else if (hashId == 4) hashName = "SHA256";
					else if (hashId == 5) hashName = "SHA384";
					else if (hashId == 6) hashName = "SHA512";
					else if (scheme == 2052 || scheme == 2057) {
						hashName = "SHA256";
						pss = true;
					}
					else if (scheme == 2053 || scheme == 2058) {
						hashName = "SHA384";
						pss = true;
					}
					else if (scheme == 2054 || scheme == 2059) {
						hashName = "SHA512";
						pss = true;
					}
					else {
						FireStatus("onServerECDHKeyExchange: Unknown hash algorithm value 0x" + ByteArrayHelper.IntText(scheme));
					}
				}
				VerifyKeyExchangeSignature(data, reader, hashName, pss);
				remoteSignatureScheme = FormatSignatureScheme(handshakeState.PrivateKeyCertificate, hashName, pss);
			}
			handshakeState.SigningKey = exchange;
		}
		/// <summary>
		/// Reads prime, generator and server public value, each with a 2-byte length, and refuses
		/// primes under 1024 bits unless allowWeakDh is set; a 128-byte prime is exactly 1024 bits
		/// and passes. The signature over those bytes is then verified.
		/// </summary>
		private void OnDhServerKeyExchange(ByteReader reader, int length) { // ServerKeyExchange message for DH keys
			KeyExchange exchange = KeyExchange.CreateClientExchange();
			int start = reader.GetPosition();
			exchange.SetPrime(reader.ReadBytes(reader.ReadInt16()));
			exchange.SetGenerator(reader.ReadBytes(reader.ReadInt16()));
			exchange.SetPeerPublicBytes(reader.ReadBytes(reader.ReadInt16()));
			if (!allowWeakDh && exchange.GetPrimeBytes().Length * 8 < 1024) {
				SendAlert(2, 47);
				throw new CryptoException(286, "Received a weak ephemeral Diffie-Hellman key " +
					"(less than 1024 bits) in Server Key Exchange handshake message.");
			}
			int end = reader.GetPosition();
			int paramsLength = end - start;
			byte[] data = reader.BytesAt(start, paramsLength);
			if (!handshakeState.ReadState.Transform.IsAnonymousDh()) {
				bool pss = false;
				string hashName = handshakeState.ReadState.Transform.IsRsaKeyExchange() ? "MD5SHA1" : "SHA1";
				if (handshakeState.IsTls12()) {
					// Scheme ids pick the hash: 513 SHA1, 1025 SHA256, 1537 SHA512, and the listed
					// PSS ids set pss. RSA key exchange starts from SHA256, or SHA384 when
					// HashIndex is 2.
					int scheme = reader.ReadInt16();
					if (handshakeState.ReadState.Transform.IsRsaKeyExchange()) {
						hashName = "SHA256";
						if (handshakeState.HashIndex == 2) hashName = "SHA384";
					}
					if (scheme == 513) hashName = "SHA1";
					else if (scheme == 1025) hashName = "SHA256";
					else if (scheme == 1537) hashName = "SHA512";
					else if (scheme == 2052 || scheme == 2057) {
						hashName = "SHA256";
						pss = true;
					}
					else if (scheme == 2053 || scheme == 2058) {
						hashName = "SHA384";
						pss = true;
					}
					else if (scheme == 2054 || scheme == 2059) {
						hashName = "SHA512";
						pss = true;
					}
					else {
						FireStatus("onServerDHKeyExchange: Unknown hash algorithm value 0x" + ByteArrayHelper.IntText(scheme));
					}
				}
				VerifyKeyExchangeSignature(data, reader, hashName, pss);
				remoteSignatureScheme = FormatSignatureScheme(handshakeState.PrivateKeyCertificate, hashName, pss);
			}
			handshakeState.SigningKey = exchange;
		}
		/// <summary>
		/// Reads modulus and exponent, verifies the signature over them as in the DH case, and only
		/// then installs them for encrypting the pre-master secret.
		/// </summary>
		private void OnRsaServerKeyExchange(ByteReader reader, int length) { // RSA parameters given
			RSAParameters parameters = default(RSAParameters);
					
			// read Modulus and Exp
			int start = reader.GetPosition();
			parameters.Modulus = reader.ReadBytes(reader.ReadInt16());
			parameters.Exponent = reader.ReadBytes(reader.ReadInt16());
			int end = reader.GetPosition();
			byte[] data = reader.BytesAt(start, end - start);

			bool pss = false;
			string hashName = handshakeState.ReadState.Transform.IsRsaKeyExchange() ? "MD5SHA1" : "SHA1";
			if (handshakeState.IsTls12()) {
				int scheme = reader.ReadInt16();
				if (handshakeState.ReadState.Transform.IsRsaKeyExchange()) {
					hashName = "SHA256";
					if (handshakeState.HashIndex == 2) hashName = "SHA384";
				}
				if (scheme == 513) hashName = "SHA1";
				else if (scheme == 1025) hashName = "SHA256";
				else if (scheme == 1537) hashName = "SHA512";
				else if (scheme == 2052 || scheme == 2057) {
					hashName = "SHA256";
					pss = true;
				}
				else if (scheme == 2053 || scheme == 2058) {
					hashName = "SHA384";
					pss = true;
				}
				else if (scheme == 2054 || scheme == 2059) {
					hashName = "SHA512";
					pss = true;
				}
				else {
					FireStatus("onServerRSAKeyExchange: Unknown hash algorithm value 0x" + ByteArrayHelper.IntText(scheme));
				}
			}
			VerifyKeyExchangeSignature(data, reader, hashName, pss);
			handshakeState.SetRsaParameters(parameters);
			remoteSignatureScheme = FormatSignatureScheme(handshakeState.PrivateKeyCertificate, hashName, pss);
		}
		/// <summary>
		/// Connecting side, TLS 1.2: the whole client flight leaves in one buffered write.
		/// Certificate and CertificateVerify are included only when a CertificateRequest set
		/// IsResumed. ChangeCipherSpec comes after ClientKeyExchange, which derives the key block
		/// it switches to.
		/// </summary>
		private void OnServerHelloDone(int length) {
			FireStatus("ServerHelloDone message received");
			state = 8;
			// Cache this until sent
			this.BeginBuffering();
			try {
				if (handshakeState.IsResumed) {
					// send cert if requested
					SendCertificate();
				}
				this.SendClientKeyExchange(); // key exchange
				if (handshakeState.IsResumed) {
					SendCertificateVerify();
				}
				this.SendChangeCipherSpec();
				this.SendFinished(handshakeState);
			}
			finally {
				this.FlushBuffered(); // send saved messages
			}
		}
		/// <summary>
		/// Compares the peer's verify data with our own, computed over the transcript without this
		/// Finished. On success the value is kept for renegotiation_info: in serverVerifyData when
		/// IsServerMode() is true, otherwise in clientVerifyData.
		/// </summary>
		private void OnFinished(ByteReader reader, int length) {
			if (sendCertRequest) this.SwitchReadContext();
			if (state != 8) {
				this.UnexpectedMessage("Finished");
			}
			// read their verify
			byte[] theirVerify = reader.ReadBytes(length);
			DebugHexDump("theirVerify", theirVerify);
			// get my verify
			byte[] label = this.activeState.GetFinishedLabel(false);
			DebugHexDump("label", label);
			byte[] ourVerify = ComputeVerifyData(this.activeState, label, false);
			DebugHexDump("ourVerify", ourVerify);
			if (!ByteArrayHelper.BytesEqual(ourVerify, theirVerify)) {
				SendAlert(2, 40);
				throw new CryptoException(286, "Could not verify the Finished message received");
			}
			if (this.IsServerMode()) {
				// for renegotiation_info extension
				serverVerifyData = theirVerify;
			}
			else {
				clientVerifyData = theirVerify;
			}
			FireStatus("Finished message received and verified successfully");
		}
		private void OnClientKeyExchange(ByteReader reader, int length) {
			// State 8 after a plain server flight, or 4 after the client's Certificate.
			if (state != 8 && state != 4) {
				this.UnexpectedMessage("ClientKeyExchange");
			}
			switch (handshakeState.ReadState.Transform.GetKeyExchangeType()) {
				case 1:	
				case 2:
					OnRsaClientKeyExchange(reader, length);
					break;
				case 11:
				case 12:
				case 13:
				case 14:
				case 15:
					// ECDH(E)
					OnEcdhClientKeyExchange(reader);
					break;
				default: // DHE
					OnDhClientKeyExchange(reader, length);
					break;
			}
		}
		/// <summary>
		/// From TLS 1.0 on the encrypted pre-master has a 2-byte length; SSL 3.0 uses the whole
		/// body. If decryption fails, or the first two bytes differ from the client's version in
		/// handshakeState.CipherSuite, a random 48-byte pre-master is used, so the failure only
		/// shows later as a Finished mismatch.
		/// </summary>
		private void OnRsaClientKeyExchange(ByteReader reader, int length) {
			FireStatus("ClientKeyExchange message with rsa encrypted pre-master-secret received");
			int encryptedLength = length;
			if (handshakeState.IsAtLeastTls10()) {
				encryptedLength = reader.ReadInt16();
			}
			byte[] buffer = reader.ReadBytes(encryptedLength);
			byte[] preMaster = null;
			try {
				preMaster = handshakeState.EncryptPreMaster(buffer);
			}
			catch (Exception) {
			}
			byte major = (byte)(handshakeState.CipherSuite >> 8);
			byte minor = (byte)(handshakeState.CipherSuite & 0xFF);
			if (!(preMaster != null && preMaster[0] == major)
				|| !(preMaster[1] == minor)) {
				// RFC 5246 7.4.7.1: continue with a random pre-master secret
				preMaster = CryptoUtilities.GenerateRandomBytes(48);
				FireStatus("Failed to decrypt Client RSA pre-master-secret, generating new random one");
			}
			this.ComputeMasterSecret(preMaster);
			// The pre-master is zeroed once the master secret exists.
			Wipe(preMaster);
		}
		/// <summary>
		/// An empty public value would mean fixed DH from the client certificate, which is refused.
		/// Leading zero bytes of the shared secret are stripped before the master secret is
		/// derived.
		/// </summary>
		private void OnDhClientKeyExchange(ByteReader reader, int length) {
			FireStatus("ClientKeyExchange with client's diffie-hellman public key received");
			byte[] buffer = reader.ReadBytes(reader.ReadInt16());
			if (buffer.Length != 0) {
				handshakeState.SigningKey.SetPeerPublicBytes(buffer);
			}
			else {
				if (handshakeState.PrivateKeyCertificate == null) throw new CryptoException(276, "Client has no certificate and didn't provide DH keys");
				throw new CryptoException(278, "Certificates with Fixed Diffie-Hellman keys not supported at this time");
			}
			byte[] secret = handshakeState.SigningKey.GetSharedSecretBytes();
			this.ComputeMasterSecret(HandshakeState.StripLeadingZero(secret));
			Wipe(secret);
		}
		/// <summary>
		/// One-byte length, then the client's point. For static ECDH (types 13 and 14) our
		/// certificate's curve parameters are applied before the shared secret is computed.
		/// </summary>
		private void OnEcdhClientKeyExchange(ByteReader reader) {
			FireStatus("ClientKeyExchange with client's Elliptic Curve Diffie-Hellman public key received");
			int pointLength = reader.ReadByte() & 0xFF;
			byte[] buffer = reader.ReadBytes(pointLength);
			if (buffer.Length != 0) {
				handshakeState.SigningKey.SetPeerPublicBytes(buffer);
			}
			else {
				if (handshakeState.PrivateKeyCertificate == null) throw new CryptoException(276, "Client has no certificate and didn't provide ECDH keys");
				throw new CryptoException(278,
					"Certificates with Fixed Elliptic Curve Diffie-Hellman keys not supported at this time");
			}
			byte[] secret;
			if (handshakeState.ReadState.Transform.GetKeyExchangeType() == 14 || handshakeState.ReadState.Transform.GetKeyExchangeType() == 13) {
				EcCurveInfo curve = (EcCurveInfo)KeyCertificateCodec.GetEcKeyObject(localCertificate);
				((EcdhKeyExchange)handshakeState.SigningKey).SetCurveParameters(curve);
			}
			secret = handshakeState.SigningKey.GetSharedSecretBytes();
			this.ComputeMasterSecret(secret);
			Wipe(secret);
		}
		/// <summary>
		/// Builds the status summary, publishes negotiated values in sslInfo, computes the TLS 1.3
		/// resumption secret into activeState.EarlySecret, drops the transcript and enters state
		/// 10. With tlsOptions.IsVerbose and no resumption the waiter gets error 293; a finished
		/// rehandshake only clears its flag; otherwise the waiter gets null.
		/// </summary>
		private void OnHandshakeComplete() {
			string message = "Negotiated SSL parameters:";
			message += " Protocol: ";
			string protocol = "";
			switch (this.activeState.ProtocolVersion) {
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
			CipherSuite suite = this.activeState.ReadState.Transform;
			message +=
				" Cipher: " + suite.GetCipherName() +
				" Cipher strength: " + (suite.GetKeyLength() * 8);
			if (!suite.IsAead()) { // not an AEAD algorithm
				message += " Hash: " + suite.GetHashName();
				message += " Hash Strength: " + ByteArrayHelper.HexDigits((long)suite.GetMacLength(), 4);
			}
			string keyExchange = "";
			if (isTls13) keyExchange = TlsUtilities.GroupName(this.activeState.SigningKey.GetRequestedSize());
			else keyExchange = suite.GetKeyExchangeName();
			message += " Key exchange: " + keyExchange + 
				" Key exchange strength: " + this.activeState.GetKeyBits();

			// In TLS 1.3 PeerSignatureScheme holds the scheme this side signs with and
			// LocalSignatureScheme the one the peer used, which is why the labels cross over.
			if (isTls13) {
				message += " Local Signature scheme: " + (this.activeState.PeerSignatureScheme == 0 ? "None" : 
					TlsUtilities.SignatureSchemeName(this.activeState.PeerSignatureScheme));
				message += " Remote Signature scheme: " + (this.activeState.LocalSignatureScheme == 0 ? "None" : 
					TlsUtilities.SignatureSchemeName(this.activeState.LocalSignatureScheme));
			}
			else {
				message += " Local Signature scheme: " + (localSignatureScheme.Length == 0 ? "None" : localSignatureScheme);
				message += " Remote Signature scheme: " + (remoteSignatureScheme.Length == 0 ? "None" : remoteSignatureScheme);
			}
			ThreadWaiter.Store(sslInfo, "SSLNegotiatedVersion", protocol);
			ThreadWaiter.Store(sslInfo, "SSLNegotiatedCipher", suite.GetCipherName());
			ThreadWaiter.Store(sslInfo, "SSLNegotiatedCipherSuite", suite.GetSuiteName());
			ThreadWaiter.Store(sslInfo, "SSLNegotiatedKeySize", (suite.GetKeyLength() * 8).ToString());
			ThreadWaiter.Store(sslInfo, "SSLNegotiatedKeyExchange", keyExchange);
			ThreadWaiter.Store(sslInfo, "SSLNegotiatedKeyExchangeSize", this.activeState.GetKeyBits().ToString());
			if (isTls13) { // compute the resumption secret
				try {
					// The transcript here ends with the client Finished, the point the resumption
					// secret is taken from.
					byte[] transcript = this.activeState.ComputeHandshakeHash(handshakeMessages.ToArray());
					this.activeState.EarlySecret = CipherSuite.ComputeTlsPrf(this.activeState.ReadState.Transform.GetMacId(), this.activeState.ClientRandom,
						TlsUtilities.ResMasterLabel, transcript, TlsUtilities.EmptyLabel);
				}
				catch (Exception ex) {
					throw new CryptoException(ex);
				}
				// A session object is created if needed so a later NewSessionTicket has somewhere
				// to go.
				if (session == null) {
					session = new SessionEntry(CryptoBase.EmptyBytes, CryptoBase.EmptyBytes);
				}
			}
			FireStatus(message);
			handshakeMessages = null; // forget messages
			state = 10;
			this.activeState.UsesExtendedMaster = false;
			if (tlsOptions.IsVerbose) {
				if (!resumed) {
					NotifyHandshakeDone(new CryptoException(293, "TLS session is not resumed"));
					return;
				}
			}
			if (rehandshakeInProgress) { 
				rehandshakeInProgress = false;
				FireStatus("Rehandshake done");
			}
			else NotifyHandshakeDone(null); // no error
		}
		private void UnexpectedMessage(string messageName) {
			// Fatal alert 10, then a throw with code 276 and the message name; callers rely on the
			// throw to stop processing.
			this.SendAlert(2, 10); // unexpected_message
			FireStatus("Unexpected " + messageName + " message received from peer. Aborting.");
			throw new CryptoException(276, messageName);
		}
		private void SendInitialHello() {
			// The SSL2-format hello is used when mask 48 is set and mask 12288 is not; otherwise a
			// normal ClientHello.
			if (HasTls10Flag() && !HasTls13OnlyFlag()) {
				// SSL2.0 Hello
				SendSsl2ClientHello();
			}
			else {
				SendClientHello();
			}
		}
		/// <summary>
		/// SSL2-format ClientHello: a 2-byte header with the high bit set, type 1, version, the
		/// lengths of the cipher list (3 bytes per suite), session id and 16-byte challenge, then
		/// suites, id and challenge. The challenge is the last 16 bytes of our random after the
		/// first 16 are zeroed. Example: 10 suites and no id give a 55-byte body and header 0x8037.
		/// The transcript gets the message without the header.
		/// </summary>
		private void SendSsl2ClientHello() {
			state = 0;
			partialHandshake = null;
			handshakeMessages = new ByteReader();
			handshakeState = CreateHandshakeState();
			ByteReader message = new ByteReader();
			message.WriteUInt16(0);
			// SSL2 ClientHello message type
			message.AppendByte((byte)1);
			handshakeState.CipherSuite = GetMaxVersion();
			message.WriteInt16(handshakeState.CipherSuite);
			FireStatus(FormatEnabledVersions());
			int[] suites = CipherSuite.FilterSuiteIds(cipherFilter, 
				(int)handshakeState.CipherSuite,
				allowWeakDh,
				protocolFlags,
				CryptoBase.UseFipsCompliantApi);
			byte[] sessionId = handshakeState.SessionId;
			if (sessionId == null) {
				sessionId = CryptoBase.EmptyBytes;
			}
			message.WriteUInt16(suites.Length * 3);
			message.WriteUInt16(sessionId.Length);
			// challenge length
			message.WriteUInt16(16);
			for (int i = 0; i < suites.Length; i++) {
				message.WriteUInt24(suites[i]);
			}
			FireStatus(FormatCipherSuites(suites));
			message.WriteBytes(sessionId);
			for (int i = 0; i < 16; i++) {
				handshakeState.ServerRandom[i] = 0;
			}
			message.WriteBytes(handshakeState.ServerRandom, 16, 16);
			int recordLength = message.GetLength() - 2;
			recordLength = recordLength & 0x7fff | 0x8000;
			message.PutUInt16At(0, (long)recordLength);
			handshakeMessages.WriteBytes(message.GetContent(), 2, (message.GetLength() - 2));
			WriteRaw(message);
			FireStatus("ClientHello (SSL2) message sent");
		}
		/// <summary>
		/// Resets to state 0, builds the list of offered suites and, when a TLS 1.3 ticket is
		/// available, computes the PSK binder before the real hello is built.
		/// </summary>
		private void SendClientHello() {
			state = 0;
			partialHandshake = null;
			// A new transcript and state are made unless this hello follows a HelloRetryRequest
			// with mask 12288 set; then the synthetic message_hash transcript and the requested
			// group must survive.
			if (!(handshakeMessages != null && HasTls13OnlyFlag()) // for version detection handshake
				|| handshakeState != null && !handshakeState.UsesExtendedMaster) { // not after HELLO_RETRY_REQUEST
				handshakeMessages = new ByteReader();			
				handshakeState = CreateHandshakeState(); // session
			}
			handshakeState.CipherSuite = GetMaxVersion();
			if (!isTls13 && !handshakeState.UsesExtendedMaster) {
				handshakeState.ProtocolVersion = handshakeState.CipherSuite;
			}
			offeredCipherSuites = CipherSuite.FilterSuiteIds(cipherFilter, 
				HasTls13OnlyFlag() ? 772 : handshakeState.CipherSuite,
				allowWeakDh,
				protocolFlags,
				CryptoBase.UseFipsCompliantApi);
			FireStatus(FormatEnabledVersions());
			FireStatus(FormatCipherSuites(offeredCipherSuites));
			// Clearing these makes the next build generate fresh key shares, which
			// PreparePskBinder's build and the real build then share.
			supportedGroups.Clear();
			keyShares.Clear();
			if (HasTls13OnlyFlag() // is tls1.3
				&& CanResumeSession() && session.GetSessionTicket().Length != 0
				&& session.HasTicket()) {
				PreparePskBinder();
			}
			ByteReader message = BuildClientHello();
			if (dumpInternals) DebugHexDump("ClientHello", message.ToArray());
			SendHandshake(message);
			FireStatus("ClientHello message sent");
		}
		private ByteReader BuildClientHello() {
			// Version, our random (ServerRandom field), session id, suites, the single null
			// compression method and extensions. When a PSK is offered this runs twice, and both
			// runs must give the same bytes apart from the binder.
			ByteReader message = NewHandshakeMessage(1);
			// client version
			message.WriteInt16(handshakeState.CipherSuite);
			// random
			message.WriteBytes(handshakeState.ServerRandom);
			// session id
			if (handshakeState.SessionId != null) {
				message.WriteUInt8(handshakeState.SessionId.Length);
				message.WriteBytes(handshakeState.SessionId);
			}
			else {
				message.WriteUInt8(0);
			}
			// supported cipher suites
			message.WriteUInt16(offeredCipherSuites.Length * 2);
			for (int i = 0; i < offeredCipherSuites.Length; i++) {
				message.WriteUInt16(offeredCipherSuites[i]);
			}
			// Compression is turned off
			message.WriteUInt8(1);
			message.WriteUInt8(0);
			// Extensions
			ByteReader extensions = this.BuildHelloExtensions();
			message.WriteUInt16(extensions.GetLength());
			if (extensions.GetLength() > 0) message.WriteBytes(extensions.ToArray());
			return message;
		}
		private void WriteExtension(ByteReader output, int type, byte[] data, int lengthSize) {
			// Type, extension length, an inner length prefix of lengthSize bytes, then data.
			// Example: 4 bytes of data with lengthSize 1 for type 43 give 00 2b 00 05 04 followed
			// by the data.
			output.WriteUInt16(type);
			output.WriteUInt16(data.Length + lengthSize);
			if (lengthSize == 1) {
				output.WriteUInt8(data.Length);
			}
			else {
				output.WriteUInt16(data.Length);
			}
			output.WriteBytes(data);
		}
		/// <summary>
		/// Which extensions appear depends mainly on HasTls13OnlyFlag. pre_shared_key, when
		/// present, is written last because ComputePskBinder cuts the binder off the end of the
		/// hello.
		/// </summary>
		private ByteReader BuildHelloExtensions() { // Hello Extension
			ByteReader extensions = new ByteReader();
			if (HasTls13OnlyFlag()) { // TLS1.3
				// supported_versions(43)
				ByteReader versions = new ByteReader();
				offeredVersions.Clear();
				// 772 always comes first, then each older version whose mask is set.
				versions.WriteUInt16(772);
				offeredVersions.Add(772);
				if (HasTls13Flag()) {
					versions.WriteUInt16(771);
					offeredVersions.Add(771);
				}
				if (HasTls12Flag()) {
					versions.WriteUInt16(770);
					offeredVersions.Add(770);
				}
				if (this.HasTls11Flag()) {
					versions.WriteUInt16(769);
					offeredVersions.Add(769);
				}
				if (HasTls10Flag()) {
					versions.WriteUInt16(768);
					offeredVersions.Add(768);
				}
				
				this.WriteExtension(extensions, 43, versions.ToArray(), 1);

				// Groups and shares are generated only when one of the lists is empty, so a second
				// build reuses the same key pairs.
				if (keyShares.Count == 0 || supportedGroups.Count == 0) {
					string[] names = ByteArrayHelper.SplitText(tls13SupportedGroups, ",", true, false);
					// add all of supported ones
					for (int i = 0; i < names.Length; i++) {
						string name = names[i];
						if (CryptoBase.UseFipsCompliantApi && !FipsNamedGroups.Contains(name)) {
							// Skip the named groups unavailable with the FIPS-compliant API.
							continue;
						}
						int group = TlsUtilities.GroupFromName(name);
						supportedGroups.Add(group);
						bool addShare = tls13KeyShareGroups.Contains(name);
						// After a retry only the requested group gets a share, and the scan stops
						// there.
						if (handshakeState.UsesExtendedMaster) {
							addShare = group == handshakeState.Flags; // must use the HELLO_RETRY_REQUEST group
						}
						if (addShare) {
							KeyExchange exchange;
							if (IsDheGroup(group)) {
								exchange = KeyExchange.CreateEcdhExchange();
								EcdhKeyExchange ecdh = (EcdhKeyExchange)exchange;
								ecdh.SetTlsCurve(group, true);
								ecdh.Prepare();
							}
							else {
								exchange = KeyExchange.CreateClientExchange();
								exchange.ConfigureGroup(false, group, true);
							}
							keyShares.Add(exchange); // add keyshare
							if (handshakeState.UsesExtendedMaster) {
								break; // HelloRetryRequest specified it
							}
						}
					}
				}
				// supported_groups, key_shares
				ByteReader groups = new ByteReader(), shares = new ByteReader();
				for (int i = 0; i < supportedGroups.Count; i++) {
					groups.WriteUInt16((int)supportedGroups[i]);
				}
				for (int i = 0; i < keyShares.Count; i++) {
					// create public keys
					KeyExchange exchange = (KeyExchange)keyShares[i];
					shares.WriteUInt16(exchange.GetRequestedSize());
					byte[] publicKey = exchange.GetPublicKeyPadded();
					shares.WriteUInt16(publicKey.Length);
					shares.WriteBytes(publicKey);
					DebugHexDump("send keyshare pbk", publicKey);
				}

				this.WriteExtension(extensions, 10, groups.ToArray(), 2);
				this.WriteExtension(extensions, 51, shares.ToArray(), 2);
				if (HasTls13OnlyFlag() // TLS1.3
					&& handshakeState.UsesExtendedMaster // after HELLO_RETRY_REQUEST
					&& handshakeState.PeerVerifyData != null) { // having cookie
					this.WriteExtension(extensions, 44, handshakeState.PeerVerifyData, 2);
				}
				// psk_key_exchange_modes
				ByteReader modes = new ByteReader();
				// Only mode 1 is offered.
				modes.WriteUInt8(1);
				this.WriteExtension(extensions, 45, modes.ToArray(), 1);
			}
			if (IsIpAddress(serverName)) {
				byte[] hostBytes = ByteArrayHelper.ToUtf8Bytes(serverName);
				// server_name layout: type 0, extension length name + 5, list length name + 3,
				// name type 0, name length, name. Example: an 11-byte name gives 16 and 14.
				extensions.WriteUInt16(0);
				extensions.WriteUInt16(hostBytes.Length + 1 + 2 + 2);
				extensions.WriteUInt16(hostBytes.Length + 1 + 2);
				extensions.WriteUInt8(0);
				extensions.WriteUInt16(hostBytes.Length);
				extensions.WriteBytes(hostBytes);
			}
			if (HasTls13OnlyFlag()) {
				ByteReader schemes = new ByteReader();
				// signature algorithms ext.
				string[] names = ByteArrayHelper.SplitText(tls13SignatureAlgorithms, ",", true, false);
				for (int i = 0; i < names.Length; i++) {
					schemes.WriteUInt16(TlsUtilities.SignatureSchemeFromName(names[i]));
				}
				this.WriteExtension(extensions, 13, schemes.ToArray(), 2);
			}
			else {
				// TLS 1.2 groups and extension 11 are sent only when an ECDHE suite is offered.
				bool hasEcdhe = CipherSuite.ContainsEcdheSuite(offeredCipherSuites);
				if (hasEcdhe) { // only when ecdh cipher included
					ByteReader curves = new ByteReader();
					string[] names = ByteArrayHelper.SplitText(tls12SupportedGroups, ",", true, false);
					for (int i = 0; i < names.Length; i++) {
						int id = TlsUtilities.GroupFromName(names[i]);
						curves.WriteUInt16(id);
					}
					this.WriteExtension(extensions, 10, curves.ToArray(), 2);
					curves.Clear();
					for (int i = 0; i < supportedSigAlgIds.Length; i++) {
						curves.WriteUInt8(supportedSigAlgIds[i]);
					}
					this.WriteExtension(extensions, 11, curves.ToArray(), 1);
				}
				// TLS 1.2 signature_algorithms is sent when mask 3072 is set and the setting is
				// not empty.
				if (HasTls13Flag() && !ByteArrayHelper.IsEmptyText(tls12SignatureAlgorithms)) {
					byte[] algorithms = BuildSignatureAlgorithms(tls12SignatureAlgorithms);
					if (algorithms.Length != 0) {
						extensions.WriteUInt16(13); // signature_algorithms
						extensions.WriteUInt16(algorithms.Length + 2); // total size of algorithms
						extensions.WriteUInt16(algorithms.Length);
						extensions.WriteBytes(algorithms);
					}
				}
			}
			if (!ByteArrayHelper.IsEmptyText(alpnProtocols)) {
				string[] protocols = ByteArrayHelper.SplitAt(alpnProtocols, ",");
				if (protocols.Length != 0) {
					ByteReader entries = new ByteReader();
					for (int i = 0; i < protocols.Length; i++) {
						if (protocols[i].Length > 255) { // wrong name
							continue;
						}
						entries.AppendByte((byte)(protocols[i].Length & 0xFF));
						entries.WriteBytes(ByteArrayHelper.Latin1Bytes(protocols[i]));
					}
					byte[] buffer = entries.ToArray();
					extensions.WriteUInt16(16); // ALPN
					extensions.WriteUInt16(buffer.Length + 2); // total size of entries
					extensions.WriteUInt16(buffer.Length);
					extensions.WriteBytes(buffer);
				}
			}
			// extended_master_secret
			if (tlsOptions.UseSessionAlgorithms) {
				// Type 23 with an empty body.
				extensions.WriteBytes(new byte[] { 0, 23, 0, 0 });
			}
			// renegotiation_info carries clientVerifyData, empty on a first handshake.
			if (secureRenegotiation && !HasTls13OnlyFlag()) { // EXT_RENEGOTIATION_INFO
				WriteExtension(extensions, 65281, clientVerifyData, 1);
			}
			if (sendCertRequest && sessionTicket != null) {
				extensions.WriteUInt16(57);
				extensions.WriteUInt16(sessionTicket.Length);
				extensions.WriteBytes(sessionTicket);
			}
			// Caller-supplied bytes go in unchanged.
			if (this.extraClientHelloData != null && this.extraClientHelloData.Length != 0) extensions.WriteBytes(this.extraClientHelloData);
			if (CanResumeSession() && session.GetSessionTicket().Length != 0) {
				if (session.HasTicket()) { // TLS1.3 PreSharedKey offered
					byte[] ticket = session.GetSessionTicket();
					ByteReader psk = new ByteReader();
					psk.WriteUInt16(2 + ticket.Length + 4);
					psk.WriteUInt16(ticket.Length);
					psk.WriteBytes(ticket);
					psk.WriteLongAsUInt32(pskObfuscatedAge);
					psk.WriteUInt16(1 + pskBinder.Length);
					psk.WriteUInt8(pskBinder.Length);
					psk.WriteBytes(pskBinder);
					extensions.WriteUInt16(41); // pre_shared_key
					extensions.WriteUInt16(psk.GetLength());
					extensions.WriteBytes(psk.ToArray());
				}
				else {
					// Without a TLS 1.3 ticket the saved ticket goes into extension 35; with no
					// resumable session an empty extension 35 is sent.
					extensions.WriteUInt16(35); // session_ticket
					extensions.WriteUInt16(session.GetSessionTicket().Length);
					extensions.WriteBytes(session.GetSessionTicket());
				}
			}
			else {
				extensions.WriteBytes(new byte[] { 0, 35, 0, 0 });
			}
			return extensions;
		}
		/// <summary>
		/// Legacy version 0x0303 for TLS 1.3, our random from PreMasterSecret, the client's session
		/// id, suite and compression (from the epoch). TLS 1.3 adds key_share with our public key,
		/// supported_versions and, if a binder matched, its index; TLS 1.2 adds point formats for
		/// ECDHE, renegotiation_info and extended_master_secret as negotiated. An empty extensions
		/// block is left out entirely.
		/// </summary>
		private void SendServerHello(HandshakeState hs) {
			bool tls13Version = HandshakeState.IsTls13Value(hs.ProtocolVersion); // tls1.3?
			ByteReader message = NewHandshakeMessage(2);
			if (tls13Version) message.WriteUInt16(0x0303); // legacy version
			else message.WriteInt16(hs.ProtocolVersion);
			message.WriteBytes(hs.PreMasterSecret); // server random
			message.WriteUInt8(hs.SessionId.Length); // session
			message.WriteBytes(hs.SessionId);
			int suiteId = hs.ReadState.Transform.GetSuiteId();
			message.WriteUInt16(suiteId); // cipher suite, 2 bytes
			ByteReader extensions = new ByteReader();
			if (isTls13) { // TLS1.3
				message.WriteUInt8(hs.ReadState.GetEpoch()); // legacy_compression_method
				
				extensions.WriteUInt16(51); // key_share
				ByteReader share = new ByteReader();
				share.WriteUInt16(hs.SigningKey.GetRequestedSize());
				byte[] publicKey = hs.SigningKey.GetPublicKeyPadded();
				share.WriteUInt16(publicKey.Length);
				share.WriteBytes(publicKey);
				extensions.WriteUInt16(share.GetLength());
				extensions.WriteBytes(share.ToArray()); 

				share.Clear();
				share.WriteInt16(hs.ProtocolVersion);
				extensions.WriteUInt16(43); // supported_versions
				extensions.WriteUInt16(share.GetLength());
				extensions.WriteBytes(share.ToArray());
				if (!(selectedPskIndex < 0)) { // pre-shared key accepted
					extensions.WriteUInt16(41);
					extensions.WriteUInt16(2);
					extensions.WriteUInt16(selectedPskIndex);
				}
			}
			else {
				message.WriteUInt8(hs.ReadState.GetEpoch()); // legacy_compression_method
				if (CipherSuite.IsEcdheSuiteId(suiteId)) {
					ByteReader formats = new ByteReader();
					for (int i = 0; i < supportedSigAlgIds.Length; i++) {
						formats.WriteUInt8(supportedSigAlgIds[i]);
					}
					this.WriteExtension(extensions, 11, formats.ToArray(), 1);
				}
				// renegotiation_info
				if (secureRenegotiation) {
					// Empty on the first handshake, both verify data values concatenated
					// afterwards, e.g. 12 + 12 = 24 bytes.
					if (clientVerifyData.Length == 0) WriteExtension(extensions, 65281, CryptoBase.EmptyBytes, 1); // first handshake
					else {
						WriteExtension(extensions, 65281, 
							ByteArrayHelper.Concat(clientVerifyData, serverVerifyData), 1);
					}
				}
				if (extendedMasterSecret) {
					extensions.WriteBytes(new byte[] { 0, 23, 0, 0 });
				}
			}
			int extensionsLength = extensions.GetLength();
			if (extensionsLength > 0) {
				message.WriteUInt16(extensionsLength);
				message.WriteBytes(extensions.ToArray());
			}
			SendHandshake(message);
			if (dumpInternals) {
				DebugHexDump("ServerHello", message.ToArray());
			}
			FireStatus("ServerHello message sent");
		}
		private void SendServerHelloDone() {
			ByteReader message = NewHandshakeMessage(14); // ServerHelloDone
			SendHandshake(message);
			FireStatus("ServerHelloDone message sent");
		}
		/// <summary>
		/// TLS 1.2: certificate types 1 and 2, for TLS 1.2 the pairs sha256-rsa and sha1-dsa, then
		/// the names of the system CAs. The name list length is written as 0 and patched at
		/// lengthPos; names stop before the message would pass 16384 bytes. State 3 then waits for
		/// the client's Certificate.
		/// </summary>
		private void SendCertificateRequest() {
			ByteReader message = NewHandshakeMessage(13); // CertificateRequest
			message.WriteUInt8(2);
			message.WriteUInt8(1);
			message.WriteUInt8(2);

			if (handshakeState.IsTls12()) {
				byte[] algorithms = BuildSignatureAlgorithms("sha256-rsa,sha1-dsa");
				message.WriteUInt16(algorithms.Length);
				message.WriteBytes(algorithms);
			}
			List<Certificate4> authorities = KeyCertificateCodec.LoadSystemCertificates(SystemCaBundles, true);
			int lengthPos = message.GetPosition();
			message.WriteUInt16(0); // length is written later
			int total = 0;
			for (int i = 0; i < authorities.Count; i++) {
				byte[] name = DistinguishedName2.EncodeName(authorities[i].GetSubjectName());

				if (message.GetPosition() + name.Length + 2 > 16384) {
					FireStatus("CA certificates list exceeds 16K. The list will be truncated.");
					break;
				}
				message.WriteUInt16(name.Length);
				message.WriteBytes(name);
				total += name.Length + 2;
			}
			message.PutUInt16At(lengthPos, (long)total);
			SendHandshake(message);
			state = 3;
			FireStatus("CertificateRequest message sent");
		}
		/// <summary>
		/// Request context (SignatureInput, empty when unset) and one signature_algorithms
		/// extension with the configured TLS 1.3 schemes. Example: 11 names give list length 22 and
		/// extension length 24.
		/// </summary>
		private void SendTls13CertificateRequest() { // CertificateRequest
			ByteReader message = NewHandshakeMessage(13);
			int contextLength = handshakeState.SignatureInput != null ? handshakeState.SignatureInput.Length : 0;
			message.WriteUInt8(contextLength);
			if (contextLength > 0) message.WriteBytes(handshakeState.SignatureInput);
			ByteReader extension = new ByteReader();
			extension.WriteUInt16(13); // signature_algorithms
			string[] names = ByteArrayHelper.SplitText(tls13SignatureAlgorithms, ",", true, false);
			extension.WriteUInt16((names.Length * 2) + 2);
			extension.WriteUInt16(names.Length * 2);
			for (int i = 0; i < names.Length; i++) {
				extension.WriteUInt16(TlsUtilities.SignatureSchemeFromName(names[i]));
			}
			message.WriteUInt16(extension.GetLength());
			message.WriteBytes(extension.ToArray());
			
			SendHandshake(message);
			FireStatus("CertificateRequest message sent");
		}
		/// <summary>
		/// The one-byte record goes out under the old write state, and only then does the write
		/// state switch. It also records the session: the connecting side keeps it in session, the
		/// accepting side hands it to the session cache.
		/// </summary>
		private void SendChangeCipherSpec() {
			// switch the write state to our current one
			ByteReader payload = new ByteReader();
			payload.WriteUInt8(1);
			SendRecordPayload((byte)20, handshakeState.ProtocolVersion, payload);
			if (serverMode) {
				session = new SessionEntry(handshakeState.SessionId, handshakeState.ClientRandom);
				session.SetHost(serverName);
			}
			else {
				StoreSession(new SessionEntry(handshakeState.SessionId, handshakeState.ClientRandom));
			}
			// The accepting side always adopts handshakeState as activeState, the connecting side
			// only when none exists; both then take over the new write state.
			if (!serverMode || this.activeState == null) {
				this.activeState = handshakeState;
			}
			this.activeState.WriteState = handshakeState.WriteState;
			this.activeState.WriteState.Activate();
			FireStatus("ChangeCipherSpec message sent. Switching write context");
		}
		/// <summary>
		/// Computes our verify data over the transcript so far and keeps it for renegotiation_info,
		/// in clientVerifyData when IsServerMode() is true, otherwise in serverVerifyData.
		/// SendHandshake then adds the message to the transcript.
		/// </summary>
		private void SendFinished(HandshakeState hs) {
			// write Finished for both TLSv1.2 and TLSv1.3
			byte[] label = hs.GetFinishedLabel(true);
			ByteReader message = NewHandshakeMessage(20); // Finished
			if (this.IsServerMode()) {
				clientVerifyData = ComputeVerifyData(hs, label, true);
				message.WriteBytes(clientVerifyData);
			}
			else {
				serverVerifyData = ComputeVerifyData(hs, label, true);	// for renegotiation
				message.WriteBytes(serverVerifyData);
			}
			SendHandshake(message);
			FireStatus("Finished message sent");
		}
		private void SwitchToApplicationKeys(HandshakeState hs) {
			// Recreates both transforms with the same suite and loads the application keys
			// DeriveApplicationSecrets parked in MasterSecret and ResumptionSecret (client key and
			// IV) and FinishedKey and KeyBlock (server key and IV).
			hs.ReadState.CreateTransform(hs.ReadState.Transform.GetSuiteId());
			hs.WriteState.CreateTransform(hs.WriteState.Transform.GetSuiteId());
			hs.SetEncryptionKeys(hs.MasterSecret, hs.ResumptionSecret);
			hs.SetDecryptionKeys(hs.FinishedKey, hs.KeyBlock);
			hs.SetNonces(hs.ResumptionSecret, hs.KeyBlock);
			
			hs.ReadState.Activate(); // read application context

			hs.WriteState.Activate(); // write application context
		}
		private void SendAlert(int level, int description) { // send alert
			// Two bytes, level then description, sent as type 21 under the current write state;
			// the version comes from handshakeState, else activeState.
			ByteReader payload = new ByteReader(2);
			payload.WriteUInt8(level); // alert level
			payload.WriteUInt8(description);
			short version = handshakeState != null ? handshakeState.ProtocolVersion : this.activeState.ProtocolVersion;
			SendRecordPayload((byte)21, version, payload);
		}
		private byte[] GetHandshakeMessages() {
			return handshakeMessages.ToArray();
		}
		/// <summary>
		/// Sends our chain, or an empty list when no certificate is set. The chain is built with
		/// certificates from clientCertPath as helpers and, if it does not end in a self-signed
		/// certificate, completed from the system CAs. Failures are reported through ReportError,
		/// not thrown, and fall back to the bare certificate. A self-signed last element is left
		/// out when the chain has more than one certificate.
		/// </summary>
		private void SendCertificate() {
			ByteReader message = NewHandshakeMessage(11);
			if (isTls13) {
				// TLS 1.3 starts with the request context echoed from the CertificateRequest.
				message.WriteUInt8(handshakeState.SignatureInput == null ? 0 : handshakeState.SignatureInput.Length);
				if (handshakeState.SignatureInput != null) {
					message.WriteBytes(handshakeState.SignatureInput);
				}
			}
			if (localCertificate == null) {
				message.WriteUInt24(0); // empty certificate list
				if (handshakeState.IsServer && handshakeState.IsResumed) FireStatus("Client certificate is not specified.");
			}
			else {
				ByteReader certificates = new ByteReader();
				Certificate4[] chain = null; // certificate chain
				try {
					ObjectList trusted = new ObjectList();
					if (!ByteArrayHelper.IsEmptyText(clientCertPath)) {
						CertificateStore2 store = new CertificateStore2();
						store.LoadFromString(clientCertPath);
						ObjectList storeCertificates = store.GetCertificates();
						for (int i = 0; i < storeCertificates.Count; i++) {
							trusted.Add(new Certificate4(
								((CertificateWrapper)storeCertificates[i]).GetEncoded()));
						}
					}
					chain = localCertificate.BuildChain(trusted);
					if (chain.Length != 0
						&& chain[chain.Length - 1].IsEquivalentToSelf()) { // chain ends with a self-signed certificate
					}
					else {
						// try to complete the chain with the system trusted roots
						List<Certificate4> candidates = new List<Certificate4>();
						List<Certificate4> systemCertificates = KeyCertificateCodec.LoadSystemCertificates(SystemCaBundles, true);
						for (int i = 0; i < systemCertificates.Count; i++) candidates.Add(systemCertificates[i]);
						for (int i = 0; i < trusted.Count; i++) candidates.Add((Certificate4)trusted[i]);
						List<Certificate4> chainList = new List<Certificate4>();
						for (int i = 0; i < chain.Length; i++) {
							chainList.Add(chain[i]);
						}
						if (!KeyCertificateCodec.ExtendChainWithTrustedRoots(chainList, candidates)) {
							ReportError(279, "Could not get certificate chain for our certificate");
						}
						chain = chainList.ToArray();
					}
				}
				catch (CryptoException) { // maybe not found
					ReportError(279, "Could not get certificate chain for our certificate");
					chain = new Certificate4[] { localCertificate };
				}
				for (int i = 0; chain != null && i < chain.Length; i++) {
					if (i == chain.Length - 1 && i > 0 && chain[i].IsEquivalentToSelf()) {
						break; // the root certificate is not sent
					}
					byte[] encoded = chain[i].GetRawCertificate();
					if (encoded != null && encoded.Length != 0) {
						certificates.WriteUInt24(encoded.Length);
						certificates.WriteBytes(encoded);
						if (isTls13) { // TLS1.3, CertificateEntry
							int extensionsLength = 0;
							certificates.WriteUInt16(extensionsLength); // empty extensions
						}
					}
				}
				message.WriteUInt24(certificates.GetLength());
				message.WriteBytes(certificates.GetContent(), 0, certificates.GetLength());
				localSignatureScheme = localCertificate.GetHashAlgorithm();
			}
			SendHandshake(message);
			if (localCertificate != null) FireStatus("Certificate sent to peer");
		}
		private void SendServerKeyExchange() {
			// RSA type 2 sends parameters only when NeedsEphemeralRsa asks for them; types 5 to 10
			// send DH, 11, 12 and 15 ECDHE, and other types send nothing.
			switch (handshakeState.ReadState.Transform.GetKeyExchangeType()) {
				case 2:
					if (handshakeState.NeedsEphemeralRsa()) {
						this.SendRsaServerKeyExchange(); // generate transient RSA parameters
					}
					break;
				case 5:
				case 6:
				case 7: // DHE
				case 8:
				case 9:
				case 10:
					this.SendDhServerKeyExchange();
					break;
				case 11:
				case 12: 
				case 15:
					// ECDHE
					SendEcdhServerKeyExchange();
					break;
			}
		}
		/// <summary>
		/// Signs the length-prefixed modulus and exponent with our key; TLS 1.2 inserts the
		/// hash/signature pair, which for RSA follows HashIndex (1 SHA256, 2 SHA384, otherwise
		/// SHA1).
		/// </summary>
		private void SendRsaServerKeyExchange() {
			RSAParameters parameters = HandshakeState.GetEphemeralRsaParameters();
			byte[] modulus = HandshakeState.StripLeadingZero(parameters.Modulus);
			byte[] exponent = HandshakeState.StripLeadingZero(parameters.Exponent);
			handshakeState.SetRsaParameters(parameters);
			ByteReader parametersData = new ByteReader(modulus.Length + exponent.Length + 4);
			parametersData.WriteUInt16(modulus.Length);
			parametersData.WriteBytes(modulus);
			parametersData.WriteUInt16(exponent.Length);
			parametersData.WriteBytes(exponent);
			byte[] data = parametersData.ToArray();
			// Write transient RSA parameters
			ByteReader message = NewHandshakeMessage(12); // ServerKeyExchange
			message.WriteBytes(data);
			bool isRsa = handshakeState.ReadState.Transform.IsRsaKeyExchange();
			string hashName = isRsa ? "MD5SHA1" : "SHA1";
			// sign with private key
			if (handshakeState.IsTls12()) {
				string algorithm = "sha1";
				if (isRsa && handshakeState.HashIndex == 1) { algorithm = "sha256"; hashName = "SHA256"; }
				if (isRsa && handshakeState.HashIndex == 2) { algorithm = "sha384"; hashName = "SHA384"; }
				message.WriteBytes(BuildSignatureAlgorithms(algorithm + (isRsa ? "-rsa" : "-dsa")));
			}
			byte[] signature = SignKeyExchange(data, hashName);
			message.WriteUInt16(signature.Length);
			message.WriteBytes(signature);
			SendHandshake(message);
			FireStatus("ServerKeyExchange message with ephemeral RSA keys sent");
			localSignatureScheme = FormatSignatureScheme(handshakeState.Certificate, hashName, false);
		}
		/// <summary>
		/// Generates a group of dhKeySize, sends prime, generator and public value each with a
		/// 2-byte length, signs them unless the suite is anonymous, and keeps the exchange as
		/// SigningKey for the client's reply.
		/// </summary>
		private void SendDhServerKeyExchange() {
			KeyExchange exchange = KeyExchange.CreateServerExchange();
			exchange.ConfigureGroup(handshakeState.ReadState.Transform.IsDesFamily(), dhKeySize, false);
			byte[] prime = HandshakeState.StripLeadingZero(exchange.GetPrimeBytes());
			byte[] generator = exchange.GetGeneratorBytes();
			byte[] publicKey = HandshakeState.StripLeadingZero(exchange.GetPublicKeyBytes());
			ByteReader parametersData = new ByteReader(prime.Length + generator.Length + publicKey.Length + 6);
			parametersData.WriteUInt16(prime.Length);
			parametersData.WriteBytes(prime);
			parametersData.WriteUInt16(generator.Length);
			parametersData.WriteBytes(generator);
			parametersData.WriteUInt16(publicKey.Length);
			parametersData.WriteBytes(publicKey);
			byte[] data = parametersData.ToArray();
			ByteReader message = NewHandshakeMessage(12);
			// write Diffie-Hellman values
			message.WriteBytes(data);
			// write signature
			if (!handshakeState.ReadState.Transform.IsAnonymousDh()) { 
				bool isRsa = handshakeState.ReadState.Transform.IsRsaKeyExchange();
				string hashName = isRsa ? "MD5SHA1" : "SHA1";
				if (handshakeState.IsTls12()) {
					string algorithm = "sha1";
					if (isRsa && handshakeState.HashIndex == 1) { algorithm = "sha256"; hashName = "SHA256"; }
					if (isRsa && handshakeState.HashIndex == 2) { algorithm = "sha384"; hashName = "SHA384"; }
					message.WriteBytes(BuildSignatureAlgorithms(algorithm + (isRsa ? "-rsa" : "-dsa")));
				}
				byte[] signature = SignKeyExchange(data, hashName);
				message.WriteUInt16(signature.Length);
				message.WriteBytes(signature);
				localSignatureScheme = FormatSignatureScheme(handshakeState.Certificate, hashName, false);
			}
			handshakeState.SigningKey = exchange;
			SendHandshake(message);
			FireStatus("ServerKeyExchange message with Diffie-Hellman keys sent");
		}
		/// <summary>
		/// Uses the EcdhKeyExchange prepared in OnClientHello and sends curve type 3, curve id and
		/// point. TLS 1.2 ids: hash 4 or 5 for HashIndex 1 or 2, otherwise 2; signature 3 for key
		/// exchange type 11, otherwise 1.
		/// </summary>
		private void SendEcdhServerKeyExchange() {
			EcdhKeyExchange ecdh = (EcdhKeyExchange)handshakeState.SigningKey;
			ecdh.Prepare();
			byte[] publicKey = ecdh.GetPublicKeyBytes();
			ByteReader parametersData = new ByteReader();
			parametersData.WriteUInt8(3); // named_curve
			parametersData.WriteUInt16(ecdh.GetTlsCurveId());
			parametersData.WriteUInt8(publicKey.Length);
			parametersData.WriteBytes(publicKey);
			byte[] data = parametersData.ToArray();
			ByteReader message = NewHandshakeMessage(12);
			message.WriteBytes(data);
			// signature
			if (!handshakeState.ReadState.Transform.IsAnonymousDh()) {
				string hashName = "MD5SHA1";
				if (handshakeState.IsTls12()) {
					int hashId;
					if (handshakeState.HashIndex == 1) {
						hashId = 4;
						hashName = "sha256";
					}
					else if (handshakeState.HashIndex == 2) {
						hashId = 5;
						hashName = "sha384";
					}
					else {
						hashId = 2;
						hashName = "sha1";
					}
					int signatureId = (handshakeState.ReadState.Transform.GetKeyExchangeType() == 11) ? 3 : 1;
					message.WriteUInt8(hashId); // sha1=2, sha256=4, sha384=5
					message.WriteUInt8(signatureId); // 3=ecdsa 1=rsa
				}
				byte[] signature = SignKeyExchange(data, hashName);
				message.WriteUInt16(signature.Length);
				message.WriteBytes(signature);
				localSignatureScheme = FormatSignatureScheme(handshakeState.Certificate, hashName, false);
			}
			SendHandshake(message); // ServerKeyExchange
			FireStatus("ServerKeyExchange message with Elliptic Curve Diffie-Hellman keys sent");
		}
		/// <summary>
		/// Each variant computes the master secret, so DeriveKeyBlock can follow at once.
		/// </summary>
		private void SendClientKeyExchange() {
			int keyExchangeType = handshakeState.WriteState.Transform.GetKeyExchangeType();
			if (keyExchangeType == 1 || keyExchangeType == 2) {
				SendRsaClientKeyExchange();
			}
			else if (keyExchangeType >= 11 && keyExchangeType <= 15) {
				this.SendEcdhClientKeyExchange();
			}
			else {
				SendDhClientKeyExchange();
			}
			DeriveKeyBlock(handshakeState);
		}
		private void SendRsaClientKeyExchange() {
			// The client generates a 48-byte premaster secret and encrypts it using the server's RSA key.
			byte[] preMaster = CryptoUtilities.GenerateRandomBytes(48);
			// The first two bytes carry the version from handshakeState.CipherSuite, which the
			// receiving side checks.
			preMaster[0] = (byte)(handshakeState.CipherSuite >> 8);
			preMaster[1] = (byte)(handshakeState.CipherSuite & 0xFF);
			ByteReader message = NewHandshakeMessage(16); // ClientKeyExchange
			
			handshakeState.WriteEncryptedPreMaster(preMaster, message);
			SendHandshake(message);
			FireStatus("ClientKeyExchange message with encrypted pre-master-secret sent");
			this.ComputeMasterSecret(preMaster);
			Wipe(preMaster);
		}
		/// <summary>
		/// Generates our ECDH key, sends the point with a 1-byte length, and derives the master
		/// secret from the shared secret with the server's point.
		/// </summary>
		private void SendEcdhClientKeyExchange() {
			handshakeState.SigningKey.Prepare();
			byte[] publicKey = handshakeState.SigningKey.GetPublicKeyBytes();
			int keyLength = publicKey.Length;
			ByteReader message = NewHandshakeMessage(16);
			message.WriteUInt8(keyLength); // length 1 byte
			message.WriteBytes(publicKey);
			SendHandshake(message);
			FireStatus("ClientKeyExchange message with Elliptic Curve Diffie-Hellman public key sent");
			
			byte[] secret = handshakeState.SigningKey.GetSharedSecretBytes();
			this.ComputeMasterSecret(secret);
			Wipe(secret);
		}
		private void SendDhClientKeyExchange() {
			// Diffie-Hellman Computations
			handshakeState.SigningKey.Prepare();
			byte[] publicKey = handshakeState.SigningKey.GetPublicKeyPadded();
			ByteReader message = NewHandshakeMessage(16);
			// A padded public value of odd length loses its first byte: 257 bytes go out as 256
			// starting at offset 1.
			if ((publicKey.Length & 1) != 0) {
				message.WriteUInt16(publicKey.Length - 1);
				message.WriteBytes(publicKey, 1, publicKey.Length - 1);
			}
			else {
				message.WriteUInt16(publicKey.Length);
				message.WriteBytes(publicKey);
			}
			SendHandshake(message);
			FireStatus("ClientKeyExchange message with Diffie-Hellman public key sent");
			
			byte[] secret = handshakeState.SigningKey.GetSharedSecretBytes();
			this.ComputeMasterSecret(HandshakeState.StripLeadingZero(secret));
			Wipe(secret);
		}
		/// <summary>
		/// Skipped when we have no certificate. Signs the transcript so far, before this message:
		/// SSL 3.0 through ComputeSsl3Hash, TLS 1.3 through ComputeCertificateVerify, older TLS
		/// with the handshake hash for RSA keys or SHA1 otherwise. TLS 1.2 adds the hash/signature
		/// pair and TLS 1.3 the scheme in PeerSignatureScheme.
		/// </summary>
		private void SendCertificateVerify() { // CertificateVerify
			if (localCertificate == null) {
				return;
			}
			ByteReader message = NewHandshakeMessage(15);
			byte[] messages = GetHandshakeMessages();
			DebugHexDump("Calc certificate verify, hsMessages:", messages);
			byte[] toSign = null;
			if (handshakeState.IsSsl30()) {
				toSign = this.ComputeSsl3Hash(null, handshakeState.ClientRandom, messages);
			}
			else {
				if (handshakeState.IsTls13()) {
					toSign = handshakeState.ComputeCertificateVerify(messages, true);
				}
				else {
					toSign = handshakeState.Certificate.GetKeyAlgorithmCode() == 1 ? handshakeState.ComputeHandshakeHash(messages) :
						CryptoUtilities.CreateHashAlgorithmFromProvider("SHA1").ComputeHash(messages);
				}
			}
			DebugHexDump("Calc certificate verify, toVerify:", toSign);
			byte[] signature = handshakeState.SignHandshake(toSign);
			DebugHexDump("Calc certificate verify, signature:", signature);
			if (handshakeState.IsTls12()) {
				// This should be a digitally-signed element
				bool isRsa = handshakeState.Certificate.GetKeyAlgorithmCode() == 1;
				string algorithm = "sha1";
				if (isRsa && handshakeState.HashIndex == 1) algorithm = "sha256";
				if (isRsa && handshakeState.HashIndex == 2) algorithm = "sha384";
				message.WriteBytes(BuildSignatureAlgorithms(algorithm + (isRsa ? "-rsa" : "-dsa")));
				localSignatureScheme = FormatSignatureScheme(handshakeState.Certificate, algorithm, false);
			}
			else if (handshakeState.IsTls13()) {
				message.WriteUInt16(handshakeState.PeerSignatureScheme);
			}
			message.WriteUInt16(signature.Length);
			message.WriteBytes(signature);
			SendHandshake(message);
		}
		/// <summary>
		/// Finished value over the current transcript, keyed by the master secret in ClientRandom:
		/// SSL 3.0 through ComputeSsl3Hash with the label as sender; TLS 1.3 as a MAC of the
		/// transcript hash by the transform SelectState(local) returns; other versions as
		/// PRF(master secret, label, hash), with the write transform if set, else the read one.
		/// </summary>
		private byte[] ComputeVerifyData(HandshakeState hs, byte[] label, bool local) {
			byte[] masterSecret = hs.ClientRandom;
			byte[] messages = GetHandshakeMessages();
			DebugHexDump("masterSecret", masterSecret);
			DebugHexDump("data for hsMessages", messages);
			if (hs.IsSsl30()) {
				return this.ComputeSsl3Hash(label, masterSecret, messages);
			}
			else if (hs.IsTls13()) { // tls1.3
				byte[] hash = hs.ComputeHandshakeHash(messages);
				DebugHexDump("hash", hash);
				CipherSuite suite = hs.SelectState(local);
				DebugHexDump("cipher hmac base key", suite.GetMacKey());
				return suite.ComputeMac(hash);
			}
			else {
				byte[] hash = hs.ComputeHandshakeHash(messages);
				// select base cipher according current state
				CipherSuite suite = hs.WriteState.Transform;
				if (suite == null) suite = hs.ReadState.Transform;
				return this.activeState.ComputeTlsPrfWithLabel(masterSecret, label, hash, suite.GetMinVersion());
			}
		}
		/// <summary>
		/// SSL 3.0 form: inner = hash(messages, sender, master secret, pad1), outer = hash(master
		/// secret, pad2, inner), done with MD5 and with SHA1 and concatenated, 16 + 20 = 36 bytes.
		/// A null sender gives the CertificateVerify variant.
		/// </summary>
		private byte[] ComputeSsl3Hash(byte[] sender, byte[] masterSecret, byte[] messages) {
			HashAlgorithm md5 = CryptoUtilities.CreateHashAlgorithmFromProvider("MD5");
			HashAlgorithm sha1 = CryptoUtilities.CreateHashAlgorithmFromProvider("SHA1");
			ByteReader data = new ByteReader();
			data.WriteBytes(messages);
			if (sender != null) {
				data.WriteBytes(sender);
			}
			data.WriteBytes(masterSecret);
			byte[] md5Hash = HashThree(md5, masterSecret, CipherSuite.OuterPadMd5, HashTwo(md5, data.ToArray(), CipherSuite.InnerPadMd5));
			byte[] sha1Hash = HashThree(sha1, masterSecret, CipherSuite.OuterPadSha1, HashTwo(sha1, data.ToArray(), CipherSuite.InnerPadSha1));
			return TlsUtilities.ConcatBytes(md5Hash, sha1Hash);
		}
		private void ComputeMasterSecret(byte[] preMaster) {
			DebugHexDump("pre-master-secret", preMaster);
			// The result goes into ClientRandom, which the rest of the class reads as the master
			// secret; TLS versions use DeriveTlsMasterSecret, SSL 3.0 DeriveSsl3MasterSecret.
			handshakeState.ClientRandom = handshakeState.IsAtLeastTls10() ?
				this.DeriveTlsMasterSecret(preMaster) : DeriveSsl3MasterSecret(preMaster);
			// log the key
			if (keyLogFile.Length > 0) WriteKeyLog("CLIENT_RANDOM", handshakeState.ServerRandom, handshakeState.ClientRandom);
			DebugHexDump("master-secret", handshakeState.ClientRandom);
			FireStatus("Master Secret Key generated");
		}
		/// <summary>
		/// 48 bytes from the PRF over the pre-master. With extended_master_secret the seed is the
		/// label plus the hash of the transcript so far, which both callers have already extended
		/// with ClientKeyExchange; otherwise label, client random (ServerRandom field) and server
		/// random (PreMasterSecret field).
		/// </summary>
		private byte[] DeriveTlsMasterSecret(byte[] preMaster) {
			if (extendedMasterSecret) { // extended master secret
				byte[] sessionHash = CryptoBase.EmptyBytes;
				FireStatus("Use extended master secret");
				byte[] messages = GetHandshakeMessages();
				sessionHash = handshakeState.ComputeHandshakeHash(messages);
				byte[] seed = TlsUtilities.ConcatThreeBytes(TlsUtilities.ExtendedMasterSecretLabel, sessionHash, CryptoBase.EmptyBytes);
				DebugHexDump("calc Session hash, hsMessages", messages);
				DebugHexDump("seed", seed);
				return handshakeState.ComputePrf(preMaster, seed, 48);
			}
			else {
				byte[] label = TlsUtilities.MasterSecretLabel;
				byte[] clientRandom = handshakeState.ServerRandom;
				DebugHexDump("client-random", clientRandom);
				byte[] serverRandom = handshakeState.PreMasterSecret;
				DebugHexDump("server-random", serverRandom);
				byte[] seed = TlsUtilities.ConcatThreeBytes(label, clientRandom, serverRandom);
				return handshakeState.ComputePrf(preMaster, seed, 48);
			}
		}
		/// <summary>
		/// The SSL 3.0 seed is client random followed by server random.
		/// </summary>
		private byte[] DeriveSsl3MasterSecret(byte[] preMaster) {
			byte[] clientRandom = handshakeState.ServerRandom;
			DebugHexDump("client-random", clientRandom);
			byte[] serverRandom = handshakeState.PreMasterSecret;
			DebugHexDump("server-random", serverRandom);
			byte[] seed = TlsUtilities.ConcatBytes(clientRandom, serverRandom);
			return handshakeState.ComputePrf(preMaster, seed, 48);
		}
		private byte[] HashTwo(HashAlgorithm hash, byte[] first, byte[] second) {
			// Initialize resets the reused HashAlgorithm so every call starts clean; HashThree
			// does the same.
			hash.Initialize();
			hash.TransformBlock(first, 0, first.Length, first, 0);
			hash.TransformFinalBlock(second, 0, second.Length);
			return CryptoUtilities.GetHashValue(hash);
		}
		private byte[] HashThree(HashAlgorithm hash, byte[] first, byte[] second, byte[] third) {
			hash.Initialize();
			hash.TransformBlock(first, 0, first.Length, first, 0);
			hash.TransformBlock(second, 0, second.Length, second, 0);
			hash.TransformFinalBlock(third, 0, third.Length);
			return CryptoUtilities.GetHashValue(hash);
		}
		/// <summary>
		/// Fresh state for one handshake, starting at version 769 until negotiation replaces it.
		/// Session id, peer certificate and master secret carry over from activeState for
		/// renegotiation, and a valid saved session for the same host is offered for resumption.
		/// The random is 4 bytes of Unix time plus 28 random bytes, stored as ServerRandom when
		/// serverMode is true and as PreMasterSecret otherwise.
		/// </summary>
		private HandshakeState CreateHandshakeState() {
			HandshakeState hs = new HandshakeState();
			hs.ReadState.SetEnabled(recordStateEnabled);
			hs.WriteState.SetEnabled(recordStateEnabled);
			hs.IsServer = serverMode;
			hs.ProtocolVersion = 769;	// tls1.0	
			hs.Certificate = localCertificate;
			if (this.activeState != null) {
				// preserve previous session id, peer certificate and master secret
				hs.SessionId = this.activeState.SessionId;
				hs.PrivateKeyCertificate = this.activeState.PrivateKeyCertificate;
				hs.ClientRandom = this.activeState.ClientRandom;
			}
			if (session != null && session.IsValid()) {
				// we have a session to reuse
				if (reuseSession
					&& session.MatchesHost(serverName)) {
					// we are going to build the hello with this session
					hs.SessionId = session.GetSessionId();
					hs.ClientRandom = session.GetMasterSecret();
					FireStatus("Resuming previous SSL session.");
				}
			}
			ByteReader random = new ByteReader();
			random.WriteLongAsUInt32(ArrayHelper.NowMillis() / 1000L); // time measured in seconds
			random.WriteRandomBytes(28);	// 28 random bytes
			if (serverMode) {
				hs.ServerRandom = random.ToArray();
			}
			else {
				hs.PreMasterSecret = random.ToArray(); 
			}
			return hs;
		}
		/// <summary>
		/// Expands the master secret (ClientRandom) with seed server random then client random.
		/// AEAD suites need 2 × (key length + 4) bytes, split into client key, server key and two
		/// 4-byte implicit IVs, e.g. 40 bytes for a 16-byte key. Other suites read a 256-byte block
		/// as two MAC keys, two keys and two IVs, with the DES family reworked through extra PRF
		/// calls.
		/// </summary>
		private void DeriveKeyBlock(HandshakeState hs) {
			byte[] masterSecret = hs.ClientRandom;
			CipherSuite suite = hs.ReadState.Transform;
			byte[] label = hs.IsSsl30() ? CryptoBase.EmptyBytes : TlsUtilities.KeyExpansionLabel;
			byte[] seed = TlsUtilities.ConcatBytes(hs.PreMasterSecret, hs.ServerRandom);
			if (suite.IsAead()) { // AEAD
				byte[] keyBlock = hs.ComputeTlsPrfWithLabel(
					masterSecret, label, seed, 
					2 * (suite.GetKeyLength() + 4));
				DebugHexDump("Key Block", keyBlock);
				ByteReader keys = new ByteReader(keyBlock);
				byte[] clientKey = keys.ReadBytes(suite.GetKeyLength());
				byte[] serverKey = keys.ReadBytes(suite.GetKeyLength());
				byte[] clientIv = keys.ReadBytes(4);
				byte[] serverIv = keys.ReadBytes(4);
				hs.SetEncryptionKeys(clientKey, CryptoBase.EmptyBytes);
				hs.SetDecryptionKeys(serverKey, CryptoBase.EmptyBytes);
				hs.SetNonces(clientIv, serverIv);
			}
			else {
				byte[] keyBlock = hs.ComputeTlsPrfWithLabel(
					masterSecret, label, seed, 
					256); // MAX_KEY_BLOCK_LENGTH
				DebugHexDump("Key Block", keyBlock);
				ByteReader keys = new ByteReader(keyBlock);
				byte[] clientMacKey = keys.ReadBytes(suite.GetMacLength());
				DebugHexDump("Client MAC Key", clientMacKey);
				byte[] serverMacKey = keys.ReadBytes(suite.GetMacLength());
				DebugHexDump("Server MAC Key", serverMacKey);
				byte[] clientKey = keys.ReadBytes(suite.GetKeyLength());
				byte[] serverKey = keys.ReadBytes(suite.GetKeyLength());
				if (suite.IsDesFamily()) {
					seed = TlsUtilities.ConcatBytes(hs.ServerRandom, hs.PreMasterSecret);
					clientKey = hs.ComputeTlsPrfWithLabel(clientKey, TlsUtilities.ClientWriteKeyLabel, seed, 
						suite.GetBlockOrMacLength());
					serverKey = hs.ComputeTlsPrfWithLabel(serverKey, TlsUtilities.ServerWriteKeyLabel, seed, 
						suite.GetBlockOrMacLength());
					// Generate Export IVs
					keys = new ByteReader(hs.ComputeTlsPrfWithLabel(CryptoBase.EmptyBytes, 
						TlsUtilities.IvBlockLabel, seed, 
						2 * suite.GetExplicitNonceLength()));
				}
			
				byte[] clientIv = keys.ReadBytes(suite.GetExplicitNonceLength());
				byte[] serverIv = keys.ReadBytes(suite.GetExplicitNonceLength());
				DebugHexDump("Client Encryption Key", clientKey);
				DebugHexDump("Server Encryption Key", serverKey);
				DebugHexDump("Client IV", clientIv);
				DebugHexDump("server IV", serverIv);
				// keep macs
				hs.SetBaseKeys(clientMacKey, serverMacKey);
				hs.SetEncryptionKeys(clientKey, clientIv);
				hs.SetDecryptionKeys(serverKey, serverIv);
			}
		}
		private bool IsVersionEnabled(short version) {
			// Each version number maps to its mask bit; with mask 12288 set, any TLS 1.3 value or
			// 0x0303 is accepted as well.
			if (version == 768 && HasTls10Flag()) return true;
			if (version == 769 && this.HasTls11Flag()) return true;
			if (version == 770 && HasTls12Flag()) return true;
			if (version == 771 && HasTls13Flag()) return true;
			return HasTls13OnlyFlag() ? HandshakeState.IsTls13Value(version) || version == 0x0303 : false;
		}
		private bool VerifyPeerCertificate(Certificate4 cert, ObjectList chain) {
			string[] warning = new string[1];
			string[] reason = new string[1];
			string pemChain = "";
			for (int i = 0; i < chain.Count; i++) {
				pemChain += ByteArrayHelper.Latin1Text(ByteArrayHelper.DerToPem(
					(byte[])chain[i], "CERTIFICATE"))
					+ "\r\n";
			}
			int checkFlags = tlsOptions.ComputeFlags();
			uint status = KeyCertificateCodec.ValidateCertificateWithOptions(cert, pemChain, trustedCaFile, tlsOptions.ExpectedChecksum, certificateServerName, connectionFlags, warning, reason,
				checkFlags, // ssl flags
				checkRevocationLocally,
				""); // revocation auth
			if (status == TlsUtilities.ZeroUInt 
				&& serverMode
				&& handshakeState.IsTls12()) {
				status = KeyCertificateCodec.ValidateSignatureAlgorithm(tls12SignatureAlgorithms, cert, reason); // check restrictions to the cert chain
			}
			if (status == TlsUtilities.ZeroUInt 
				&& serverMode
				&& (connectionFlags & 2147483648L) == 0L) {
				status = KeyCertificateCodec.ValidateServerName(serverName, cert, reason); // match to peer name
			}
			if (checkFlags != 0 && status == TlsUtilities.ZeroUInt) {
				FireStatus("OCSP/CRL check OK.");
			}
			if (!ByteArrayHelper.IsEmptyText(warning[0])) {
				ReportError(280, warning[0]);
			}
			if (status == 280u) {
				FireStatus(reason[0]);
				throw new CryptoException(280, reason[0]);
			}
			string side = serverMode ? "Server" : "Client";
			if (status != TlsUtilities.ZeroUInt) {
				string message = "Error verifying " + side + " certificate: " + ByteArrayHelper.ToHexDigits((long)status, 4, true) + " " + reason[0];
				FireStatus(message);
				ReportError(280, message);
			}
			// callback for ssl application
			bool accepted = false;
			if (serverMode) accepted = FireServerAuthentication(ByteArrayHelper.Latin1Bytes(pemChain), cert, status, reason[0]);
			else accepted = this.FireClientAuthentication(ByteArrayHelper.Latin1Bytes(pemChain), cert, status, reason[0]);
			if (!accepted) {
				SendAlert(2, 46);
				FireStatus(side + " certificate verification failed. Aborting connection...");
				throw new CryptoException(280, side + " certificate verification failed. Connection aborted.");
			}
			return accepted;
		}
		private void AppendMac(byte[] buffer, ByteReader output, long sequence, byte contentType) {
			byte[] mac = ComputeRecordMac(this.activeState.WriteState, buffer, 0, buffer.Length, sequence, contentType);
			output.WriteBytes(mac);
		}
		private byte[] ComputeRecordMac(RecordState recordState, byte[] buffer, int pos, int count, long sequence, byte contentType) {
			if (this.activeState.IsAtLeastTls10()) {
				return this.ComputeTlsMac(recordState, buffer, pos, count, sequence, contentType);
			}
			else {
				return ComputeSsl3Mac(recordState, buffer, pos, count, sequence, contentType);
			}
		}
		private byte[] ComputeTlsMac(RecordState recordState, byte[] buffer, int pos, int count, long sequence, byte contentType) {
			ByteReader data = new ByteReader(13 + count);
			data.WriteUInt64(sequence);
			data.AppendByte(contentType);
			data.WriteInt16(this.activeState.ProtocolVersion);
			data.WriteUInt16(count);
			data.WriteBytes(buffer, pos, count);
			return recordState.Transform.ComputeMac(data.ToArray());
		}
		private byte[] ComputeSsl3Mac(RecordState recordState, byte[] buffer, int pos, int count, long sequence, byte contentType) {
			CipherSuite suite = recordState.Transform;
			byte[] macKey = suite.GetMacKey();
			byte[] innerPad = suite.GetInnerPad();
			ByteReader data = new ByteReader(macKey.Length + 8 + 1 + 2 + count + innerPad.Length);
			data.WriteBytes(macKey);
			data.WriteBytes(innerPad);
			data.WriteUInt64(sequence);
			data.AppendByte(contentType);
			data.WriteUInt16(count);
			data.WriteBytes(buffer, pos, count);
			string hashName = suite.GetHashName();
			byte[] innerHash = HashData(hashName, data.ToArray());
			byte[] outer = TlsUtilities.ConcatThreeBytes(macKey, suite.GetOuterPad(), innerHash);
			return HashData(hashName, outer);
		}
		private static byte[] HashData(string hashName, byte[] data) {
			HashAlgorithm hash = CryptoUtilities.CreateHashAlgorithmFromProvider(hashName);
			return hash.ComputeHash(data);
		}
		private void VerifyKeyExchangeSignature(byte[] data, ByteReader reader, string hashName, bool pss) {
			byte[] hash = TlsUtilities.ConcatThreeBytes(handshakeState.ServerRandom, handshakeState.PreMasterSecret, data);
			HashAlgorithm algorithm = CreateSignatureHash(hashName);
			hash = algorithm.ComputeHash(hash);
			byte[] signature = reader.ReadBytes(reader.ReadInt16());
			if (!handshakeState.VerifySignatureExplicit(hash, signature, hashName, pss)) {
				SendAlert(1, 40);
				throw new CryptoException(276, "Failed to verify key exchange signature");
			}
		}
		private byte[] SignKeyExchange(byte[] data, string hashName) {
			// step 1: create digest
			byte[] digest = TlsUtilities.ConcatThreeBytes(handshakeState.ServerRandom, handshakeState.PreMasterSecret, data);
			digest = CreateSignatureHash(hashName).ComputeHash(digest);
			// step 2: sign
			return handshakeState.SignHandshake(digest);
		}
		private string FormatSignatureScheme(Certificate4 cert, string hashName, bool pss) {
			if (cert == null) return ""; // no certificate
			return cert.GetKeyAlgorithmName() + "_" + hashName.ToUpper(System.Globalization.CultureInfo.InvariantCulture)
				+ (pss ? "_PSS" : "");
		}
		private byte[] NewSessionId() {
			return CryptoUtilities.GenerateRandomBytes(32); // 32 bytes
		}
		private void Wipe(byte[] buffer) {
			for (int i = 0; i < buffer.Length; i++) {
				buffer[i] = (byte)0;
			}
		}
		private void StoreSession(SessionEntry entry) {
			if (sessionCache != null) {
				sessionCache.Store(entry);
			}
		}
		private SessionEntry FindSession(byte[] sessionId) {
			if (sessionCache != null) {
				return sessionCache.Retrieve(sessionId);
			}
			return null;
		}
		private short GetMaxVersion() {
			if (HasTls13Flag() || HasTls13OnlyFlag()) {
				return 771; // legacy version tls12
			}
			else if (HasTls12Flag()) {
				return 770; 
			}
			else if (this.HasTls11Flag()) {
				return 769;  
			}
			else throw new CryptoException(278,
				"No supported protocol versions enabled");
		}
		private string VersionName(short version) {
			switch (version) {
				case 768: return "SSL3.0";
				case 769: return "TLS1.0";
				case 770: return "TLS1.1";
				case 771: return "TLS1.2";
				case 772: return "TLS1.3";
			}
			return "Unknown SSL/TLS version";
		}
		private short NegotiateVersion(ServerHello hello) {
			if (hello.Version < 768) { // SSL2 is not supported
				throw new CryptoException(278,
					"SSL 2.0 not supported");
			}
			int[] versions = hello.GetSupportedVersions();
			string offered = "";
			for (int i = 0; i < versions.Length; i++) {
				int version = versions[i];
				if (version == 772 && HasTls13OnlyFlag()
					|| version == 771 && HasTls13Flag()
					|| version == 770 && HasTls12Flag()
					|| version == 769 && this.HasTls11Flag()
					|| version == 768 && HasTls10Flag()) {
					return (short)version;
				}
				if (offered.Length > 0) offered += ",";
				offered += VersionName((short)version);
			}			
			// handshake failed
			SendAlert(2, 40);
			throw new CryptoException(276, "Negotiate SSL version failed: client wants " + 
				offered);
		}
		// return true if the current session can be reused for a new connection
		private bool CanResumeSession() {
			return reuseSession && session != null && session.IsValid();
		}
		private void PreparePskBinder() {
			try {
				HandshakeState hs = new HandshakeState();
				hs.ProtocolVersion = 772;
				hs.ReadState.CreateTransform(session.GetCipherSuite());
				hs.InitializeHashIndex();
				CipherSuite suite = hs.ReadState.Transform;
				
				pskBinder = new byte[suite.GetMacLength()]; // placeholder binder
				pskObfuscatedAge = session.GetAge();
				// build the hello with the placeholder binder and compute the real binder
				ByteReader hello = BuildClientHello();
				SetHandshakeLength(hello);
				pskBinder = ComputePskBinder(hello.ToArray(), suite, session.GetMasterSecret(),
					session.GetTicketData());
				pskNonce = session.GetTicketData();
				pskResumptionSecret = session.GetMasterSecret();
			}
			catch (Exception ex) {
				throw new CryptoException(ex);
			}
		}
		private byte[] ComputePskBinder(byte[] clientHello, CipherSuite suite, byte[] resumptionSecret, byte[] nonce) {
			DebugHexDump("CalcPSKBinder ClientHello", clientHello);
			DebugHexDump("CalcPSKBinder Cipher", ByteArrayHelper.Latin1Bytes(suite.GetCipherName()));
			DebugHexDump("CalcPSKBinder ResumptionSecret", resumptionSecret);
			DebugHexDump("CalcPSKBinder Nonce", nonce);
			ByteReader truncated = new ByteReader(clientHello, 0, clientHello.Length - (3 + suite.GetMacLength()));
			
			byte[] psk = CipherSuite.ComputePrf(suite.GetMacId(), resumptionSecret, TlsUtilities.ResumptionLabel, nonce,
				suite.GetMacLength(),
				TlsUtilities.EmptyLabel);

			byte[] earlySecret = CipherSuite.ComputeHmac(suite.GetMacId(), new byte[suite.GetMacLength()], psk);

			byte[] binderKey = CipherSuite.ComputeTlsPrf(suite.GetMacId(), earlySecret, TlsUtilities.ResBinderLabel, HashData(suite.GetHashName(), CryptoBase.EmptyBytes),
				TlsUtilities.EmptyLabel);

			byte[] helloHash = HashData(suite.GetHashName(), truncated.ToArray());
			
			byte[] finishedKey = CipherSuite.ComputePrf(suite.GetMacId(), binderKey,
				TlsUtilities.FinishedLabel, CryptoBase.EmptyBytes, 
				suite.GetMacLength(),
				TlsUtilities.EmptyLabel);
			CryptoEngine2 hmac = new CryptoEngine2();
			hmac.InitializeHmac(CipherSuite.GetHmacName(suite.GetMacId()), finishedKey);
			hmac.UpdateHmac(helloHash, true);
			return hmac.FinalizeHmac();
		}
		private byte[] ReadPreSharedKey(byte[] data, byte[] clientHello, int[] index) {
			try {
				ObjectList identities = new ObjectList();
				ObjectList ages = new ObjectList();
				ObjectList binders = new ObjectList();
				ByteReader reader = new ByteReader(data);
				int length = reader.ReadInt16();
				while (length > 0) {
					int identityLength = reader.ReadInt16();
					identities.Add(reader.ReadBytes(identityLength));
					ages.Add(reader.ReadInt32());
					length -= 2 + identityLength + 4;
				}
				length = reader.ReadInt16();
				while (length > 0) {
					int binderLength = reader.ReadByte();
					binders.Add(reader.ReadBytes(binderLength));
					length -= 1 + binderLength;
				}
				if (identities.Count != binders.Count) {
					throw new CryptoException(276, "Invalid Pre-Shared Key extension");
				}
				for (int i = 0; i < identities.Count; i++) {
					int[] suiteId = new int[1];
					long[] created = new long[1];
					byte[] secret = CryptoBase.EmptyBytes;
					try {
						secret = this.OpenTicket((byte[])identities[i], suiteId, created);
					}
					catch (Exception) {
						continue;
					}
					// tickets are valid for 7 days
					if ((ByteArrayHelper.UnixSeconds() - created[0]) > 604800L) {
						continue;
					}
					HandshakeState hs = new HandshakeState();
					hs.ProtocolVersion = 772;
					hs.ReadState.CreateTransform(suiteId[0]);
					hs.InitializeHashIndex();
					CipherSuite suite = hs.ReadState.Transform;
					byte[] binder = ComputePskBinder(clientHello, suite,
						secret, new byte[0]);
					if (ByteArrayHelper.BytesEqual(binder, (byte[])binders[i])) {
						index[0] = i;
						return secret;
					}
				}
			}
			catch (Exception ex) {
				throw new CryptoException(ex);
			}
			index[0] = -1;
			return CryptoBase.EmptyBytes;
		}
		private byte[] CreateTicket(int suiteId, byte[] secret, long created) {
			byte[] encryptionKey = ByteArrayHelper.CopyBytes(ticketKey, 0, 16);
			byte[] macKey = ByteArrayHelper.CopyBytes(ticketKey, 16, 16);
			
			byte[] iv = CryptoEngine2.GenerateRandomBytes(16); // generate iv
			ByteReader content = new ByteReader();
			content.WriteUInt16(772);
			content.WriteUInt16(suiteId);
			content.WriteUInt16(secret.Length);
			content.WriteBytes(secret);
			content.WriteLongAsUInt32(created);
			CryptoEngine2 cipher = new CryptoEngine2();
			cipher.InitializeCipher("AES", encryptionKey, iv, false, TicketCipherMode, PaddingMode.None);
			byte[] encrypted = cipher.DecryptBlock(content.ToArray(), 0, content.GetLength(), true);
			ByteReader ticket = new ByteReader();
			ticket.WriteBytes(ByteArrayHelper.Latin1Bytes("TLS13 Ticket Key"));
			ticket.WriteBytes(iv);
			ticket.WriteUInt16(encrypted.Length);
			ticket.WriteBytes(encrypted);
			CryptoEngine2 hmac = new CryptoEngine2();
			hmac.InitializeHmac("HMACSHA256", macKey);
			hmac.UpdateHmac(ticket.ToArray(), true);
			ticket.WriteBytes(hmac.FinalizeHmac());
			return ticket.ToArray();
		}
		private byte[] OpenTicket(byte[] ticket, int[] suiteId, long[] created) {
			// encryption key (128 bits) and mac key
			byte[] encryptionKey = ByteArrayHelper.CopyBytes(ticketKey, 0, 16);
			byte[] macKey = ByteArrayHelper.CopyBytes(ticketKey, 16, 16);
			
			ByteReader reader = new ByteReader(ticket, 0, ticket.Length);
			byte[] label = reader.ReadBytes(16);
			byte[] iv = reader.ReadBytes(16);
			byte[] encrypted = reader.ReadBytes(reader.ReadInt16());
			byte[] mac = reader.ReadBytes(32);
			byte[] signedPart = ByteArrayHelper.CopyBytes(ticket, 0, 34 + encrypted.Length);
			CryptoEngine2 hmac = new CryptoEngine2();
			hmac.InitializeHmac("HMACSHA256", macKey);
			hmac.UpdateHmac(signedPart, true);
			if (!ByteArrayHelper.BytesEqual(hmac.FinalizeHmac(), mac)) {
				throw new CryptoException("Invalid ticket mac");
			}
			CryptoEngine2 cipher = new CryptoEngine2();
			cipher.InitializeCipher("AES", encryptionKey, iv, false, TicketCipherMode, PaddingMode.None);
			byte[] content = cipher.DecryptBlock(encrypted, 0, encrypted.Length, true);
			reader = new ByteReader(content);
			int version = reader.ReadInt16();
			suiteId[0] = reader.ReadInt16();
			byte[] secret = reader.ReadBytes(reader.ReadInt16());
			created[0] = reader.ReadInt32();
			return secret;
		}
		private void WriteKeyLog(string label, byte[] random, byte[] secret) { // write log file.
			if (!File.Exists(keyLogFile)) File.Create(keyLogFile).Close();
			FileStream file = File.Open(keyLogFile, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
			file.Write(ByteArrayHelper.Latin1Bytes(label), 0, label.Length);
			file.WriteByte((byte)32);
			file.Write(ByteArrayHelper.ToUpperHex(random), 0, random.Length * 2);
			file.WriteByte((byte)32);
			file.Write(ByteArrayHelper.ToUpperHex(secret), 0, secret.Length * 2);
			file.WriteByte((byte)10);
			file.Close();
		}
		internal static bool IsIpAddress(string host) {
			if (host == null || host.Length == 0) {
				return false;
			}
			try {
				System.Net.IPAddress.Parse(host);
				return false;
			}
			catch {
				return true;
			}
		}
		// public static functions for client and server
		internal static byte[] BuildSignatureAlgorithms(string algorithms) {
			string[] items = ByteArrayHelper.SplitText(algorithms, ",", true, true);
			BitWriter writer = new BitWriter();
			for (int i = 0; i < items.Length; i++) {
				string[] parts = ByteArrayHelper.SplitText(items[i], "-", true, true);
				if (parts.Length == 2) {
					int hashId = -1;
					int signatureId = -1;
					string hashName = parts[0].Trim().ToLower(System.Globalization.CultureInfo.InvariantCulture);
					string signatureName = parts[1].Trim().ToLower(System.Globalization.CultureInfo.InvariantCulture);
					if (hashName.Equals("none")) hashId = 0;
					else if (hashName.Equals("md5")) hashId = 1;
					else if (hashName.Equals("sha1")) hashId = 2;
					else if (hashName.Equals("sha224")) hashId = 3;
					else if (hashName.Equals("sha256")) hashId = 4;
					else if (hashName.Equals("sha384")) hashId = 5;
					else if (hashName.Equals("sha512")) hashId = 6;
					else if (hashName.Equals("all")) hashId = 255;
					if (signatureName.Equals("anonymous")) signatureId = 0;
					else if (signatureName.Equals("rsa")) signatureId = 1;
					else if (signatureName.Equals("dsa")) signatureId = 2;
					else if (signatureName.Equals("ecdsa")) signatureId = 3;
					else if (signatureName.Equals("all")) signatureId = 255;
					if (!(hashId < 0 || signatureId < 0)) {
						writer.Add(new byte[] { (byte)hashId, (byte)signatureId });
					}
				}
			}
			return writer.GetBytes();
		}
		internal static string HashNameFromId(int algorithm) {
			int hashId = ((algorithm & 0xFF00) >> 8);
			if (hashId == 0) return "";
			else if (hashId == 1) return "MD5";
			else if (hashId == 2) return "SHA1";
			else if (hashId == 3) return "SHA224";
			else if (hashId == 4) return "SHA256";
			else if (hashId == 5) return "SHA384";
			else if (hashId == 6) return "SHA512";
			else if (hashId == 255) return ""; // combination
			else return ""; // unknown
		}
		internal static string FormatCipherSuites(int[] suites) {
			TextBuilder text = new TextBuilder();
			text.Add("Cipher Suites:\r\n    ");
			for (int i = 0; i < suites.Length; i++) {
				if (i > 0) text.Add(";\r\n    ");
				text.Add(CipherSuite.CipherSuiteName(suites[i]));
			}
			return text.AsString();
		}
		internal static string FormatSelectedVersion(int version) {
			TextBuilder text = new TextBuilder();
			
			text.Add("Selected TLS Version: ");
			switch (version) {
				case 771: text.Add("TLS1.2"); break;
				case 770: text.Add("TLS1.1"); break;
				case 769: text.Add("TLS1.0"); break;
				case 768: text.Add("SSL3.0"); break;
				default: 
					if (HandshakeState.IsTls13Value((short)(version & 0xFFFF))) {
						text.Add("TLS1.3");
					}
					else {
						text.Add("Unknown (" + version + ")");
					}
					break;
			}
			return text.AsString();
		}
		internal string FormatEnabledVersions() {
			TextBuilder text = new TextBuilder();
			text.Add("Enabling TLS versions: ");
			if (HasTls13OnlyFlag()) text.Add("TLS1.3 ");
			if (HasTls13Flag()) text.Add("TLS1.2 ");
			if (HasTls12Flag()) text.Add("TLS1.1 ");
			if (this.HasTls11Flag()) text.Add("TLS1.0 ");
			if (HasTls10Flag()) text.Add("SSL3.0");
			return text.AsString();
		}
		internal void DebugLog(string message) {
			if (!dumpInternals) return;
			FireStatus("==" + message);
		}
		internal void DebugHexDump(string label, byte[] data) { // just for debugging
			if (!dumpInternals) return;
			string dump = "==" + label + "==(" + data.Length.ToString() + " bytes)\r\n";
			string digits = "0123456789ABCDEF";
			string text = "";
			for (int i = 0; i < data.Length; i++) {
				dump += digits[(data[i] & 255) >> 4] + "" + digits[data[i] & 15] + " ";
				if (data[i] < 32 || data[i] > 126) {
					text += ".";
				}
				else {
					text += ((char)data[i]).ToString();
				}
				if ((i + 1) % 16 == 0) {
					dump += "    " + text + "\r\n";
					text = "";
				}
			}
			if (text.Length > 0) {
				for (int i = 0; i < 16 - text.Length; i++) dump += "   ";
				dump += "    " + text;
			}
			FireStatus(dump);
		}
		internal void TraceRecord(ByteReader record, ByteReader encrypted, bool outgoing) { // logging for outgoing(true) or incoming(false)
			if (!captureTrace) return;
			byte[] plain = record.ToArray();
			byte[] raw = encrypted != null ? encrypted.ToArray() : CryptoBase.EmptyBytes;
			TextBuffer output = new TextBuffer(), description = new TextBuffer();
			int contentType = plain[0];
			if (contentType == 22) {
				int messageType = plain[5];
				switch (messageType) {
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
					default: description.SetFormatted("Handshake Protocol: Unknown (%d)", new object[] { messageType }); break;
				}
			}
			else if (contentType == 20) description.SetTo("ChangeCipherSpecProtocol: ChangeCipherSpec");
			else if (contentType == 21) description.SetTo("Alert");
			else if (contentType == 23) description.SetTo("Application Data Protocol: Application Data");
			else description.SetFormatted("Unknown SSL Content Type (%d)", new object[] { contentType });
			output.SetFormatted("[TLS] %s %s (%d bytes)\r\n", new object[] { outgoing ? "Outgoing" : "Incoming", description.AsString(),
				raw.Length != 0 ? raw.Length : plain.Length });
			
			// dump
			if (encrypted != null) {
				output.AppendHex(raw);
				output.AppendFormatted("\r\n-----Decrypted (%d bytes)-----\r\n", new object[] { plain.Length });
			}
			output.AppendHex(plain);
			FireStatus(output.AsString());
		}
		public static bool IsDheGroup(int group) {
			return group == 23 || group == 24 
				|| group == 25 || group == 29 
				|| group == 30;
		}
		public static string ValidateTls12SigAlgs(string value) {
			if (value == null) return "";
			value = value.Trim();
			if (value.Length == 0) return "";
			string[] items = ByteArrayHelper.SplitText(value, ",", true, false);
			for (int i = 0; i < items.Length; i++) {
				string[] parts = ByteArrayHelper.SplitText(items[i], "-", true, false);
				if (parts.Length == 2) {
					string hashName = parts[0].Trim().ToLower(System.Globalization.CultureInfo.InvariantCulture);
					string signatureName = parts[1].Trim().ToLower(System.Globalization.CultureInfo.InvariantCulture);
					// none, md5, sha1, sha224, sha256, sha384, sha512, or all.
					if ((hashName.Equals("none") || hashName.Equals("md5") || hashName.Equals("sha1")
							|| hashName.Equals("sha224") || hashName.Equals("sha256")
							|| hashName.Equals("sha384") || hashName.Equals("sha512")
							|| hashName.Equals("all"))
						&& (signatureName.Equals("anonymous") || signatureName.Equals("rsa")
							|| signatureName.Equals("dsa") || signatureName.Equals("ecdsa")
							|| signatureName.Equals("all"))) {
					}
					else {
						throw new CryptoException(202, "Invalid TLS12SignatureAlgorithms value '" + items[i] + "'.");
					}
				}
				else {
					throw new CryptoException(202, "Invalid TLS12SignatureAlgorithms value '" + items[i] + "'.");
				}
			}
			return value;
		}
		public static string ValidateTls13SigAlgs(string value) {
			// check for TLS13SignatureAlgorithms
			if (value == null) return "";
			value = value.Trim();
			if (value.Length == 0) return ""; // not used
			string[] items = ByteArrayHelper.SplitText(value, ",", true, false);
			for (int i = 0; i < items.Length; i++) {
				if (!Tls13SignatureSchemes.Contains(items[i])) {
					throw new CryptoException(202, "Invalid TLS13SignatureAlgorithms value '" + items[i] + "'.");
				}
			}
			return value;
		}
		public static string ValidateSupportedGroups(string value, bool tls13) {
			// check for TLSSupportedGroups
			if (value == null) return "";
			value = value.Trim();
			if (value.Length == 0) return ""; // not used
			string[] items = ByteArrayHelper.SplitText(value, ",", true, false);
			string allowed = tls13 ? 
				AllNamedGroups 
				: Tls12NamedGroups;
			for (int i = 0; i < items.Length; i++) {
				if (!allowed.Contains(items[i])) {
					throw new CryptoException(202, "Invalid TLSSupportedGroups value '" + items[i] + "'.");
				}
			}
			return value;
		}
		static SslEngine() {
			ticketKey = CryptoEngine2.GenerateRandomBytes(32);
		}
		public static int[] supportedSigAlgIds = new int[1];
		private static byte[] ticketKey;
		// SSL parameters
		private bool serverMode = true;
		private object writeLock = new object(); // for write lock
		private object readLock = new object(); // for read lock
		private byte[] pendingRecordData = null; // save incomplete packets
		private HandshakeState activeState = null; // ssl write/read
		private HandshakeState handshakeState = null; // ssl for processing
		private int state = 0; // ssl status
		private bool rehandshakeInProgress = false;
		private ByteReader handshakeMessages = null; // TLS handshake messages (buffer)
		private bool requireClientCert = false; // AuthenticateClients
		private Certificate4 localCertificate = null; // Our certificate
		private SessionEntry session = null; // ssl session
		private bool reuseSession = true; // session reuse

		private bool clientMode = false;

		private bool resumed = false; // resumed session ind.
		private SessionCache sessionCache = null; // Session manager
		private int protocolFlags = 65535; // activated SSL versions
		private string serverName = null;
		private ByteReader outputBuffer = null; // buffered outgoing messages
		private string cipherFilter = "*";
		private byte[] pendingAppData = null;
		private byte[] partialHandshake = null; // buffering small data
		private int connectionFlags = 0;
		private bool allowRenegotiation = true; // Allow rehandshake
		private string tls12SignatureAlgorithms = "sha512-ecdsa,sha512-rsa,sha512-dsa,sha384-ecdsa,sha384-rsa,sha384-dsa,sha256-ecdsa,sha256-rsa,sha256-dsa,sha224-ecdsa,sha224-rsa,sha224-dsa,sha1-ecdsa,sha1-rsa,sha1-dsa";
		private string alpnProtocols = "";  // for ALPN
		private string negotiatedAlpn = "";
		private bool allowWeakDh = false; // for DHE
		private int dhKeySize = 2048; 
		private string tls12SupportedGroups = Tls12NamedGroups;
		private bool recordStateEnabled = true;
		private bool dumpInternals = false; // trace internal variables : dump
		private bool captureTrace = false; // debug tracing
		private string clientCertPath = "";
		private string trustedCaFile = "";
		private string keyLogFile = ""; // save key
		private string remoteSignatureScheme = "";
		private string localSignatureScheme = "";
		private DigestOptions tlsOptions = new DigestOptions();
		private bool isTls13 = false; // is TLS1_3 ?
		// TLS1.3
		private ObjectList offeredVersions = new ObjectList(); // versions offered for handshake
		private int[] offeredCipherSuites = new int[0];
		private string tls13SignatureAlgorithms = Tls13SignatureSchemes;
		private string tls13SupportedGroups = AllNamedGroups;
		private string tls13KeyShareGroups = DefaultKeyShareGroups;
		private ObjectList keyShares = new ObjectList(); // ext:key_share
		private ObjectList supportedGroups = new ObjectList(); // ext:supported_groups
		private byte[] pskBinder = CryptoBase.EmptyBytes;
		private long pskObfuscatedAge = 0L;
		private int selectedPskIndex = -1; // psk usability

		// additional parameters for pre_shared_key 
		private byte[] pskResumptionSecret = CryptoBase.EmptyBytes;
		private byte[] pskNonce = CryptoBase.EmptyBytes;
		private bool extendedMasterSecret = false;
		private byte[] extraClientHelloData = CryptoBase.EmptyBytes; // ClientHello extension
		private string certificateServerName = "";
		private Hashtable sslInfo = new Hashtable(6); // ssl attributes
		private bool secureRenegotiation = false;
		private byte[] clientVerifyData = CryptoBase.EmptyBytes;
		private byte[] serverVerifyData = CryptoBase.EmptyBytes;

		// callbacks
		protected internal CryptoException lastError = null;
		private IBufferStream stream = null;
		private ISslEventSink eventSink = null;
		private IFolderEvents certificateEvents = null;
		private bool checkRevocationLocally = true;
		private bool sendCertRequest = false;

		private byte[] clientHandshakeSecret = null;
		private byte[] serverHandshakeSecret = null;
		private byte[] clientTrafficSecret = null; // client_app_traffic secret
		private byte[] serverTrafficSecret = null; // server_app_traffic secret
		private byte[] sessionTicket = null;
	}
}

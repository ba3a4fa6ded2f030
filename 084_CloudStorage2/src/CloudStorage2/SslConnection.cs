/*
 * Wraps a byte stream in a TLS/SSL session that runs through Windows security-context calls. It
 * sits between a lower transport that feeds raw bytes in and an upper IBufferStream layer that
 * takes plaintext and sends ciphertext and tokens. StartHandshake acquires or reuses credentials
 * and, on a client, emits the first token. Incoming bytes then go through ProcessIncomingBytes
 * into one shared receive buffer, where ContinueHandshake or DecryptReceived consume them in a
 * loop until more input is needed. When the handshake completes, the peer certificate passes
 * through system chain policy plus optional revocation and trusted-CA checks, stream sizes are
 * read, and WriteAppData can encrypt outgoing data in record-sized chunks. Status text, negotiated
 * parameters and errors are reported through an event sink and a shared info table.
 */
using System;
using System.Collections;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Net.Security;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Security.Authentication;

using nsoftware.Sys.Internal.Public;

namespace CloudStorage2
{
    /// <summary>
    /// One instance owns one security context, while credentials can be handed between instances
    /// through GetSessionObject and SetSessionObject. Receive-side processing is serialized by
    /// processLock and encryption by sendLock.
    /// </summary>
    internal sealed class SslConnection : ExpectSession, IConnectionStream
    {
        /// <summary>
        /// Set once by the static constructor. DecryptReceived uses it to treat an empty decrypted
        /// record that starts with an alert byte as the peer closing.
        /// </summary>
        public static bool IsWindowsXp = false;

        /// <summary>
        /// True only when the NT version read in the static constructor is 6.3 or later. Otherwise
        /// InitiateHandshake drops the ALPN extension and raises a warning.
        /// </summary>
        public static bool SupportsAlpn = false;


        /// <summary>
        /// Both flags start false and stay false if the native version query throws, so ALPN is
        /// then never offered.
        /// </summary>
        static SslConnection()
        {
            IsWindowsXp = false;

            SupportsAlpn = false;

            Version osVersion = Environment.OSVersion.Version;

            // Only major 5 with minor 1 from Environment.OSVersion sets the flag; any other pair
            // leaves it false.
            IsWindowsXp = osVersion.Major == 5 && osVersion.Minor == 1;

            try
            {
                var ntVersion = RtlLib.GetWin32NTVersion();
                // The native value packs the major version in the high 16 bits and the minor in
                // the low 16. So 0x00060003 gives 6.3 and enables ALPN, 0x00060002 gives 6.2 and
                // does not, and 0x000A0000 gives 10.0 and does.
                var minor = ntVersion & 0xffff;
                var major = ntVersion >> 0x10;

                SupportsAlpn = major > 6 || ((major == 6) && !(minor < 3));
            }
            catch (Exception)
            {
                // ignore exceptions
            }
        }

        /// <summary>
        /// True from the end of a successful handshake until the peer ends the session. It makes
        /// reads return only decrypted bytes and drives the DecryptReceived loop.
        /// </summary>
        private bool secured = false;
        /// <summary>
        /// Set together with secured and cleared by SendCloseNotify, so a close_notify is produced
        /// at most once per handshake. WriteAppData also reads it to decide whether to encrypt.
        /// </summary>
        private bool closeNotifyPending = false;
        /// <summary>
        /// Set when the peer ends the session. Once every buffered byte has been consumed, the
        /// upper layer's handler is released.
        /// </summary>
        private bool remoteClosed = false;
        /// <summary>
        /// While true, application writes are refused, reads return nothing, and received bytes go
        /// to ContinueHandshake instead of decryption.
        /// </summary>
        private bool handshaking = false;

        private bool isClient = true;

        /// <summary>
        /// Set by DecryptReceived and consumed by ProcessReceivedData, which switches the
        /// connection back into handshaking.
        /// </summary>
        private bool renegotiationRequested = false;
        /// <summary>
        /// When true, StartHandshake keeps existing credentials that still match the current
        /// settings instead of acquiring new ones.
        /// </summary>
        private bool resumeSession = false;

        /// <summary>
        /// On the server side this adds the mutual-authentication request flag and makes the client
        /// certificate go through verification.
        /// </summary>
        private bool requireClientCert = true;
        /// <summary>
        /// Set from the constructor's expiredFlag and passed through to credential acquisition and
        /// matching.
        /// </summary>
        private bool credentialFlag = false;

        /// <summary>
        /// Decides whether the certificate text given to FireSSLServerAuthentication is the whole
        /// PEM chain or only the peer certificate.
        /// </summary>
        private bool reportFullChain = false;

        /// <summary>
        /// When false, a renegotiation request is answered with an alert unless the session is
        /// TLS1.3, and a decryption error also shuts the connection down.
        /// </summary>
        private bool allowRenegotiation = true;

        /// <summary>
        /// QopOption and AlgorithmOption enable the extra OCSP/CRL pass, ExpectedChecksum feeds the
        /// trusted-CA pass, and IsVerbose makes ContinueHandshake demand a resumed session.
        /// </summary>
        private DigestOptions options = new DigestOptions();

        private int credentialOptions = 0;

        private int protocolFlags = 0;
        private int certCheckOptions = 0;
        /// <summary>
        /// The receive buffer has two parts: bytes from 0 up to decryptedLength are plaintext ready
        /// for the upper layer, and bytes from decryptedLength up to bufferLength still await the
        /// handshake or decryption. For example, bufferLength 100 with decryptedLength 40 means 40
        /// plaintext bytes followed by 60 unprocessed ones.
        /// </summary>
        private int decryptedLength = 0; //Decrypted data available to the upper protocol
        private int bufferLength = 0; //Read position end
        /// <summary>
        /// Filled by ReadStreamSizes after the handshake. WriteAppData splits plaintext into chunks
        /// of at most maxMessageSize and leaves headerSize and trailerSize bytes around each chunk
        /// in sendBuffer.
        /// </summary>
        private int headerSize = 0; //Encrypted data header size
        private int maxMessageSize = 0;//Maximum encrypted data chunk size
        private int trailerSize = 0; //Encrypted data trailer size
        /// <summary>
        /// Passed to chain building in VerifyCertificate.
        /// </summary>
        private int chainOptions = 0;


        private String cipherFilter = "";
        private String targetName = "";
        private String certificateName = "";
        private String alpnProtocols = ""; //ALPN
        /// <summary>
        /// Reset by StartHandshake and filled only from a ServerHello parsed on the client side.
        /// GetAlpnProtocol returns it.
        /// </summary>
        private String negotiatedProtocol = "";

        /// <summary>
        /// Holds the negotiated version, cipher, key sizes, key exchange and cipher suite name
        /// under string keys. GetNegotiatedVersion reads the version back from here.
        /// </summary>
        private Hashtable sslInfo = new Hashtable(6);

        /// <summary>
        /// When non-empty, a peer certificate that failed system verification gets a second check
        /// against the CAs in this file.
        /// </summary>
        private String trustedCaFile = "";

        /// <summary>
        /// Allocated at 64 KiB by StartHandshake and grown by ProcessIncomingBytes; it is null
        /// until the first StartHandshake.
        /// </summary>
        private byte[] buffer = null; //Receive buffer
        /// <summary>
        /// Allocated by ReadStreamSizes and null before the first completed handshake.
        /// </summary>
        private byte[] sendBuffer = null; //Send buffer

        private Object sendLock = new Object(); //Encryption buffer lock

        private Object processLock = new Object(); //Receive processing lock

        /// <summary>
        /// Disposed and replaced in StartHandshake when the current settings no longer match it.
        /// </summary>
        private CredentialHandle credentials = null; //Ssl credentials - shared
        /// <summary>
        /// Passed by reference to the native calls, which create or update it. ReleaseContext frees
        /// it.
        /// </summary>
        private SecHandle context = null; //Ssl context - one per instance
        private Certificate4 localCert = null;

        /// <summary>
        /// Receives plaintext through WriteFromBuffer and ciphertext and tokens through
        /// SendWithTag, and gets error and idle notifications.
        /// </summary>
        private IBufferStream upperLayer = null;
        /// <summary>
        /// StartHandshake and ContinueHandshake raise status events on it directly, so a sink has
        /// to be set before a handshake starts.
        /// </summary>
        private ISslEventSink eventSink = null;

        /// <summary>
        /// Stores settings only. No buffers, credentials or context exist until StartHandshake.
        /// </summary>
        public SslConnection(bool client, bool expiredFlag, int credOptions, String certName, int checkOptions, bool resume, int chainFlags, bool fullChain)
            : base(new Object())
        {
            isClient = client;

            credentialFlag = expiredFlag;

            credentialOptions = credOptions;
            certificateName = certName;
            certCheckOptions = checkOptions;
            resumeSession = resume;
            chainOptions = chainFlags;

            this.reportFullChain = fullChain;
        }

        /// <summary>
        /// Frees the native security context if it is still held. Any exception is swallowed
        /// because a finalizer must not throw.
        /// </summary>
        ~SslConnection() //Finalizer - In case we haven't been shutdown
        {
            try
            {
                ReleaseContext();
            }
            catch { ;}
        }

        /// <summary>
        /// Used when credentials are acquired and when StartHandshake decides whether existing ones
        /// still match.
        /// </summary>
        public void SetCipherFilter(String filter)
        {
            cipherFilter = filter;
        }

        //Set the security context target
        public void SetServerNameOverride(String name)
        {
            // On a client this name is also checked against the server certificate in
            // VerifyCertificate. An empty name disables the retry without revocation checking.
            targetName = name;
        }

        public void SetRequireClientCert(bool require)
        {
            requireClientCert = require;
        }

        /// <summary>
        /// Its native handle is passed into credential acquisition. If it is null on a client that
        /// the server asks for a certificate, only a status message is raised.
        /// </summary>
        public void SetLocalCert(Certificate4 cert)
        {
            localCert = cert;
        }

        //Get handle to credentials
        public object GetSessionObject()
        {
            // Another instance can pass this to SetSessionObject so a resumed handshake reuses the
            // same credentials.
            return credentials;
        }

        public void SetSessionObject(Object session)
        {
            // The cast throws if session is not a CredentialHandle. A null value is accepted and
            // makes StartHandshake acquire new credentials.
            credentials = (CredentialHandle)session;
        }

        public void SetProtocolFlags(int flags)
        {
            protocolFlags = flags;
        }

        /// <summary>
        /// Does nothing; reuse between sessions goes through the credential handle instead.
        /// </summary>
        public void SetSessionCache(SessionCache cache) { }

        public void SetEventSinks(Object sink)
        {
            // Any object that does not implement ISslEventSink is ignored, and the previous sink
            // stays in place.
            if (sink is ISslEventSink) eventSink = (ISslEventSink)sink;
        }

        //Resume? - resume previous session vs new session
        public void SetVerifyPeer(bool value)
        {
            // Only sets resumeSession, which StartHandshake reads when deciding whether to keep
            // matching credentials.
            resumeSession = value;
        }

        public void SetClientMode(bool value)
        {
            // Sets reportFullChain, which chooses between the full chain and the single peer
            // certificate in the authentication event.
            this.reportFullChain = value;
        }

        public void SetAllowRenegotiation(bool allow)
        {
            // Read by DecryptReceived both when the peer asks to renegotiate and when decryption
            // fails.
            allowRenegotiation = allow;
        }

        //Get handle to context
        public object GetNullSession()
        {
            // Returns the per-instance security context handle. It is null before a handshake and
            // after ReleaseContext.
            return context;
        }

        public void SetAlpnProtocols(String protocols)
        {
            // A comma-separated list that BuildAlpnExtension turns into the ALPN extension when a
            // client starts a handshake.
            alpnProtocols = protocols;
        }

        public String GetAlpnProtocol()
        {
            // Empty until a client has parsed a ServerHello; the server side never sets it.
            return negotiatedProtocol;
        }

        public void SetOptions(DigestOptions value)
        {
            options = value;
        }

        public void SetTrustedCaFile(String path)
        {
            // Used only when system verification of the peer certificate leaves an error.
            trustedCaFile = path;
        }

        public Hashtable GetSslInfoTable()
        {
            // Returns the live table rather than a copy, so a later handshake changes what the
            // caller sees.
            return sslInfo;
        }

        //Beginning of client/server processing - reset read state vars
        public void StartHandshake(IBufferStream stream)
        {
            // Must run before any incoming bytes are processed because it allocates the receive
            // buffer. Calling it again discards any unread data and starts a fresh handshake.
            upperLayer = stream; //Save location of upper layer
            buffer = new byte[65536]; //Default size of the read buffer
            bufferLength = 0;

            remoteClosed = false;
            secured = closeNotifyPending = false;
            negotiatedProtocol = "";
            handshaking = true; //Reset - in process of handshake
            try
            {
                // A zero handle means no local certificate; the handle is one of the values the
                // credential match compares.
                var certHandle = localCert == null ? IntPtr.Zero : localCert.GetNativeHandle();

                //If we are session resuming and the previous credentials still match, then re-use them
                if (resumeSession && credentials != null)
                {
                    // Matches compares the settings saved by Configure. Any difference, such as a
                    // changed cipher filter or certificate, disposes the old credentials so that
                    // new ones are acquired below.
                    if (!credentials.Matches(protocolFlags, isClient, requireClientCert, credentialFlag, credentialOptions, cipherFilter, certificateName, certHandle))
                    {
                        credentials.Dispose();
                        credentials = null;
                    }
                }
                // Reached when resumption is off or the credentials were missing or stale. Without
                // resumption, old credentials are discarded even if they would match.
                if (!resumeSession || credentials == null)
                //if not resumable or invalid, create anew
                {
                    try
                    {

                        SecHandle credentialHandle = null;

                        if (credentials != null)
                        {
                            credentials.Dispose();
                            credentials = null;
                        }

                        // Acquisition failures arrive as NSSystemException and are rewrapped with
                        // code 273, then wrapped once more by the outer catch.
                        credentialHandle = CertLib.AcquireCredentials(protocolFlags, isClient, requireClientCert, credentialFlag, credentialOptions, cipherFilter, certificateName, certHandle, null);

                        credentials = new CredentialHandle(credentialHandle);

                        // Configure records the same parameters so a later resumed handshake can
                        // test them with Matches.
                        credentials.Configure(protocolFlags, isClient, requireClientCert, credentialFlag, credentialOptions, cipherFilter, certificateName, certHandle);

                        eventSink.FireSSLStatus(this.DescribeProtocols(protocolFlags));
                    }
                    catch (NSSystemException systemError)
                    {
                        throw new CryptoException(systemError, 273, systemError.Message);
                    }
                }
                else
                {
                    eventSink.FireSSLStatus("Resuming previous SSL session.");
                }

                // Only a client sends first. A server waits for the ClientHello to arrive through
                // ProcessIncomingBytes.
                if (isClient)
                {
                    eventSink.FireSSLStatus("Starting secure channel handshake.");
                    this.InitiateHandshake();
                }

                // bufferLength is still 0 here, so the plaintext front starts empty.
                decryptedLength = bufferLength; //New data will append to this position
            }
            catch (Exception error)
            {
                // Every failure, including one already wrapped above, is wrapped again in a
                // CryptoException.
                throw new CryptoException(error);
            }
        }

        //Return true if we have more data to read
        public bool HasPendingAppData()
        {

            // Outside any TLS session the buffer holds raw bytes that pass through as they are.
            // During a handshake nothing is readable.
            if (secured)
            {
                return decryptedLength > 0;
            }
            else if (!handshaking)
                //We're not in the process of handshaking and there is unread data in the read buffer.
                return bufferLength > 0;
            else
                return false;
        }


        //Read from internal buffer; returns number of bytes read
        public int ReadAppData(byte[] data, int offset, int count)
        {

            //Read as much as we can;

            count = Math.Min(data.Length - offset, count);

            // Reads always take from the front of the buffer and then shift the rest down.
            // Example: with bufferLength 100 and decryptedLength 40, a request for 64 bytes copies
            // 40 and leaves bufferLength 60 and decryptedLength 0, with the 60 unprocessed bytes
            // now at offset 0.
            if (secured)
            //If we're secured, then only decrypted data can be read; otherwise the whole read buffer.
            {
                count = Math.Min(decryptedLength, count);
            }
            else
            {
                count = Math.Min(bufferLength, count);
            }

            //Copy the contents of the read buffer to the receiving array.
            Array.Copy(buffer, 0, data, offset, count);

            //Remove the bytes that were read into the receiving array.
            Array.Copy(buffer, count, buffer, 0, bufferLength - count);

            bufferLength -= count;
            if (secured) decryptedLength -= count;

            // Once the peer has closed and every buffered byte has been read, a close_notify is
            // sent if one is still pending, and the upper layer's handler is released.
            if (remoteClosed && bufferLength == 0)
            {
                SendCloseNotify();
                upperLayer.ReleaseHandler(true);
            }

            return count;
        }

        //Put into internal buffer - resize if necessary
        public void ProcessIncomingBytes(byte[] data, int offset, int count)
        {

            //Lock up the buffer while we write into it
            lock (processLock)
            {

                // Grows only when the new bytes do not fit after bufferLength. Example: a
                // 65536-byte buffer holding 65000 bytes that receives 1000 more becomes 66001
                // bytes, and the data already buffered keeps its offsets.
                if (count > buffer.Length - bufferLength)
                {

                    //Resize read buffer
                    byte[] resized = new byte[bufferLength + count + 1];
                    Array.Copy(buffer, 0, resized, 0, buffer.Length);
                    buffer = resized;
                }

                //Write to end in buffer
                Array.Copy(data, offset, buffer, bufferLength, count);

                // Processing runs under the same lock, so handshake steps, decryption and delivery
                // see a stable buffer. A count of 0 is treated as the peer disconnecting.
                ProcessReceivedData(count);
            }
        }

        /// <summary>
        /// Runs the handshake or decryption state machine over newly appended bytes, then hands
        /// whatever is readable to the upper layer.
        /// </summary>
        private void ProcessReceivedData(int received)
        {
            //How many bytes we appended:
            if (received == 0)
            {
                //This is the remote end closing the connection
                if (handshaking)
                {
                    // The disconnect ends the handshake state without raising an error here, and
                    // with no bytes appended the buffer is left unchanged.
                    String message = "Remote end disconnected during SSL handshake.";
                    eventSink.FireSSLStatus(message);
                    handshaking = false;
                }
            }
            else
            {
                bufferLength += received;

                if (handshaking)
                {
                    eventSink.FireSSLStatus("Receiving " + received.ToString() + " bytes of handshake data.");
                }

                // In raw pass-through mode the loop is skipped and the bytes go straight to the
                // upper layer below.
                var more = secured || handshaking;

                // Each pass consumes one handshake step or one batch of records and stops when the
                // step reports it needs more input. A renegotiation request seen mid-loop turns
                // the next pass into a handshake step over the remaining bytes.
                while (more)
                {
                    if (renegotiationRequested)
                    {
                        handshaking = true;
                        renegotiationRequested = false;
                    }

                    if (handshaking)
                    {
                        more = this.ContinueHandshake();
                    }
                    else if (secured)
                    {
                        more = DecryptReceived();
                    }
                }
            }

            //We renegotiate 
            if (renegotiationRequested)
            {
                // A renegotiation requested by the last processed record re-enters the handshake.
                // Only a client sends a new opening token; a server waits for the peer.
                if (isClient) this.InitiateHandshake();

                handshaking = true;
                renegotiationRequested = false;
            }

            // Delivery happens only outside a handshake. The upper layer may accept fewer bytes
            // than offered, and the rest stays at the front for ReadAppData. Example: if 40
            // plaintext bytes are offered and 25 accepted, 15 remain at offset 0 and
            // decryptedLength becomes 15.
            if (!handshaking)
            {
                var available = secured ? decryptedLength : bufferLength;

                available = upperLayer.WriteFromBuffer(buffer, 0, available);

                //Remove this data from the buffer
                if (secured) decryptedLength -= available;

                bufferLength -= available;

                //Move the rest of the read buffer over this data
                Array.Copy(buffer, available, buffer, 0, bufferLength);
            }

            // This path does not send a close_notify itself, because DecryptReceived already
            // replied when the peer's close arrived.
            if (remoteClosed && bufferLength == 0)
            {
                upperLayer.ReleaseHandler(true);
            }
        }

        /// <summary>
        /// Produces the client's first handshake token from the current credentials and sends it.
        /// Any other status, or an empty token, sends nothing.
        /// </summary>
        private void InitiateHandshake()
        {
            var outBuffer = new SecBuffer();
            uint requestFlags;

            uint contextAttributes = 0;
            ulong expiry = 0;
            requestFlags = 49436;

            var status = 0;
            // Null when no ALPN protocols are configured.
            var alpnExtension = BuildAlpnExtension();

            // On systems below 6.3 the ALPN offer is dropped with a warning instead of failing the
            // handshake.
            if (alpnExtension != null && !SupportsAlpn)
            {
                alpnExtension = null;

                if (eventSink != null)
                {
                    eventSink.FireSSLStatus("WARNING: The ALPN extension is not supported on this system. The ALPN extension is only supported on Windows 8.1/Windows Server 2012 or later.");
                }
            }

            //Establish a handshake context
            if (alpnExtension == null)
            {
                status = SSLSockFilter.InitalizeSecurityContext(credentials.GetHandle(), targetName, requestFlags, ref contextAttributes, ref expiry, ref context, null, 0, ref outBuffer);
            }
            else
            {
                status = SSLSockFilter.InitalizeSecurityContext(credentials.GetHandle(), targetName, requestFlags, ref contextAttributes, ref expiry, ref context, alpnExtension, 18, ref outBuffer);
            }

            // Only this status with a non-empty token leads to sending. The token is freed in the
            // finally block even if sending throws.
            if (status == 590610L && outBuffer.cbBuffer != 0 && SSLSockFilter.GetPVBuffer(outBuffer) != IntPtr.Zero)
            {
                try
                {
                    if (eventSink != null)
                    {
                        // The outgoing token is the ClientHello, so DescribeCipherSuites can list
                        // the suites this client offers.
                        eventSink.FireSSLStatus(DescribeCipherSuites(SSLSockFilter.GetBuffer(outBuffer)));

                        eventSink.FireSSLStatus("Sending " + outBuffer.cbBuffer.ToString() + " bytes of handshake data.");
                    }

                    //output the handshake data
                    this.SendToken(outBuffer);

                    handshaking = true;
                }
                finally
                {
                    SSLSockFilter.FreeContextBuffer(outBuffer);
                }
            }
        }

        /// <summary>
        /// Feeds the unprocessed bytes to the native handshake step, sends any output token and
        /// logs the hello messages. On completion it verifies the peer and switches to secured
        /// mode. It returns true only when the caller should loop again over the remaining input.
        /// </summary>
        private bool ContinueHandshake()
        {
            var extraBuffers = new SecBuffer[2];
            var outBuffer = new SecBuffer();

            uint requestFlags;
            uint contextAttributes = 0;
            ulong expiry = 0;
            var status = 0;

            requestFlags = 49436;

            bool isServer = (!isClient);

            // The name of the other side, used in status and error text.
            var peerRole = isServer ? "client" : "server";

            // A client never requests mutual authentication here; a server does when
            // requireClientCert is set.
            var mutualAuth = isServer ? requireClientCert : false;

            if (mutualAuth) requestFlags |= 2u; // mutual authentication

            // bufferLength and decryptedLength bound the input the step sees. extraBuffers
            // receives what SaveExtra uses later.
            status = SSLSockFilter.GetSecurityContext(buffer, extraBuffers, requestFlags, credentials.GetHandle(), isServer, bufferLength, decryptedLength, ref outBuffer, ref context, ref contextAttributes, ref expiry);

            //If we get a good handshake return, there may be output which we must pass to the peer
            var succeeded = ((status == 0) || (status == 590610) || (status < 0 && (contextAttributes & 0x4000u) != 0));

            // A failing step can still produce output to send when its returned attributes carry
            // bit 0x4000.
            if (succeeded)
            {
                if (isServer)
                {
                    // The server logs the suites the client offered, then parses its own outgoing
                    // token as the ServerHello to learn the chosen version and suite.
                    var isClientHello = GetHandshakeType(buffer) == 1;

                    if (isClientHello)
                    {
                        var helloLength = 0;
                        // Suites are logged only for a well-formed ClientHello, and only when the
                        // server has output to send.
                        var validHello = outBuffer.cbBuffer != 0 && IsValidClientHello(buffer, out helloLength);
                        if (validHello)
                        {
                            eventSink.FireSSLStatus(DescribeCipherSuites(buffer));

                            var serverHello = ParseServerHello(SSLSockFilter.GetBuffer(outBuffer));

                            eventSink.FireSSLStatus("Selected TLS Version: " + serverHello.GetVersionName());
                            eventSink.FireSSLStatus("Selected Cipher Suite: " + serverHello.GetCipherSuiteName());

                            try
                            {
                                // Keeps the text before " (" in the suite name, so a name shaped
                                // "NAME (ID)" stores "NAME". A name with no parenthesis makes
                                // Substring throw; that exception is swallowed and nothing is
                                // stored.
                                var suiteName = serverHello.GetCipherSuiteName().Substring(0, serverHello.GetCipherSuiteName().IndexOf("(", StringComparison.Ordinal) - 1);
                                ThreadWaiter.Store(sslInfo, "SSLNegotiatedCipherSuite", suiteName);
                            }
                            catch (Exception) { }
                        }
                    }
                }
                else
                {
                    var isServerHello = GetHandshakeType(buffer) == 2;

                    if (isServerHello)
                    {
                        // On the client the received buffer starts with the ServerHello record,
                        // and the ALPN result is taken from it.
                        var serverHello = ParseServerHello(buffer);

                        var parsed = serverHello != null;

                        if (parsed)
                        {
                            eventSink.FireSSLStatus("Selected TLS Version: " + serverHello.GetVersionName());
                            eventSink.FireSSLStatus("Selected Cipher Suite: " + serverHello.GetCipherSuiteName());

                            try
                            {
                                negotiatedProtocol = serverHello.GetProtocolName();
                                var suiteName = serverHello.GetCipherSuiteName().Substring(0, serverHello.GetCipherSuiteName().IndexOf("(", StringComparison.Ordinal) - 1);
                                ThreadWaiter.Store(sslInfo, "SSLNegotiatedCipherSuite", suiteName);
                            }
                            catch (Exception) { }
                        }
                    }
                }

                // The token is sent before the status checks below, so the peer receives it even
                // if this step then fails verification.
                if (outBuffer.cbBuffer != 0 && SSLSockFilter.GetPVBuffer(outBuffer) != IntPtr.Zero)
                {
                    try
                    {
                        eventSink.FireSSLStatus("Sending " + outBuffer.cbBuffer.ToString() + " bytes of handshake data.");

                        //output the token as data we are transparently tunneling through to the peer
                        this.SendToken(outBuffer);
                    }
                    finally
                    {
                        // Free output buffer.
                        SSLSockFilter.FreeContextBuffer(outBuffer);
                    }
                }
            }

            //An incomplete message means we must wait for more data
            var complete = status != -2146893032;

            // The status compared above is the incomplete-message case. Nothing is consumed, and
            // the loop stops until more bytes arrive.
            bool result;
            if (!complete)
            {
                result = false;
            }
            else
            {
                var failed = status < 0;

                // A hard failure reports the error, ends the handshake and disconnects. Execution
                // still continues through the buffer bookkeeping below, and the method then
                // returns false.
                if (failed)
                {
                    var message = string.Format("Error during handshake: {0}",
                        NSSystem.FormatMessage(status));
                    handshaking = false;
                    FinishHandshake(new CryptoException(276, message));

                    ShutdownAndDisconnect();
                }

                // Consumed handshake bytes are dropped by pulling the read end back to the
                // plaintext front. SaveExtra then keeps whatever extraBuffers reports and updates
                // bufferLength through its ref argument.
                bufferLength = decryptedLength;

                SSLSockFilter.SaveExtra(buffer, extraBuffers, ref bufferLength);

                //Success
                var done = status == 0;

                if (done)
                {
                    // A client always verifies the server; a server verifies only when it requires
                    // a client certificate.
                    var verifyPeer = (isServer && requireClientCert) || (!isServer);

                    if (verifyPeer)
                    {
                        var certContext = IntPtr.Zero;
                        string statusText = null;
                        string subject = null;
                        string issuer = null;
                        string certificate = null;
                        var chain = "";

                        try
                        {
                            // Fetches the peer certificate context. A nonzero result leaves error
                            // nonzero, so the accept flag below starts out false.
                            var error = SSLSockFilter.QueryContextAttributes(context, ref certContext);
                            var notFound = error != 0;

                            if (notFound)
                            {
                                string message = string.Concat("Can't find ", peerRole, " certificate. Error ", error.ToString("X8"));
                                eventSink.FireSSLStatus(message);
                                this.ReportError(new CryptoException(280, message));
                            }
                            else
                            {
                                // authType 2 is used when verifying a server and 1 when verifying
                                // a client, and only a client passes a name to check.
                                error = VerifyCertificate(certContext,
                                    isClient ? targetName : "",
                                    isClient ? (uint)2 : (uint)1,
                                    ref statusText,
                                    ref subject,
                                    ref issuer,
                                    ref certificate,
                                    ref chain);

                                // Workaround for CRYPT_E_NO_REVOCATION_CHECK (no CDP extension or no internet access)

                                var retryWithoutRevocation = error == -2146762481 && (certCheckOptions & 0x80000000) == 0 && !ByteArrayHelper.IsEmptyText(targetName);

                                // The retry applies only when the chain failed only on the
                                // revocation check, the top bit is not already set, a target name
                                // exists and that name matches the certificate. The bit is set
                                // just for this second call and cleared afterward, so
                                // certCheckOptions ends as it was.
                                if (retryWithoutRevocation)
                                {
                                    try
                                    {
                                        var peerCert = new Certificate4(ByteArrayHelper.Latin1Bytes(certificate));

                                        if (KeyCertificateCodec.ValidateServerName(targetName, peerCert, null) == TlsUtilities.ZeroUInt)
                                        {
                                            certCheckOptions = unchecked(certCheckOptions | (int)0x80000000);
                                            error = VerifyCertificate(certContext,
                                                isClient ? targetName : "",
                                                isClient ? (uint)2 : (uint)1,
                                                ref statusText,
                                                ref subject,
                                                ref issuer,
                                                ref certificate,
                                                ref chain);
                                            certCheckOptions &= unchecked((int)0x7fffffff);
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        // ignore
                                    }
                                }

                                // OCSP/CRL check
                                var checkRevocation = (error == 0) && (options.QopOption > 0 || options.AlgorithmOption > 0);
                                // This extra revocation pass runs only after system verification
                                // succeeded and only when options enable it. It validates the
                                // first PEM in the chain against the whole chain. A failure
                                // replaces error with 1359 and statusText with the validator's
                                // message.
                                if (checkRevocation)
                                {
                                    var revocationFlags = options.ComputeFlags(); //revocation data option

                                    var certificates = KeyCertificateCodec.SplitPemCertificates(chain);

                                    var infos = new string[1];
                                    var errors = new string[1];
                                    var checkResult = KeyCertificateCodec.ValidateCertificate(certificates[0], "", chain,
                                        "", 0, infos, errors, revocationFlags);

                                    var revocationOk = checkResult == 0;
                                    if (revocationOk)
                                    {
                                        eventSink.FireSSLStatus("OCSP/CRL check OK.");
                                        error = 0;
                                        statusText = "OK";
                                    }
                                    else
                                    {
                                        error = 1359;
                                        statusText = errors[0];
                                        eventSink.FireSSLStatus(statusText);

                                        this.ReportError(new CryptoException(280, "OCSP/CRL check failed"));
                                    }
                                }

                                // Additional chain verification with the trusted CA certificates
                                var checkTrustedCa = error != 0 && !ByteArrayHelper.IsEmptyText(trustedCaFile);
                                // Runs only while an error remains and a CA file is set; success
                                // clears the error. Example: for a chain of leaf, intermediate and
                                // root, index 0 is the leaf and the other two are joined by CRLF
                                // as intermediates.
                                if (checkTrustedCa)
                                {
                                    var caCertificates = KeyCertificateCodec.SplitPemCertificates(chain);

                                    /* concatenate all intermediate certificates */
                                    var intermediates = "";
                                    for (var index = 1; index < caCertificates.Count; index++)
                                        intermediates = intermediates + ByteArrayHelper.Latin1Text(caCertificates[index].GetPemBytes()) + "\r\n";

                                    var caInfos = new string[1];
                                    var caErrors = new string[1];
                                    var caResult = KeyCertificateCodec.ValidateCertificateWithOptions(
                                        caCertificates[0], intermediates, trustedCaFile, options.ExpectedChecksum, "", 0, caInfos,
                                        caErrors, 0, true, "");
                                    var caOk = caResult == 0;
                                    if (caOk)
                                    {
                                        eventSink.FireSSLStatus("Verified certificate chain with trusted CA certificates successfully");
                                        error = 0;
                                        statusText = "OK";
                                    } else
                                    {
                                        eventSink.FireSSLStatus("Verification of certificate chain with trusted CA certificates failed");
                                    }
                                }

                                // Any error still left is reported, but the connection is aborted
                                // below only if the event handler leaves the accept flag false.
                                var verifyFailed = error != 0;
                                if (verifyFailed)
                                {
                                    var message = string.Concat("Error verifying ", peerRole, " certificate: ", error.ToString("X8"));
                                    eventSink.FireSSLStatus(message);

                                    this.ReportError(new CryptoException(280, message));
                                }
                            }

                            // A one-element array, so the event handler can reverse the decision
                            // in either direction.
                            var accepted = new[] { error == 0 };
                            eventSink.FireSSLServerAuthentication(ByteArrayHelper.Latin1Bytes(certificate), subject,
                                issuer, statusText, accepted);


                            var rejected = !accepted[0];

                            // Rejection completes the handshake with an error and stops the loop.
                            // handshaking stays true, and no disconnect happens here.
                            if (rejected)
                            {
                                eventSink.FireSSLStatus(peerRole + " certificate verification failed. Aborting connection...");
                                var abortError = new SystemException(peerRole + " certificate verification failed. Connection aborted.");
                                FinishHandshake(abortError);

                                return false;
                            }
                        }
                        finally
                        {
                            // The certificate context is freed on every path, including rejection
                            // and exceptions.
                            var hasContext = certContext != IntPtr.Zero;
                            if (hasContext)
                            {
                                WinSSL.CertFreeCertificateContext(certContext);
                            }
                        }
                    }

                    handshaking = false; //No longer actively handshaking

                    // Once closeNotifyPending is set alongside secured, WriteAppData encrypts and
                    // a shutdown will send close_notify.
                    closeNotifyPending = secured = true;
                    eventSink.FireSSLStatus(this.DescribeConnection());


                    // Must run before any WriteAppData, since it allocates sendBuffer and sets the
                    // chunk sizes.
                    ReadStreamSizes(); // Read stream encryption properties.

                    // Is this a resume?
                    var requireResume = options.IsVerbose;
                    // When options.IsVerbose is set, only a resumed session is accepted, and any
                    // session-info flag other than 1 fails the handshake. A failed query leaves
                    // dwFlags at its default value and so also fails.
                    if (requireResume)
                    {
                        var sessionInfo = new SecPkgContext_SessionInfo();
                        var queryStatus = SSLSockFilter.QueryContextAttributes(context, ref sessionInfo);
                        var queryFailed = queryStatus != 0;
                        if (queryFailed)
                        {
                            eventSink.FireSSLStatus("Failed to query session infomartion");
                        }

                        // we require a resumed session
                        var notResumed = sessionInfo.dwFlags != 1;
                        if (notResumed)
                        {
                            FinishHandshake(new CryptoException(293, "TLS session is not resumed"));
                            return false;
                        }
                    }
                    // Reports success to a client sink and wakes the upper layer.
                    FinishHandshake(null); // tell any listeners we are done with the handshake
                }

                var credentialsRequested = status == 590624;
                // When the server asks for a client certificate, the loop continues so the next
                // step can answer. A missing local certificate is only reported.
                if (credentialsRequested)
                {
                    eventSink.FireSSLStatus("Client certificate requested from server.");

                    var noLocalCert = isClient && localCert == null;
                    if (noLocalCert)
                    {
                        eventSink.FireSSLStatus("Client certificate is not specified.");
                    }

                    result = true; //Give more time... 
                }
                else
                {
                    // true only when the handshake has not failed and bytes after the plaintext
                    // front are still waiting to be processed.
                    result = !failed && bufferLength > decryptedLength; //Do we have any read data to give our upper level protocol
                }
            }

            return result;
        }

        /// <summary>
        /// Converts a certificate context to PEM text via DER. An empty encoding throws a bare
        /// Exception, which propagates out of VerifyCertificate.
        /// </summary>
        private String ExportCertificatePem(IntPtr certContext)
        {
            byte[] der = CertLib.GetDEREncoded(certContext);

            if (der == null || der.Length == 0)
            {
                throw new Exception();
            }

            byte[] pem = ByteArrayHelper.DerToPem(ByteArrayHelper.CloneBytes(der), "CERTIFICATE");

            return ByteArrayHelper.Latin1Text(pem);
        }

        //Buffer 0 is data (possibly decrypted) for the upper protocol
        private bool DecryptReceived()
        {
            // The native call works on the bytes between decryptedLength and bufferLength and
            // fills buffers. LocateData later uses buffers to update both lengths by reference.
            var buffers = new SecBuffer[4];
            var status = SSLSockFilter.DecryptData(buffers, context, buffer, decryptedLength, bufferLength);
            var incomplete = status == -2146893032;

            bool result;

            // An incomplete record leaves both lengths unchanged and stops the loop until more
            // bytes arrive.
            if (incomplete)
            {
                result = false;
            }
            else
            {
                //XP Bug - Remote end doesn't signal connection closing so
                //Closing manually on this operating system

                var isXp = IsWindowsXp;
                // On this system a close is detected by hand. A successful decrypt whose first
                // data buffer after index 0 is empty, with the record starting with byte 21
                // (alert), is treated as the context-expired status. Only that first empty data
                // buffer is examined.
                if (isXp)
                {
                    var decrypted = status == 0;
                    if (decrypted)
                    {
                        var index = 1;

                        while (index < buffers.Length)
                        {
                            if (buffers[index].BufferType == 1u // SECBUFFER_DATA
                                && buffers[index].cbBuffer == 0)
                            {
                                var isAlert = buffer[decryptedLength] == 21;
                                if (isAlert)
                                {
                                    status = 590615;
                                }

                                break;
                            }

                            index++;
                        }
                    }
                }

                var errcode = status;
                // check result of DecryptMessage
                if (errcode == 590615)
                // SEC_I_CONTEXT_EXPIRED
                {
                    //Remote end initiated close - shouldn't send any more encoded messages
                    remoteClosed = true;
                    // With secured false, later reads return raw bytes and the processing loop
                    // ends. closeNotifyPending is left as it was, so the reply below goes out
                    // once.
                    secured = false;
                    eventSink.FireSSLStatus("Remote end signaled end of session.");

                    if (closeNotifyPending) SendCloseNotify();
                }
                else if (errcode == 590625)
                // SEC_I_RENEGOTIATE
                {
                    //Renegotiate

                    var allow = allowRenegotiation || GetNegotiatedVersion().Equals("TLS1.3", StringComparison.Ordinal);
                    // Renegotiation is honoured when it is allowed or when the version stored by
                    // DescribeConnection is TLS1.3. Otherwise a non-fatal alert with description
                    // 100 is sent, and the session continues.
                    if (allow)
                    {
                        renegotiationRequested = true;
                        eventSink.FireSSLStatus("Renegotiate.");
                    }
                    else
                    {
                        eventSink.FireSSLStatus("Renegotiate is disabled. Send NO_RENEGOTIATION alert message.");
                        SendAlert(false, 100);
                    }
                }
                else
                {
                    // Any other failure throws out of the processing loop with code 284. When
                    // renegotiation is disabled, the connection is shut down first.
                    if (0 != errcode)
                    {
                        if (!allowRenegotiation) ShutdownAndDisconnect();

                        String message = "Error decrypting data: " + NSSystem.FormatMessage(errcode);

                        throw new CryptoException(284, message);
                    }
                }

                // Runs after a success, a close or a renegotiation request alike.
                SSLSockFilter.LocateData(buffer, buffers, ref decryptedLength, ref bufferLength);

                //Do we have more data to read???
                result = secured && bufferLength > decryptedLength;
            }

            return result;
        }

        /// <summary>
        /// Builds the chain for certContext, applies system chain policy with certCheckOptions, and
        /// returns the policy error, which is 0 on success. It also fills statusText, subject,
        /// issuer, the PEM chain, and certificate as either the chain or the single certificate,
        /// depending on reportFullChain. Failures in chain building or in the policy call throw a
        /// CryptoException.
        /// </summary>
        private int VerifyCertificate(IntPtr certContext, String serverName, uint authType,
        ref String statusText, ref String subject, ref String issuer, ref String certificate, ref String chain)
        {
            var chainContext = IntPtr.Zero;
            certificate = "";

            var result = 0;

            subject = CertLib.GetSubject(certContext);
            issuer = CertLib.GetIssuer(certContext);

            try
            {
                try
                {
                    chainContext = CertMgrLib.GetChainContext(certContext, chainOptions);
                }
                catch (NSSystemException chainError)
                {
                    // Rethrow always throws, so a chain-building failure leaves this method as a
                    // CryptoException.
                    result = 274;
                    this.Rethrow(new CryptoException(chainError));

                    return result;
                }

                var policyStatus = new CERT_CHAIN_POLICY_STATUS();
                // serverName is empty when a server verifies a client.
                var policyFailed = !SSLSockFilter.VerifyCertificateChainPolicy(serverName, chainContext,
                    authType, certCheckOptions, ref policyStatus);
                if (policyFailed)
                {
                    result = 275;

                    String message = "Cannot verify certificate chain: " + NSSystem.FormatLastError();

                    this.Rethrow(new CryptoException(275, message));

                    return result;
                }

                result = (int)policyStatus.dwError;
                // Example: serverName "srv" with an untrusted root yields "srv [800B0109] A
                // certification chain processed correctly but...". For status 0 the whole text
                // becomes just "OK".
                statusText = serverName + " [" + policyStatus.dwError.ToString("X8") + "] ";
                switch (policyStatus.dwError)
                {
                    case 0x800B0101: statusText += "A required certificate is not within its validity period."; break;
                    case 0x800B0102: statusText += "The validity periods of the certification chain do not nest correctly."; break;
                    case 0x800B0103: statusText += "A certificate that can only be used as an end-entity is being used as a CA or visa versa."; break;
                    case 0x800B0106: statusText += "A certificate is being used for a non permitted purpose."; break;
                    case 0x800B0109: statusText += "A certification chain processed correctly but terminated in a root certificate not trusted by the trust provider."; break;
                    case 0x800B010A: statusText += "A chain of certificates was not correctly created."; break;
                    case 0x800B010C: statusText += "A certificate in the chain has been explicitly revoked by its issuer."; break;
                    case 0x800B010D: statusText += "The root certificate is a testing certificate and policy settings disallow test certificates."; break;
                    case 0x800B010E: statusText += "The revocation process could not continue. The certificates could not be checked."; break;
                    case 0x800B010F: statusText += "The certificate's CN name does not match the passed value."; break;
                    case 0x800B0110: statusText += "The certificate is not valid for the requested usage."; break;
                    case 0: statusText = "OK"; break;
                    case 0x80096004: statusText += "The signature of the certificate cannot be verified."; break;
                    case 0x80096019: statusText += "The certificate's basic constraints are invalid or missing."; break;
                    case 0x80092010: statusText += "The certificate or signature has been revoked."; break;
                    case 0x80092013: statusText += "Since the revocation server was offline, the called function was not able to complete the revocation check."; break;
                    default: statusText += "(unknown status code)"; break;
                }

                {
                    // Collect the whole certificate chain
                    var hasChain = chainContext != IntPtr.Zero;
                    // Walks every simple chain and every element in it, appending each
                    // certificate's PEM separated by CRLF. Walking an element list also stops at
                    // the first null certificate context.
                    if (hasChain)
                    {
                        var simpleChain = CertMgrLib.GetChain(chainContext);

                        var chainCount = CertMgrLib.GetChainCount(chainContext);
                        for (var chainIndex = 0; chainIndex < chainCount; chainIndex++)
                        {
                            // Get the element count
                            var element = CertMgrLib.GetChainElem(simpleChain);

                            var elementCount = CertMgrLib.GetChainElemCount(simpleChain);

                            for (var elementIndex = 0; elementIndex < elementCount && CertMgrLib.GetCertContext(element) != IntPtr.Zero; elementIndex++)
                            {
                                var elementCert = CertMgrLib.GetCertContext(element);

                                var hasText = chain.Length > 0;
                                if (hasText)
                                {
                                    chain += "\r\n";
                                }

                                chain += ExportCertificatePem(elementCert);

                                element = CertMgrLib.GetNextChainElem(element);
                            }
                            // Get the next chain
                            simpleChain = CertMgrLib.GetNextChain(simpleChain);
                        }
                    }
                }

                var fullChain = reportFullChain;
                if (fullChain)
                {
                    certificate = chain;
                }
                else
                {
                    certificate = ExportCertificatePem(certContext);
                }
            }
            finally
            {
                // The chain context is freed even when PEM export throws.
                if (chainContext != IntPtr.Zero)
                {
                    WinSSL.CertFreeCertificateChain(chainContext);
                }
            }

            return result;
        }

        /// <summary>
        /// Example: header, maximum message and trailer sizes of 5, 16384 and 36 give a 16425-byte
        /// sendBuffer, and WriteAppData puts each plaintext chunk at offset 5.
        /// </summary>
        private void ReadStreamSizes()
        {
            var sizes = new SecPkgContext_StreamSizes();

            var status = SSLSockFilter.QueryContextAttributes(context, ref sizes);
            // A failed query throws a SystemException, and the sizes and sendBuffer keep their
            // previous values.
            if (0 != status)
            {
                this.Rethrow(new SystemException("Could not retrieve needed SSL parameters from the system: 0x" + status.ToString("x")));
                return;
            }

            headerSize = sizes.cbHeader;
            maxMessageSize = sizes.cbMaximumMessage;
            trailerSize = sizes.cbTrailer;

            try
            {
                sendBuffer = new byte[headerSize + maxMessageSize + trailerSize];
            }
            catch (SystemException allocationError)
            {
                this.Rethrow(allocationError);
            }
        }

        //Save and report exception
        private void ReportError(Exception error)
        {
            // Wraps non-crypto exceptions and hands the error to the upper layer so a blocked
            // reader can see it. It also raises the error event when the sink is a CryptoBase. The
            // handshake itself is not stopped here.
            CryptoException apiError;

            if (error is CryptoException)
            {
                apiError = (CryptoException)error;
            }
            else
            {
                apiError = new CryptoException(error);
            }

            //Save exception and signal that read data is available so that app level interface
            //can unblock and report the exception
            if (upperLayer != null)
            {
                upperLayer.OnError(apiError);
            }

            if (eventSink != null)
            {
                var sink = eventSink as CryptoBase;
                if (sink != null) sink.FireError(apiError.Code(), error.Message);
            }
        }

        /// <summary>
        /// The whole call holds sendLock, so chunks from concurrent writers do not interleave and
        /// sendBuffer is used by one writer at a time.
        /// </summary>
        public void WriteAppData(byte[] data, int offset, int count, int tag)
        {
            // Grab the lock so that no one else can encrypt at same time...
            lock (sendLock)
            {
                //Make sure no config errors
                base.ThrowPendingErrors();

                // Don't allow sending of application data during the handshake
                if (handshaking)
                    throw new SocketException(10035);


                // closeNotifyPending is true only while a TLS session is open, so this branch
                // encrypts. Otherwise data passes through as plaintext with the caller's tag and
                // length.
                if (closeNotifyPending)
                {
                    while (count > 0)
                    {
                        // Example: 40000 bytes with maxMessageSize 16384 go out as chunks of
                        // 16384, 16384 and 7232, each encrypted separately.
                        var chunk = Math.Min(count, maxMessageSize);

                        // Copy plain text after header block...
                        Array.Copy(data, offset, sendBuffer, headerSize, chunk);

                        var encryptedLength = 0;

                        // Do encryption - only encrypt data between header/mac blocks...

                        try
                        {
                            // Encryption happens in place in sendBuffer. The returned length
                            // covers header, ciphertext and trailer, and it is what gets sent.
                            encryptedLength = SSLSockFilter.Encrypt(sendBuffer, headerSize, trailerSize, chunk, context);
                        }
                        catch (NSSystemException encryptError)
                        {
                            throw new CryptoException(encryptError, 283, encryptError.Message);
                        }

                        //Give the encrypted data to the upper layer, which passes it off to the tcp layer.
                        upperLayer.SendWithTag(sendBuffer, 0, encryptedLength, 1, chunk);

                        // The encrypted send always uses tag 1 with the plaintext size. After it,
                        // tag 2 also hands the upper layer a copy of the chunk's plaintext, and
                        // tag 3 hands it a null marker.
                        if (tag == 2)
                        {
                            var plain = new byte[chunk];
                            Array.Copy(data, offset, plain, 0, chunk);
                            upperLayer.SendTagged(plain);
                        }
                        else if (tag == 3)
                        {
                            upperLayer.SendTagged(null);
                        }

                        // Next...
                        count -= chunk;
                        offset += chunk;
                    }
                }
                else
                {
                    upperLayer.SendWithTag(data, offset, count, tag, count);
                }
            }
        }

        /// <summary>
        /// Sends a native token buffer with tag 1, and does nothing when no upper layer has been
        /// set.
        /// </summary>
        private void SendToken(SecBuffer token)
        {
            var data = SSLSockFilter.GetBuffer(token);

            //Give the data to the upper layer, which passes it off to the tcp layer.
            upperLayer?.SendWithTag(data, 0, data.Length, 1, data.Length);
        }

        //Releases the security context.
        private void ReleaseContext()
        {
            // Deletes the context once and nulls the field, so a second call does nothing.
            if (!ReferenceEquals(context, null))
            {
                WinSSL.DeleteSecurityContext(context);
                context = null;
            }
        }

        //Send the close_notify alert if the secure channel is still open
        private void SendCloseNotify()
        {
            // Applies the shutdown control token to the context, then runs the context step again
            // to obtain the alert to send. A null context or a failed control call returns with
            // closeNotifyPending still set. Otherwise the flag is cleared even if no token was
            // produced.
            if (closeNotifyPending)
            {
                //Set buffer to indicate that connection is closing...
                var token = new SecBuffer();

                uint requestFlags;
                uint contextAttributes = 0;
                ulong expiry = 0;

                if (ReferenceEquals(context, null) || SSLSockFilter.ApplyControlToken(ref token, ref context) < 0)
                {
                    return;
                }

                requestFlags = 49436;

                var status = SSLSockFilter.InitalizeSecurityContext(credentials.GetHandle(),
                    targetName, requestFlags, ref contextAttributes, ref expiry, ref context, null, 0, ref token);

                if (status >= 0)
                {
                    // Send token
                    if (SSLSockFilter.GetPVBuffer(token) != IntPtr.Zero
                        && token.cbBuffer != 0)
                    {
                        try
                        {
                            //Output the data as an encrypted alert message...
                            this.SendToken(token);
                        }
                        finally
                        {
                            //Free tokens...
                            SSLSockFilter.FreeContextBuffer(token);
                        }
                    }
                }

                //Clear out closing flag
                closeNotifyPending = false;
            }
        }

        /// <summary>
        /// An error while sending close_notify is stored through SetError rather than thrown.
        /// </summary>
        public void ShutdownEngine()
        {
            try
            {
                SendCloseNotify();
            }
            catch (Exception error)
            {
                SetError(error);
            }
        }

        /// <summary>
        /// The socket is disconnected only when the sink is a SecureSocketClient.
        /// </summary>
        private void ShutdownAndDisconnect()
        {
            ShutdownEngine();

            var client = eventSink as SecureSocketClient;
            if (client != null)
            {
                client.DisconnectNow();
            }
        }

        /// <summary>
        /// Builds an alert for this side's role, with server meaning not a client, and sends it. A
        /// build failure throws, and an empty alert buffer sends nothing.
        /// </summary>
        private void SendAlert(bool fatal, int description)
        {
            var alert = new SecBuffer();

            uint requestFlags = 49436u;

            var status = SSLSockFilter.BuildAlertMessage(ref alert, credentials.GetHandle(), context, requestFlags, !isClient, fatal, (uint)description);
            if (status < 0) throw new CryptoException(string.Format("Error during build alert message: {0}", NSSystem.FormatMessage(status)));

            if (SSLSockFilter.GetPVBuffer(alert) != IntPtr.Zero
                && alert.cbBuffer != 0)
            {
                try
                {
                    this.SendToken(alert);
                }
                finally
                {
                    SSLSockFilter.FreeContextBuffer(alert);
                }
            }
        }

        /// <summary>
        /// Formats the negotiated protocol, cipher, hash and key exchange into one status line, and
        /// stores the protocol, cipher and key values in sslInfo. Unknown codes are shown in hex,
        /// and each protocol version is matched by two flag values.
        /// </summary>
        private string DescribeConnection()
        {
            var info = new SecPkgContext_ConnectionInfo();

            var status = SSLSockFilter.QueryContextAttributes(context, ref info);
            if (0 != status)
            {
                // On failure nothing is stored, so GetNegotiatedVersion keeps returning any
                // earlier value.
                return "Connection info not available.";
            }

            var text = "Negotiated SSL parameters:";

            uint hashBits = 0;

            text += " Protocol: ";

            var protocol = "";
            switch (info.dwProtocol)
            {
                case 0x00001000:
                case 0x00002000:
                    {
                        protocol = "TLS1.3";
                        break;
                    }
                case 0x00000400:
                case 0x00000800:
                    {
                        protocol = "TLS1.2";
                        break;
                    }
                case 0x00000100:
                case 0x00000200:
                    {
                        protocol = "TLS1.1";
                        break;
                    }
                case 0x00000040:
                case 0x00000080:
                    {
                        protocol = "TLS1";
                        break;
                    }
                case 0x00000010:
                case 0x00000020:
                    {
                        protocol = "SSL3";
                        break;
                    }
                case 0x00000004:
                case 0x00000008:
                    {
                        protocol = "SSL2";
                        break;
                    }
                case 0x00000001:
                case 0x00000002:
                    {
                        protocol = "PCT1";
                        break;
                    }
                default:
                    {
                        protocol = info.dwProtocol.ToString("X8");
                        break;
                    }
            }

            text += protocol + " Cipher: ";
            var cipher = "";
            switch (info.aiCipher)
            {
                case 0x6801:
                    cipher = "RC4";
                    break;
                case 0x6603:
                    cipher = "Triple DES";
                    break;
                case 0x6602:
                    cipher = "RC2";
                    break;
                case 0x6601:
                case 0x660C:
                    cipher = "DES";
                    break;
                case 0x660A:
                    cipher = "Skipjack";
                    break;
                case 0x660E:
                case 0x660F:
                case 0x6610:
                case 0x6611:
                    cipher = "AES";
                    break;
                default: cipher = info.aiCipher.ToString("X4"); break;
            }
            text += cipher + " Cipher strength: " + info.dwCipherStrength;

            text += " Hash: ";
            switch (info.aiHash)
            {
                case 0x8003:
                    text += "MD5";
                    hashBits = 128;
                    break;
                case 0x8004:
                    text += "SHA";
                    hashBits = 160;
                    break;
                case 0x800C:
                    text += "SHA256";
                    hashBits = 256;
                    break;
                case 0x800D:
                    text += "SHA384";
                    hashBits = 384;
                    break;
                case 0x800E:
                    text += "SHA512";
                    hashBits = 512;
                    break;
                default:
                    text += info.aiHash.ToString("X4");
                    break;
            }

            // When no hash strength is reported, the known size is used: hash 0x800C with strength
            // 0 prints "SHA256 Hash strength: 256". An unknown hash with strength 0 prints 0.
            text += " Hash strength: " + (info.dwHashStrength == 0 ? hashBits : info.dwHashStrength);

            text += " Key exchange: ";
            var keyExchange = "";
            switch (info.aiExch)
            {
                case 0x2400:
                case 0xA400:
                    {
                        keyExchange = "RSA";
                        break;
                    }
                case 0xAA04:
                    {
                        keyExchange = "KEA";
                        break;
                    }
                case 0xAA02:
                    {
                        keyExchange = "DH Ephemeral";
                        break;
                    }
                case 0xAE06:
                    {
                        keyExchange = "ECDH Ephemeral RSA";
                        break;
                    }
                default:
                    {
                        keyExchange = info.aiExch.ToString("X4");
                        break;
                    }
            }
            text += keyExchange + " Key exchange strength: " + info.dwExchStrength;

            // GetSslInfoTable callers and GetNegotiatedVersion read these keys.
            ThreadWaiter.Store(sslInfo, "SSLNegotiatedVersion", protocol);
            ThreadWaiter.Store(sslInfo, "SSLNegotiatedCipher", cipher);
            ThreadWaiter.Store(sslInfo, "SSLNegotiatedKeySize", (info.dwCipherStrength).ToString() ?? "");
            ThreadWaiter.Store(sslInfo, "SSLNegotiatedKeyExchange", keyExchange);
            ThreadWaiter.Store(sslInfo, "SSLNegotiatedKeyExchangeSize", (info.dwExchStrength).ToString() ?? "");

            return text;
        }

        /// <summary>
        /// Always throws, so code after a call to it does not run.
        /// </summary>
        private void Rethrow(Exception error)
        {
            throw error;
        }

        /// <summary>
        /// Called with null on success or with the error that ended the handshake. An error is
        /// stored through SetError, a SecureSocketClient sink is told the outcome, and the upper
        /// layer is woken through OnIdle.
        /// </summary>
        private void FinishHandshake(Exception error)
        {
            CryptoException apiError = null;

            if (error != null)
            {
                if (error is CryptoException)
                {
                    apiError = (CryptoException)error;
                }
                else
                {
                    apiError = new CryptoException(error);
                }

                SetError(apiError);
            }

            if (eventSink != null)
            {
                var client = eventSink as SecureSocketClient;
                if (client != null)
                {
                    client.CompleteSslHandshake(apiError);
                }
            }

            if (upperLayer != null)
            {
                upperLayer.OnIdle();
            }
        }

        /// <summary>
        /// Writes a 32-bit total, a 32-bit value 2 and a 16-bit list length, then each protocol as
        /// a length byte plus its Latin-1 bytes; names longer than 255 are skipped. Example:
        /// "h2,http/1.1" gives a 12-byte list (1+2 and 1+8), so the header holds 18, 2 and 12 and
        /// the result is 22 bytes.
        /// </summary>
        private byte[] BuildAlpnExtension()
        {
            if (!ByteArrayHelper.IsEmptyText(alpnProtocols))
            {
                ByteWriter extension = new ByteWriter();
                String[] protocols = ByteArrayHelper.SplitAt(alpnProtocols, ",");
                // Returns null if splitting yields no entries.
                if (protocols.Length == 0) return null;
                ByteWriter protocolList = new ByteWriter();

                for (int index = 0; index < protocols.Length; index++)
                {
                    if (protocols[index].Length > 255) continue;
                    protocolList.AppendByte((byte)(protocols[index].Length & 0xFF));
                    protocolList.WriteBytes(ByteArrayHelper.Latin1Bytes(protocols[index]));
                }
                byte[] listBytes = protocolList.ToArray();

                extension.WriteUInt32((listBytes.Length + 4 + 2));
                extension.WriteUInt32((2));
                extension.WriteUInt16((listBytes.Length));
                extension.WriteBytes(listBytes);

                return extension.ToArray();
            }
            else return null;
        }

        /// <summary>
        /// Reads a 5-byte record header and a 4-byte handshake header, then parses the handshake
        /// body. It returns null when either length runs past the data or any read throws. A record
        /// of 16 KiB or more is only reported, not rejected.
        /// </summary>
        private TlsHandshakeInfo ParseServerHello(byte[] data)
        {
            try
            {
                ByteReader reader = new ByteReader();

                reader.SetContent(data);

                /*
                // Record header:
                // Byte 0: Record Type
                // Bytes 1-2: Version
                // Bytes 3-4: Record Size
                */

                reader.ReadByte();
                reader.ReadInt16();

                int length = reader.ReadInt16();

                if (length + 5 > data.Length) return null;

                if (length >= 0x4000)
                {
                    // Huge things are allowed by the TLS spec, but impractical
                    eventSink.FireSSLStatus("Error in response record: The server returned a record larger than the maximum supported size (16K).");
                }

                reader.ReadByte();

                length = reader.ReadUInt24();

                if (length > reader.Remaining()) return null;

                TlsHandshakeInfo info = new TlsHandshakeInfo();

                info.Parse(reader.ReadBytes(length), new int[1]);

                return info;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Steps over the version, the 32-byte random, the session id, the cipher suites and the
        /// compression methods. The extensions block must end exactly at the end of the handshake
        /// body, and every extension must fit it exactly. length ends as the body length, or as -1
        /// or the record length if reading stops early.
        /// </summary>
        private bool IsValidClientHello(byte[] data, out int length)
        {
            length = -1;

            try
            {
                ByteReader reader = new ByteReader();
                reader.SetContent(data);

                reader.ReadByte(); reader.ReadInt16();
                length = reader.ReadInt16();


                if (length + 5 > data.Length)
                    return false;

                if (length >= 0x4000)
                {
                    // Huge things are allowed by the TLS spec, but impractical
                    eventSink.FireSSLStatus("Error in response record: The client returned a record larger than the maximum supported size (16K).");
                }

                reader.ReadByte();

                length = reader.ReadUInt24();

                reader.ReadInt16();

                reader.ReadBytes(32);

                reader.ReadBytes(reader.ReadByte());

                reader.ReadBytes(reader.ReadInt16());


                reader.ReadBytes(reader.ReadByte());

                int extensionsLength = reader.ReadInt16();

                // The body starts after 9 header bytes (5 record plus 4 handshake), so the
                // position plus the extensions length must equal the body length plus 9. Example:
                // a 200-byte body with extensions starting at offset 120 needs an extensions
                // length of 89.
                if (reader.GetPosition() + extensionsLength != length + 9)
                    return false;

                while (extensionsLength > 0)
                {
                    reader.ReadInt16();
                    int extensionLength = reader.ReadInt16();

                    reader.ReadBytes(extensionLength);

                    // Each extension costs 4 header bytes plus its data. Overshooting leaves a
                    // negative remainder, and the hello is rejected.
                    extensionsLength -= 4 + extensionLength;
                }


                if (extensionsLength != 0)
                    return false;
            }
            catch
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// Returns the first byte after the 5-byte record header, which is the handshake type the
        /// callers test as 1 for ClientHello and 2 for ServerHello, or -1 when the data is too
        /// short.
        /// </summary>
        private int GetHandshakeType(byte[] data)
        {
            try
            {
                var reader = new ByteReader();
                reader.SetContent(data);
                reader.ReadByte();
                reader.ReadInt16();
                reader.ReadInt16();
                return reader.ReadByte();
            }
            catch
            {
                return -1;
            }
        }

        //Lists the cipher suites offered in a ClientHello message
        private String DescribeCipherSuites(byte[] data)
        {
            // Skips the record header, the handshake header, the client version, the 32-byte
            // random and the session id, then names each 16-bit suite id. The list length is in
            // bytes, so 6 means three suites. Any read error clears the text and returns an empty
            // string.
            TextBuilder text = new TextBuilder();
            try
            {
                ByteReader reader = new ByteReader();
                reader.SetContent(data);
                /*
                 Record type, version and length
                 */
                reader.ReadByte();

                reader.ReadInt16();

                reader.ReadInt16();

                reader.ReadByte();
                /* Length = remaining length */
                reader.ReadUInt24();
                /* Client version */
                reader.ReadInt16();

                reader.ReadBytes(32);

                reader.ReadBytes(reader.ReadByte());

                int suiteCount = reader.ReadInt16() / 2;

                text.Add("Cipher Suites:\r\n    ");

                for (int index = 0; index < suiteCount; index++)
                {
                    int suiteId = reader.ReadInt16() & 0xffff;

                    if (index > 0) text.Add(";\r\n    ");

                    text.Add(CipherSuite.CipherSuiteName(suiteId));
                }
            }
            catch
            {
                text.SetLengthTo(0);
            }

            return text.AsString();
        }

        private String DescribeProtocols(int flags)
        {
            // Each version is tested by two bits. Example: flags 0x3C00 give "Enabling TLS
            // versions: TLS1.3 TLS1.2 ".
            String text = "Enabling TLS versions: ";
            if ((flags & 0x3000) != 0) text += "TLS1.3 ";
            if ((flags & 0xC00) != 0) text += "TLS1.2 ";
            if ((flags & 0x300) != 0) text += "TLS1.1 ";
            if ((flags & 0xC0) != 0) text += "TLS1.0 ";
            if ((flags & 0x30) != 0) text += "SSL3.0 ";
            if ((flags & 0xC) != 0) text += "SSL2.0 ";
            if ((flags & unchecked((int)0xC0000000)) != 0) text += "UNI ";
            if ((flags & 0x3) != 0) text += "PCT1";
            return text;
        }

        /// <summary>
        /// Returns the version text, such as TLS1.2, that DescribeConnection stored in sslInfo.
        /// </summary>
        private String GetNegotiatedVersion()
        {
            return (String)ThreadWaiter.Lookup(sslInfo, "SSLNegotiatedVersion");
        }
    }
}

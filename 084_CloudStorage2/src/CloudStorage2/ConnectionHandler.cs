/*
 * Holds the state of one connection: its TLS preferences, proxy data, local and remote endpoints,
 * and a connectionState value that most setters check before acting. Setters for endpoints, proxy
 * settings, outgoing data and the pending-action flag work only while connectionState is 0 or 3,
 * run under the lock on syncObject, and throw CodecException otherwise. Transport-level calls go
 * to the TcpConnection engine created in the constructor. A read completion releases a one-shot
 * TaskCompletionSource and then hands the byte count to ProcessPendingAsync. ResetState returns
 * most fields to their initial values, and Dispose3 tries one last negotiation before disposing
 * the engine and the previous security object.
 */
using System;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace CloudStorage2
{
    internal partial class ConnectionHandler : ITimeoutSettings, ISslEvents
    {
        /// <summary>
        /// Reported by IsEncrypted and written by SetEncrypted; ResetState sets it back to false.
        /// </summary>
        private bool isAuthenticated;

        /// <summary>
        /// Gives code outside the class hierarchy a way into the protected OnReadCompleted
        /// override.
        /// </summary>
        internal void NotifyReadCompleted(int count) { OnReadCompleted(count); }

        /// <summary>
        /// Wakes whoever waits on readSignal, then passes any received bytes on for processing; a
        /// count of zero or less only does the wake-up.
        /// </summary>
        protected override void OnReadCompleted(int count)
        {
            // Interlocked.Exchange takes the signal and leaves null in one atomic step. Only one
            // caller can complete a given TaskCompletionSource, so a second or concurrent
            // completion finds null and cannot call SetResult twice, which would throw.
            TaskCompletionSource<int> pending = Interlocked.Exchange(ref readSignal, null);
            if (pending != null)
            {
                // The result value 0 carries no data; completing the task is the signal itself.
                pending.SetResult(0);
            }
            if (count > 0)
            {
                // The returned task is not awaited here, so processing continues after this method
                // returns.
                ProcessPendingAsync(count);
            }
        }

        /// <summary>
        /// Passes a null socket, so the main constructor skips reading the remote address and port.
        /// </summary>
        public ConnectionHandler(object owner, object context) : this(owner, null, context)
        {
        }

        /// <summary>
        /// Starts out pending; OnReadCompleted completes it and leaves null behind, so it fires at
        /// most once unless it is assigned again.
        /// </summary>
        protected TaskCompletionSource<int> readSignal = new TaskCompletionSource<int>();
        /// <summary>
        /// Compared against 0, 1, 2 and 3 throughout: IsIdle means 0, IsConnected2 means 2,
        /// IsClosed means 3, and SetSecurityMode treats 1 and 2 as connected.
        /// </summary>
        private int connectionState = 0;
        private int firewallStage = 0;
        private int pendingLength = 0;
        private bool connectedFlag = true;
        private byte[] receivedData = CryptoProviderBase.emptyBytes;
        private int receiveBufferSize = 2048;
        private int remotePort = 0;
        private string remoteHost = "";
        protected internal int localPort = 0;
        protected internal string localHostName = "";
        protected internal bool isReady = false;
        private string authHeader = "";
        protected internal TcpConnection engine = null;
        protected internal string hostName = "";
        private NtlmAuthenticator authenticator = null;
        private bool useCompression = true;
        protected internal bool IsRunning = false;
        protected internal bool checkRevocation = false;
        protected internal int defaultProtocol = 0;
        private string customData = "";
        protected internal FirewallSettings credentials = new FirewallSettings();
        private byte[] sendBuffer = CryptoProviderBase.emptyBytes;
        private bool isInitialized = false;
        private byte[] recordBuffer = CryptoProviderBase.emptyBytes;
        private DigestClient buffer = new DigestClient();
        private string sessionIdentifier = "";
        private ByteBuffer3 incomingQueue = new ByteBuffer3();
        private ByteBuffer3 outgoingQueue = new ByteBuffer3();
        private int handshakeStage = 0;
        private int sequenceNumber = 0;
        private bool isRenegotiating = false;
        private byte[] firewallAddress = CryptoProviderBase.emptyBytes;
        private bool isActionHeld = false;
        private EventQueue eventQueue = null;
        private bool isDisconnecting = false;
        private ContentStream certificateChain = null;
        protected internal bool noDelay = true;
        private bool autoVerify = true;
        private bool hasCachedValue = false;
        private bool isShutdown = false;
        private bool isClosing = false;
        private int cachedValue = 0;
        private int writeTimeout = 0;
        internal int keepAliveInterval = 40;
        internal int connectionId = 0;
        internal int maxHandshakeRounds = 0;
        private bool enableDebugLog = false;
        private object previousSecurityObject = null;
        public string cipherSuites = "*";
        /// <summary>
        /// Bit mask read back by GetSslOptions; SetSslOptions also updates a bit of statusFlags
        /// from it.
        /// </summary>
        public int enabledProtocols = 4032;
        public int maxPacketSize = 2048;
        private Certificate2 clientCertificate = null;
        private CertificateCache certificateCallback = null;
        private object currentSecurityObject = null;
        private string hashAlgorithmList = "sha512-ecdsa,sha512-rsa,sha512-dsa,sha384-ecdsa,sha384-rsa,sha384-dsa,sha256-ecdsa,sha256-rsa,sha256-dsa,sha224-ecdsa,sha224-rsa,sha224-dsa,sha1-ecdsa,sha1-rsa,sha1-dsa";
        private string ecCurveList = "ecdhe_secp256r1,ecdhe_secp384r1,ecdhe_secp521r1";
        private string cipherOverride = "";
        private string clientId = "";
        private string alpnProtocols = "";
        private string certPolicy = "";
        private bool allowResumption = false;
        private bool requireCertificate = false;
        private bool useCompression2 = false;
        private byte[] serverRandom = CryptoProviderBase.emptyBytes;
        private string sniHostName = "";
        private TlsPolicyConfig cipherPolicy = new TlsPolicyConfig();
        private string signatureSchemes = "rsa_pss_sha256,rsa_pss_sha384,rsa_pss_sha512,rsa_pkcs1_sha256,rsa_pkcs1_sha384,rsa_pkcs1_sha512,ecdsa_secp256r1_sha256,ecdsa_secp384r1_sha384,ecdsa_secp521r1_sha512,ed25519,ed448";
        private string namedGroups = "ecdhe_x25519,ecdhe_x448,ecdhe_secp256r1,ecdhe_secp384r1,ecdhe_secp521r1,ffdhe_2048,ffdhe_3072,ffdhe_4096,ffdhe_6144,ffdhe_8192";
        private string preferredGroups = "ecdhe_x25519,ecdhe_secp256r1,ecdhe_secp384r1,ffdhe_2048,ffdhe_3072";
        public string securityProvider = "*";
        private Certificate2 localCertificate = null;
        protected internal Certificate2 trustedCertificate = null;
        protected internal Certificate2 signingCertificate = null;
        protected internal int sslProvider = 0;
        private bool isInternalProvider = false;
        protected internal int bytesSent = 0;
        /// <summary>
        /// The value 3 means no security mode is set (see IsSecurityModeSet); ResetState restores
        /// it to 3.
        /// </summary>
        private int securityMode = 3;
        /// <summary>
        /// Derived by UpdateEffectiveMode, which maps 0 to 1.
        /// </summary>
        protected internal int effectiveSecurityMode = 3;
        private bool allowSessionReuse = true;
        private bool isServerSide = false;
        private bool isRecording = false;
        private bool useInsecureFallback = false;
        private bool useSecureFallback = true;
        private bool acceptAllCertificates = false;
        private bool checkHostName = true;
        private ISslEvents ownerCallback = null;
        private bool enableRenegotiation = true;
        private string proxyUsername = "";
        protected internal string proxyHost = "";
        private string keyPassword = null;
        private IRequestSink listener = null;
        protected internal bool useSystemProxy = true;
        private bool isProxyEnabled = false;
        private bool isValidated = true;
        public bool allowInsecure = false;
        public int maxRetries = 0;
        protected internal string proxyUrl = "";
        private int retryDelay = 0;
        private int pingCount = 0;
        private ByteBuffer3 pendingRecords = new ByteBuffer3();
        private bool useProxyAuth = false;
        private string textEncoding = "UTF-8";
        private string caBundlePaths = "/etc/ssl/ca-bundle.pem;/etc/pki/tls/certs/ca-bundle.crt;/etc/ssl/certs/ca-certificates.crt;/etc/pki/tls/cacert.pem";
        private bool isDefaultCaBundle = true;
        private bool isReleased = false;

        /// <summary>
        /// Wires the owner callbacks, creates the event queue and the engine around the given
        /// socket, and reads the endpoint from the socket only when one was passed.
        /// </summary>
        public ConnectionHandler(object owner, Socket socket, object context) : base(context)
        {
            // Done first so listener and ownerCallback are in place before the engine is built
            // with this instance.
            SetOwner(owner);
            securityMode = 3;
            eventQueue = new EventQueue(this);
            engine = new TcpConnection(this, socket, context);
            if (socket != null)
            {
                remoteHost = NetHelpers.GetRemoteAddress(socket);
                remotePort = NetHelpers.GetRemotePort(socket);
            }
            // Turns revocation checking on only on Windows NT above version 6.0. For example, 6.1
            // or 10.0 enables it, while 6.0 leaves it false.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT && (Environment.OSVersion.Version.Major > 6 || Environment.OSVersion.Version.Major == 6 && Environment.OSVersion.Version.Minor > 0))
            {
                checkRevocation = true;
            }
        }

        public virtual void Reset()
        {
            ResetState();
        }

        /// <summary>
        /// Restores the field defaults, but with fixed values: checkRevocation becomes false even
        /// on Windows versions where the constructor set it to true. Fields not assigned here, such
        /// as sniHostName, cipherPolicy, sslProvider, isValidated, the engine, the event queue and
        /// the owner callbacks, keep their current values.
        /// </summary>
        protected internal virtual void ResetState()
        {
            connectionState = 0;
            firewallStage = 0;
            pendingLength = 0;
            connectedFlag = true;
            receivedData = CryptoProviderBase.emptyBytes;
            receiveBufferSize = 2048;
            isAuthenticated = false;
            remotePort = 0;
            remoteHost = "";
            localPort = 0;
            localHostName = "";
            isReady = false;
            authHeader = "";
            // Resets flow control to 60 through a member defined outside this class part.
            SetFlowControl(60);
            hostName = "";
            authenticator = null;
            useCompression = true;
            IsRunning = false;
            checkRevocation = false;
            defaultProtocol = 0;
            customData = "";
            // New instances replace the old ones rather than clearing them, so any other holder of
            // the previous objects keeps them unchanged.
            credentials = new FirewallSettings();
            sendBuffer = CryptoProviderBase.emptyBytes;
            isInitialized = false;
            recordBuffer = CryptoProviderBase.emptyBytes;
            buffer = new DigestClient();
            sessionIdentifier = "";
            incomingQueue = new ByteBuffer3();
            outgoingQueue = new ByteBuffer3();
            handshakeStage = 0;
            sequenceNumber = 0;
            isRenegotiating = false;
            firewallAddress = CryptoProviderBase.emptyBytes;
            isActionHeld = false;
            isDisconnecting = false;
            certificateChain = null;
            noDelay = true;
            autoVerify = true;
            hasCachedValue = false;
            isShutdown = false;
            isClosing = false;
            cachedValue = 0;
            writeTimeout = 0;
            secondTimeoutSeconds = 0;
            secondWaitStartTime = 0L;
            keepAliveInterval = 40;
            connectionId = 0;
            maxHandshakeRounds = 0;
            enableDebugLog = false;
            previousSecurityObject = null;
            cipherSuites = "*";
            enabledProtocols = 4032;
            maxPacketSize = 2048;
            clientCertificate = null;
            certificateCallback = null;
            currentSecurityObject = null;
            hashAlgorithmList = "sha512-ecdsa,sha512-rsa,sha512-dsa,sha384-ecdsa,sha384-rsa,sha384-dsa,sha256-ecdsa,sha256-rsa,sha256-dsa,sha224-ecdsa,sha224-rsa,sha224-dsa,sha1-ecdsa,sha1-rsa,sha1-dsa";
            ecCurveList = "ecdhe_secp256r1,ecdhe_secp384r1,ecdhe_secp521r1";
            cipherOverride = "";
            clientId = "";
            alpnProtocols = "";
            certPolicy = "";
            allowResumption = false;
            requireCertificate = false;
            useCompression2 = false;
            signatureSchemes = "rsa_pss_sha256,rsa_pss_sha384,rsa_pss_sha512,rsa_pkcs1_sha256,rsa_pkcs1_sha384,rsa_pkcs1_sha512,ecdsa_secp256r1_sha256,ecdsa_secp384r1_sha384,ecdsa_secp521r1_sha512,ed25519,ed448";
            namedGroups = "ecdhe_x25519,ecdhe_x448,ecdhe_secp256r1,ecdhe_secp384r1,ecdhe_secp521r1,ffdhe_2048,ffdhe_3072,ffdhe_4096,ffdhe_6144,ffdhe_8192";
            preferredGroups = "ecdhe_x25519,ecdhe_secp256r1,ecdhe_secp384r1,ffdhe_2048,ffdhe_3072";
            securityProvider = "*";
            localCertificate = null;
            trustedCertificate = null;
            signingCertificate = null;
            bytesSent = 0;
            securityMode = 3;
            effectiveSecurityMode = 3;
            allowSessionReuse = true;
            isServerSide = false;
            isRecording = false;
            useInsecureFallback = false;
            useSecureFallback = true;
            acceptAllCertificates = false;
            checkHostName = true;
            enableRenegotiation = true;
            proxyUsername = "";
            proxyHost = "";
            keyPassword = null;
            useSystemProxy = true;
            isProxyEnabled = false;
            proxyUrl = "";
            retryDelay = 0;
            pingCount = 0;
            pendingRecords = new ByteBuffer3();
            textEncoding = "UTF-8";
            caBundlePaths = "/etc/ssl/ca-bundle.pem;/etc/pki/tls/certs/ca-bundle.crt;/etc/ssl/certs/ca-certificates.crt;/etc/pki/tls/cacert.pem";
            isReleased = false;
        }

        /// <summary>
        /// Keeps the engine on the same sync object as this handler so both lock together; a null
        /// engine is skipped.
        /// </summary>
        public override void SetSyncObject(object context)
        {
            base.SetSyncObject(context);
            if (engine != null) engine.SetSyncObject(context);
        }

        /// <summary>
        /// The owner is checked against each interface separately, so one object can fill both
        /// roles. An owner that implements neither leaves the earlier callbacks in place.
        /// </summary>
        public virtual void SetOwner(object owner)
        {
            if (owner is IRequestSink)
            {
                listener = (IRequestSink)owner;
            }
            if (owner is ISslEvents)
            {
                ownerCallback = (ISslEvents)owner;
            }
        }

        public virtual void ClearOwner()
        {
            listener = null;
            ownerCallback = null;
        }

        /// <summary>
        /// The final NegotiateAsync call runs only on an explicit dispose that has not happened
        /// yet. Its exceptions are swallowed so disposal always continues. The engine and the
        /// previous security object are disposed on both dispose paths.
        /// </summary>
        public override void Dispose3(bool disposing)
        {
            if (disposing && !disposed)
            {
                try
                {
                    // RunSync blocks the calling thread until the negotiation task finishes.
                    TaskHelper.RunSync(NegotiateAsync(false, false));
                }
                catch (Exception)
                {
                }
                eventQueue = null;
            }
            if (engine != null)
            {
                ((IDisposable)engine).Dispose();
            }
            if (previousSecurityObject is IDisposable)
            {
                ((IDisposable)previousSecurityObject).Dispose();
            }
            base.Dispose3(disposing);
        }

        public void SetAutoVerify(bool value)
        {
            autoVerify = value;
        }

        public void SetClientId(string value)
        {
            clientId = value;
        }

        public string GetClientId()
        {
            return clientId;
        }

        public bool GetRequireCertificate()
        {
            return requireCertificate;
        }

        public void SetRequireCertificate(bool value)
        {
            requireCertificate = value;
        }

        /// <summary>
        /// Throws NullReferenceException while authenticator is null, which is its value after
        /// construction and after ResetState.
        /// </summary>
        public string GetAuthenticatorName()
        {
            return authenticator.GetDiagnosticLog();
        }

        /// <summary>
        /// The transport methods below only forward to the engine, and each of them dereferences it
        /// without a null check.
        /// </summary>
        internal void SetTransportMode(bool value)
        {
            engine.SetBlocking(value);
        }

        internal bool IsTransportConnected()
        {
            return engine.GetBlocking();
        }

        internal bool IsTransportReady()
        {
            return engine.IsAllowRetry();
        }

        internal void SetTransportOption(bool value)
        {
            engine.SetAllowRetry(value);
        }

        public virtual void SetWriteTimeout(int value)
        {
            writeTimeout = value;
        }

        public virtual int GetWriteTimeout()
        {
            return writeTimeout;
        }

        public string GetEcCurveList()
        {
            return ecCurveList;
        }

        public void SetEcCurveList(string value)
        {
            ecCurveList = value;
        }

        public string GetSignatureSchemes()
        {
            return signatureSchemes;
        }

        public void SetSignatureSchemes(string value)
        {
            signatureSchemes = value;
        }

        public string GetPreferredGroups()
        {
            return preferredGroups;
        }

        public void SetPreferredGroups(string value)
        {
            preferredGroups = value;
        }

        public string GetNamedGroups()
        {
            return namedGroups;
        }

        public void SetNamedGroups(string value)
        {
            namedGroups = value;
        }

        public string GetCertPolicy()
        {
            return certPolicy;
        }

        public void SetCertPolicy(string value)
        {
            certPolicy = value;
        }

        public string GetAlpnProtocols()
        {
            return alpnProtocols;
        }

        public void SetAlpnProtocols(string value)
        {
            alpnProtocols = value;
        }

        public bool GetAllowResumption()
        {
            return allowResumption;
        }

        public void SetAllowResumption(bool value)
        {
            allowResumption = value;
        }

        /// <summary>
        /// The value is stored in isProxyEnabled, which ResetState sets back to false.
        /// </summary>
        public void SetUseNtlmV2(bool value)
        {
            isProxyEnabled = value;
        }

        public bool IsUseNtlmV2()
        {
            return isProxyEnabled;
        }

        /// <summary>
        /// Forwards to engine.SetUseIPv6, while the getter below reads engine.IsKeepAlive.
        /// </summary>
        public void SetTransportKeepAlive(bool value)
        {
            engine.SetUseIPv6(value);
        }

        public bool GetTransportKeepAlive()
        {
            return engine.IsKeepAlive();
        }

        public int GetTransportTtl()
        {
            return engine.IsPaused();
        }

        public void SetTransportTtl(int value)
        {
            engine.SetCharsetMode(value);
        }

        public string GetTextEncoding()
        {
            return textEncoding;
        }

        public void SetValidated(bool value)
        {
            isValidated = value;
        }

        public virtual bool IsValidated()
        {
            return isValidated;
        }

        public string GetSniHostName()
        {
            return sniHostName;
        }

        public void SetSniHostName(string value)
        {
            sniHostName = value;
        }

        public TlsPolicyConfig GetCipherPolicy()
        {
            return cipherPolicy;
        }

        public void SetCipherPolicy(TlsPolicyConfig value)
        {
            cipherPolicy = value;
        }

        public bool GetNoDelay()
        {
            return noDelay;
        }

        public void SetNoDelay(bool value)
        {
            noDelay = value;
        }

        public bool IsEncrypted()
        {
            return isAuthenticated;
        }

        /// <summary>
        /// Setting true with autoVerify on blocks on NegotiateAsync(false). In state 2 the engine
        /// is also cast to SocketConnection to suspend or resume it; that cast throws
        /// InvalidCastException if the engine is any other type.
        /// </summary>
        public void SetEncrypted(bool value)
        {
            isAuthenticated = value;
            if (value && autoVerify)
            {
                TaskHelper.RunSync(NegotiateAsync(false));
            }
            if (connectionState == 2)
            {
                ((SocketConnection)engine).SetSuspended(value);
            }
        }

        /// <summary>
        /// Allowed only in state 0 or 3; any other state throws CodecException 211.
        /// </summary>
        public void SetPendingAction(bool value)
        {
            lock (syncObject)
            {
                if (connectionState == 0 || connectionState == 3)
                {
                    isActionHeld = value;
                }
                else
                {
                    throw new CodecException(211, "Action impossible in control's present state.");
                }
            }
        }

        public bool IsPendingAction()
        {
            return isActionHeld;
        }

        public void SetSessionId(string value)
        {
            sessionIdentifier = value;
        }

        public string GetSessionId()
        {
            return sessionIdentifier;
        }

        public virtual string GetCustomData()
        {
            return customData;
        }

        public virtual void SetCustomData(string value)
        {
            customData = value;
        }

        /// <summary>
        /// HasStatusFlags decides which of two stored fields is read. The setter below makes the
        /// same choice, so a value set in one mode is not seen after the mode changes.
        /// </summary>
        public bool GetUseSecureFallback()
        {
            return HasStatusFlags() ? useSecureFallback : useInsecureFallback;
        }

        public void SetUseSecureFallback(bool value)
        {
            if (HasStatusFlags()) useSecureFallback = value; else useInsecureFallback = value;
        }

        /// <summary>
        /// Copies both fallback fields whatever the current mode is, so either mode afterward reads
        /// the other handler's values.
        /// </summary>
        public void CopyFallbackFrom(ConnectionHandler other)
        {
            useInsecureFallback = other.useInsecureFallback;
            useSecureFallback = other.useSecureFallback;
        }

        public bool GetReuseSslSession()
        {
            return isRecording;
        }

        public void SetReuseSslSession(bool value)
        {
            isRecording = value;
        }

        /// <summary>
        /// Rejected in states 1 and 2. Only a real change stores the value and calls OnBeforeClose;
        /// setting the current value does nothing.
        /// </summary>
        public virtual void SetSecurityMode(int value)
        {
            lock (syncObject)
            {
                if (connectionState == 1 || connectionState == 2)
                {
                    throw new CodecException(212, "Action impossible while connected.");
                }
                if (value != securityMode)
                {
                    securityMode = value;
                    OnBeforeClose();
                }
            }
        }

        public virtual int GetSecurityMode()
        {
            return securityMode;
        }

        public bool IsSecurityModeSet()
        {
            return securityMode != 3;
        }

        /// <summary>
        /// True selects defaultProtocol and false selects 3. For example, with mode 3 and
        /// defaultProtocol 0, passing true sets mode 0, IsSecurityModeSet then returns true, and
        /// UpdateEffectiveMode gives 1.
        /// </summary>
        public void SetSecurityModeFlag(bool value)
        {
            if (IsSecurityModeSet() != value)
            {
                SetSecurityMode(value ? defaultProtocol : 3);
            }
        }

        internal virtual void UpdateEffectiveMode()
        {
            effectiveSecurityMode = securityMode == 0 ? 1 : securityMode;
        }

        public bool GetSslClientMode()
        {
            return allowSessionReuse;
        }

        public void SetSslClientMode(bool value)
        {
            allowSessionReuse = value;
        }

        /// <summary>
        /// These two accessors read and write checkHostName, while the pair after them uses
        /// enableRenegotiation.
        /// </summary>
        public bool GetSslEnableRenegotiation()
        {
            return checkHostName;
        }

        public void SetSslEnableRenegotiation(bool value)
        {
            checkHostName = value;
        }

        public void SetEnableRenegotiation(bool value)
        {
            enableRenegotiation = value;
        }

        public bool GetEnableRenegotiation()
        {
            return enableRenegotiation;
        }

        public bool GetUseDefaultCredentials()
        {
            return isServerSide;
        }

        public void SetUseDefaultCredentials(bool value)
        {
            isServerSide = value;
        }

        public virtual void SetLocalCertificate(Certificate2 certificate)
        {
            localCertificate = certificate;
        }

        public virtual Certificate2 GetLocalCertificate()
        {
            return localCertificate;
        }

        /// <summary>
        /// Returns localCertificate, the same field as GetLocalCertificate, not the
        /// clientCertificate field.
        /// </summary>
        public Certificate2 GetClientCertificate()
        {
            return localCertificate;
        }

        public virtual Certificate2 GetSigningCertificate()
        {
            return signingCertificate;
        }

        public int GetSslProvider()
        {
            return sslProvider;
        }

        /// <summary>
        /// A value equal to the current one returns before any check. Otherwise 1 is refused while
        /// the static usePlatformSecurity flag is off, and anything outside 0..2 is refused, both
        /// with code 202. For example, 3 throws the invalid-value error.
        /// </summary>
        public void SetSslProvider(int value)
        {
            if (value == sslProvider) return;
            if (!CryptoProviderBase.usePlatformSecurity && value == 1) throw new CodecException(202, "The value set for SSLProvider is not compatible with the value set for UseInternalSecurityAPI");
            if (value < 0 || value > 2) throw new CodecException(202, "Invalid value for SSLProvider");
            sslProvider = value;
        }

        /// <summary>
        /// Null clears the certificate without any check. A non-null one must have a private key,
        /// must not come from a PKCS11 store, and must either allow private-key use or have a
        /// non-zero native handle; the checks run in that order.
        /// </summary>
        public virtual void SetSigningCertificate(Certificate2 certificate)
        {
            if (certificate != null)
            {
                if (!certificate.HasPrivateKey())
                {
                    throw new CodecException(223, "SSLCert must have a private key.");
                }
                if (certificate.IsPkcs11Store())
                {
                    throw new CodecException(702, "PKCS11 certificates are not yet supported for this operation.");
                }
                if (!certificate.IsPrivateKeyAllowed() && certificate.GetNativeHandle() == IntPtr.Zero)
                {
                    throw new CodecException(281, "SSLCert must have an X509 certificate.");
                }
            }
            signingCertificate = certificate;
        }

        public void SetSecurityProvider(string value)
        {
            lock (syncObject)
            {
                securityProvider = StringUtil.NullToEmpty(value);
            }
        }

        /// <summary>
        /// The stored value "*" is reported as a fixed provider name; any other stored value is
        /// returned unchanged.
        /// </summary>
        public string GetSecurityProvider()
        {
            if (securityProvider.Equals("*"))
            {
                return "Microsoft Unified Security Protocol Provider";
            }
            else return securityProvider;
        }

        /// <summary>
        /// "Internal" (any case) clears the static usePlatformSecurity flag, which affects every
        /// instance. "InternalThisInstance" sets a status flag on this object only. Any other value
        /// sets the static flag and stores the name; re-entering the lock inside
        /// SetSecurityProvider is allowed because Monitor locks are reentrant.
        /// </summary>
        public void SetSecurityProviderName(string value)
        {
            lock (syncObject)
            {
                if (StringUtil.EqualsIgnoreCase(value, "Internal"))
                {
                    CryptoProviderBase.usePlatformSecurity = false;
                    return;
                }
                if (StringUtil.EqualsIgnoreCase(value, "InternalThisInstance"))
                {
                    SetStatusFlag(true);
                    return;
                }
                CryptoProviderBase.usePlatformSecurity = true;
                SetSecurityProvider(value);
            }
        }

        public string GetSecurityProviderName()
        {
            if (HasStatusFlags()) return "Internal"; else return GetSecurityProvider();
        }

        public void SetAcceptAnyServerCert(bool value)
        {
            acceptAllCertificates = value;
        }

        public bool IsAcceptAnyServerCert()
        {
            return acceptAllCertificates;
        }

        public virtual void OnSecurityChanged(bool value)
        {
        }

        public virtual bool IsTls13Supported2()
        {
            return false;
        }

        public virtual Certificate2 GetCertificateOverride()
        {
            return clientCertificate;
        }

        /// <summary>
        /// Stored in keepAliveInterval, which ResetState returns to 40.
        /// </summary>
        public void SetSslCipherStrength(int value)
        {
            keepAliveInterval = value;
        }

        public int GetSslCipherStrength()
        {
            return keepAliveInterval;
        }

        public string GetCipherSuites()
        {
            return cipherSuites;
        }

        public void SetCipherSuites(string value)
        {
            cipherSuites = value;
        }

        /// <summary>
        /// Bit 2 of statusFlags is set only when both bits of the mask 12288 are present in the
        /// value. For example, 12288 sets it, while 4096 alone clears it through the &amp;= -3
        /// mask. The full value is stored either way.
        /// </summary>
        public void SetSslOptions(int value)
        {
            if ((value & 12288) == 12288)
            {
                statusFlags |= 2;
            }
            else
            {
                statusFlags &= -3;
            }
            enabledProtocols = value;
        }

        public int GetSslOptions()
        {
            return enabledProtocols;
        }

        /// <summary>
        /// Stored in connectionId, which ResetState returns to 0.
        /// </summary>
        public void SetVerifyDepth(int value)
        {
            connectionId = value;
        }

        public int GetVerifyDepth()
        {
            return connectionId;
        }

        /// <summary>
        /// Any exception from the native lookup, such as a library that cannot be loaded, is
        /// reported as false.
        /// </summary>
        public static bool IsCoreFoundationAvailable()
        {
            try
            {
                return nsoftware.Sys.Internal.Public.CFLib.IsCFAvailable();
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Exceptions are ignored, so host and port keep whatever values the caller passed in.
        /// </summary>
        public static void GetMacProxy(string url, ref string host, ref int port)
        {
            try
            {
                nsoftware.Sys.Internal.Public.CFLib.GetMacProxy(url, ref host, ref port);
            }
            catch (Exception)
            {
            }
        }

        public static bool TryLookup(string name, ref uint value)
        {
            return SspiNative.TryLookup(name, ref value);
        }

        public void SetCertificateCallback(CertificateCache cache)
        {
            certificateCallback = cache;
        }

        /// <summary>
        /// Replacing the socket is allowed only in state 0; unlike most setters, state 3 is refused
        /// too.
        /// </summary>
        public virtual void SetSocket(Socket socket)
        {
            lock (syncObject)
            {
                if (connectionState != 0)
                {
                    throw new CodecException(211, "Action impossible in control's present state.");
                }
                engine.ResetSocket(socket);
            }
        }

        public virtual FirewallSettings GetProxySettings()
        {
            return credentials;
        }

        /// <summary>
        /// A clone is stored so later changes by the caller do not reach this handler. If Clone
        /// throws, the caller's own object is stored instead and stays shared. The stored settings
        /// are always marked as not connected.
        /// </summary>
        public virtual void SetProxySettings(FirewallSettings settings)
        {
            lock (syncObject)
            {
                if (connectionState == 0 || connectionState == 3)
                {
                    if (settings != null)
                    {
                        try
                        {
                            credentials = (FirewallSettings)settings.Clone();
                        }
                        catch (Exception)
                        {
                            credentials = settings;
                        }
                        credentials.SetConnected(false);
                    }
                    else
                    {
                        credentials = null;
                    }
                }
                else
                {
                    throw new CodecException(211, "Action impossible in control's present state.");
                }
            }
        }

        public byte[] GetOutgoingData()
        {
            return sendBuffer;
        }

        /// <summary>
        /// Copies the requested slice into a new array. For example, data of length 10 with offset
        /// 2 and length 5 yields a 5-byte copy of elements 2 to 6. Null gives the shared empty
        /// array, and a bad offset or length throws from Array.Copy.
        /// </summary>
        public void SetOutgoingData(byte[] data, int offset, int length)
        {
            lock (syncObject)
            {
                if (connectionState == 0 || connectionState == 3)
                {
                    if (data == null)
                    {
                        sendBuffer = CryptoProviderBase.emptyBytes;
                    }
                    else
                    {
                        sendBuffer = new byte[length];
                        Array.Copy(data, offset, sendBuffer, 0, length);
                    }
                }
                else
                {
                    throw new CodecException(211, "Action impossible in control's present state.");
                }
            }
        }

        /// <summary>
        /// A null array is passed through with length 0 so SetOutgoingData takes its empty-array
        /// branch.
        /// </summary>
        public void SetOutgoingBytes(byte[] data)
        {
            SetOutgoingData(data, 0, data == null ? 0 : data.Length);
        }

        public virtual void SetLocalHost(string value)
        {
            lock (syncObject)
            {
                if (connectionState == 0 || connectionState == 3)
                {
                    localHostName = value;
                    // The engine gets an empty string in place of null, while localHostName keeps
                    // the raw value.
                    engine.SetLocalHost(StringUtil.NullToEmpty(value));
                }
                else
                {
                    string message = "Cannot change the LocalHost at this time. A connection is in progress.";
                    throw new CodecException(107, message);
                }
            }
        }

        /// <summary>
        /// The stored name is preferred only while connected (state 2) and non-empty; otherwise the
        /// engine is asked for its address.
        /// </summary>
        public virtual string GetLocalHost()
        {
            lock (syncObject)
            {
                return connectionState == 2 && localHostName.Length > 0 ? localHostName : engine.GetLocalAddress();
            }
        }

        public virtual void SetLocalPort(int value)
        {
            lock (syncObject)
            {
                if (connectionState == 0 || connectionState == 3)
                {
                    engine.SetLocalPort(value);
                }
                else
                {
                    string message = "Cannot change the LocalPort at this time. A connection is in progress.";
                    throw new CodecException(106, message);
                }
            }
        }

        /// <summary>
        /// Same preference rule as GetLocalHost: a non-zero stored port while in state 2, otherwise
        /// the engine's value.
        /// </summary>
        public virtual int GetLocalPort()
        {
            lock (syncObject)
            {
                return connectionState == 2 && localPort != 0 ? localPort : engine.IsReady();
            }
        }

        public virtual void SetRemoteHost(string value)
        {
            lock (syncObject)
            {
                if (connectionState == 0 || connectionState == 3)
                {
                    remoteHost = StringUtil.NullToEmpty(value);
                }
                else
                {
                    string message = "Cannot change the RemoteHost at this time. A connection is in progress.";
                    throw new CodecException(101, message);
                }
            }
        }

        public virtual string GetRemoteHost()
        {
            return remoteHost;
        }

        /// <summary>
        /// Any engine failure, or a null engine, yields an empty string instead of an exception.
        /// </summary>
        public string GetRemoteAddress()
        {
            try
            {
                if (engine != null)
                {
                    return engine.GetRemoteAddress();
                }
            }
            catch (Exception)
            {
            }
            return "";
        }

        public void SetRemotePort(int value)
        {
            lock (syncObject)
            {
                if (connectionState == 0 || connectionState == 3)
                {
                    remotePort = value;
                }
                else
                {
                    string message = "Cannot change the RemotePort at this time. A connection is in progress.";
                    throw new CodecException(100, message);
                }
            }
        }

        public virtual int GetRemotePort()
        {
            return remotePort;
        }

        /// <summary>
        /// Clears bytesSent after the base counters so both reset together.
        /// </summary>
        internal override void ResetCounters()
        {
            base.ResetCounters();
            bytesSent = 0;
        }

        /// <summary>
        /// Fills credentials with a proxy host, port and firewall type: type 1 for an HTTPS proxy,
        /// type 3 for SOCKS. The Mono path returns as soon as it finds a proxy. If it finds none,
        /// the system proxy setting is tried next.
        /// </summary>
        private void ConfigureProxy()
        {
            if (CryptoProviderBase.IsMono())
            {
                if (IsCoreFoundationAvailable())
                {
                    string proxyServer = "";
                    int proxyPort = -1;
                    // An HTTPS proxy is asked for first; the SOCKS query below runs only when this
                    // one returns no host or no port.
                    GetMacProxy("https://" + remoteHost, ref proxyServer, ref proxyPort);
                    if (proxyServer.Length > 0 && proxyPort > -1)
                    {
                        credentials.SetHost(proxyServer);
                        credentials.SetPort(proxyPort);
                        credentials.SetFirewallType(1);
                        return;
                    }
                    GetMacProxy("socks://" + remoteHost + ":" + remotePort.ToString(), ref proxyServer, ref proxyPort);
                    if (proxyServer.Length > 0 && proxyPort > -1)
                    {
                        credentials.SetHost(proxyServer);
                        credentials.SetPort(proxyPort);
                        credentials.SetFirewallType(3);
                        return;
                    }
                }
            }
            if (ProxyAuthenticator.IsProxyEnabled(useSystemProxy))
            {
                // The proxy string is split on ';' into entries such as "https=host:8443" and
                // "socks=host:1080". Entries without both '=' and ':' or with another prefix are
                // skipped. The port is the trimmed text after the first colon, and int.Parse
                // throws on a port that is not numeric.
                HttpStatusLineParser tokens = new HttpStatusLineParser(ProxyAuthenticator.GetProxyServer(useSystemProxy), ";");
                string socksHost = "";
                string httpsHost = "";
                int socksPort = -1;
                int httpsPort = -1;
                while (tokens.HasMoreTokens())
                {
                    string entry = tokens.NextToken();
                    int equalsIndex = entry.IndexOf("=", StringComparison.Ordinal);
                    int colonIndex = entry.IndexOf(":", StringComparison.Ordinal);
                    if (equalsIndex > -1 && colonIndex > -1 && entry.StartsWith("socks=", StringComparison.Ordinal))
                    {
                        socksHost = StringUtil.Substring(entry, equalsIndex + 1, colonIndex);
                        socksPort = int.Parse(StringUtil.SubstringFrom(entry, colonIndex + 1).Trim());
                    }
                    else if (equalsIndex > -1 && colonIndex > -1 && entry.StartsWith("https=", StringComparison.Ordinal))
                    {
                        httpsHost = StringUtil.Substring(entry, equalsIndex + 1, colonIndex);
                        httpsPort = int.Parse(StringUtil.SubstringFrom(entry, colonIndex + 1).Trim());
                    }
                }
                // An HTTPS entry wins over a SOCKS entry when both are present. If neither parsed,
                // credentials stays unchanged.
                if (httpsHost.Length > 0 && httpsPort > -1)
                {
                    credentials.SetHost(httpsHost);
                    credentials.SetPort(httpsPort);
                    credentials.SetFirewallType(1);
                }
                else if (socksHost.Length > 0 && socksPort > -1)
                {
                    credentials.SetHost(socksHost);
                    credentials.SetPort(socksPort);
                    credentials.SetFirewallType(3);
                }
            }
        }

        /// <summary>
        /// Sets isShutdown, which ResetState returns to false.
        /// </summary>
        public void SetSuspended(bool value)
        {
            isShutdown = value;
        }

        public bool IsIdle()
        {
            return connectionState == 0;
        }

        public virtual bool IsConnected2()
        {
            return connectionState == 2;
        }

        public bool IsClosed()
        {
            return connectionState == 3;
        }
    }
}

using System;
using System.IO;
using System.Net.Sockets;

namespace CloudStorage2
{
    /// <summary>
    /// Derives from ExpectSession for timing, locking and error state, and implements ISslEventSink
    /// so NegotiateSsl can register this object as the TLS stream's event sink with
    /// stream.SetEventSinks(this).
    /// </summary>
    internal class SecureSocketClient : ExpectSession, ISslEventSink
    {
    /// <summary>
    /// Values of connectionState. A connect moves Closed to Connecting to Connected or back to
    /// Closed, and a disconnect passes through Disconnecting. Endpoint, firewall and initial-data
    /// setters accept changes only in Closed or Disconnecting.
    /// </summary>
    private const int StateClosed = 0;
    private const int StateConnecting = 1;
    private const int StateConnected = 2;
    private const int StateDisconnecting = 3;

    /// <summary>
    /// Firewall type codes stored in FirewallSettings2. HandleRemoteDisconnect and ReceiveData
    /// switch on them to choose the request to send and the reply parser, and FirewallNone (or a
    /// disabled setting) means a direct connection.
    /// </summary>
    private const int FirewallNone = 0;
    private const int FirewallTunnel = 1;
    private const int FirewallSocks4 = 2;
    private const int FirewallSocks5 = 3;
    private const int FirewallNtlm = 4;
    private const int FirewallNegotiate = 5;
    private const int FirewallDigest = 8;
    private const int FirewallSocks4a = 10;

    /// <summary>
    /// Values of connectionMode and effectiveMode. ResolveState turns Automatic into Implicit at
    /// connect time; CompleteConnection negotiates TLS at once for Implicit, waits for pendingState
    /// to advance for Explicit, and skips TLS for None.
    /// </summary>
    private const int ModeAutomatic = 0;
    private const int ModeImplicit = 1;
    private const int ModeExplicit = 2;
    private const int ModeNone = 3;

    /// <summary>
    /// Scheme numbers used only by the FirewallTunnelAuthScheme configuration entry, which converts
    /// them to and from firewall type codes.
    /// </summary>
    private const int AuthSchemeDigest = 1;
    private const int AuthSchemeBasic = 3;
    private const int AuthSchemeNtlm = 4;
    private const int AuthSchemeNegotiate = 5;

    /// <summary>
    /// Bit masks tested against sslProtocols. SetSslProtocols and ApplySslProvider treat TLS 1.3 as
    /// enabled only when every bit of Tls13Protocols is set, while ValidateSslProtocols rejects a
    /// value in which any bit of the other two masks is set.
    /// </summary>
    private const int Tls13Protocols = 12288;
    private const int Ssl3Protocols = 48;
    private const int Ssl2Protocols = 12;

    /// <summary>
    /// Passed to the connection as its flow-control setting by SetSingleLineMode while connected
    /// and by RestoreLineSettings when a connect completes.
    /// </summary>
    private bool singleLineMode; // Line mode

    /// <summary>
    /// Builds an unconnected client by passing a null socket to the main constructor, so the remote
    /// host and port stay empty until they are set.
    /// </summary>
    public SecureSocketClient (object eventHandlers, object settings) 
        : this(eventHandlers, (System.Net.Sockets.Socket)null, settings)
    {
    }

    /// <summary>
    /// Read and written under SyncRoot by the connect, receive and completion paths; the wait loop
    /// in ConnectOrDisconnect ends when this changes.
    /// </summary>
    private int connectionState = 0; // State
    /// <summary>
    /// Current step of the proxy handshake. Each Process* method gives the numbers its own meaning,
    /// and ConnectOrDisconnect resets it to 0 before each connect.
    /// </summary>
    private int tunnelStep = 0;
    /// <summary>
    /// Set to 1 when ConnectOrDisconnect waits for the result and to 2 otherwise. Proxy-phase
    /// failures in HandleRemoteDisconnect and ReceiveData force StateClosed only when it is 1.
    /// </summary>
    private int connectionOperation = 0; // Operation
    
    /// <summary>
    /// Remembered request for reading. SetIdleRead applies it at once only while connected, and
    /// CompleteConnection applies it when the connect finishes.
    /// </summary>
    private bool readEnabled = true;
    /// <summary>
    /// User line delimiter. It is kept here during proxy handshakes, which install their own
    /// delimiters, and put back by RestoreLineSettings.
    /// </summary>
    private byte[] lineDelimiter = CryptoBase.EmptyBytes;
    /// <summary>
    /// Also sent to the connection as its buffer size by SetMaxLineLength and RestoreLineSettings.
    /// </summary>
    private int maxLineLength = 2048;
    private int remotePort = 0;
    private string remoteHost = "";

    /// <summary>
    /// Endpoint learned from the first SOCKS5 bind reply. GetLocalPort and GetLocalHostName return
    /// these values only while connected and when they are set.
    /// </summary>
    protected internal int localPort = 0;
    protected internal string localHost = "";
    /// <summary>
    /// Set by SetConnectionPending, which also raises the ready event, and cleared by
    /// ClearConnectionPending.
    /// </summary>
    protected internal bool connectionPending = false;
    /// <summary>
    /// Null during a SOCKS5 connect. In bind mode it holds the text of the reply address while
    /// ProcessSocks5AddressType and ProcessSocks5Address assemble it across two reads.
    /// </summary>
    private string socksBoundAddress = "";
    /// <summary>
    /// Socket wrapper that every send, socket option and connect or disconnect goes through;
    /// several call sites cast it to BufferedConnection.
    /// </summary>
    protected internal TcpConnection2 connection = null;

    /// <summary>
    /// Domain passed to the NTLM authenticator with the proxy user and password.
    /// </summary>
    protected internal string domain = ""; // DefaultDomain
    /// <summary>
    /// Created on the first ComputeNtlmToken call and reused for the challenge response, so one
    /// instance sees both legs of a proxy handshake.
    /// </summary>
    private NtlmAuthenticator2 ntlmAuthenticator = null;
    private bool noLmResponse = true;
    protected internal bool useSystemSspi = false; // UseSystemSSPI
    protected internal bool extendedProtection = false; // ExtendedProtection
    /// <summary>
    /// Mode value that SetConnectionModeFlag(true) applies; at its default of 0 that is
    /// ModeAutomatic.
    /// </summary>
    protected internal int tunnelAuthScheme = 0;
    private string kerberosSpn = "";

    /// <summary>
    /// May be set to null through SetFirewallSettings; the configuration entries for firewall
    /// fields create a new instance when it is null.
    /// </summary>
    protected internal FirewallSettings2 firewallSettings = new FirewallSettings2(); // Firewall info

    /// <summary>
    /// Extra bytes sent right after the CONNECT request lines; for the basic tunnel they come
    /// before the closing blank line.
    /// </summary>
    private byte[] firewallData = CryptoBase.EmptyBytes; // Firewall data

    /// <summary>
    /// Connection flow-control and delimiter values captured before a proxy handshake; the digest
    /// and NTLM paths restore them once the tunnel is up.
    /// </summary>
    private bool savedFlowControl = false;
    private byte[] savedDelimiter = CryptoBase.EmptyBytes;
    /// <summary>
    /// Keeps the digest challenge parsed from the proxy's Proxy-Authenticate header until
    /// SendDigestAuthorization builds the reply.
    /// </summary>
    private DigestClient digestClient = new DigestClient();
    private string proxyExceptions = "";

    /// <summary>
    /// Shared by the digest and NTLM parsers and by ReadResponse; each empties it before reuse, so
    /// only one of them can use it at a time.
    /// </summary>
    private BitWriter lineBuffer = new BitWriter();
    /// <summary>
    /// Holds the partial status line of a basic proxy reply and, in the NTLM path, the challenge
    /// text taken from Proxy-Authenticate.
    /// </summary>
    private BitWriter proxyResponseBuffer = new BitWriter();
    /// <summary>
    /// Expected and received body byte counts of a proxy reply; with chunked set, contentLength
    /// holds the current chunk size.
    /// </summary>
    private int contentLength = 0;
    private int contentRead = 0;
    private bool chunked = false;
    /// <summary>
    /// Null while the basic proxy status line is still arriving; HandleRemoteDisconnect sets it to
    /// null before each tunnel or authenticated request.
    /// </summary>
    private byte[] firstResponseLine = CryptoBase.EmptyBytes; // First line of the response from firewall


    /// <summary>
    /// Selects the SOCKS5 bind request instead of connect in StartSocks5Request.
    /// </summary>
    private bool firewallListener = false; // Firewall listen mode
    /// <summary>
    /// Queue for events raised on a thread other than the owning CurrentThread; PopThread, SleepFor
    /// and DrainBufferedData run its pending work.
    /// </summary>
    private DigestCommandRunner commandRunner = null;
    private bool synchronizeConnectionStatus = false;
    /// <summary>
    /// When set, ReceiveData writes each block of connected data here before raising the read
    /// event.
    /// </summary>
    private StreamAdapter outputStream = null;
    protected internal bool closeStreamAfterTransfer = true;
    /// <summary>
    /// When true, turning single-line mode on also pauses reading through SetIdleRead(false).
    /// </summary>
    private bool pauseOnSingleLine = true;
    /// <summary>
    /// True only during SendFile; GetAvailableBytes then reports bytesSent, which SendStreamData
    /// adds to after each block.
    /// </summary>
    private bool sendingFile = false;
    private bool sslDebugFlag = false;
    private bool transferActive = false;
    private int bytesSent = 0;
    /// <summary>
    /// Connect-only timeout in seconds. ConnectOrDisconnect puts it in TimeoutSeconds while a
    /// connect waits, and CompleteConnection uses it as the handshake timeout when it is positive.
    /// </summary>
    private int connectionTimeout = 0;

    internal int sslCipherStrength = 40;
    internal int sslSecurityFlags = 0;
    internal int certChainFlags = 0;

    /// <summary>
    /// Kept true by NegotiateSsl so the wait loop in ConnectOrDisconnect does not stop while a
    /// handshake is still running.
    /// </summary>
    private bool negotiating = false;
    /// <summary>
    /// Last TLS session object seen by CompleteSslHandshake; it is disposed when a different
    /// session replaces it and in DisposeCore.
    /// </summary>
    private object previousSession = null;

    // SSL variables

    public string sslCipherSuites = "*";
    /// <summary>
    /// Protocol bit mask handed to the TLS stream; set it through SetSslProtocols, which also
    /// updates a status bit.
    /// </summary>
    public int sslProtocols = 4032; // SSLEnabledProtocols
    public int sslBufferSize = 2048;

    /// <summary>
    /// Set by FireSSLServerAuthentication to the certificate just presented and used as channel
    /// binding when the NTLM authenticator is created.
    /// </summary>
    private Certificate4 serverCertificate = null;  // this stores the last server certificate that was presented to the control


    #region SSLCommon

    /// <summary>
    /// Passed to each new TLS stream through SetSessionCache.
    /// </summary>
    private SessionCache sessionCache = null;

    /// <summary>
    /// Session offered to the next TLS stream for resumption. NegotiateSsl drops it when its type
    /// does not match the chosen provider, and CompleteSslHandshake replaces it after each
    /// handshake.
    /// </summary>
    private object sessionObject = null;

    /// <summary>
    /// Default list for the internal engine; a value set through configuration goes through
    /// SslEngine.ValidateTls12SigAlgs first.
    /// </summary>
    private string tls12SignatureAlgorithms = "sha512-ecdsa,sha512-rsa,sha512-dsa,sha384-ecdsa,sha384-rsa,sha384-dsa,sha256-ecdsa,sha256-rsa,sha256-dsa,sha224-ecdsa,sha224-rsa,sha224-dsa,sha1-ecdsa,sha1-rsa,sha1-dsa";
    // SignatureAlgorithms field of the TLS 1.2 client hello

    private string tls12SupportedGroups = "ecdhe_secp256r1,ecdhe_secp384r1,ecdhe_secp521r1";
    // SupportedGroups field of the TLS 1.2 client hello

    private string alpnProtocols = "";

    /// <summary>
    /// Cleared at each connect and filled from the stream's ALPN result after NegotiateSsl waits
    /// for a handshake.
    /// </summary>
    private string negotiatedProtocol = "";  // Negotiated Protocol

    /// <summary>
    /// Given to the internal engine through SetClientCertPath.
    /// </summary>
    private string caCerts = "";

    /// <summary>
    /// Given to both the internal engine and the stream as the trusted CA file.
    /// </summary>
    private string serverCaCerts = "";


    // Parameters.

    private bool allowWeakDhKeys = false; // AllowWeakDHKeys

    /// <summary>
    /// Turns on packet capture in the internal engine through SetCaptureTrace.
    /// </summary>
    private bool logSslPackets = false;
    /// <summary>
    /// Only read and written by the SSLDebugEnabled configuration entry.
    /// </summary>
    private bool sslDebugEnabled = false; // SSLDebugEnabled

    #endregion  // SSLCommon

    /// <summary>
    /// Extra client-hello bytes for the internal engine; the SSLExtensions entry encodes them from
    /// text and decodes them back on a query.
    /// </summary>
    private byte[] sslExtensions = CryptoBase.EmptyBytes; // SSLExtensions

    /// <summary>
    /// File name passed to the internal engine through SetKeyLogFile.
    /// </summary>
    private string sslKeyLogFile = ""; // SSLKeyLogFile

    /// <summary>
    /// Several configuration entries share this object: SSLExcludedCACerts, CheckCRL, CheckOCSP,
    /// SSLUseExtendedMasterSecret and SSLRequireReuseSSLSession each map to one of its fields.
    /// </summary>
    private DigestOptions certOptions = new DigestOptions(); // Certificate Validation Options


    /// <summary>
    /// Default list for the internal engine's TLS 1.3 hello; values set through configuration are
    /// validated by SslEngine first.
    /// </summary>
    private string tls13SignatureAlgorithms = "rsa_pss_sha256,rsa_pss_sha384,rsa_pss_sha512,rsa_pkcs1_sha256,rsa_pkcs1_sha384,rsa_pkcs1_sha512,ecdsa_secp256r1_sha256,ecdsa_secp384r1_sha384,ecdsa_secp521r1_sha512,ed25519,ed448";
    // SignatureAlgorithms field of the TLS 1.3 client hello

    private string tls13SupportedGroups = "ecdhe_x25519,ecdhe_x448,ecdhe_secp256r1,ecdhe_secp384r1,ecdhe_secp521r1,ffdhe_2048,ffdhe_3072,ffdhe_4096,ffdhe_6144,ffdhe_8192";
    // SupportedGroups field of the TLS 1.3 client hello

    private string tls13KeyShareGroups = "ecdhe_x25519,ecdhe_secp256r1,ecdhe_secp384r1,ffdhe_2048,ffdhe_3072";
    // KeyShares field of the TLS 1.3 client hello

    public string sslProviderName = "*"; // This stores the value of the SSLProvider property.


    // SSL Client Authentication variables.
    private Certificate4 localCertificate = null;  // This stores the cert that was set by the user.
    /// <summary>
    /// Second certificate that FireSSLServerAuthentication compares with the presented one when the
    /// first check has not accepted it.
    /// </summary>
    protected internal Certificate4 secondaryCertificate = null;
    /// <summary>
    /// Sent as the local certificate by NegotiateSsl; SetClientCertificate checks that it has a
    /// private key.
    /// </summary>
    protected internal Certificate4 clientCertificate = null;

    /// <summary>
    /// Provider selector limited to 0 through 2 by SetSslProviderKind; ApplySslProvider turns it
    /// into status bits before each connect.
    /// </summary>
    protected internal int sslProviderKind = 0;

    private bool ignoreUnsupportedTlsVersions = false;

    /// <summary>
    /// 0 means no TLS step is pending. In explicit mode CompleteConnection moves 1 to 2, and the
    /// handshake callbacks set 3, which ends the wait in NegotiateSsl; ResetSession and
    /// CompleteDisconnect clear it.
    /// </summary>
    protected internal int pendingState = 0; // Substate for the control.

    /// <summary>
    /// Requested mode; SetConnectionMode refuses changes while connecting or connected.
    /// </summary>
    private int connectionMode = ModeNone;

    /// <summary>
    /// Mode used by the running connection, computed by ResolveState at the start of each connect.
    /// </summary>
    protected internal int effectiveMode = ModeNone;

    /// <summary>
    /// Selects the client or server side of the handshake and which name NegotiateSsl sends as the
    /// server name.
    /// </summary>
    private bool clientMode = true;
    private bool useDefaultCredentials = false;
    private bool reuseSslSession = false;
    /// <summary>
    /// Include-chain flag for the platform provider; the one below is for the internal engine, and
    /// GetIncludeCertChain picks one by base.HasStatus().
    /// </summary>
    private bool includeCertChainPlatform = false;

    private bool includeCertChainInternal = true;


    /// <summary>
    /// When true, FireSSLServerAuthentication accepts any certificate before checking the pinned
    /// ones.
    /// </summary>
    private bool acceptAnyServerCert = false;

    private bool allowRenegotiation = true;


    /// <summary>
    /// Receives TLS status and server-certificate events on the owning thread; it is set when the
    /// handler object passed in implements ISslEventSink.
    /// </summary>
    private ISslEventSink sslEventSink = null;

    private bool allowPlatformAes = true;
    /// <summary>
    /// Name sent to the server instead of the remote host when it is not empty and the client mode
    /// is on.
    /// </summary>
    private string serverNameOverride = "";
    /// <summary>
    /// ReadResponse sets this to null to start waiting, and ReceiveData stores the completed line
    /// here.
    /// </summary>
    protected internal string receivedLine = "";

    /// <summary>
    /// Null means ReceiveData decodes the response with lineBuffer's own charset; otherwise this
    /// encoding name is used.
    /// </summary>
    private string responseEncoding = null;
    private ICommandEvents commandEvents = null;

    /// <summary>
    /// Passed to AuthCredentials when DetectFirewall reads the system proxy settings.
    /// </summary>
    protected internal bool raiseProxyReadErrors = true;


    private bool useNtlmV2 = false;
    private bool maskSensitive = true;

    /// <summary>
    /// When true, ReceiveData and DeliverFramed use memoryChunkSize as the count of bytes to take
    /// from each buffer instead of the buffer's full length.
    /// </summary>
    public bool reduceMemoryAllocation = false;
    public int memoryChunkSize = 0;
    protected internal string kerberosKdc = "";	// Kerberos KDC value.
    /// <summary>
    /// When above 0, ReadResponse completes as soon as lineBuffer holds at least this many bytes,
    /// even without a line end.
    /// </summary>
    private int expectedResponseLength = 0;
    /// <summary>
    /// When above 0, ReceiveData sends connected data through DeliverFramed so that the read event
    /// sees blocks of exactly this size.
    /// </summary>
    private int frameSize = 0;

    /// <summary>
    /// Holds bytes that do not yet fill a whole frame between calls to DeliverFramed.
    /// </summary>
    private BitWriter frameBuffer = new BitWriter();

    /// <summary>
    /// True only while DeliverFramed is running.
    /// </summary>
    private bool delivering = false;
    /// <summary>
    /// Encoding used to decode the proxy status line in basic-tunnel error messages.
    /// </summary>
    private string httpErrorEncoding = "UTF-8";  // HTTP Error Encoding Scheme
    /// <summary>
    /// Semicolon-separated path list passed to the internal engine through SetServerName.
    /// </summary>
    private string caCertFilePaths = "/etc/ssl/ca-bundle.pem;/etc/pki/tls/certs/ca-bundle.crt;/etc/ssl/certs/ca-certificates.crt;/etc/pki/tls/cacert.pem";
    private bool serverModeFlag = true;
    private bool legacyFlag = false;


    /// <summary>
    /// Registers the handlers, creates the command runner and the connection over the given socket,
    /// and, when a socket is passed, reads the remote address and port from it so the object
    /// describes an already-open link.
    /// </summary>
    public SecureSocketClient (object eventHandlers, System.Net.Sockets.Socket socket, object settings) : base(settings)
    {
      SetEventHandlers(eventHandlers);
      connectionMode = ModeNone;
      commandRunner = new DigestCommandRunner(this);
      connection = new TcpConnection2(this, socket, settings);
      if (socket != null)
      {
        remoteHost = ThreadWaiter.RemoteAddress(socket);
        remotePort = ThreadWaiter.RemotePort(socket);
      }
      // Turns extended protection on for Windows NT when the major version is above 6, or is 6
      // with a minor version above 0; 6.0 and non-Windows platforms keep false.
      if (System.Environment.OSVersion.Platform == System.PlatformID.Win32NT && (System.Environment.OSVersion.Version.Major > 6 || (System.Environment.OSVersion.Version.Major == 6 && System.Environment.OSVersion.Version.Minor > 0)))
      {
          extendedProtection = true;
      }
    }

    /// <summary>
    /// Puts every setting back to its default by calling IsUseMasterThread; the connection, command
    /// runner and event handlers are kept.
    /// </summary>
    public virtual void ResetConnectionState()
    {
      this.IsUseMasterThread();
    }
 
    /// <summary>
    /// Gives each field the same value as its initializer and creates new buffers and settings
    /// objects so nothing from an earlier session remains. extendedProtection ends false here even
    /// where the constructor had set it to true.
    /// </summary>
    protected internal virtual void IsUseMasterThread()
    {
      connectionState = 0;
      tunnelStep = 0;
      connectionOperation = 0;
        
      readEnabled = true;
      lineDelimiter = CryptoBase.EmptyBytes;

      maxLineLength = 2048;
      singleLineMode = false;

      remotePort = 0;
      remoteHost = "";

      localPort = 0;
      localHost = "";
      connectionPending = false;
      socksBoundAddress = "";
        
      // SetTimeoutSeconds is overridden below, so a 60-second timeout also puts the connection in
      // blocking mode.
      this.SetTimeoutSeconds(60);
      domain = "";
        
      ntlmAuthenticator = null;
      noLmResponse = true;
      useSystemSspi = false;
      extendedProtection = false;
      tunnelAuthScheme = 0;

        
      kerberosSpn = "";
            
      firewallSettings = new FirewallSettings2();
      firewallData = CryptoBase.EmptyBytes;

      savedFlowControl = false;
      savedDelimiter = CryptoBase.EmptyBytes;
        
      digestClient = new DigestClient();
      proxyExceptions = "";
        
      this.lineBuffer = new BitWriter();
      proxyResponseBuffer = new BitWriter();
      contentLength = 0;
      contentRead = 0;
      chunked = false;
      firstResponseLine = CryptoBase.EmptyBytes;

      firewallListener = false;
      synchronizeConnectionStatus = false;
       
      outputStream = null;
        
      closeStreamAfterTransfer = true;
      pauseOnSingleLine = true;
      sendingFile = false;
      sslDebugFlag = false;
	  transferActive = false;
		
      bytesSent = 0;
        
      connectionTimeout = 0;
      // With IdleTimeout and IdleMark at 0, the idle check in SleepFor does nothing until they are
      // set again.
      IdleTimeout = 0;
      base.IdleMark = 0;
        
      sslCipherStrength = 40;
      sslSecurityFlags = 0;
        
      certChainFlags = 0;
        
      negotiating = false;
      previousSession = null;

      sslCipherSuites = "*";
      sslProtocols = 4032;
      sslBufferSize = 2048;

      serverCertificate = null;

      #region SSLCommon
      sessionCache = null;

      sessionObject = null;

      tls12SignatureAlgorithms = "sha512-ecdsa,sha512-rsa,sha512-dsa,sha384-ecdsa,sha384-rsa,sha384-dsa,sha256-ecdsa,sha256-rsa,sha256-dsa,sha224-ecdsa,sha224-rsa,sha224-dsa,sha1-ecdsa,sha1-rsa,sha1-dsa";
      tls12SupportedGroups = "ecdhe_secp256r1,ecdhe_secp384r1,ecdhe_secp521r1";

      alpnProtocols = "";

      negotiatedProtocol = "";

      caCerts = "";

      serverCaCerts = "";


      allowWeakDhKeys = false;

      logSslPackets = false;
      sslDebugEnabled = false;
      #endregion


      tls13SignatureAlgorithms = "rsa_pss_sha256,rsa_pss_sha384,rsa_pss_sha512,rsa_pkcs1_sha256,rsa_pkcs1_sha384,rsa_pkcs1_sha512,ecdsa_secp256r1_sha256,ecdsa_secp384r1_sha384,ecdsa_secp521r1_sha512,ed25519,ed448";
      tls13SupportedGroups = "ecdhe_x25519,ecdhe_x448,ecdhe_secp256r1,ecdhe_secp384r1,ecdhe_secp521r1,ffdhe_2048,ffdhe_3072,ffdhe_4096,ffdhe_6144,ffdhe_8192";
      tls13KeyShareGroups = "ecdhe_x25519,ecdhe_secp256r1,ecdhe_secp384r1,ffdhe_2048,ffdhe_3072";

      sslProviderName = "*";

      localCertificate = null;
      secondaryCertificate = null;
      clientCertificate = null;

      pendingState = 0;

      connectionMode = ModeNone;

      effectiveMode = ModeNone;

      clientMode = true;
      useDefaultCredentials = false;
      reuseSslSession = false;
      includeCertChainPlatform = false;

      includeCertChainInternal = true;


      acceptAnyServerCert = false;

      allowRenegotiation = true;


      allowPlatformAes = true;
      serverNameOverride = "";
      receivedLine = "";

      responseEncoding = null;

      raiseProxyReadErrors = true;


      useNtlmV2 = false;

      kerberosKdc = ""; // For Kerberos KDC.
        
      expectedResponseLength = 0;
      frameSize = 0;


      this.frameBuffer = new BitWriter();

      httpErrorEncoding = "UTF-8";  // HTTP Error Encoding Scheme

      caCertFilePaths = "/etc/ssl/ca-bundle.pem;/etc/pki/tls/certs/ca-bundle.crt;/etc/ssl/certs/ca-certificates.crt;/etc/pki/tls/cacert.pem";
      legacyFlag = false;

    }    

    /// <summary>
    /// Gives the connection the same lock object, so both sides of a receive or send lock the same
    /// monitor.
    /// </summary>
    public override void SetSyncRoot(object syncRoot)
    {
      base.SetSyncRoot(syncRoot);
      if (connection != null && connection != null) (connection).SetSyncRoot(syncRoot);
    }

    /// <summary>
    /// A handler object may implement either interface or both; a type that implements neither
    /// leaves the stored handlers unchanged.
    /// </summary>
    public virtual void SetEventHandlers(object eventHandlers)
    {
      if (eventHandlers is ICommandEvents)
      {
        commandEvents = (ICommandEvents) eventHandlers;
      }
      if (eventHandlers is ISslEventSink)
      {
        sslEventSink = (ISslEventSink) eventHandlers;
      }      
    }


    /// <summary>
    /// Clears both handler references, after which the Fire* methods below return without raising
    /// anything.
    /// </summary>
    public virtual void GetCodePage()
    {
      commandEvents = null;
      sslEventSink = null;
    }

    /// <summary>
    /// On the first explicit dispose, disconnects without waiting and ignores any failure. The
    /// connection and the last TLS session are disposed on every call, and base.DisposeCore runs
    /// last.
    /// </summary>
    public override void DisposeCore(bool disposing)
    {
      if (disposing && !IsDisposed)
      {
        try
        {
          this.ConnectOrDisconnect(false, false);
        }
        catch (System.Exception)
        {
          // Best effort.
        }
        commandRunner = null;
      }

      if (connection != null && connection != null)
      {
        ((IDisposable)connection).Dispose();
      }

      #region SSLCommon
      if (previousSession is IDisposable)
      {
        ((IDisposable)previousSession).Dispose();
      }
      #endregion

      base.DisposeCore(disposing);
    }



    /// <summary>
    /// Only affects what SetSingleLineMode does later; it does not change reading by itself.
    /// </summary>
    public void SetAutoRead(bool value)
    {
      pauseOnSingleLine = value;
    }


    public void SetLocalCertName(string value)
    {
      negotiatedProtocol = value;
    }


    public string GetCodePageMode()
    {
      return negotiatedProtocol;
    }

    public bool GetCharsetName()
    {
      return logSslPackets;
    }
    public void SetLogSslPackets(bool value)
    {
      logSslPackets = value;
    }

    /// <summary>
    /// Needs the authenticator that ComputeNtlmToken creates; before the first token it is null.
    /// </summary>
    public string IsUseCustomAWTEventQueue()
    {
      return ntlmAuthenticator.GetTraceText();
    }


    /// <summary>
    /// Matches the entry name against each known setting in turn, and the first match handles it. A
    /// query returns the current value as text and a write stores the value and returns an empty
    /// string. The query-only names (CurrentNTLMUser, RemoteHostIP and the SSLNegotiated values) go
    /// on down the chain when they are not a query, and unmatched names go to the base class.
    /// </summary>
    protected internal override string ApplyConfigProperty(ConfigEntry entry)
    {
      if (entry.HasName("Domain"))
      {
        // IsQuery() marks a read, which returns the current value. A write stores the value and falls
        // through to return an empty string.
        if (entry.IsQuery())
        {
          return domain;
        }
        domain = entry.Text();
      }
      else if (entry.HasName("ShareLocalPort"))
      {
        if (entry.IsQuery())
        {
          return ((BufferedConnection)connection).IsKeepAlive().ToString() ?? "";
        }
        ((BufferedConnection) connection).SetKeepAlive(entry.AsBool());
      }
      else if (entry.HasName("LocalHost"))
      {
        if (entry.IsQuery())
        {
          return GetLocalHostName();
        }
        SetLocalHost(entry.Value());
      }
      else if (entry.HasName("LocalPort"))
      {
        if (entry.IsQuery())
        {
          return GetLocalPort().ToString() ?? "";
        }
        SetLocalPort(entry.AsInt());
      }
      else if (entry.HasName("FirewallData"))
      {
        if (entry.IsQuery())
        {
          return ByteArrayHelper.Utf8String(GetInitialData());
        }
        SetInitialData(ByteArrayHelper.Utf8Bytes(entry.Text()));
      }
      else if (entry.HasName("FirewallListener"))
      {
        if (entry.IsQuery())
        {
          return GetFirewallListener().ToString() ?? "";
        }
        SetFirewallListener(entry.AsBool());
      }
      else if (entry.HasName("SingleLineMode"))
      {
        if (entry.IsQuery())
        {
          return GetSingleLineMode().ToString() ?? "";
        }
        SetSingleLineMode(entry.AsBool());
      }
      else if (entry.HasName("TcpNoDelay"))
      {
        if (entry.IsQuery())
        {
          return this.GetTcpNoDelay().ToString() ?? "";
        }
        this.SetTcpNoDelay(entry.AsBool());
      }
      else if (entry.HasName("InBufferSize"))
      {
        if (entry.IsQuery())
        {
          return this.GetInBufferSize().ToString() ?? "";
        }
        this.SetInBufferSize(entry.AsInt());
      }
      else if (entry.HasName("OutBufferSize"))
      {
        if (entry.IsQuery())
        {
          return GetOutBufferSize().ToString() ?? "";
        }
        this.SetOutBufferSize(entry.AsInt());
      }
      else if (entry.HasName("MaxLineLength"))
      {
        if (entry.IsQuery())
        {
          return GetMaxLineLength().ToString() ?? "";
        }
        SetMaxLineLength(entry.AsInt());
      }
      else if (entry.HasName("UseHTTPPolicyFileMethod"))
      {
        if (entry.IsQuery())
        {
          return GetHttpPolicyFileMethod().ToString() ?? "";
        }
        this.SetHttpPolicyFileMethod(entry.AsBool());
      }
      else if (entry.HasName("hf13FireConnectionStatusFromMainThread") || entry.HasName("SynchronizeConnectionStatusEvent"))
      {
        if (entry.IsQuery())
        {
          return synchronizeConnectionStatus.ToString() ?? "";
        }
        synchronizeConnectionStatus = entry.AsBool();
      }
      else if (entry.HasName("HF12FireFromMasterThread"))
      {
        if (entry.IsQuery())
        {
          return base.IsUseMasterThread().ToString() ?? "";
        }
        base.SetUseMasterThread(entry.AsBool());
      }
      else if (entry.HasName("UseIPv6"))
      {
        if (entry.IsQuery())
        {
          return GetUseIPv6().ToString() ?? "";
        }
        // The strings "2" and "3" select an IP version number through SetIpVersion, and any other
        // value is read as a true or false switch.
        if (entry.Value().Trim().Equals("2") || 
          entry.Value().Trim().Equals("3"))
        {
          SetIpVersion(entry.AsInt());
        }
        else
        {
          SetUseIPv6(entry.AsBool());
        }
      }
      else if (entry.HasName("MaxTransferRate"))
      {
        if (entry.IsQuery())
        {
          return this.GetMaxTransferRate().ToString() ?? "";
        }
        SetMaxTransferRate(entry.AsLong());
      }
      else if (entry.HasName("RaiseProxyReadErrors"))
      {
        if (entry.IsQuery())
        {
          return raiseProxyReadErrors.ToString() ?? "";
        }
        raiseProxyReadErrors = entry.AsBool();
      }
      else if (entry.HasName("RecvBufferSize"))
      {
        TcpConnection2 socket = connection;
        if (entry.IsQuery())
        {
          return socket.IsMonoRuntime().ToString() ?? "";
        }
        socket.SetReceiveBufferSize(entry.AsInt());
      }
      else if (entry.HasName("IgnoreResetErrors"))
      {
        if (entry.IsQuery())
        {
          return connection.IsEnabled().ToString() ?? "";
        }
        ((BufferedConnection) connection).SetEnabled(entry.AsBool());
      }
      else if (entry.HasName("Blocking"))
      {
        if (entry.IsQuery())
        {
          return connection.GetBlocking().ToString() ?? "";
        }
        connection.SetBlocking(entry.AsBool());
      }
      else if (entry.HasName("ForceDisconnectOnSSLExpiredContext"))
      {
        if (entry.IsQuery())
        {
          return IsSynchronizeEvents().ToString() ?? "";
        }
        SetForceDisconnect(entry.AsBool());
      }
      else if (entry.HasName("CertChainFlags"))
      {
        if (entry.IsQuery())
        {
          return certChainFlags.ToString() ?? "";
        }
        certChainFlags = entry.AsInt();
      }
      else if (entry.HasName("GracefullyShutDownSSL"))
      {
        if (entry.IsQuery())
        {
          return connection.IsSuppressEvents().ToString() ?? "";
        }
        connection.SetSuppressEvents(entry.AsBool());
      }
      else if (entry.HasName("SSLAlgorithmList"))
      {
        if (entry.IsQuery())
        {
          return GetSslCipherSuites();
        }
        this.SetSslCipherSuites(entry.Text());
      }
      else if (entry.HasName("SSLSecurityFlags"))
      {
        if (entry.IsQuery())
        {
          return GetSslSecurityFlags().ToString() ?? "";
        }
        SetSslSecurityFlags(entry.AsInt());
      }
      else if (entry.HasName("CurrentNTLMUser") && entry.IsQuery())
      {
        return ntlmAuthenticator == null ? "" : ntlmAuthenticator.GetSystemUserName();
      }
      else if (entry.HasName("TLS12SignatureAlgorithms"))
      {
        if (entry.IsQuery())
        {
          return tls12SignatureAlgorithms;
        }
        tls12SignatureAlgorithms = SslEngine.ValidateTls12SigAlgs(entry.Value());
      }
      else if (entry.HasName("ALPNExtension"))
      {
        if (entry.IsQuery())
        {
          return alpnProtocols;
        }
        alpnProtocols = entry.Value();
      }
      else if (entry.HasName("SSLExtensions"))
      {
        if (entry.IsQuery())
        {
          return ByteArrayHelper.DecodeText(sslExtensions) ?? "";
        }
        sslExtensions = ByteArrayHelper.EncodeText(entry.Value());
      }
      else if (entry.HasName("AllowWeakDHKeys"))
      {
        if (entry.IsQuery())
        {
          return allowWeakDhKeys.ToString() ?? "";
        }
        allowWeakDhKeys = entry.AsBool();
      }
      else if (entry.HasName("SSLIncludeCertChain"))
      {
        if (entry.IsQuery())
        {
          return GetIncludeCertChain().ToString() ?? "";
        }
        SetIncludeCertChain(entry.AsBool());
      }
      else if (entry.HasName("SSLEnabledCipherSuites"))
      {
        if (entry.IsQuery())
        {
          return GetSslCipherSuites();
        }
        this.SetSslCipherSuites(entry.Text());
      }
      else if (entry.HasName("ReuseSSLSession"))
      {
        if (entry.IsQuery())
        {
          return GetReuseSslSession().ToString() ?? "";
        }
        SetReuseSslSession(entry.AsBool());
      }
      else if (entry.HasName("SSLProvider"))
      {
        if (entry.IsQuery())
        {
          return GetSslProvider() ?? "";
        }
        this.SetSslProvider(entry.Value());
      }
      else if (entry.HasName("SSLCipherStrength"))
      {
        if (entry.IsQuery())
        {
          return GetSslCipherStrength().ToString() ?? "";
        }
        this.SetSslCipherStrength(entry.AsInt());
      }
      else if (entry.HasName("SSLEnabledProtocols"))
      {
        if (entry.IsQuery())
        {
          return GetSslProtocols().ToString() ?? "";
        }
        SetSslProtocols(entry.AsInt());
      }
      else if (entry.HasName("SSLClientMode"))
      {
        if (entry.IsQuery())
        {
          return GetClientMode().ToString() ?? "";
        }
        this.SetClientMode(entry.AsBool());
      }
      else if (entry.HasName("SSLKeyLogFile"))
      {
        if (entry.IsQuery())
        {
          return sslKeyLogFile;
        }
        sslKeyLogFile = entry.Value();
      }
      else if (entry.HasName("UseDefaultCredentials"))
      {
        if (entry.IsQuery())
        {
          return GetDefaultCredentialFlag().ToString() ?? "";
        }
        SetUseDefaultCredentials(entry.AsBool());
      }
      else if (entry.HasName("AcceptAnyServerCert"))
      {
        if (entry.IsQuery())
        {
          return GetAcceptAnyServerCert().ToString() ?? "";
        }
        SetAcceptAnyServerCert(entry.AsBool());
      }
      else if (entry.HasName("SSLEnableRenegotiation"))
      {
        if (entry.IsQuery())
        {
          return GetSslRenegotiation().ToString() ?? "";
        }
        this.SetSslRenegotiation(entry.AsBool());
      }
      else if (entry.HasName("ExtendedProtection"))
      {
        if (entry.IsQuery())
        {
          return extendedProtection.ToString() ?? "";
        }
        extendedProtection = entry.AsBool();
      }
      else if (entry.HasName("FirewallAutoDetect"))
      {
        // Each firewall entry creates a settings object when the field is null, so these entries
        // still work after SetFirewallSettings(null).
        if (firewallSettings == null)
        {
          firewallSettings = new FirewallSettings2();
        }
        if (entry.IsQuery())
        {
          return firewallSettings.IsAutoDetect().ToString() ?? "";
        }
        firewallSettings.SetAutoDetect(entry.AsBool());
      }
      else if (entry.HasName("FirewallType"))
      {
        if (firewallSettings == null)
        {
          firewallSettings = new FirewallSettings2();
        }
        if (entry.IsQuery())
        {
          return firewallSettings.GetFirewallType().ToString() ?? "";
        }
        firewallSettings.SetFirewallType(entry.AsInt());
      }
      else if (entry.HasName("FirewallHost"))
      {
        if (firewallSettings == null)
        {
          firewallSettings = new FirewallSettings2();
        }
        if (entry.IsQuery())
        {
          return firewallSettings.GetHost();
        }
        firewallSettings.SetHost(entry.Value());
      }
      else if (entry.HasName("FirewallPort"))
      {
        if (firewallSettings == null)
        {
          firewallSettings = new FirewallSettings2();
        }
        if (entry.IsQuery())
        {
          return firewallSettings.GetPort().ToString() ?? "";
        }
        firewallSettings.SetPort(entry.AsInt());
      }
      else if (entry.HasName("FirewallUser"))
      {
        if (firewallSettings == null)
        {
          firewallSettings = new FirewallSettings2();
        }
        if (entry.IsQuery())
        {
          return firewallSettings.GetUser();
        }
        firewallSettings.SetUser(entry.Value());
      }
      else if (entry.HasName("FirewallPassword"))
      {
        if (firewallSettings == null)
        {
          firewallSettings = new FirewallSettings2();
        }
        if (entry.IsQuery())
        {
          return firewallSettings.GetPassword();
        }
        firewallSettings.SetPassword(entry.Value());
      }
      else if (entry.HasName("FirewallTunnelDigestAuthURI"))
      {
        if (firewallSettings == null)
        {
          firewallSettings = new FirewallSettings2();
        }
        if (entry.IsQuery())
        {
          return firewallSettings.GetDomain();
        }
        firewallSettings.SetDomain(entry.Text());
      }
      else if (entry.HasName("FirewallAuthorization"))
      {
        if (firewallSettings == null)
        {
          firewallSettings = new FirewallSettings2();
        }
        if (entry.IsQuery())
        {
          return firewallSettings.GetAuthorization();
        }
        firewallSettings.SetAuthorization(entry.Value());
      }
      else if (entry.HasName("FirewallTunnelAuthScheme"))
      {
        if (firewallSettings == null)
        {
          firewallSettings = new FirewallSettings2();
        }
        if (entry.IsQuery())
        {
          // The query works the scheme out from the firewall type: Digest gives 1, Ntlm gives 4
          // and Negotiate gives 5, while any other type, including none or a SOCKS type, reports
          // the basic scheme 3.
          if (firewallSettings.GetFirewallType() == FirewallDigest)
          {
            return AuthSchemeDigest.ToString() ?? "";
          }
          if (firewallSettings.GetFirewallType() == FirewallNtlm)
          {
            return AuthSchemeNtlm.ToString() ?? "";
          }
          if (firewallSettings.GetFirewallType() == FirewallNegotiate)
          {
            return AuthSchemeNegotiate.ToString() ?? "";
          }
          return AuthSchemeBasic.ToString() ?? "";
        }
        // A write maps the scheme back to a firewall type, with the basic scheme 3 selecting the
        // plain tunnel; any other number, such as 2, throws error 202.
        int scheme = entry.AsInt();
        if (scheme == AuthSchemeBasic)
        {
          firewallSettings.SetFirewallType(FirewallTunnel);
        }
        else if (scheme == AuthSchemeDigest)
        {
          firewallSettings.SetFirewallType(FirewallDigest);
        }
        else if (scheme == AuthSchemeNtlm)
        {
          firewallSettings.SetFirewallType(FirewallNtlm);
        }
        else if (scheme == AuthSchemeNegotiate)
        {
          firewallSettings.SetFirewallType(FirewallNegotiate);
        }
        else
        {
          throw new CryptoException(202, "Invalid FirewallTunnelAuthScheme value(" + scheme + ")");
        }
      }
      else if (entry.HasName("CloseStreamAfterTransfer"))
      {
        if (entry.IsQuery())
        {
          return closeStreamAfterTransfer.ToString() ?? "";
        }
        closeStreamAfterTransfer = entry.AsBool();
      }
      else if (entry.HasName("UseSystemSSPI"))
      {
        if (entry.IsQuery())
        {
          return useSystemSspi.ToString() ?? "";
        }
        useSystemSspi = entry.AsBool();
      }
      else if (entry.HasName("KerberosSPN"))
      {
        if (entry.IsQuery())
        {
          return kerberosSpn;
        }
        kerberosSpn = entry.Value();
      }
      else if (entry.HasName("TCPKeepAlive"))
      {
        if (entry.IsQuery())
        {
          bool flag = GetTcpKeepAlive();
          return flag.ToString() ?? "";
        }
        SetTcpKeepAlive(entry.AsBool());
      }
      else if (entry.HasName("KeepAliveTime"))
      {
        if (entry.IsQuery())
        {
          int number = GetKeepAliveTime();
          return number.ToString() ?? "";
        }
        SetKeepAliveTime(entry.AsInt());
      }
      else if (entry.HasName("KeepAliveInterval"))
      {
        if (entry.IsQuery())
        {
          int number = GetKeepAliveInterval();
          return number.ToString() ?? "";
        }
        SetKeepAliveInterval(entry.AsInt());
      }
      else if (entry.HasName("LingerTime"))
      {
        if (entry.IsQuery())
        {
          int number = GetLingerTime();
          return number.ToString() ?? "";
        }
        this.SetLingerTime(entry.AsInt());
      }
      else if (entry.HasName("Linger"))
      {
        if (entry.IsQuery())
        {
          bool flag = GetLinger();
          return flag.ToString() ?? "";
        }
        this.SetLinger(entry.AsBool());
      }
      else if (entry.HasName("NoLMResponseNTLMv1"))
      {
        if (entry.IsQuery())
        {
          return noLmResponse.ToString() ?? "";
        }
        noLmResponse = entry.AsBool();
      }
      else if (entry.HasName("UseNTLMV2"))
      {
        if (entry.IsQuery())
        {
          bool flag = this.GetNtlmV2Enabled();
          return flag.ToString() ?? "";
        }
        this.SetNtlmV2Enabled(entry.AsBool());
      }
      else if (entry.HasName("KerberosKDC"))
      {
        if (entry.IsQuery())
        {
          return kerberosKdc;
        }
        kerberosKdc = entry.Value();
      }
      else if ((entry.HasName("KerberosLog") || entry.HasName("NegotiateLog")) && entry.IsQuery())
      {
        // With no authenticator yet, this branch returns nothing and falls through to the empty
        // string at the end.
        if (ntlmAuthenticator != null) return ntlmAuthenticator.GetTraceText();
      }
      else if (entry.HasName("HTTPErrorEncoding"))
      {
        if (entry.IsQuery())
        {
          return httpErrorEncoding;
        }
        httpErrorEncoding = entry.Value();
      }
      else if (entry.HasName("ConnectionTimeout"))
      {
        if (entry.IsQuery())
        {
          return connectionTimeout.ToString() ?? "";
        }
        connectionTimeout = entry.AsInt();
      }
      else if (entry.HasName("CACertFilePaths"))
      {
        if (entry.IsQuery())
        {
          return caCertFilePaths ?? "";
        }
        caCertFilePaths = entry.Text();
      }
      else if (entry.HasName("TLS13SignatureAlgorithms"))
      {
        if (entry.IsQuery())
        {
          return tls13SignatureAlgorithms;
        }
        tls13SignatureAlgorithms = SslEngine.ValidateTls13SigAlgs(entry.Value());
      }
      else if (entry.HasName("TLS13KeyShareGroups"))
      {
        if (entry.IsQuery()) return tls13KeyShareGroups;
        tls13KeyShareGroups = SslEngine.ValidateSupportedGroups(entry.Value(), true);
      }
      else if (entry.HasName("TLS13SupportedGroups"))
      {
        if (entry.IsQuery()) return tls13SupportedGroups;
        tls13SupportedGroups = SslEngine.ValidateSupportedGroups(entry.Value(), true);
      }
      else if (entry.HasName("TLS12SupportedGroups"))
      {
        if (entry.IsQuery()) return tls12SupportedGroups;
        tls12SupportedGroups = SslEngine.ValidateSupportedGroups(entry.Value(), false);
      }
      else if (entry.HasName("LogSSLPackets"))
      {
        if (entry.IsQuery()) return logSslPackets.ToString() ?? "";
        logSslPackets = entry.AsBool();
      }
      else if (entry.HasName("SSLDebugEnabled"))
      {
        if (entry.IsQuery()) return sslDebugEnabled.ToString() ?? "";
        sslDebugEnabled = entry.AsBool();
      }
      else if (entry.HasName("ProxyExceptionsList"))
      {
        if (entry.IsQuery())
        {
          return GetProxyExceptions();
        }
        this.SetProxyExceptions(entry.Text());
      }
      else if (entry.HasName("MaskSensitiveData") || entry.HasName("MaskSensitive"))
      {
        if (entry.IsQuery())
        {
          bool flag = GetMaskSensitiveData();
          return flag.ToString() ?? "";
        }
        SetMaskSensitive(entry.AsBool());
      }
      else if (entry.HasName("AllowPlatformAES"))
      {
        if (entry.IsQuery())
        {
          return allowPlatformAes.ToString() ?? "";
        }
        allowPlatformAes = entry.AsBool();
      }
      else if (entry.HasName("ReduceMemoryAllocation"))
      {
        if (entry.IsQuery())
        {
          return reduceMemoryAllocation.ToString() ?? "";
        }
        reduceMemoryAllocation = entry.AsBool();
      }
      else if (entry.HasName("CACerts") || entry.HasName("SSLCACerts"))
      {
        if (entry.IsQuery())
        {
          return caCerts;
        }
        caCerts = entry.Text();
      }
      else if (entry.HasName("SSLServerCACerts") || entry.HasName("SSLClientCACerts"))
      {
        if (entry.IsQuery())
        {
          return serverCaCerts;
        }
        serverCaCerts = entry.Text();
      }
      else if (entry.HasName("SSLExcludedCACerts"))
      {
        if (entry.IsQuery())
        {
          return certOptions.ExpectedChecksum;
        }
        certOptions.ExpectedChecksum = entry.Text();
      }
      else if (entry.HasName("CheckCRL") || entry.HasName("SSLCheckCRL"))
      {
        if (entry.IsQuery())
        {
          return certOptions.QopOption.ToString() ?? "";
        }
        certOptions.QopOption = entry.AsInt();
      }
      else if (entry.HasName("CheckOCSP") || entry.HasName("SSLCheckOCSP"))
      {
        if (entry.IsQuery())
        {
          return certOptions.AlgorithmOption.ToString() ?? "";
        }
        certOptions.AlgorithmOption = entry.AsInt();
      }
      else if (entry.HasName("RemoteHostIP") && entry.IsQuery())
      {
        return GetRemoteHostIp();
      }
      else if (entry.IsQuery() && (entry.HasName("SSLNegotiatedVersion") || entry.HasName("SSLNegotiatedCipher") || entry.HasName("SSLNegotiatedCipherEncAlg") || entry.HasName("SSLNegotiatedCipherSuite") || entry.HasName("SSLNegotiatedKeySize") || entry.HasName("SSLNegotiatedKeyExchange") || entry.HasName("SSLNegotiatedKeyExchangeSize")))
      {
        // The negotiated values come from the table saved on the connection.
        // SSLNegotiatedCipherEncAlg reuses the SSLNegotiatedCipher entry, and a missing table or
        // key gives an empty string.
        System.Collections.Hashtable table = null;
        if (connection != null) table = connection.GetSavedTable();
        if (table == null) return "";
        if (entry.HasName("SSLNegotiatedCipherEncAlg") && table.ContainsKey("SSLNegotiatedCipher")) return (string)ThreadWaiter.Lookup(table, "SSLNegotiatedCipher");
        if (!table.ContainsKey(entry.WithoutTarget())) return "";
        return (string)ThreadWaiter.Lookup(table, entry.WithoutTarget());
      }
      else if (entry.HasName("IgnoreUnsupportedTLSVersions"))
      {
        if (entry.IsQuery()) return ignoreUnsupportedTlsVersions.ToString() ?? "";
        ignoreUnsupportedTlsVersions = entry.AsBool();
      }
      else if (entry.HasName("SSLUseExtendedMasterSecret"))
      {
        if (entry.IsQuery()) return certOptions.UseSessionAlgorithms.ToString() ?? "";
        certOptions.UseSessionAlgorithms = entry.AsBool();
      }
      else if (entry.HasName("SSLRequireReuseSSLSession"))
      {
        if (entry.IsQuery()) return certOptions.IsVerbose.ToString() ?? "";
        certOptions.IsVerbose = entry.AsBool();
      }
      else
      {
        return base.ApplyConfigProperty(entry);
      }

      return "";
    }

    internal void SetBlocking(bool value)
    {
      connection.SetBlocking(value);
    }

    internal bool IsWindowsPlatform()
    {
      return connection.GetBlocking();
    }

    internal bool IsSynchronizeEvents()
    {
      return connection.IsKeepOpen();
    }

    internal void SetForceDisconnect(bool value)
    {
      connection.SetKeepOpen(value);
    }


    public virtual void SetConnectTimeout(int value)
    {
      connectionTimeout = value;
    }

    /// <summary>
    /// Returns connectionTimeout. CompleteConnection uses it as the handshake timeout when it is
    /// positive; it is separate from base.HasStatus(), which NegotiateSsl reads to choose the
    /// internal engine.
    /// </summary>
    public virtual int HasStatus()
    {
      return connectionTimeout;
    }

    public string GetError()
    {
      return tls12SupportedGroups;
    }

    public void SetDescription(string value)
    {
      tls12SupportedGroups = value;
    }

    public string UpdateIdleMark()
    {
      return tls13SignatureAlgorithms;
    }

    public void SetTls13SignatureAlgorithms(string value)
    {
      tls13SignatureAlgorithms = value;
    }

    public string GetTls13KeyShareGroups()
    {
      return tls13KeyShareGroups;
    }

    public void SetTls13KeyShareGroups(string value)
    {
      tls13KeyShareGroups = value;
    }

    public string GetTls13SupportedGroupsList()
    {
      return tls13SupportedGroups;
    }

    public void SetTls13SupportedGroupsList(string value)
    {
      tls13SupportedGroups = value;
    }


    public string ThrowPendingErrors()
    {
      return serverCaCerts;
    }

    public void SetSslServerCaCerts(string value)
    {
      serverCaCerts = value;
    }

    public string IsMacOSX()
    {
      return caCerts;
    }

    public void SetThreadCulture(string value)
    {
      caCerts = value;
    }
    public bool IsMonoRuntime()
    {
      return allowWeakDhKeys;
    }

    public void SetAllowWeakDhKeys(bool value)
    {
      allowWeakDhKeys = value;
    }
    public void SetNtlmV2Enabled(bool value)
    {
      useNtlmV2 = value;
    }

    public bool GetNtlmV2Enabled()
    {
      return useNtlmV2;
    }

    public void SetUseIPv6(bool value)
    {
      connection.SetUseIPv6(value);
    }

    public bool GetUseIPv6()
    {
      return connection.GetCodePage();
    }
    public int GetRemotePortValue()
    {
      return connection.GetIPVersion();
    }

    public void SetIpVersion(int value)
    {
      connection.SetIPVersion(value);
    }

    public string GetHttpErrorEncoding()
    {
      return httpErrorEncoding;
    }

    public void SetMaskSensitive(bool value)
    {
      maskSensitive = value;
    }

    public virtual bool GetMaskSensitiveData()
    {
      return maskSensitive;
    }


    public string GetSslKeyLogFile()
    {
      return sslKeyLogFile;
    }

    public void SetSslKeyLogFile(string value)
    {
      sslKeyLogFile = value;
    }

    public DigestOptions GetSslCertOptions()
    {
      return certOptions;
    }
    public void SetSslCertOptions(DigestOptions value)
    {
      certOptions = value;
    }


    /// <summary>
    /// When popping leaves no owning thread, runs whatever the command runner has queued so that no
    /// scheduled event is left waiting.
    /// </summary>
    internal override void PopThread()
    {
      base.PopThread();
      if (CurrentThread == null)
      {
        commandRunner.ExecutePending();
      }
    }

    internal override void SleepFor(int milliseconds)
    {
        try
        {
            base.SleepFor(milliseconds);
            if (IdleTimeout > 0 && base.IdleMark > 0 && IsConnected())
            {
                // Example: with a TimeoutMultiplier of 1000, IdleMark 50000 and IdleTimeout 30,
                // remaining is 80000 minus the current time, so at time 80000 or later the session
                // disconnects without waiting.
                long remaining = base.IdleMark + IdleTimeout * TimeoutMultiplier - ArrayHelper.NowMillis();
                if (remaining <= 0)
                {
                    // The inactivity period has elapsed.
                    this.ConnectOrDisconnect(false, false);
                }
            }
        }
        finally
        {
          // Only the owning thread lets the connection process its work, runs the queued events
          // and rethrows errors stored by other threads; other threads just return after sleeping.
          if (ThreadWaiter.CurrentThread() == CurrentThread)
          {
            lock (SyncRoot)
            {
              connection.RequestProcessing();
            }
            commandRunner.ExecutePending();
            base.ThrowPendingErrors();
          }
        }
    }

    protected internal void DrainBufferedData()
    {
      // Polls in 20 ms steps for at most the timeout times TimeoutMultiplier, while either the
      // session or the firewall is still connected; e.g. with a timeout of 1 and a multiplier of
      // 1000 that is at most 50 rounds.
      int remaining = this.GetTimeoutSeconds() * TimeoutMultiplier;
      while (remaining > 0 && (IsConnected() || (firewallSettings != null && firewallSettings.IsConnected())))
      {
        lock (SyncRoot)
        {
          ThreadWaiter.WaitOn(SyncRoot, 20);
        }
        remaining -= 20;
        // As in SleepFor, only the owning thread pumps the connection and runs queued events
        // between waits.
        if (ThreadWaiter.CurrentThread() == CurrentThread)
        {
          lock (SyncRoot)
          {
            connection.RequestProcessing();
          }
          commandRunner.ExecutePending();
        }
      }
    }

    public bool GetCloseStreamAfterTransfer()
    {
      return closeStreamAfterTransfer;
    }

    public void SetCloseStreamAfterTransfer(bool value)
    {
      closeStreamAfterTransfer = value;
    }

    public bool GetSingleLineMode()
    {
      return singleLineMode;
    }

    /// <summary>
    /// Turning single-line mode on also pauses reading when pauseOnSingleLine is set. The
    /// connection's flow control changes now only when connected; otherwise RestoreLineSettings
    /// applies it when a connect completes.
    /// </summary>
    public void SetSingleLineMode(bool value)
    {
      lock (SyncRoot)
      {
        singleLineMode = value;
        if (value && pauseOnSingleLine)
        {
          this.SetIdleRead(false);
        }
        bool connected = connectionState == StateConnected;

        if (connected)
        {
          ((BufferedConnection) connection).SetFlowControlled(value);
        }
      }
    }

    /// <summary>
    /// Allowed only while closed or disconnecting, because the flag decides between the SOCKS5 bind
    /// and connect requests during the handshake.
    /// </summary>
    public void SetFirewallListener(bool value)
    {
      lock (SyncRoot)
      {
        if (connectionState == StateClosed || connectionState == StateDisconnecting)
        {
          firewallListener = value;
        }
        else
        {
          throw new CryptoException(211, "Action impossible in control's present state.");
        }
      }
    }

    public bool GetFirewallListener()
    {
      return firewallListener;
    }

    public void SetProxyExceptions(string value)
    {
      proxyExceptions = value;
    }

    public string GetProxyExceptions()
    {
      return proxyExceptions;
    }

    public virtual string GetKerberosSpn()
    {
      return kerberosSpn;
    }

    public virtual void SetKerberosSpn(string value)
    {
      kerberosSpn = value;
    }


    /// <summary>
    /// base.HasStatus() picks which flag to use, so a value set while one provider is active does
    /// not change the other provider's flag.
    /// </summary>
    public bool GetIncludeCertChain()
    {
      return base.HasStatus() ? includeCertChainInternal : includeCertChainPlatform;
    }

    public void SetIncludeCertChain(bool value)
    {
      if (base.HasStatus()) includeCertChainInternal = value;
      else includeCertChainPlatform = value;
    }

    /// <summary>
    /// Copies only the two include-chain flags from the other client; no other setting is copied.
    /// </summary>
    public void CopySslSettingsFrom(SecureSocketClient other)
    {
      includeCertChainPlatform = other.includeCertChainPlatform;
      includeCertChainInternal = other.includeCertChainInternal;
    }


    public bool GetReuseSslSession()
    {
      return reuseSslSession;
    }

    public void SetReuseSslSession(bool value)
    {
      reuseSslSession = value;
    }

    /// <summary>
    /// Refused while connecting or connected with error 212; OnConfigChanged runs only when the
    /// value really changes.
    /// </summary>
    public virtual void SetConnectionMode(int value)
    {
      lock (SyncRoot)
      {
        if (connectionState == StateConnecting || connectionState == StateConnected)
        {
          throw new CryptoException(212, "Action impossible while connected.");
        }
        if (value != connectionMode)
        {
          connectionMode = value;
          OnConfigChanged();
        }
      }
    }

    public virtual int GetConnectionMode()
    {
      return connectionMode;
    }

    public bool GetConnectionModeFlag()
    {
      return connectionMode != ModeNone;
    }

    /// <summary>
    /// Switching on applies tunnelAuthScheme as the mode, which is ModeAutomatic at the default 0,
    /// and switching off applies ModeNone; asking for the current state does nothing.
    /// </summary>
    public void SetConnectionModeFlag(bool value)
    {
      if (GetConnectionModeFlag() != value)
      {
        this.SetConnectionMode(value ? tunnelAuthScheme : ModeNone);
      }
    }

    /// <summary>
    /// Called at the start of each connect, so a mode change made while closed takes effect on the
    /// next connect.
    /// </summary>
    internal virtual void ResolveState()
    {
      effectiveMode = connectionMode == ModeAutomatic ? ModeImplicit : connectionMode;
    }

    public bool GetClientMode()
    {
      return clientMode;
    }

    public void SetClientMode(bool value)
    {
      clientMode = value;
    }

    public bool GetSslRenegotiation()
    {
      return allowRenegotiation;
    }

    public void SetSslRenegotiation(bool value)
    {
      allowRenegotiation = value;
    }

    public void SetAllowPlatformAes(bool value)
    {
      allowPlatformAes = value;
    }

    public bool GetAllowPlatformAes()
    {
      return allowPlatformAes;
    }

    public bool GetDefaultCredentialFlag()
    {
      return useDefaultCredentials;
    }

    public void SetUseDefaultCredentials(bool value)
    {
      useDefaultCredentials = value;
    }

    public virtual void SetLocalCertificate(Certificate4 value)
    {
      localCertificate = value;
    }

    public virtual Certificate4 GetLocalCertificate()
    {
      return localCertificate;
    }

    public Certificate4 GetLocalCertificateOrDefault()
    {
      return localCertificate;
    }

    public virtual Certificate4 GetClientCertificate()
    {
      return clientCertificate;
    }

    public int GetSslProviderKind()
    {
      return sslProviderKind;
    }

    /// <summary>
    /// Returns early when the value is unchanged, before any check. Kind 1 is refused while
    /// platform security is off, and anything outside 0 to 2 throws error 202.
    /// </summary>
    public void SetSslProviderKind(int value)
    {
      if (value == sslProviderKind) return;
      if (!CryptoBase.UsePlatformSecurity && value == 1)
          throw new CryptoException(202, "The value set for SSLProvider is not compatible with the value set for UseInternalSecurityAPI");
      if (value < 0 || value > 2)
      {
        throw new CryptoException(202, "Invalid value for SSLProvider");
      }
      sslProviderKind = value;
    }

    /// <summary>
    /// Null clears the certificate. Otherwise it must hold a private key, must not come from a
    /// smart-card store, and must have either an accessible store or a non-zero native handle, or
    /// it throws 223, 702 or 281.
    /// </summary>
    public virtual void SetClientCertificate(Certificate4 value)
    {
      if (value != null)
      {
        if (!value.IsKeyStored())
        {
          throw new CryptoException(223, "SSLCert must have a private key.");
        }
        else if (value.IsSmartCardStore())
        {
          throw new CryptoException(702, "PKCS11 certificates are not yet supported for this operation.");
        }
        else if (!value.IsStoreAccessible() && value.GetNativeHandle() == System.IntPtr.Zero)
        {
          throw new CryptoException(281, "SSLCert must have an X509 certificate.");
        }
      }
      clientCertificate = value;
    }

    public void SetSslProviderName(string value)
    {
      lock (SyncRoot)
      {
        sslProviderName = StringUtil.OrEmpty(value);
      }
    }

    /// <summary>
    /// The stored value "*" is reported as a fixed provider display name; any other value is
    /// returned unchanged.
    /// </summary>
    public string GetSslProviderName()
    {
      if (sslProviderName.Equals("*"))
      {
        return "Microsoft Unified Security Protocol Provider";
      }
      else
      {
      return sslProviderName;
      }
    }

    /// <summary>
    /// Comparisons ignore case. "Internal" switches platform security off through
    /// CryptoBase.UsePlatformSecurity, which is reached through the type and so applies beyond this
    /// instance. "InternalThisInstance" sets only this instance's status flag, and any other value
    /// switches platform security on and records the provider name.
    /// </summary>
    public void SetSslProvider(string value)
    {
      lock (SyncRoot)
      {
        if (ByteArrayHelper.SameIgnoringCase(value, "Internal"))
        {
          CryptoBase.UsePlatformSecurity = false;
          return;
        }
        else if (ByteArrayHelper.SameIgnoringCase(value, "InternalThisInstance"))
        {
          base.SetStatusFlag(true);
          return;
        }
        CryptoBase.UsePlatformSecurity = true;
        SetSslProviderName(value);
      }
    }

    public string GetSslProvider()
    {
      // Reports "Internal" whenever base.HasStatus() is set, whatever provider name is stored.
      if (base.HasStatus()) return "Internal"; else return GetSslProviderName();
    }


    public void SetAcceptAnyServerCert(bool value)
    {
      acceptAnyServerCert = value;
    }

    public bool GetAcceptAnyServerCert()
    {
      return acceptAnyServerCert;
    }
    
    public virtual void OnSetBlockingFlag(bool value)
    {
    }

    public virtual bool IsCertChainAvailable()
    {
      return false;
    }


    public virtual Certificate4 GetRemoteCertificate()
    {
      return serverCertificate;
    }

    public void SetSslCipherStrength(int value)
    {
      sslCipherStrength = value;
    }

    public int GetSslCipherStrength()
    {
      return sslCipherStrength;
    }

    public string GetSslCipherSuites()
    {
      return sslCipherSuites;
    }
    public void SetSslCipherSuites(string value)
    {
      sslCipherSuites = value;
    }

    /// <summary>
    /// Status bit 2 is set only when every Tls13Protocols bit is present; a value with only some of
    /// those bits clears it.
    /// </summary>
    public void SetSslProtocols(int value)
    {
      if ((value & Tls13Protocols) == Tls13Protocols)
          base.Status |= 2;
      else
          base.Status &= ~2;

      sslProtocols = value;
    }

    public int GetSslProtocols()
    {
      return sslProtocols;
    }


    public void SetSslSecurityFlags(int value)
    {
      sslSecurityFlags = value;
    }

    public int GetSslSecurityFlags()
    {
      return sslSecurityFlags;
    }


    /// <summary>
    /// Any exception from the native check counts as not available.
    /// </summary>
    public static bool IsCfAvailable()
    {
      try
      {
        return nsoftware.Sys.Internal.Public.CFLib.IsCFAvailable();
      }
      catch (System.Exception)
      {
        return false;
      }
    }


    /// <summary>
    /// Any exception is swallowed, so the caller decides only from the host and port values after
    /// the call.
    /// </summary>
    public static void GetMacProxy(string url, ref string proxyHost, ref int proxyPort)
    {
      try
      {
          nsoftware.Sys.Internal.Public.CFLib.GetMacProxy(url, ref proxyHost, ref proxyPort);
      }
      catch (System.Exception)
      {
      } // do nothing: either it failed to find a proxy or is not available
    }


    public static bool TryParseCipher(string name, ref uint id)
    {
      return NativeMethods.K(name, ref id);
    }

    public void SetCertificateSource(SessionCache value)
    {
      sessionCache = value;
    }

    /// <summary>
    /// Attaching another socket is allowed only while fully closed, not while disconnecting.
    /// </summary>
    public virtual void AttachSocket(System.Net.Sockets.Socket socket)
    {
      lock (SyncRoot)
      {
        if (connectionState != StateClosed)
        {
          throw new CryptoException(211, "Action impossible in control's present state.");
        }
        connection.Attach(socket);
      }
    }

    public virtual void ConnectToConfiguredHost()
    {
      this.ConnectTo(GetRemoteHost(), GetRemotePort());
    }

    /// <summary>
    /// Both setters throw unless the state is closed or disconnecting, so a connect cannot start
    /// with half-changed endpoints.
    /// </summary>
    public virtual void ConnectTo(string host, int port)
    {
      SetRemoteHost(host);
      SetRemotePort(port);
      SwitchConnection(true);
    }

    public virtual void DisconnectNow()
    {
      SwitchConnection(false);
    }

    /// <summary>Connects (true) or disconnects; subclasses that route the connection elsewhere override this.</summary>
    public virtual void SwitchConnection(bool connect)
    {
      SetConnected(connect);
    }




    /// <summary>
    /// Must be connected. Setting receivedLine to null is what makes ReceiveData collect into
    /// lineBuffer instead of treating bytes as stream data. The loop waits until that line is
    /// filled or the link drops, in which case the stored Error, or a new error 32000, is thrown.
    /// </summary>
    internal string ReadResponse(int length, string encoding)
    {
      if (connectionState != StateConnected)
      {
        throw new CryptoException(1117, "Action impossible while not connected.");
      }
      // A length of 0 means only a line end completes the response.
      expectedResponseLength = length;
      responseEncoding = encoding;
      receivedLine = null;
      this.lineBuffer.Empty();
      this.lineBuffer.SetCharset(CodePageState.ReadCharset());
      // Reading must be turned on for ReceiveData to be called; ReceiveData turns it off again
      // when the response is complete.
      this.SetIdleRead(true);
      while (receivedLine == null)
      {
        if (!IsConnected())
        {
          throw Error ?? new CryptoException(32000, "Connection closed.");
        }
        WaitRemaining();
      }
      expectedResponseLength = 0;
      responseEncoding = null;
      return receivedLine;
    }

    public virtual void SendBytes(byte[] data)
    {
      this.SendBuffer(data);
    }

    public virtual void SendBytesRaw(byte[] data)
    {
      this.SendBuffer(data);
    }

    public virtual void SendSegment(byte[] data, int offset, int count)
    {
      this.SendBufferSegment(data, offset, count);
    }

    /// <summary>
    /// Encodes the text with the session's character set before sending, so the bytes depend on
    /// GetCharsetName.
    /// </summary>
    public virtual void SendText(string text)
    {
      this.SendBuffer(ByteArrayHelper.EncodeText(text, ((CryptoBase)this).GetCharsetName()));
    }

    public virtual FirewallSettings2 GetFirewallSettings()
    {
      return firewallSettings;
    }

    /// <summary>
    /// Allowed only while closed or disconnecting. A clone keeps later changes by the caller out of
    /// this session, the original is shared if cloning throws, and the connected flag is cleared
    /// either way.
    /// </summary>
    public virtual void SetFirewallSettings(FirewallSettings2 settings)
    {
      lock (SyncRoot)
      {
        if (connectionState == StateClosed || connectionState == StateDisconnecting)
        {
          if (settings != null)
          {
            try
            {
              firewallSettings = (FirewallSettings2) settings.Clone();
            }
            catch (System.Exception)
            {
              firewallSettings = settings;
            }
            firewallSettings.SetConnected(false);
          }
          else
          {
            firewallSettings = null;
          }
        }
        else
        {
          throw new CryptoException(211, "Action impossible in control's present state.");
        }
      }
    }

    public byte[] GetInitialData()
    {
      return firewallData;
    }

    /// <summary>
    /// Copies count bytes starting at offset, so later changes to the caller's array do not change
    /// what is sent; null stores the empty array.
    /// </summary>
    public void SetInitialData(byte[] data, int offset, int count)
    {
      lock (SyncRoot)
      {
        if (connectionState == StateClosed || connectionState == StateDisconnecting)
        {
          if (data == null)
          {
            firewallData = CryptoBase.EmptyBytes;
          }
          else
          {
            firewallData = new byte[count];
            ArrayHelper.ArrayCopy(data, offset, firewallData, 0, count);
          }
        }
        else
        {
          throw new CryptoException(211, "Action impossible in control's present state.");
        }
      }
    }

    public void SetInitialData(byte[] data)
    {
      SetInitialData(data, 0, data == null ? 0 : data.Length);
    }


    public virtual void SetLocalHost(string host)
    {
      lock (SyncRoot)
      {
        if (connectionState == StateClosed || connectionState == StateDisconnecting)
        {
          localHost = host;
          connection.SetLocalHost(StringUtil.OrEmpty(host));
        }
        else
        {
          string message = "Cannot change the LocalHost at this time. A connection is in progress.";
          throw new CryptoException(107, message);
        }
      }
    }

    /// <summary>
    /// Prefers the address recorded from a SOCKS5 bind while connected; in every other case the
    /// connection's own local host is returned.
    /// </summary>
    public virtual string GetLocalHostName()
    {
      lock (SyncRoot)
      {
        return connectionState == StateConnected && 0 < localHost.Length
          ? localHost
          : connection.GetLocalHost();
      }
    }

    public virtual void SetLocalPort(int port)
    {
      lock (SyncRoot)
      {
        if (connectionState == StateClosed || connectionState == StateDisconnecting)
        {
          connection.SetLocalPort(port);
        }
        else
        {
          string message = "Cannot change the LocalPort at this time. A connection is in progress.";
          throw new CryptoException(106, message);
        }
      }
    }

    /// <summary>
    /// Same rule as the host: the bind port is returned only while connected and when it is
    /// non-zero.
    /// </summary>
    public virtual int GetLocalPort()
    {
      lock (SyncRoot)
      {
        return connectionState == StateConnected && localPort != 0
          ? localPort : connection.GetMessageTag();
      }
    }

    public virtual void SetRemoteHost(string host)
    {
      lock (SyncRoot)
      {
        if (connectionState == StateClosed || connectionState == StateDisconnecting)
        {
          remoteHost = StringUtil.OrEmpty(host);
        }
        else
        {
          string message = "Cannot change the RemoteHost at this time. A connection is in progress.";
          throw new CryptoException(101, message);
        }
      }
    }

    public virtual string GetRemoteHost()
    {
      return remoteHost;
    }

    /// <summary>
    /// Any failure while reading the address from the connection gives an empty string.
    /// </summary>
    public string GetRemoteHostIp()
    {
      try
      {
        if (connection != null)
        {
          return connection.GetRemoteHost();
        }
      }
      catch (System.Exception)
      {
      }
      return "";
    }

    public void SetRemotePort(int port)
    {
      lock (SyncRoot)
      {
        if (connectionState == StateClosed || connectionState == StateDisconnecting)
        {
          remotePort = port;
        }
        else
        {
          string message = "Cannot change the RemotePort at this time. A connection is in progress.";
          throw new CryptoException(100, message);
        }
      }
    }

    public virtual int GetRemotePort()
    {
      return remotePort;
    }

    /// <summary>
    /// Also clears pendingState, so a reconnect does not inherit a TLS step from the previous
    /// session.
    /// </summary>
    internal override void ResetSession()
    {
      base.ResetSession();
      pendingState = 0;
    }

    public virtual void SetConnected(bool connect)
    {
      lock (SyncRoot)
      {
        // A wait happens when any timeout is set: a positive TimeoutSeconds, or a
        // connectionTimeout for a connect. The deadline is reset only if none is running, so an
        // inner call does not restart an outer call's deadline.
        bool inactivityTimeout = TimeoutSeconds > 0 || (connect && connectionTimeout > 0);
        bool resetDeadline = inactivityTimeout && Deadline == 0;
        if (connect)
        {
          if (connectionState == StateConnecting)
          {
            throw new CryptoException(1105, "Already connecting. If you want to reconnect, close the current connection first.");
          }
          if (connectionState == StateConnected)
          {
            throw new CryptoException(104, "Already connected. If you want to reconnect, close the current connection first.");
          }
          if (resetDeadline)
          {
            ResetSession();
          }
          else
          {
            // Without ResetSession, pendingState is still cleared so an explicit TLS step does not
            // carry over to the new connect.
            pendingState = 0;
          }
        }
        try
        {
          // Waits only when a timeout exists; otherwise the connect or disconnect is only started
          // here and completes through the callbacks.
          this.ConnectOrDisconnect(connect, inactivityTimeout);
        }
        finally
        {
          // Only the call that started the deadline clears it, and it restores the earlier event
          // entry when events are synchronized.
          if (resetDeadline)
          {
            Deadline = 0;
            // Restore the original event entry.
            if (base.SynchronizeEvents)
            {
              PopThread();
            }
          }
        }
      }
    }

    /// <summary>
    /// Forwards to ConnectOrDisconnect with the same two arguments.
    /// </summary>
    internal void a(bool connect, bool wait)
    {
      ConnectOrDisconnect(connect, wait);
    }

    internal virtual void ConnectOrDisconnect(bool connect, bool wait)
    {
        // Temporarily override the inactive timeout if we want to connect/disconnect
        // with a different inactive timeout than the currently set value.
        int savedTimeout = TimeoutSeconds;
        long savedDeadline = Deadline;
        bool restore = false;  // restore when done
        // Example: with TimeoutSeconds 60 and connectionTimeout 10, the waiting connect runs under
        // 10 seconds and the finally block puts 60 back.
        if (connect & wait)
        {
            if (connectionTimeout > 0)
            {
                TimeoutSeconds = connectionTimeout;      // connect
                restore = true;
            }
            // Restarts the session timing only when the timeout in force is positive.
            if (TimeoutSeconds > 0) ResetSession();
        }
        else if (!connect & wait && TimeoutSeconds > 0)
        {
            // A waiting disconnect refreshes the running deadline instead of starting a new
            // session.
            UpdateDeadline();
        }

        try
        {
            if (connect)
            {
                // ResolveState must run before ValidateSslProtocols because that check depends on
                // effectiveMode.
                ResolveState();
                ValidateSslProtocols();

                // Auto-detection runs only when not yet connected and when the settings exist,
                // have auto-detect on and are not locked; a host that the system proxy bypasses
                // gets FirewallNone.
                if (!IsConnected() && firewallSettings != null && firewallSettings.IsAutoDetect() && !firewallSettings.GetLocked())
                {
                    if (!AuthCredentials.IsProxyBypassed(remoteHost, remotePort, null))
                    {
                        DetectFirewall();
                    }
                    else
                    {
                        firewallSettings.SetFirewallType(FirewallNone);
                    }
                }
                // A host that matches the user's exception list leaves the firewall settings
                // disabled for this connect, which IsFirewallActive honors.
                bool bypassed = AuthCredentials.MatchesBypassList(GetProxyExceptions(), remoteHost, remotePort, null);
                if (firewallSettings != null)
                {
                    firewallSettings.SetEnabled(!bypassed);  // remove proxy if it's an exception
                }

                // Determine whether to use Firewall or actual host - port.

                if (IsFirewallActive())
                {
                    // The socket opens to the proxy when one is active and to the target
                    // otherwise; the proxy learns the target later from the tunnel request.
                    connection.ParseLong(firewallSettings.GetHost());
                    connection.SetCodePage(firewallSettings.GetPort());
                }
                else
                {
                    connection.ParseLong(remoteHost);
                    connection.SetCodePage(remotePort);
                }
                // Clears the previous ALPN result, tunnel step, line buffer and error before the
                // socket opens, so the callbacks for this connect start clean.
                negotiatedProtocol = "";
                connectionState = StateConnecting;
                tunnelStep = 0;
                this.lineBuffer.Empty();
                SetError(null);

                ((BufferedConnection)connection).SetAutoFlush(true);
            }
            else
            {
                // Disconnecting an already closed client only tells the connection to close and
                // leaves the state and events alone.
                if (connectionState == StateClosed)
                {
                    connection.SetConnection(false, false);
                    return;
                }
                connectionState = StateDisconnecting;
            }

            connectionOperation = wait ? 1 : 2;

            // The wait loop below ends when connectionState differs from this snapshot, e.g. from
            // Connecting to Connected or Closed, and no handshake is running.
            int previousState = this.connectionState;
            try
            {
                connection.SetConnection(connect, wait);
            }
            catch (CryptoException ex)
            {
                // If a disconnect started during the connect, the state is left as Disconnecting;
                // otherwise a failure to start makes it Closed before the error is rethrown.
                if (connect && connectionState == StateDisconnecting)
                {
                }
                else
                {
                    connectionState = StateClosed;
                }
                throw ex;
            }

            // Wait.
            if (connectionOperation == 1)
            {
                while (previousState == connectionState || negotiating)
                {
                    try
                    {
                        WaitRemaining();
                    }
                    catch (CryptoException ex)
                    {
                        // A failed wait, such as a timeout, closes the socket; a client that had
                        // already reached Connected also gets its disconnect events.
                        bool wasConnected = connectionState == StateConnected;
                        connectionState = StateClosed;
                        connection.SetConnection(false, false);
                        if (wasConnected) CompleteDisconnect(ex);
                        throw ex;
                    }
                }
            }
        }
        finally
        {
            if (restore)
            {  // restore
                TimeoutSeconds = savedTimeout;
                // The saved deadline is put back only when absolute timeouts are enabled;
                // otherwise the deadline set during the wait stays.
                if (base.AbsoluteTimeoutEnabled) Deadline = savedDeadline;
            }
        }
    }

    private void DetectFirewall() // Finding firewall settings.
    {
      // When CryptoBase.IsMonoRuntime() is true and the native proxy lookup is available, an HTTPS
      // proxy for the host is tried first, then a SOCKS proxy, and the first one found is used.
      if (CryptoBase.IsMonoRuntime())
      {
        if (IsCfAvailable())
        {
          string proxyHost = "";
          int proxyPort = -1;
          GetMacProxy("https://" + remoteHost, ref proxyHost, ref proxyPort);
                    if (proxyHost.Length > 0 && proxyPort > -1)
                    {
                        firewallSettings.SetHost(proxyHost);
                        firewallSettings.SetPort(proxyPort);
                        firewallSettings.SetFirewallType(FirewallTunnel);
                        return;
                    }

                    GetMacProxy("socks://" + remoteHost + ":" + remotePort, ref proxyHost, ref proxyPort);
                    if (proxyHost.Length > 0 && proxyPort > -1)
                    {
                        firewallSettings.SetHost(proxyHost);
                        firewallSettings.SetPort(proxyPort);
                        firewallSettings.SetFirewallType(FirewallSocks5);
                        return;
                    }
        }
      }

      
      // Otherwise reads the system proxy string, whose entries are separated by ';' and take the
      // form name=host:port.
      if (!AuthCredentials.IsProxyEnabled(raiseProxyReadErrors)) return;

      StringTokenizer tokens = new StringTokenizer(AuthCredentials.GetProxyServer(raiseProxyReadErrors), ";");

      string socksHost = "";
      string httpsHost = "";
      int socksPort = -1;
      int httpsPort = -1;


      while (tokens.HasMoreTokens())
      {
        string token = tokens.NextToken();
        int equalsIndex = token.IndexOf("=");
        int colonIndex = token.IndexOf(":");
        if ((equalsIndex > -1) && (colonIndex > -1) && token.StartsWith("socks=", StringComparison.Ordinal))
        {
          socksHost = ByteArrayHelper.SubstringBetween(token, equalsIndex + 1, colonIndex);
          socksPort = int.Parse(ByteArrayHelper.SubstringStartingAt(token, colonIndex + 1).Trim());
        }
        else if ((equalsIndex > -1) && (colonIndex > -1) && token.StartsWith("https=", StringComparison.Ordinal))
        {
          httpsHost = ByteArrayHelper.SubstringBetween(token, equalsIndex + 1, colonIndex);
          httpsPort = int.Parse(ByteArrayHelper.SubstringStartingAt(token, colonIndex + 1).Trim());
        }
      }

      // An https entry wins over a socks entry when both exist; with neither, the firewall
      // settings are left unchanged.
      if (httpsHost.Length > 0 && httpsPort > -1)
      {
        firewallSettings.SetHost(httpsHost);
        firewallSettings.SetPort(httpsPort);
        firewallSettings.SetFirewallType(FirewallTunnel);
      }
      else if (socksHost.Length > 0 && socksPort > -1)
      {
        firewallSettings.SetHost(socksHost);
        firewallSettings.SetPort(socksPort);
        firewallSettings.SetFirewallType(FirewallSocks5);
      }
    }

    public void SetSslDebugEnabled(bool value)
    {
      sslDebugFlag = value;
    }

    public bool IsDisconnected()
    {
      return connectionState == StateClosed;
    }

    public virtual bool IsConnected()
    {
      return connectionState == StateConnected;
    }

    /// <summary>
    /// Returns true only while connectionState is StateDisconnecting.
    /// </summary>
    public bool IsConnecting()
    {
      return connectionState == StateDisconnecting;
    }

    public virtual void PauseReading()
    {
      this.SetIdleRead(false);
    }

    public virtual void ResumeReading()
    {
      this.SetIdleRead(true);
    }

    /// <summary>
    /// While connected the connection's read setting changes at once; otherwise the value is
    /// applied when CompleteConnection finishes.
    /// </summary>
    public virtual void SetIdleRead(bool value)
    {
      lock (SyncRoot)
      {
        readEnabled = value;
        if (connectionState == StateConnected)
        {
          ((BufferedConnection)connection).SetAutoFlush(value);
        }
      }
    }

    public bool GetIdleRead()
    {
      return readEnabled;
    }

    /// <summary>
    /// Stores a copy, so later changes to the caller's array have no effect. It is applied now only
    /// while connected, and otherwise RestoreLineSettings applies it.
    /// </summary>
    public void SetOutboundFilter(byte[] value)
    {
      lock (SyncRoot)
      {
        lineDelimiter = ByteArrayHelper.CloneBytes(value);
        if (connectionState == StateConnected)
        {
          connection.SetDelimiter(lineDelimiter);
        }
      }
    }

    public byte[] GetOutboundFilter()
    {
      return lineDelimiter;
    }

    /// <summary>
    /// Marks the transfer as a file so GetAvailableBytes reports the bytes sent so far, and always
    /// closes the file stream afterwards. A failure to open the file becomes error 303.
    /// </summary>
    public virtual void SendFile(string fileName)
    {
      try
      {
        sendingFile = true;
        bytesSent = 0;
        StreamWrapper wrapper = new StreamWrapper(new FileEncryptor(fileName));
        this.SendStreamData((StreamAdapter)(System.IO.Stream)wrapper, true);
      }
      catch (System.IO.IOException ioe)
      {
        string message = "Could not open file: " + CryptoException.ExceptionMessage(ioe);
        throw new CryptoException(303, message);
      }
    }

    public void SendStream(StreamAdapter stream)
    {
      sendingFile = false;
      this.SendStreamData(stream, closeStreamAfterTransfer);
    }

    /// <summary>
    /// A non-blocking connection with no timeout is refused with error 702. Blocks are read until
    /// the stream returns 0 or less and written under the lock in pieces of at most 64 KiB. The
    /// stream is closed in the finally block when asked, even after a failure, and read errors
    /// become 305.
    /// </summary>
    public virtual void SendStreamData(StreamAdapter stream, bool closeStream)
    {
      try
      {
        if (!(connection.GetBlocking()) && this.GetTimeoutSeconds() == 0)
        {
          throw new CryptoException(702, "This operation cannot be performed in a non-blocking manner.");
        }
        bool resetDeadline = TimeoutSeconds > 0 && Deadline == 0;
        if (resetDeadline)
        {
          ResetSession();
        }
        try
        {
          // An OutBufferSize of 0 gives a 65536-byte read buffer; any other value sets the buffer
          // size.
          byte[] buffer = new byte[GetOutBufferSize() == 0 ? 65536 : GetOutBufferSize()];
          int count = -1;
          while ((count = stream.Lc(buffer, 0, buffer.Length)) > 0)
          {
            lock (SyncRoot)
            {
              this.WriteBlock(buffer, 0, count, 1);
              if (sendingFile)
              {
                bytesSent += count;
              }
            }
          }
        }
        finally
        {
          if (resetDeadline)
          {
            Deadline = 0;
            // Restore the original event entry.
            if (base.SynchronizeEvents)
            {
              PopThread();
            }
          }
        }
      }
      catch (System.IO.IOException ex)
      {
        throw new CryptoException(305, "Cannot read from stream: " + CryptoException.ExceptionMessage(ex));
      }
      finally
      {
        try
        {
          if (closeStream && stream != null) stream.VF();
        }
        catch (System.IO.IOException)
        {
        }
      }
    }

    public virtual void SetOutputStream(StreamAdapter stream)
    {
      outputStream = stream;
    }

    /// <summary>
    /// Closes without waiting and ignores the error if the close itself fails.
    /// </summary>
    protected internal virtual void OnLostConnection()
    {
      try
      {
        this.ConnectOrDisconnect(false, false);
      }
      catch (CryptoException)
      {
      }
    }

    /// <summary>
    /// Null or empty data is ignored, so sending nothing needs no connection.
    /// </summary>
    public void SendBuffer(byte[] data)
    {
      if (data == null || data.Length == 0)
      {
        return;
      }
      this.SendBufferSegment(data, 0, data.Length);
    }

    /// <summary>
    /// Any send that is not a file transfer resets sendingFile, so GetAvailableBytes stops
    /// reporting file progress. Sending needs StateConnected, or error 1117 is thrown. A deadline
    /// started here is cleared again in the finally block.
    /// </summary>
    public virtual void SendBufferSegment(byte[] data, int offset, int count)
    {
      sendingFile = false;
      if (data == null || count == 0)
      {
      }
      else
      {
        lock (SyncRoot)
        {
          if (connectionState == StateConnected)
          {
            bool resetDeadline = TimeoutSeconds > 0 && Deadline == 0;
            if (resetDeadline)
            {
              ResetSession();
            }
            try
            {
              connection.SendBuffer(data, offset, count);
            }
            finally
            {
              if (resetDeadline)
              {
                Deadline = 0;
                // Restore the original event entry.
                if (base.SynchronizeEvents)
                {
                  PopThread();
                }
              }
            }
          }
          else
          {
            throw new CryptoException(1117, "Action impossible while not connected.");
          }
        }
      }
    }

    /// <summary>
    /// Checks the state before each piece, so a link that drops mid-send stops with error 1117.
    /// Example: 150000 bytes with chunkSize 65536 are queued as 65536, 65536 and 18928. A count of
    /// 0 sends nothing.
    /// </summary>
    internal void WriteChunks(byte[] data, int offset, int count, int dataType, int chunkSize)
    {
      lock (SyncRoot)
      {
        while (count > 0)
        {
          if (connectionState != StateConnected)
          {
            throw new CryptoException(1117, "Action impossible while not connected.");
          }

          int chunk = count > chunkSize ? chunkSize : count;

          connection.SendQueued(data, offset, chunk, dataType);

          offset += chunk;
          count -= chunk;
        }
      }
    }
    internal virtual void WriteAll(byte[] data, int dataType)
    {
      this.WriteChunks(data, 0, data.Length, dataType, 65536);
    }


    internal void WriteBlock(byte[] data, int offset, int count, int dataType)
    {
      this.WriteChunks(data, offset, count, dataType, 65536);
    }


    /// <summary>
    /// Gives 0 when not connected and when a timeout is set, because blocking sends finish inside
    /// the call; during SendFile it gives the bytes sent so far.
    /// </summary>
    public virtual int GetAvailableBytes()
    {
      lock (SyncRoot)
      {
        if (connectionState != StateConnected)
        {
          return 0;
        }

        if (sendingFile)
        {
          return bytesSent;
        }

        if (this.GetTimeoutSeconds() != 0)
        {
          return 0;
        }

        return ((BufferedConnection)connection).GetMessageTag();
      }
    }
    
    public virtual bool GetConnectionPending()
    {
      return connectionPending;
    }



    /// <summary>
    /// Also sets the connection's buffer size at once, which is the same value RestoreLineSettings
    /// applies after a handshake.
    /// </summary>
    public void SetMaxLineLength(int value)
    {
      lock (SyncRoot)
      {
        maxLineLength = value;
        ((BufferedConnection)connection).SetBufferSize(value);
      }
    }

    public int GetMaxLineLength()
    {
      return maxLineLength;
    }

    public bool GetHttpPolicyFileMethod()
    {
      return ((BufferedConnection)connection).GetSyncRoot();
    }

    public void SetHttpPolicyFileMethod(bool value)
    {
      lock (SyncRoot)
      {
        ((BufferedConnection)connection).SetListening(value);
      }
    }

    public void SetLinger(bool value)
    {
      lock (SyncRoot)
      {
        connection.SetLinger(value);
      }
    }

    public bool GetLinger()
    {
      return connection.GetCharsetName();
    }

    public void SetLingerTime(int value)
    {
      lock (SyncRoot)
      {
        connection.SetLingerTime(value);
      }
    }

    public int GetLingerTime()
    {
      return connection.IsKeepAlive();
    }

    public void SetTcpNoDelay(bool value)
    {
      lock (SyncRoot)
      {
        connection.SetDebug(value);
      }
    }

    public bool GetTcpNoDelay()
    {
      return connection.GetDebug();
    }


    public virtual void SetTcpKeepAlive(bool value)
    {
      lock (SyncRoot)
      {
        connection.SetEnabled(value);
      }
    }

    public virtual bool GetTcpKeepAlive()
    {
      return connection.GetSyncRoot();
    }

    public void SetKeepAliveTime(int value)
    {
      lock (SyncRoot)
      {
        connection.SetKeepAliveTime(value);
      }
    }

    public int GetKeepAliveTime()
    {
      return connection.IsWindowsPlatform();
    }

    public virtual void SetKeepAliveInterval(int value)
    {
      lock (SyncRoot)
      {
        connection.SetKeepAliveInterval(value);
      }
    }

    public virtual int GetKeepAliveInterval()
    {
      return connection.ThrowPendingErrors();
    }

    public virtual void SetInBufferSize(int value)
    {
      lock (SyncRoot)
      {
        connection.SetBufferSize(value);
      }
    }

    public int GetInBufferSize()
    {
      return connection.IsFlowControlled();
    }

    public virtual void SetOutBufferSize(int value)
    {
      lock (SyncRoot)
      {
        connection.SetStatus(value);
      }
    }

    public int GetOutBufferSize()
    {
      return connection.IsAutoReconnect();
    }

    internal void SetMaxTransferRate(long value)
    {
      lock (SyncRoot)
      {
        connection.SetRateLimit(value);
      }
    }

    internal long GetMaxTransferRate()
    {
      return connection.GetRateLimit();
    }

    /// <summary>
    /// A positive timeout also switches the connection to blocking mode and 0 switches it to
    /// non-blocking, which SendStreamData checks.
    /// </summary>
    public override void SetTimeoutSeconds(int seconds)
    {
      base.SetTimeoutSeconds(seconds);
      connection.SetBlocking((seconds > 0));
    }

    /// <summary>
    /// A proxy is used only when settings exist, name a type other than none, and were not disabled
    /// by the exception list during connect.
    /// </summary>
    public bool IsFirewallActive()
    {
      return firewallSettings != null && firewallSettings.GetFirewallType() != FirewallNone && firewallSettings.IsEnabled();
    }

        /// <summary>
        /// Adds a User-Agent header line only when the firewall label is not empty.
        /// </summary>
        private string BuildUserAgentHeader()
        {
            string userAgent = firewallSettings.GetLabel();
            if (!ByteArrayHelper.IsEmptyText(userAgent))
                return "User-Agent: " + userAgent + "\r\n";
            return "";
        }

        private void SendBasicConnect()
    {
      // Example: host h and port 443 give "CONNECT h:443 HTTP/1.0". The stored authorization text
      // is inserted as the Basic credential without any encoding here.
      string request = "CONNECT " + remoteHost + ":" + remotePort + " HTTP/1.0\r\n";
      string authorization = firewallSettings.GetAuthorization();
      if (!(authorization.Length == 0))
      {
        request = request + "Proxy-Authorization: Basic " + authorization + "\r\n";
      }
      request += BuildUserAgentHeader();
      SendRawBytes(ByteArrayHelper.Utf8Bytes(request.ToString()));
      // The initial data goes between the header lines and the final CRLF, so it forms part of the
      // header block.
      if (firewallData.Length != 0)
      {
        SendRawBytes(firewallData);
      }
      SendRawBytes(CryptoBase.CrLfBytes);
    }


    /// <summary>
    /// The tunnel path reads LF-delimited lines, so each call with lineEnd carries one line without
    /// its LF. The status line may arrive in pieces, which collect in proxyResponseBuffer until the
    /// line ends. The status is acted on only at the blank line that closes the headers.
    /// </summary>
    private void ProcessBasicProxyResponse(byte[] data, bool lineEnd)
    {
      int length = data.Length;
      if (this.firstResponseLine == null) // First line of the response from firewall
      {
        if (lineEnd)
        {
          proxyResponseBuffer.WriteRange(data, 0, data.Length);
          int lineLength = proxyResponseBuffer.GetLength();
          // Take off the carriage return.
          if (proxyResponseBuffer.ByteAt(lineLength - 1) == 13)
          {
            // The CR is removed from the stored line and from the copy passed to OnRawData below.
            lineLength--;
            length--;
          }
          this.firstResponseLine = proxyResponseBuffer.BytesAt(0, lineLength);
                } else
                    proxyResponseBuffer.Put(data);
            }
      else if (lineEnd && ((data.Length == 0) || (data[0] == '\r')))
      {
        try
        {
                    // Index 9 is the first digit of the status code after "HTTP/1.x ". 2
                    // establishes the tunnel, 4 or 5 fails, and any other digit leaves the
                    // handshake waiting.
                    if (this.firstResponseLine[9] == '2')
                    {
                        OnTunnelEstablished();
                    }
                    else if (this.firstResponseLine[9] == '4' || this.firstResponseLine[9] == '5')
                    {
                        throw new CryptoException(118, "Firewall error. " + ByteArrayHelper.DecodeText(this.firstResponseLine, httpErrorEncoding) + ".");
                    }
                    
        }
        catch (System.Exception)
        {
          // Any failure here, including a status line shorter than ten bytes, becomes error 118
          // with the decoded status line.
          throw new CryptoException(118, "Firewall error. " + ByteArrayHelper.DecodeText(this.firstResponseLine, httpErrorEncoding) + ".");
        }
      }
      if (length == data.Length)
      {
        OnRawData(data);
      }
      else
      {
        OnRawData(ByteArrayHelper.CopyBytes(data, 0, length));
      }
    }


    // Http end.

    private string GetTunnelAuthName()
    {
      // Returns "NTLM" only for FirewallNtlm and "Negotiate" for every other type.
      return (firewallSettings.GetFirewallType() == FirewallNtlm) ? "NTLM" : "Negotiate";
    }

        private object GetChannelBindingSession()
        {
            // The TLS handler's session is used only when one is attached; otherwise no binding
            // session is passed.
            if (this.connection.GetHandler() != null)
                return this.connection.GetHandler().GetNullSession();
            return null;
        }

    // Handles NTLM, Negotiate, and Kerberos
    internal string ComputeNtlmToken(string scheme, string user, string password, string host, string challenge)
    {
      // The authenticator is created once, with the SSPI and extended-protection flags and the
      // remote certificate as they are at that moment; later changes apply only after
      // ResetConnectionState sets it back to null.
      if (ntlmAuthenticator == null)
      {
        ntlmAuthenticator = new NtlmAuthenticator2(false, useSystemSspi, extendedProtection);
        ntlmAuthenticator.SetNtlmV2Enabled(this.GetNtlmV2Enabled());
        ntlmAuthenticator.SetChannelBindings(GetRemoteCertificate());
      }
      try
      {
        ntlmAuthenticator.SetSendNtlmResponse(noLmResponse);
        // The challenge is base64 text; the first request passes an empty challenge to start the
        // exchange.
        byte[] challengeBytes = ByteArrayHelper.DecodeBase64(challenge);
        byte[] token = ntlmAuthenticator.GenerateAuthToken(scheme, user, domain, password, host, challengeBytes, this.GetChannelBindingSession());
        if (token == null)
        {
          return "";
        }
        string encoded = ByteArrayHelper.EncodeBase64(token);
        // Line breaks are removed from the base64 so the token fits on one header line; a null
        // token gives an empty string.
        return encoded.Replace("\r\n", "");
      }
      catch (System.Exception ex)
      {
        // Every failure, whatever its type, is rethrown as a CryptoException with code 0 and the
        // original message.
        throw new CryptoException(0, CryptoException.ExceptionMessage(ex));
      }
    }
     
    /// <summary>
    /// Sends straight to the connection without the connected-state check, which the proxy
    /// handshake needs while the state is still Connecting.
    /// </summary>
    protected internal virtual void SendRawBytes(byte[] data)
    {
      connection.Send(data);
    }

    private void SendNegotiateConnect()
    {
      // Computes the first token from an empty challenge and logs the authenticator's trace text
      // at level 2.
      string authResponse = this.ComputeNtlmToken(GetTunnelAuthName(), firewallSettings.GetUser(), firewallSettings.GetPassword(), GetRemoteHost(), "");
      FireLog(2, this.IsUseCustomAWTEventQueue(), "Info");

      string request = "CONNECT " + remoteHost + ":" + remotePort + " HTTP/1.0\r\n" +
        "Proxy-Authorization: " + GetTunnelAuthName() + " " + authResponse + "\r\n" +
        "Proxy-Connection: Keep-Alive\r\n" +
        BuildUserAgentHeader() +
        "\r\n";

      SendRawBytes(ByteArrayHelper.Utf8Bytes(request.ToString()));

      // Here the initial data follows the complete request, after the blank line, unlike the basic
      // tunnel.
      if (firewallData.Length != 0)
      {
        SendRawBytes(firewallData);
      }
      // Step 1 waits for the status line of the proxy's first reply.
      tunnelStep = 1;
    }

    private void SendDigestConnect()
    {
      // Sent without credentials so that the proxy answers 401 or 407 with a digest challenge.
      string request = "CONNECT " + remoteHost + ":" + remotePort + " HTTP/1.0\r\n" +
        "Host: " + remoteHost + ":" + remotePort + "\r\n" +
        "Content-Length: 0\r\n" +
        "Proxy-Connection: Keep-Alive\r\n" +
        "Pragma: no-cache\r\n" +
        BuildUserAgentHeader() +
        "\r\n";
      SendRawBytes(ByteArrayHelper.Utf8Bytes(request.ToString()));
      if (firewallData.Length != 0)
      {
        SendRawBytes(firewallData);
      }
      tunnelStep = 1;
    }






    /// <summary>
    /// Steps are 1 status, 2 headers, 7 chunk size, 3 body, 4 send credentials, 5 final status and
    /// 6 done. In line mode a partial line only accumulates until its line end arrives.
    /// </summary>
    private void ProcessDigestResponse(byte[] data, bool lineEnd)
    {
      this.lineBuffer.Put(data);

      if (!lineEnd && ((BufferedConnection)connection).IsFlowControlled())
      {
        return;
      }



      string line = "";
      int firstSpace = 0;
      int secondSpace = 0;
      string code = "";
      string reason = "";

      switch (tunnelStep)
      {
        case 1:
          line = this.lineBuffer.GetText();
          firstSpace = line.IndexOf(" ");
          secondSpace = line.IndexOf(" ", firstSpace + 1);
          code = ByteArrayHelper.SubstringBetween(line, firstSpace + 1, secondSpace);
          reason = ByteArrayHelper.SubstringStartingAt(line, secondSpace + 1);

          int status = int.Parse(code.Trim());
          // 401, 407 and any 2xx are accepted; anything else disconnects, raises an error event
          // and throws 118. int.Parse throws on a code that is not a number.
          if (status != 401 && status != 407 && code[0] != '2') //one of the 2xx codes is valid.
          {
            this.ConnectOrDisconnect(false, false);
            FireError(118, line);
            string message = "Firewall error while attempting digest authentication. Expected 401 or 407 but got: " + status + " " + reason;
            throw new CryptoException(118, message);
          }



          this.lineBuffer.Empty();




          // A 2xx here means the proxy opened the tunnel without asking for credentials, so the
          // saved line settings are restored at once.
          if (code[0] == '2')
          {
            tunnelStep = 6;
            ((BufferedConnection)connection).SetFlowControlled(savedFlowControl);
            connection.SetDelimiter(savedDelimiter);
            // Tunnel setup was successful.
            OnTunnelEstablished();
          }
          else
          {
            tunnelStep = 2;
          }
          break;

        case 2:
          line = this.lineBuffer.GetText();

          // The blank line ends the headers. A chunked body goes on in line mode to read the size
          // line, while a plain body switches to raw bytes; a Content-Length of 0 sends the
          // credentials immediately.
          if ((line.Length == 0))
          {
            if ((chunked))
            {
              tunnelStep = 7;
              break;
            }

            tunnelStep = 3;
            ((BufferedConnection)connection).SetFlowControlled(false);
            connection.SetDelimiter(CryptoBase.EmptyBytes);
            if (contentLength == 0)
            {
              SendDigestAuthorization();
              break;
            }
          }
          string headerName = HttpHeaders.ParseHeaderName(line);
          string headerValue = HttpHeaders.ParseHeaderValue(line);
          // A Content-Length header resets the counters and cancels an earlier chunked flag.
          if (ByteArrayHelper.SameIgnoringCase(headerName, "Content-Length"))
          {
            contentLength = int.Parse(headerValue.Trim());
            contentRead = 0;
            chunked = false;
          }
          else if (ByteArrayHelper.SameIgnoringCase(headerName, "Proxy-Authenticate"))
          {
            // Only Digest challenges are kept; the match ignores case and leading spaces.
            if (headerValue.ToLower(System.Globalization.CultureInfo.InvariantCulture).Trim().StartsWith("digest", StringComparison.Ordinal))
            {
              digestClient.ParseChallenge(headerValue);
            }
          }
          else if (ByteArrayHelper.SameIgnoringCase(headerName, "Transfer-Encoding"))
          {
            if (headerValue.Length > 0 && ByteArrayHelper.SameIgnoringCase(headerValue, "Chunked"))
            {
              chunked = true;
            }
          }
          break;



        case 7:
          try
          {
            // The chunk size is hexadecimal, e.g. "1A" is 26. A size of 0 ends the body and
            // switches to raw mode, and step 4 then sends the credentials when the next data
            // arrives.
            contentLength = int.Parse(this.lineBuffer.GetText().Trim(), System.Globalization.NumberStyles.HexNumber);
            contentRead = 0;
            // A chunk length of 0 means there is no more body.
            if (contentLength == 0)
            {
              ((BufferedConnection)connection).SetFlowControlled(false);
              connection.SetDelimiter(CryptoBase.EmptyBytes);
              tunnelStep = 4;
            }
            else
            {
              tunnelStep = 3;
            }
          }
          catch (System.Exception ex)
          {
            throw new CryptoException(118, "Failed to parse trunked length: " + CryptoException.ExceptionMessage(ex));
          }
          break;

        case 3:
          contentRead += data.Length;
          // Plain body: bytes are counted until the length is reached. Example: Content-Length 120
          // arriving as 100 and then 20 bytes completes on the second call.
          if (!chunked && contentRead < contentLength)
          {
            break;
          }

          // Chunked data arrives as lines without their CRLF, so 2 is added for each line that
          // does not finish the chunk. Example: size 8 with lines "abc" and "def" counts 5, then
          // 8, and moves to step 7.
          if (chunked)
          {
            if (contentRead < contentLength)
            {
              contentRead += 2; //termination \r\n
            }
            else
            {
              tunnelStep = 7;
            }
            break;
          }
          // Process last break of the content.
          tunnelStep = 4;
          SendDigestAuthorization();
          break;

        case 4:
          SendDigestAuthorization();
          break;

        case 5:
          // After the credentials, the status must start with 2 or the client disconnects, raises
          // an error event and throws 118.
          line = this.lineBuffer.GetText();

          firstSpace = line.IndexOf(" ");
          secondSpace = line.IndexOf(" ", firstSpace + 1);
          code = ByteArrayHelper.SubstringBetween(line, firstSpace + 1, secondSpace);
          reason = ByteArrayHelper.SubstringStartingAt(line, secondSpace + 1);

          if (code[0] != '2') //one of the 2xx codes is valid.
          {
            this.ConnectOrDisconnect(false, false);
            FireError(118, proxyResponseBuffer.GetText());
            string message = "Firewall error after digest authentication. Expected a status code beginning with 2 but got: " + code + " " + reason;
            throw new CryptoException(118, message);
          }

          this.lineBuffer.Empty();

          tunnelStep = 6;
          ((BufferedConnection)connection).SetFlowControlled(savedFlowControl);
          connection.SetDelimiter(savedDelimiter);
          // Tunnel setup was successful.
          OnTunnelEstablished();
          break;

        case 6:
          break;

      }
      // The buffer is emptied after each step, so every step reads only what arrived for it.
      this.lineBuffer.Empty();
    }

    private void SendDigestAuthorization()
    {
      string uri;
      // Uses the configured digest URI when one is set and host:port otherwise, and sets step 5 to
      // read the reply to the authorized request.
      if (!ByteArrayHelper.IsEmptyText(firewallSettings.GetDomain()))
        uri = firewallSettings.GetDomain();
      else
        uri = GetRemoteHost() + ":" + GetRemotePort().ToString();
      string requestUri = uri;
      digestClient.SetCredentials(firewallSettings.GetUser(), firewallSettings.GetPassword());
      digestClient.SetRequest("CONNECT", requestUri, CryptoBase.EmptyBytes);
      string authorization = digestClient.BuildAuthorizationHeader();

      string request = "CONNECT " + GetRemoteHost() + ":" + GetRemotePort().ToString() + " HTTP/1.0\r\n" +
          "Content-Length: 0\r\n" +
          "Proxy-Connection: Keep-Alive\r\n" +
          "Pragma: no-cache\r\n" +
          "Proxy-Authorization: " + authorization + "\r\n" +
          BuildUserAgentHeader() +
          "\r\n";

      SendRawBytes(ByteArrayHelper.Utf8Bytes(request));


      tunnelStep = 5;
    }



    /// <summary>
    /// Steps are 1 first status (401 or 407 goes to 2, 2xx to 5), 2 headers, 6 chunk size, 3 body,
    /// 4 status after the token, and 5 skipping the final headers up to the blank line.
    /// </summary>
    private void ProcessNegotiateResponse(byte[] data, bool lineEnd)
    {
      this.lineBuffer.Put(data);

      if (!lineEnd && ((BufferedConnection)connection).IsFlowControlled())
      {
        return;
      }


      string line = "";
      int firstSpace = 0;
      int secondSpace = 0;
      string code = "";
      string reason = "";

      switch (tunnelStep)
      {
        case 1:
          line = this.lineBuffer.GetText();
          firstSpace = line.IndexOf(" ");
          secondSpace = line.IndexOf(" ", firstSpace + 1);
          code = ByteArrayHelper.SubstringBetween(line, firstSpace + 1, secondSpace);
          reason = ByteArrayHelper.SubstringStartingAt(line, secondSpace + 1);
          int status = int.Parse(code.Trim());
          // As in the digest path, only 401, 407 or 2xx let the handshake go on.
          if (status != 401 && status != 407 && code[0] != '2') // one of the 2xx codes is valid.
          {
            this.ConnectOrDisconnect(false, false);
            FireError(118, line);
            string message = "Firewall error while attempting NTLM authentication. Expected 401 or 407 but got: " + status + " " + reason;
            throw new CryptoException(118, message);
          }

          this.lineBuffer.Empty();

          tunnelStep = (code[0] == '2') ? 5 : 2;

          break;

        case 2:
          line = this.lineBuffer.GetText();
          string headerName = HttpHeaders.ParseHeaderName(line);

          string headerValue = HttpHeaders.ParseHeaderValue(line);

          if (ByteArrayHelper.SameIgnoringCase(headerName, "Content-Length")) // Content length
          {
            contentLength = int.Parse(headerValue.Trim());
            contentRead = 0;
          }
          else
          if (ByteArrayHelper.SameIgnoringCase(headerName, "Proxy-Authenticate"))
          {
            string authName = GetTunnelAuthName();
            // Keeps the text after the scheme name and one space as the challenge; e.g. "Negotiate
            // abc" stores "abc". A value with nothing after the name is ignored.
            if (headerValue.Length > authName.Length + 1) // skip " "
            {
              proxyResponseBuffer.Replace(ByteArrayHelper.Latin1Bytes(ByteArrayHelper.SubstringStartingAt(headerValue, authName.Length + 1)));
            }
          }
          else if (ByteArrayHelper.SameIgnoringCase(headerName, "Transfer-Encoding"))
          {
            if (headerValue.Length > 0 && ByteArrayHelper.SameIgnoringCase(headerValue, "Chunked"))
            {
              chunked = true;
            }
          }
          // A line end with no data is the blank line that ends the headers; a plain body then
          // switches to raw bytes.
          if (lineEnd && data.Length == 0)
          {
            tunnelStep = chunked ? 6 : 3;
            if (tunnelStep == 3)
            {
              connection.SetDelimiter(CryptoBase.EmptyBytes);
              ((BufferedConnection)connection).SetFlowControlled(false);
            }
          }
          this.lineBuffer.Empty();
          // With no body to read, the challenge response is sent at once.
          if ((tunnelStep == 3) && (contentLength == 0))
          {
            ProcessNegotiateContent();
          }
          break;

        case 3:
          ProcessNegotiateContent();
          break;

        case 6:
          // A non-empty hex size line sets the chunk length and switches to raw bytes for the
          // chunk; empty lines between chunks are ignored.
          if (this.lineBuffer.GetLength() > 0)
          {
            contentLength = int.Parse(this.lineBuffer.GetText().Trim(), System.Globalization.NumberStyles.HexNumber);
            contentRead = 0;
            tunnelStep = 3;
            connection.SetDelimiter(CryptoBase.EmptyBytes);
            ((BufferedConnection)connection).SetFlowControlled(false);
          }
          this.lineBuffer.Empty();
          break;

        case 4:
          line = this.lineBuffer.GetText();

          firstSpace = line.IndexOf(" ");
          secondSpace = line.IndexOf(" ", firstSpace + 1);
          code = ByteArrayHelper.SubstringBetween(line, firstSpace + 1, secondSpace);
          reason = ByteArrayHelper.SubstringStartingAt(line, secondSpace + 1);
          // The reply to the token must be 2xx, or the client disconnects, raises an error event
          // and throws 118.
          if (code[0] != '2')
          { // one of the 2xx codes is valid.
            this.ConnectOrDisconnect(false, false);
            FireError(118, proxyResponseBuffer.GetText());
            string message = "Firewall error after NTLM authentication. Expected a status code beginning with 2 but got: " + code + " " + reason;
            throw new CryptoException(118, message);
          }

          this.lineBuffer.Empty();
          tunnelStep = 5;
          break;

        case 5:
          // Header lines of the 2xx reply are dropped until the blank line, which restores the
          // saved settings and establishes the tunnel.
          this.lineBuffer.Empty();
          if (lineEnd && data.Length == 0)
          {
            ((BufferedConnection)connection).SetFlowControlled(savedFlowControl);
            connection.SetDelimiter(savedDelimiter);
            // Tunnel setup was successful.
            OnTunnelEstablished();
          }
          break;
      }
    }

    private void ProcessNegotiateContent()
    {
      // Counts the raw body bytes and discards them; only the length matters here.
      contentRead += this.lineBuffer.GetLength();
      this.lineBuffer.Empty();

      // When the body or chunk is complete, CRLF line mode is restored. A chunked reply with a
      // non-empty chunk goes back to step 6 for the next size line, and the terminating chunk
      // leads to the second CONNECT.
      if (!(contentRead < contentLength))
      {
        connection.SetDelimiter(CryptoBase.CrLfBytes);
        ((BufferedConnection)connection).SetFlowControlled(true);
        if (chunked && contentLength > 0)
        {
          tunnelStep = 6;
          return;
        }

        // The challenge stored from Proxy-Authenticate becomes the input for the second token.
        string token = this.ComputeNtlmToken(GetTunnelAuthName(), firewallSettings.GetUser(), firewallSettings.GetPassword(), GetRemoteHost(), proxyResponseBuffer.GetText());

        string request = "CONNECT " + GetRemoteHost() + ":" + GetRemotePort().ToString() + " HTTP/1.0\r\n" +
          "Proxy-Authorization: " + GetTunnelAuthName() + " " + token + "\r\n" +
          "Proxy-Connection: Keep-Alive\r\n" +
          BuildUserAgentHeader() +
          "\r\n";

        SendRawBytes(ByteArrayHelper.Utf8Bytes(request));

        // Counters are reset so the reply to this request is parsed from a clean state at step 4.
        chunked = false;
        contentLength = contentRead = 0;
        tunnelStep = 4;
      }
    }


    // End NTLM

    private void SendSocks4Request()
    {
      // SOCKS4 carries only a numeric IPv4 address, so a host name is resolved, stored back into
      // remoteHost and encoded again; a failed resolution throws 118.
      byte[] address = EncodeSocksAddress(remoteHost);
      if (address[0] != 1)
      {
        try
        {
          remoteHost = ThreadWaiter.AddressText(remoteHost, this.GetUseIPv6());
          address = EncodeSocksAddress(remoteHost); // Resend with converted host.
        }
        catch (System.Exception)
        {
          throw new CryptoException(118, "Firewall error. Only resolved ip addresses are accepted.");
        }
      }

      byte[] user = ByteArrayHelper.Utf8Bytes(firewallSettings.GetUser());

      // Null byte at the end.
      byte[] request = new byte[user.Length + 9];
      // Version 4, connect command 1 and the port high byte first, e.g. 1080 gives 4 and 56. The
      // four address bytes follow, then the user id, then a 0.
      request[0] = 4;
      request[1] = 1;
      request[2] = (byte)(remotePort >> 8);
      request[3] = (byte)(remotePort & 0xFF);

      ArrayHelper.ArrayCopy(address, 1, request, 4, 4);
      ArrayHelper.ArrayCopy(user, 0, request, 8, user.Length);

      request[request.Length - 1] = 0;

      SendRawBytes(request);
    }

    /// <summary>
    /// Reads the 8-byte reply set up in HandleRemoteDisconnect; byte 1 equal to 90 establishes the
    /// tunnel.
    /// </summary>
    private void ProcessSocks4Response(byte[] data, bool lineEnd)
    {
      if (data[1] == 90)
      {
        OnTunnelEstablished();
      }
      else
      {
        string description;
        try
        {
          // Codes from 90 index socks4Errors from 0, e.g. 92 gives the identd message. A code
          // outside the table throws inside the try and is reported as not known.
          description = data[1] + ": " + socks4Errors[data[1] - 90];
        }
        catch (System.Exception)
        {
          description = data[1] + ": <not known>";
        }
        throw new CryptoException(118, "Firewall error. " + description + ".");

      }
    }


    private void SendSocks4aRequest()
    {
          byte[] user = ByteArrayHelper.Utf8Bytes(firewallSettings.GetUser());
          byte[] host = ByteArrayHelper.Utf8Bytes(remoteHost);
          int hostLength = host.Length;
          byte[] request = new byte[8 + user.Length + 1 + hostLength + 1]; // Null byte (zero) at end.

          request[0] = 4;
          request[1] = 1;
          request[2] = (byte)(remotePort >> 8);
          request[3] = (byte)(remotePort & 0xFF);
          request[4] = 0;
          request[5] = 0;
          request[6] = 0;
          request[7] = 1;

          ArrayHelper.ArrayCopy(user, 0, request, 8, user.Length);
          request[8 + user.Length] = 0;
          ArrayHelper.ArrayCopy(host, 0, request, 9 + user.Length, hostLength);

          request[request.Length - 1] = 0;
          SendRawBytes(request);
    }

    private void SendSocks5Greeting() // Initial handshake for Socks5.
    {
      // Version 5 offering two methods, 0 for no authentication and 2 for user name and password;
      // the 2-byte reply set up by HandleRemoteDisconnect says which one the server chose.
      byte[] greeting = new byte[4];
      greeting[0] = 5;
      greeting[1] = 2; // Number of methods supported by client (auth + none)
      greeting[2] = 0;
      greeting[3] = 2;

      SendRawBytes(greeting);
    }
    
    private void SendSocks5Credentials()
    { // Password authentication.
      byte[] user = ByteArrayHelper.Utf8Bytes(firewallSettings.GetUser());
      byte[] password = ByteArrayHelper.Utf8Bytes(firewallSettings.GetPassword());
      // Sub-negotiation version 1, then the user name and the password, each after a one-byte
      // length.
      byte[] request = new byte[3 + user.Length + password.Length];
      request[0] = 1;
      request[1] = (byte)user.Length;
      ArrayHelper.ArrayCopy(user, 0, request, 2, user.Length);
      request[2 + user.Length] = (byte)password.Length;
      ArrayHelper.ArrayCopy(password, 0, request, 3 + user.Length, password.Length);
      SendRawBytes(request);
    }

    private byte[] EncodeSocksAddress(string host)
    {
      StringTokenizer parts = new StringTokenizer(host, ".");
      byte[] address = new byte[5];
      
      address[0] = 1; // IPV4
      int index = 1;
      while (parts.HasMoreTokens())
      {
        try
        {
          if (index > 4)
          {
            index = 6;	// Invalid IP address
            break;
          }
          address[index++] = (byte)(int.Parse(parts.NextToken().Trim()));
        }
        catch (System.FormatException)
        {
          index = 6;
          // Invalid IP address.
        }
      }
      // Domain form: type 3, a length byte, then the name; e.g. an empty host gives 3,0. Fewer
      // than four numeric parts keep the IPv4 form, with the missing bytes left at 0.
      if (index == 1 || index == 6) // Not an IP address.
      {
        // Change to domain name.
        byte length = (byte) host.Length;
        address = new byte[length + 2];
        address[0] = 3;
        address[1] = length;
        ArrayHelper.ArrayCopy(ByteArrayHelper.Utf8Bytes(host), 0, address, 2, length);
      }
      return address;
    }
    /// <summary>
    /// Reading 5 bytes gets the version, reply code, reserved byte, address type and the first
    /// address byte, which is what ProcessSocks5AddressType needs. In listen mode the endpoints are
    /// cleared before the bind request.
    /// </summary>
    private void StartSocks5Request()
    {
      socksBoundAddress = null;
      ((BufferedConnection)connection).SetBufferSize(5); // Initial message of firewall.
      if (firewallListener)
      {
        // Listen mode.
        localHost = "";
        localPort = 0;
        remoteHost = "";
        remotePort = 0;
        SendSocks5Bind();
      }
      else // Connect mode.
      {
        SendSocks5Connect();
      }
    }

    // Send a connect request to the socks server
    private void SendSocks5Connect()
    {
      // Version 5, command 1 and a reserved 0, then the encoded address and the port with its high
      // byte first.
      byte[] address = EncodeSocksAddress(remoteHost);
      int length = address.Length;
      byte[] request = new byte[length + 5];
      request[0] = 5;
      request[1] = 1;
      request[2] = 0; // Reserved
      ArrayHelper.ArrayCopy(address, 0, request, 3, length);
      request[3 + length] = (byte) (remotePort >> 8);
      request[4 + length] = (byte) (remotePort & 0xFF);
      SendRawBytes(request);
    }

    // Send a bind request to the socks server
    private void SendSocks5Bind()
    {
      // Command 2 with an empty domain-form address and port 0.
      byte[] address = EncodeSocksAddress("");
      int length = address.Length;
      byte[] request = new byte[length + 5];
      request[0] = 5;
      request[1] = 2;
      request[2] = 0;
      ArrayHelper.ArrayCopy(address, 0, request, 3, length);
      request[3 + length] = 0;
      request[4 + length] = 0;
      SendRawBytes(request); 
    }

    /// <summary>
    /// Sets the count of reply bytes still to read: IPv4 3 address bytes plus 2 port bytes makes 5;
    /// for a domain the first byte is the name length, so 20 gives 22; IPv6 needs 15 plus 2, making
    /// 17. An unknown type throws 118.
    /// </summary>
    private void ProcessSocks5AddressType(byte addressType, byte firstByte) // Socks 5
    {
      int remaining;
      string prefix;
      switch (addressType)
      {
        case 1:  // IPV4
          prefix = (firstByte & 255) + ".";
          remaining = 5;
          break;
        case 3:
          prefix = "";
          remaining = (byte)(firstByte + 2); // Length of the name plus the two port bytes.
          break;
        case 4:
          prefix = ByteArrayHelper.NumberText(firstByte) + ":";
          remaining = 17;
          break;
        default:
          throw new CryptoException(118, "Firewall error. " + ByteArrayHelper.RawText(firstResponseLine) + ".");
      }

      // In bind mode, storing the prefix of the first address byte makes ProcessSocks5Address
      // parse the address; in connect mode it stays null.
      if (firewallListener)
      {
        socksBoundAddress = prefix;
      }

      tunnelStep = 4;
      ((BufferedConnection)connection).SetBufferSize(remaining);
    }

    private void ProcessSocks5Address(byte[] data) // Socks5
    {
      // A connect reply's address is not used; the tunnel is ready once it has been read.
      if (socksBoundAddress == null)
      {
        OnTunnelEstablished();
      }
      else
      {
        int port;
        try
        {
          int index;
          // The prefix shows which type is being parsed: a trailing '.' means IPv4 with 3 bytes
          // left, empty means a name filling all but the last 2 bytes, and anything else means 15
          // more IPv6 bytes.
          if (socksBoundAddress.EndsWith(".", StringComparison.Ordinal))
          {
            index = 3; // Skip first three bytes of IPv4 address
            socksBoundAddress = socksBoundAddress + (data[0] & 0xFF) + "." + (data[1] & 0xFF) + "." + (data[2] & 0xFF);
          }
          else if (socksBoundAddress.Length == 0)
          {
            index = data.Length - 2;
            socksBoundAddress = ByteArrayHelper.DecodeRange(data, 0, index);
          }
          else
          {
            for (index = 0; index < 15; index++)
            {
              socksBoundAddress += ByteArrayHelper.NumberText((int)data[index]);
              if (index < 14)
              {
                socksBoundAddress += ":";
              }
            }
          }
          // The port follows the address with its high byte first, e.g. 0x1F and 0x90 give 8080.
          port = ((data[index] & 0xFF) << 8) | (data[index + 1] & 0xFF);
        }
        catch (System.Exception)
        {
          throw new CryptoException(118, "Firewall error. " + ByteArrayHelper.RawText(firstResponseLine) + ".");
        }
        // The first bind reply gives the listening endpoint and waits for a second reply at step
        // 3; that reply gives the peer that connected and establishes the tunnel.
        if (localHost.Length == 0)
        {
          localHost = socksBoundAddress;
          localPort = port;
          tunnelStep = 3; // wait for listen process to finish.
        }
        else
        {
          remoteHost = socksBoundAddress;
          remotePort = port;
          OnTunnelEstablished();
        }
        socksBoundAddress = null;
      }
    }

    private void ProcessSocks5Response(byte[] data, bool lineEnd)
    { // read answer.
      switch (tunnelStep)
      {
        case 1: // Initial authentication response from server.
          // Method 2 means the server wants credentials and 0 means none; any other value,
          // including 255 (no method accepted), fails with 118.
          if (data[1] == 2)
          {
            tunnelStep = 2;
            SendSocks5Credentials(); // User/Password authentication for Socks.
          }
          else if (data[1] == 0)
          {
            tunnelStep = 3;
            StartSocks5Request();
          }
          else
          {

            if (data[1] == 255)
            {
              tunnelStep = 0;
              throw new CryptoException(118, "Firewall error. Authentication method not accepted by server.");
            }
            else
            {
              throw new CryptoException(118, "Firewall error. Authentication method not accepted by server.");
            }
          }
          break;

        case 2:
          // Byte 1 of the credentials reply must be 0 before the connect or bind request is sent.
          if (data[1] == 0)
          {
            tunnelStep = 3;
            StartSocks5Request();
          }
          else
          {
            throw new CryptoException(118, "Firewall error. User " + firewallSettings.GetUser() + " not accepted.");
          }
          break;

        case 3:
          if (data[1] != 0)  //return an error 
          { 
             string description;
             try 
             {
                  // Reply codes index socks5Errors directly, e.g. 5 gives "5: Connection
                  // refused."; codes past the table are reported as Unassigned.
                  description = data[1] + ": " + socks5Errors[data[1]];
             }
             catch (System.Exception) 
             {
                  description = data[1] + ": Unassigned";
             }
              throw new CryptoException(118, "Firewall error." + description + ".");
          }
          else
          {
              // Byte 3 is the address type and byte 4 the first address byte of the reply.
              ProcessSocks5AddressType(data[3], data[4]);
          }
          break;

        case 4:
          ProcessSocks5Address(data);
      break;
      }
    }

    /// <summary>
    /// Puts back the user's delimiter, line length and single-line setting after a proxy or TLS
    /// step has changed them; CompleteConnection calls it when a connect finishes.
    /// </summary>
    private void RestoreLineSettings()
    {
      connection.SetDelimiter(lineDelimiter);
      ((BufferedConnection)connection).SetBufferSize(maxLineLength);
      ((BufferedConnection)connection).SetFlowControlled(singleLineMode);
    }

    protected internal virtual void OnNegotiated(object state)
    {
    }



    /// <summary>
    /// A non-null error reports the failed connect, and CompleteConnect marks the state Closed. A
    /// null error means the socket is open: with no active proxy the connect goes straight on,
    /// otherwise the first request for the proxy type is sent.
    /// </summary>
    internal void HandleRemoteDisconnect(CryptoException error)
    {
      if (error != null)
      {
        // There was a disconnect.
        FireConnectionStatus("Remote host disconnected.", error);

        SetError(error);

        CompleteConnect(error);
        return;
      }

      ((ExpectSession) this).UpdateIdleMark();

      // Add to log.
      OpenRecording();

      try
      {
        if (!(firewallSettings != null && firewallSettings.GetFirewallType() != FirewallNone) || !firewallSettings.IsEnabled())
        {
          // The connection is complete.
          OnTunnelEstablished();
          return;
        }


        // Saved so the digest and NTLM paths can restore them after the tunnel; flow control is
        // then switched off for the handshake.
        this.savedFlowControl = ((BufferedConnection) connection).IsFlowControlled();
        this.savedDelimiter = connection.GetDelimiter();
        ((BufferedConnection) connection).SetFlowControlled(false);
        switch (firewallSettings.GetFirewallType())
        {
          // The plain tunnel reads LF-delimited lines; digest and NTLM read in line mode; SOCKS4
          // reads a fixed 8-byte raw reply and SOCKS5 a 2-byte method reply.
          case FirewallTunnel:
            connection.SetDelimiter(CryptoBase.LineFeedBytes);

            proxyResponseBuffer.Empty();
            firstResponseLine = null;
            SendBasicConnect();
            break;
          case FirewallDigest:
            ((BufferedConnection) connection).SetFlowControlled(true);
            proxyResponseBuffer.Empty();
            firstResponseLine = null;
            digestClient.ClearState();
            this.SendDigestConnect();
            break;
          case FirewallNtlm:
          case FirewallNegotiate:
            ((BufferedConnection) connection).SetFlowControlled(true);
            proxyResponseBuffer.Empty();
            firstResponseLine = null;
            this.SendNegotiateConnect();
            break;
          case FirewallSocks4:
            connection.SetDelimiter(CryptoBase.EmptyBytes);
            ((BufferedConnection) connection).SetBufferSize(8);
            this.SendSocks4Request();
            break;
          case FirewallSocks4a:
            connection.SetDelimiter(CryptoBase.EmptyBytes);
            ((BufferedConnection) connection).SetBufferSize(8);
            this.SendSocks4aRequest();
            break;
          case FirewallSocks5:
            tunnelStep = 1;
            connection.SetDelimiter(CryptoBase.EmptyBytes);
            ((BufferedConnection) connection).SetBufferSize(2);
            SendSocks5Greeting();
            break;
        }
      }
      catch (CryptoException ex)
      {
        // A failed first request stores the error, makes the state Closed only for a waiting
        // connect, and closes the socket while ignoring close errors.
        SetError(ex);

        if (connectionOperation == 1)
        {
          connectionState = StateClosed;
        }
        try
        {
          connection.SetConnection(false, false);
        }
        catch (CryptoException)
        {
        }
      }
    }

    internal void ReceiveData(byte[] data, bool lineEnd)
    {
    
      // Once an error is stored, later data is dropped until a new connect clears it.
      if (Error != null)
      {
        return;
      }

      bool connected = connectionState == StateConnected;
      if (connected)
      {
        if (receivedLine == null) // Still reading a response.
        {
          // Collects bytes for a pending ReadResponse; the count taken is memoryChunkSize when
          // reduceMemoryAllocation is set.
          this.lineBuffer.Add(data, 0, reduceMemoryAllocation ? memoryChunkSize : data.Length);
          // Completes on a line end or on reaching the expected length; e.g. an expected length of
          // 4 arriving as two 2-byte blocks completes on the second. Reading is paused and the
          // waiting thread is woken.
          if (lineEnd || ((expectedResponseLength > 0) && !(this.lineBuffer.GetLength() < expectedResponseLength)))
          {
            this.SetIdleRead(false);
            if (responseEncoding == null)
              receivedLine = this.lineBuffer.AsText();
            else
              receivedLine = ByteArrayHelper.DecodeText(this.lineBuffer.GetBytes(), responseEncoding);
            // Clear out the line buffer.
            this.lineBuffer.Empty();
            // Signal that we have a response.
            ThreadWaiter.PulseAll(SyncRoot);
          }
        }
        else
        { // Application layer data.
          try
          {
            if (outputStream != null)
              {
                  // Stream write failures are stored as the session error instead of being thrown
                  // to the connection.
                  outputStream.LO(data, 0, reduceMemoryAllocation ? memoryChunkSize : data.Length);
              }
          }
          catch (System.Exception ex)
          {
            SetError(ex);
          }
        }
        // In both cases the data also reaches the application, either in fixed-size frames or as
        // received.
        if (frameSize > 0)
        {
            DeliverFramed(data, 0, reduceMemoryAllocation ? memoryChunkSize : data.Length, lineEnd);
        }
        else // Signal application-layer that data is in their buffer.
            FireReadEvent(data, lineEnd);
        }
      else
      {
        // Subsequent steps before connection is complete.
        try
        {
          // While a proxy handshake is running, the bytes go to the parser for its type. Every
          // type except the plain tunnel passes them to OnRawData here; the tunnel parser does
          // that itself.
          if((firewallSettings != null && firewallSettings.GetFirewallType() != FirewallNone) && firewallSettings.IsEnabled())
          {
            // Firewall.
            if (firewallSettings.GetFirewallType() != FirewallTunnel)
            {
              OnRawData(data);
            }
            switch (firewallSettings.GetFirewallType())
            {
              case FirewallTunnel:
                this.ProcessBasicProxyResponse(data, lineEnd);
                break;
              case FirewallDigest:
                ProcessDigestResponse(data, lineEnd);
                break;
              case FirewallNtlm:
              case FirewallNegotiate:
                this.ProcessNegotiateResponse(data, lineEnd);
                break;
              case FirewallSocks4:
              case FirewallSocks4a:
                ProcessSocks4Response(data, lineEnd);
                break;
              case FirewallSocks5:
                ProcessSocks5Response(data, lineEnd);
                break;
            }
            return;
          }
          // Without a proxy, waits in 100 ms steps while the connection's ThrowPendingErrors()
          // value is unchanged. It stops on Disconnecting, and on Connected it feeds the same data
          // in again.
          object tag = ((BufferedConnection) connection).ThrowPendingErrors();
          while (tag == ((BufferedConnection) connection).ThrowPendingErrors())
          {
            if (connectionState == StateDisconnecting)
            {
              break;
            }
            ThreadWaiter.WaitOn(SyncRoot, 100);
            if (connectionState == StateConnected)
            {
              ReceiveData(data, lineEnd);
              break;
            }
          }
        }
        catch (CryptoException ex)
        {
          // Same failure handling as in HandleRemoteDisconnect: store the error, close only a
          // waiting connect, and close the socket quietly.
          SetError(ex);
          if (connectionOperation == 1)
          {
            connectionState = StateClosed;
          }

          try
          {
            connection.SetConnection(false, false);
          }
          catch (CryptoException)
          {
          }
        }
      }
    }

    /// <exclude />
    protected internal virtual void OnRawData(byte[] data)
    {
    }

    /// <summary>
    /// A client still connecting gets a failed connect with the stored error or 32000. Any other
    /// client that is not closed gets disconnect events, and the firewall is marked not connected
    /// either way.
    /// </summary>
    internal void FailConnect(CryptoException error)
    {
      if (error != null)
      {
        this.SetError(error);
      }

      this.CloseRecording();

      // Client may be reconnecting, so the pending state needs to be cleared.
      pendingState = 0;

      if (connectionState == StateConnecting)
      {
        CompleteConnect(Error ?? new CryptoException(32000, "Could not establish connection."));
      }
      else if (connectionState != StateClosed)
      {
        CompleteDisconnect(Error);
      }
      if (firewallSettings != null)
      {
        firewallSettings.SetConnected(false);
      }
    }

    /// <summary>
    /// Errors are reported only while connected; during connect they reach the user through the
    /// connect result.
    /// </summary>
    internal void HandleSocketError(CryptoException error)
    {
      if (connectionState == StateConnected)
      {
        ReportError(error);
      }
    }

    /// <summary>
    /// Without implicit TLS, being connected is enough; with it, the client counts as ready only
    /// after the handshake has set pendingState to 3.
    /// </summary>
    internal void CheckPendingSsl()
    {
      bool ready = connectionState == StateConnected;

      if (connectionMode == ModeImplicit)
      {
        ready = pendingState == 3;
      }

      if (ready)
      {
        SetConnectionPending();
      }
    }



    internal void ClearConnectionPending()
    {
      connectionPending = false;
    }


    // Performs a full negotiation.
    private bool NegotiateSsl(int timeout)
    {
      // Builds a platform or internal TLS stream from the current settings and attaches it to the
      // connection. With a positive timeout it waits until pendingState is 3 or the state changes,
      // then reads the ALPN result; with 0 it returns at once and the callbacks finish the work.
      lock (SyncRoot)
      {
        ApplySslProvider();

        bool useInternal = base.HasStatus();

        try
        {
          this.negotiating = true;

          IConnectionStream stream = null;
          if (!useInternal)
          {
            #region OS Provider
            // The platform provider exists only on Windows; elsewhere error 702 names the running
            // framework.
            if (!CryptoBase.IsWindowsPlatform())
            {
              throw new CryptoException(702, "Functionality not available on " + EnvironmentInfo.GetFrameworkName() + ".");
            }

            stream = new SslConnection(clientMode, useDefaultCredentials, GetSslCipherStrength(), this.GetSslProviderName(), GetSslSecurityFlags(), reuseSslSession, certChainFlags, includeCertChainPlatform);
            ((SslConnection)stream).SetAlpnProtocols(alpnProtocols);
            ((SslConnection)stream).SetOptions(certOptions);
            // A session kept from the internal engine is not offered to the platform stream; the
            // internal branch below does the same the other way round.
            if (sessionObject != null && !(sessionObject is CredentialHandle)) sessionObject = null;

            FireSSLStatus("Using platform security API.");
            #endregion
          }
          else
          {
            stream = new SslEngine(clientMode, GetSslSecurityFlags());
            ((SslEngine)stream).EnableRecordState(allowPlatformAes);
            ((SslEngine)stream).UseTls12SignatureAlgorithms(tls12SignatureAlgorithms);
            ((SslEngine)stream).UseTls12SupportedGroups(tls12SupportedGroups);
            ((SslEngine)stream).UseTls13SignatureAlgorithms(tls13SignatureAlgorithms);
            ((SslEngine)stream).SetTls13Groups(tls13SupportedGroups);
            ((SslEngine)stream).UseTls13KeyShareGroups(tls13KeyShareGroups);
            ((SslEngine)stream).UseAlpnProtocols(alpnProtocols);
            ((SslEngine)stream).SetExtraClientHello(sslExtensions);
            ((SslEngine)stream).SetAllowWeakDh(allowWeakDhKeys);
            ((SslEngine)stream).UseDhKeySize(sslBufferSize);
            ((SslEngine)stream).SetServerName(caCertFilePaths);
            ((SslEngine)stream).SetCaptureTrace(logSslPackets);
            ((SslEngine)stream).SetClientCertPath(caCerts);
            ((SslEngine)stream).SetTlsOptions(certOptions);
            ((SslEngine)stream).SetServerModeFlag(serverModeFlag);
            ((SslEngine)stream).SetTrustedCaFile(serverCaCerts);
            ((SslEngine)stream).SetKeyLogFile(sslKeyLogFile);
            if (sessionObject != null && !(sessionObject is SessionEntry)) sessionObject = null;

            FireSSLStatus("Using internal security API.");
          }

          // Checks every listed suite against the chosen provider before the stream is attached,
          // so a bad name fails before any handshake starts.
          ValidateCipherSuites(useInternal, sslCipherSuites);

          stream.SetEventSinks(this);
          stream.SetLocalCert(clientCertificate);
          stream.SetRequireClientCert(this.IsCertChainAvailable());
          stream.SetSessionObject(sessionObject);
          stream.SetSessionCache(sessionCache);
          stream.SetProtocolFlags(sslProtocols);
          // A client sends serverNameOverride or, when that is empty, the remote host; a server
          // uses its local host name.
          stream.SetServerNameOverride(clientMode ? ByteArrayHelper.IsEmptyText(serverNameOverride) ? GetRemoteHost() : serverNameOverride : this.GetLocalHostName());
          stream.SetVerifyPeer(reuseSslSession);
          stream.SetClientMode(useInternal ? includeCertChainInternal : includeCertChainPlatform);
          stream.SetCipherFilter(sslCipherSuites);
          stream.SetAllowRenegotiation(allowRenegotiation);
          stream.SetTrustedCaFile(serverCaCerts);

          connection.AttachHandler(stream);

          if (timeout > 0)
          {
            // Example: a timeout of 20 sets the deadline 20000 ms from now.
            long deadline = ArrayHelper.NowMillis() + timeout * 1000;
            int state = connectionState;

            // Wait until the handshake completes or the connection state changes.
            while (pendingState != 3 && connectionState == state)
            {
              SleepFor((int) (deadline - ArrayHelper.NowMillis()));
            }
            // A closed connection during the wait rethrows the stream's own error when it has one,
            // and error 32000 otherwise.
            if (connectionState == StateClosed)
            {
              // We get here if the remote end closed the connection for some reason.
              if (!useInternal)
              {
                SslConnection platformStream = (SslConnection)stream;
                if (((CryptoBase)platformStream).GetError() != null) throw ((CryptoBase)platformStream).GetError();
              }
              else
              {
                SslEngine internalStream = (SslEngine)stream;
                if (internalStream.lastError != null) throw internalStream.lastError;
              }
              throw new CryptoException(32000, "Remote host disconnected during SSL negotiation.");
            }

            if (!useInternal)
            {
              negotiatedProtocol = ((SslConnection)stream).GetAlpnProtocol();
            }
            else
            {
              negotiatedProtocol = ((SslEngine)stream).GetNegotiatedAlpn();
            }
          }
          return true;
        }
        finally
        {
          // Clearing the flag lets the wait loop in ConnectOrDisconnect end.
          this.negotiating = false;
        }
      }
    }


    /// <summary>
    /// Turns sslProviderKind into status bits before each connect. Kind 1 needs platform security
    /// and, when all TLS 1.3 bits are enabled, a system that supports TLS 1.3, unless
    /// ignoreUnsupportedTlsVersions is set. Kind 0 clears bit 8, kind 1 clears the status flag and
    /// bits 1 and 8, and kind 2 sets bit 8.
    /// </summary>
    public void ApplySslProvider()
    {
      if (!CryptoBase.UsePlatformSecurity && sslProviderKind == 1)
          throw new CryptoException(202, "The value set for SSLProvider is not compatible with the value set for UseInternalSecurityAPI");

      bool tls13Enabled = false;
      if (sslProviderKind == 1 && ((GetSslProtocols() & Tls13Protocols) == Tls13Protocols))
      {
        // The support check runs once and is cached in the static tls13Support, which every
        // instance shares; -1 means not checked yet.
        if (tls13Support < 0) {
          tls13Support = IsTls13Supported() ? 1:0;
        }
        if (tls13Support == 1) {
          tls13Enabled = true;
        } else {
            if (!ignoreUnsupportedTlsVersions) throw new CryptoException(202, "TLS1.3 is not supported on the current version of Windows.");
        }
      }

      if (sslProviderKind == 0)
      {
        if ((base.Status & 8) != 0)
        {
          base.Status = base.Status & ~8;
        }
      }
      else if (sslProviderKind == 1)
      {
        base.SetStatusFlag(false);
        base.Status = base.Status & ~9;
        if (tls13Enabled) SetStatus(0);
      }
      else if (sslProviderKind == 2)
      {
        base.Status = base.Status | 8;
 
      }
    }

    public bool IsTls13Supported()
    {
      // True only on Windows with major version 10 or higher and a build of at least 20348 when
      // isServer is true, or 22000 otherwise. Example: version 10, build 22631 with isServer false
      // gives true; build 19045 gives false.
      if (!CryptoBase.IsWindowsPlatform()) return false;
      bool isServer = NativeMethods.M();
      int[] version = NativeMethods.y(); // Major; Minor; Build
      return version[0] >= 10 && ((isServer && version[2] >= 20348) || (!isServer && version[2] >= 22000));
    }

    protected internal void ValidateSslProtocols()
    {
      ApplySslProvider();
      // Only implicit TLS with the internal engine is checked; any bit of either older protocol
      // mask throws 278, with one message naming both when both are set.
      if (effectiveMode == ModeImplicit && base.HasStatus())
      {
        if ((sslProtocols & Ssl3Protocols) != 0 && (sslProtocols & Ssl2Protocols) != 0)
        {
          throw new CryptoException(278, "Unsupported SSL protocols enabled: SSL 3.0, SSL 2.0");
        }
        if ((sslProtocols & Ssl3Protocols) != 0)
        {
          throw new CryptoException(278, "Unsupported SSL protocol enabled: SSL 3.0");
        }
        if ((sslProtocols & Ssl2Protocols) != 0)
        {
          throw new CryptoException(278, "Unsupported SSL protocol enabled: SSL 2.0");
        }
      }

    }


    public static void ValidateCipherSuites(bool useInternal, string suites)
    {
      // "*" allows every suite, with spaces trimmed and case ignored; otherwise each ';'-separated
      // name must be known.
      if (ByteArrayHelper.SameIgnoringCase(suites.Trim(), "*")) return;

      string[] names = ByteArrayHelper.SplitAll(suites, ";", true);
      for (int i = 0; i < names.Length; i++)
      {
        bool valid = true;
        if (useInternal)
        {
          // The internal engine accepts a name when its suite id is above 0 under the current FIPS
          // setting; platform names are checked upper-cased and only on Windows.
          valid = CipherSuite.GetSuiteId(names[i], CryptoBase.UseFipsCompliantApi) > 0;
        }
        else
        {
          if (!CryptoBase.IsWindowsPlatform())
          {
            throw new CryptoException(702, "Functionality not available on " + EnvironmentInfo.GetFrameworkName() + ".");
          }
          #region Parser
          uint id = 0;
          valid = TryParseCipher(names[i].ToUpper(), ref id);
          #endregion

        }
        // The first unknown name throws 202, so later names are not checked.
        if (!valid) throw new CryptoException(202, "Invalid SSLEnabledCipherSuites Value: " + names[i] + ".");
      }
    }


    /// <summary>
    /// Refreshes the idle mark, raises a firewall status event when a proxy was used and a
    /// remote-host event always, then finishes the connect with CompleteConnection.
    /// </summary>
    private void OnTunnelEstablished()
    {
      ((ExpectSession) this).UpdateIdleMark();

      if (this.IsFirewallActive())
      {
        FireConnectionStatus("Firewall connection complete.", null);
      }

      FireConnectionStatus("Remote host connection complete.", null);
      CompleteConnection();
    }

    /// <summary>
    /// Pauses reading while deciding whether TLS runs. The handshake timeout is TimeoutSeconds when
    /// a deadline is running and 20 otherwise, and a positive connectionTimeout replaces either;
    /// e.g. no deadline and connectionTimeout 15 gives 15.
    /// </summary>
    private void CompleteConnection()
    {
      try
      {
        ((BufferedConnection) connection).SetAutoFlush(false);
        bool completed = true;
        int timeout = Deadline != 0 ? TimeoutSeconds : 20;

        if (HasStatus() > 0)
        {
          timeout = HasStatus();
        }

        switch (effectiveMode)
        {
          case ModeNone:
            break;
          case ModeImplicit:
            completed = NegotiateSsl(timeout);
            break;
          case ModeExplicit:
            // Explicit mode: at 0 the connect completes without TLS; at 1 the client switches to
            // CRLF lines, resumes reading, sets 2 and returns without completing; at 2 it
            // negotiates.
            switch (pendingState)
            {
              case 0:
                break;
              case 1:
                pendingState = 2;
                connection.SetDelimiter(CryptoBase.CrLfBytes);
                ((BufferedConnection) connection).SetAutoFlush(true);
                return;
              case 2:
                completed = NegotiateSsl(timeout);
                break;
            }
            break;
        }
        // On success the user's line settings come back, the state becomes Connected, the saved
        // read setting is applied and waiting threads are woken.
        if (completed)
        {
          RestoreLineSettings();
          CompleteConnect(null);
          ((BufferedConnection) connection).SetAutoFlush(readEnabled);
          ThreadWaiter.PulseAll(SyncRoot);
        }
      }
      catch (System.Exception ex)
      {
        // Any failure, of any type, is stored, reported through CompleteConnect, and ends with the
        // socket closed quietly.
        SetError(ex);

        CompleteConnect(((CryptoBase)this).GetError());

        try
        {
          connection.SetConnection(false, false);
        }
        catch (CryptoException)
        {
        }
      }
    }

    /// <summary>
    /// Wakes the owning thread, then waits in 20 ms steps until the command runner is idle or an
    /// error has been stored.
    /// </summary>
    protected internal virtual void WaitForSslStatus()
    {
      ThreadWaiter.PulseAll(SyncRoot);
  
      while (Error == null && !commandRunner.IsIdle())
      {
        ThreadWaiter.WaitOn(SyncRoot, 20);
      }
    }


    /// <summary>
    /// Appends the new bytes and raises one read event per whole frame, keeping the rest for later.
    /// Example: frameSize 4 with 10 buffered bytes raises two events and keeps 2 bytes.
    /// </summary>
    private void DeliverFramed(byte[] data, int offset, int count, bool lineEnd)
    {
      this.delivering = true;
      try
      {
        if (data != null && count > 0)
        {
          this.frameBuffer.WriteRange(data, offset, offset + count);
        }

        while (this.frameBuffer.GetLength() >= frameSize && this.frameBuffer.GetLength() > 0)
        {
          if (frameSize > 0)
          {
            byte[] frame = this.frameBuffer.BytesAt(0, frameSize);
            this.frameBuffer = this.frameBuffer.RemoveRange(0, frameSize);

            if (reduceMemoryAllocation) memoryChunkSize = frame.Length;
            FireReadEvent(frame, false);
          }
          else
          {
            data = this.frameBuffer.GetBytes();
            this.frameBuffer.Empty();

            if (reduceMemoryAllocation) memoryChunkSize = data.Length;
            FireReadEvent(data, lineEnd);
          }
        }
      }
      finally
      {
        this.delivering = false;
      }
    }


    /// <summary>
    /// Starts a non-waiting disconnect, ignores its errors, then interrupts the session, all under
    /// the lock.
    /// </summary>
    public override void InterruptSession()
    {
      lock (SyncRoot)
      {
        try
        {
          this.ConnectOrDisconnect(false, false);
        }
        catch (CryptoException)
        {
        }

        Interrupt();
      }
    }


    internal void RaiseSslStatus(string message)
    {
      FireSSLStatus(message);
    }

    public virtual void OnConfigChanged()
    {
    
    }

    /// <summary>
    /// From a thread other than the owner, the message is queued and the caller waits for the owner
    /// to raise it; otherwise the sink is called directly when present.
    /// </summary>
    public virtual void FireSSLStatus(string message)
    {
      if (CurrentThread != null && ThreadWaiter.CurrentThread() != CurrentThread)
      {
        commandRunner.ScheduleLoad(message);
        WaitForSslStatus();
      }
      else if (sslEventSink != null)
      {
        sslEventSink.FireSSLStatus(message);
      }
      
    }

    internal void RaiseSslServerAuthentication(byte[] certificate, string subject, string issuer, string status, bool[] accept)
    {
      FireSSLServerAuthentication(certificate, subject, issuer, status, accept);
    }

    /// <summary>
    /// accept is a one-element array read and written in place. acceptAnyServerCert accepts
    /// outright; otherwise the local and then the secondary certificate are each compared with the
    /// presented one. A wildcard value accepts, and empty PEM bytes are skipped.
    /// </summary>
    public virtual void FireSSLServerAuthentication(byte[] certificate, string subject, string issuer, string status, bool[] accept)
    {
      if (CurrentThread != null && ThreadWaiter.CurrentThread() != CurrentThread)
      {
        commandRunner.SchedulePost(certificate, subject, issuer, status, accept);
        WaitForSslStatus();
      }
      else
      {
        Certificate4 trusted = GetLocalCertificateOrDefault();
        Certificate4 presented = new Certificate4(certificate);
        if (acceptAnyServerCert)
        {
          accept[0] = true;
        }
        else if (trusted != null)
        {
          byte[] trustedBytes = trusted.GetPemBytes();
          if (!accept[0] && trustedBytes.Length != 0)
          {
            if (ByteArrayHelper.BytesEqual(trustedBytes, TlsUtilities.Wildcard))
            {
              accept[0] = true;
            }
            else
            {
              accept[0] = ByteArrayHelper.SameBytes(trustedBytes, presented.GetPemBytes());
            }
          }
        }
        if (!accept[0] && secondaryCertificate != null)
        {
          byte[] secondaryBytes = secondaryCertificate.GetPemBytes();
          if (secondaryBytes.Length != 0)
          {
            if (ByteArrayHelper.BytesEqual(secondaryBytes, TlsUtilities.Wildcard))
            {
              accept[0] = true;
            }
            else
            {
              accept[0] = ByteArrayHelper.SameBytes(secondaryBytes, presented.GetPemBytes());
            }
          }
        }

        // The presented certificate is recorded before the sink runs, and the sink may still
        // change accept[0].
        serverCertificate = presented;
        if (sslEventSink != null)
        {
          sslEventSink.FireSSLServerAuthentication(certificate, subject, issuer, status, accept);
        }
      }
    }

    /// <summary>
    /// On success, raises the status event and keeps the handler's session for reuse, disposing the
    /// previous one when a different session arrives. On failure, stores the error and disconnects.
    /// pendingState 3 then ends the wait in NegotiateSsl.
    /// </summary>
    public virtual void CompleteSslHandshake(CryptoException error)
    {
      if (CurrentThread != null && ThreadWaiter.CurrentThread() != CurrentThread)
      {
        commandRunner.ScheduleCancel(error);
        WaitForSslStatus();
      }
      else
      {
        if (error == null)
        {
          FireConnectionStatus("SSL handshake complete.", Error);

          if (connection.GetHandler() != null)
          {
            object session = connection.GetHandler().GetSessionObject();
            if (session != null && !session.Equals(sessionObject))
            {
              if (previousSession is IDisposable)
              {
                ((IDisposable)previousSession).Dispose();
              }
              previousSession = session;
            }
            sessionObject = session;
          }

        }
        else
        {
          SetError(error);
          FireConnectionStatus("SSL connection broken.", Error);
          try
          {
            this.ConnectOrDisconnect(false, false);
          }
          catch (CryptoException)
          {
            // Do nothing. Sometimes the socket is disconnected already.
          }
        
        }
        // Completes the connect only when already connected or when reporting an error.
        if (connectionState == StateConnected || error != null)
        {
          CompleteConnect(error);
        }
        pendingState = 3;
      }
    }

        /// <summary>
        /// Raises the status event for the result and leaves the rest to FinishHandshake.
        /// </summary>
        internal void OnHandshakeFinished(CryptoException error, object handler, object session)
        {
            if (error != null)
            {
                SetError(error);
                FireConnectionStatus("SSL connection broken.", Error);
            }
            else
            {
                FireConnectionStatus("SSL handshake complete.", Error);
            }

            FinishHandshake(error, handler, session, true);
        }

        internal void FinishHandshake(CryptoException error, object handler, object session, bool notify)
        {
            // Without an error, marks data as received and tells the connection it is ready; with
            // an error, disconnects and ignores close failures.
            if (Error == null)
            {
                connection.SetReceivedData(true);
                connection.NotifyReady();
            }
            else
            {
                // Ignore errors from the disconnect.
                try
                {
                    ConnectOrDisconnect(false, false);
                }
                catch (CryptoException) { }
            }

            if (Error == null)
            {
                connection.SetReceivedData(true);
                connection.NotifyReady();
            }
            else
            {
                try
                {
                    ConnectOrDisconnect(false, false);
                }
                catch (CryptoException) { }
            }

            // Only complete the connection if it is still open or an error occurred.
            if (connectionState == StateConnected || error != null)
                CompleteConnect(error);

            // Setting 3 ends the wait in NegotiateSsl and makes CheckPendingSsl treat implicit TLS
            // as ready.
            pendingState = 3;
        }

        /// <summary>
        /// Sets the pending flag and then raises the ready event.
        /// </summary>
        private void SetConnectionPending()
    {
      connectionPending = true;
      OnReadyEvent();
    }

    // The names the queued-event runner (DigestCommandRunner) calls on the owning thread.
    internal void RunSslServerAuthentication(byte[] certificate, string subject, string issuer, string status, bool[] accept) { FireSSLServerAuthentication(certificate, subject, issuer, status, accept); }
    internal void RunHandshakeFinished(CryptoException error, object handler, object session) { OnHandshakeFinished(error, handler, session); }
    internal void RunConnectionStatus(string description, CryptoException error) { FireConnectionStatus(description, error); }

    public void FireConnectionStatus(string description, CryptoException error)
    {
      // Cross-thread queuing happens only when synchronizeConnectionStatus is set; otherwise the
      // log event is raised on the calling thread.
      if (synchronizeConnectionStatus && CurrentThread != null && ThreadWaiter.CurrentThread() != CurrentThread)
      {
        commandRunner.ScheduleNamed(description, error);
        WaitForSslStatus();
      }
      else
      {
        // Success is logged with code 0 and "OK", and a failure with the error's code and message.
        if (error == null)
        {
          FireLogEvent(description, 0, "OK", "");
        }
        else
        {
          FireLogEvent(description, error.Code(), error.MessageText(), "");
        }
      }

    }

    /// <summary>
    /// On the owning thread, sets Connected for a null error and Closed otherwise, mirrors that in
    /// the firewall settings and raises the connected event. A successful connect through a proxy
    /// also marks the connection pending.
    /// </summary>
    public void CompleteConnect(CryptoException error)
    {
      if (CurrentThread != null && ThreadWaiter.CurrentThread() != CurrentThread)
      {
        commandRunner.ScheduleOpen(error);
        WaitForSslStatus();
      }
      else
      {
        connectionState = error == null ? StateConnected : StateClosed;

        if (firewallSettings != null)
        {
          firewallSettings.SetConnected(connectionState == StateConnected);
        }

        if (error != null)
        {
          FireConnectedEvent(error.Code(), error.MessageText());
        }
        else
        {
          FireConnectedEvent(0, "OK");
          if (IsFirewallActive())
          {
            SetConnectionPending();
          }
        }
      }
    }




    /// <summary>
    /// On the owning thread, clears pendingState, closes the state and the firewall flag, and
    /// raises a status event and then the disconnect event with the error's code or 0 and "OK".
    /// </summary>
    public void CompleteDisconnect(CryptoException error)
    {
      if (CurrentThread != null && ThreadWaiter.CurrentThread() != CurrentThread)
      {
        commandRunner.ScheduleClose(error);
        WaitForSslStatus();
      }
      else
      {
        pendingState = 0;
        connectionState = StateClosed;
        if (firewallSettings != null)
        {
          firewallSettings.SetConnected(false);
        }
        FireConnectionStatus("Remote host disconnected.", error);
        if (error != null)
        {
          FireDisconnectEvent(error.Code(), error.MessageText());
        }
        else
        {
          FireDisconnectEvent(0, "OK");
        }
      }
    }
    
    /// <summary>
    /// Each Fire* method below forwards to one ICommandEvents member and does nothing when no
    /// handler object implements that interface.
    /// </summary>
    public virtual void FireConnectedEvent(int code, string description)
    {
      if (commandEvents != null)
      {
        commandEvents.ReportError(code, description);
      }
    }

    /// <summary>
    /// The extra argument is not passed on; only the description, code and status are.
    /// </summary>
    public virtual void FireLogEvent(string description, int code, string status, string extra)
    {
      if (commandEvents != null)
      {
        commandEvents.ReportCommand(description, code, status);
      }
    }

    public virtual void FireReadEvent(byte[] data, bool lineEnd)
    {
      if (commandEvents != null)
      {
        commandEvents.ReceiveOutput(data, lineEnd);
      }
    }

    public virtual void ProcessReceived(int code, byte[] data)
    {
    }

    public override void FireError(int code, string description)
    {
      if (commandEvents != null) commandEvents.ReportStatus(code, description);
    }

    public virtual void OnReadyEvent()
    {
      if (commandEvents != null)
      {
        commandEvents.Complete();
      }
    }

    public virtual void FireDisconnectEvent(int code, string description)
    {
      if (commandEvents != null)
      {
        commandEvents.ReportWarning(code, description);
      }
    }

    public virtual void FireLog(int level, string message, string type)
    {
    }

        /// <summary>
        /// Indexed directly by the SOCKS5 reply code; entry 0 stands for success and is never
        /// shown.
        /// </summary>
        private static string[] socks5Errors = new string[] { "", "General SOCKS server failure.", "Connection not allowed by ruleset.", "Network unreachable.", "Host unreachable.", "Connection refused.", "TTL expired.", "Command not supported.", "Address type not supported." };

        /// <summary>
        /// Indexed by the SOCKS4 reply code minus 90; entry 0 stands for the granted code 90.
        /// </summary>
        private static string[] socks4Errors = new string[] { "", "Request rejected or failed.", "Request rejected because SOCKS server cannot connect to identd on the client.", "Request rejected because the client program and identd report different user-ids." };

        /// <summary>
        /// Shared by every instance: -1 until IsTls13Supported first runs, then 1 or 0 for the rest
        /// of the process.
        /// </summary>
        private static int tls13Support = -1;

    }
}

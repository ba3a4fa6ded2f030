/*
 * Listens for TCP/TLS clients. Each incoming socket is checked against the blocked and allowed
 * address lists and an authorize event; an accepted socket is wrapped in a connection that
 * receives the server's settings, stored in Connections under a generated id, and run on its own
 * background thread. Connection events return through the Handle methods, which pass them to the
 * owner's IUploadEvents or IFolderEvents sink and drop finished ids from Connections. Shutdown
 * stops listening, closes each stored connection and waits until Connections is empty. Named
 * settings are read and written through ApplyConfigProperty.
 */
using System;
using System.Collections;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
namespace CloudStorage2{
internal class SecureServer :  TcpServer {
  /// <summary>
  /// Connection cap checked by HasConnectionSlot; the "MaxConnections" setting reads and writes it
  /// under SyncRoot.
  /// </summary>
  protected internal int MaxConnections= 100000;
  /// <summary>
  /// Set while shutdown runs, so a second call returns at once; the finally block in the shutdown
  /// method clears it.
  /// </summary>
  private bool shuttingDown=  false;
  protected internal bool IsActivated=  false;
  protected internal IFolderEvents Callbacks=  null;
  protected internal SessionCache SessionCache=  new SessionCache();
    /// <summary>
    /// 0x800 is 2048; HandleClient copies it into each new connection's sslBufferSize.
    /// </summary>
    private int preferredDhGroupBits= 0x800;

    /// <summary>
    /// Maps each connection id string to its connection. HandleClient adds entries, and
    /// HandleClosed and HandleDisconnected remove them.
    /// </summary>
    public Hashtable Connections= new Hashtable();

    /// <summary>
    /// Ids whose connection reported a close with code 0. Shutdown waits until this count reaches
    /// the number of stored connections.
    /// </summary>
    public ObjectList PendingIds= new ObjectList();
    private byte[] outboundFilter= CryptoBase.EmptyBytes;
    /// <summary>
    /// Read by GetCodePage and passed to each new connection's SetSingleLineMode.
    /// </summary>
    private bool singleLineMode= false;
    /// <summary>
    /// Returned by GetThreadCulture, which HandleClient passes to each new connection's
    /// SetTimeoutSeconds.
    /// </summary>
    private int debugLevel= 0;
    private int defaultConnectionTimeout= 0;
    private int maxLineLength= 0x800;
    /// <summary>
    /// Read by ThrowPendingErrors; HandleClient passes it to each new connection's SetCodePage, and
    /// the "DefaultIdleTimeout" setting reads and writes it.
    /// </summary>
    private int idleTimeout= 0;
    /// <summary>
    /// A null value, "*" or blank text lets every address pass; otherwise this is a comma-separated
    /// list of patterns or names.
    /// </summary>
    private string allowedClients= "*";
    /// <summary>
    /// A comma-separated list of blocked patterns, read and written under SyncRoot; empty text
    /// blocks no one.
    /// </summary>
    private string blockedClients= "";
    private IUploadEvents events= null;

	/// <summary>
	/// The owner becomes the event sink for each interface it implements. An IFolderEvents owner
	/// also puts the server in non-client mode and connection mode 3; a CryptoException from that
	/// call is ignored.
	/// </summary>
	public SecureServer( object owner,  object syncRoot) : base(owner, syncRoot){
		if(owner is IUploadEvents){
			events= (IUploadEvents)owner;
		}
		ResetDefaults();
		if(owner is IFolderEvents){
			Callbacks= (IFolderEvents)owner;
			SetClientMode( false);
			try{
				SetConnectionMode( 3);
			}catch( CryptoException){
}
		}
	}

	public override void ResetConnectionState(){
		ResetDefaults();
	}

	/// <summary>
	/// Replaces Connections and PendingIds with new empty collections, so entries held before are
	/// no longer tracked. The buffer sizes are set only when the OS major version is 6 or higher.
	/// idleTimeout, the allowed and blocked lists and both event sinks are left unchanged.
	/// </summary>
	private void ResetDefaults(){
		MaxConnections= 100000;
		shuttingDown= false;
		IsActivated= false;
		SessionCache= new SessionCache();
		SetSslRenegotiation( false);
		SetSslProtocols( 0x0C00);
		preferredDhGroupBits= 0x800;
		Connections= new Hashtable();
		PendingIds= new ObjectList();
		outboundFilter= CryptoBase.EmptyBytes;
		singleLineMode= false;
		debugLevel= 0;
		defaultConnectionTimeout= 0;
		maxLineLength= 0x800;
		SetTimeoutSeconds( 0);
		if(EnvironmentInfo.GetOsMajorVersion()>=6){
			SetInBufferSize( 0x10000);
			SetOutBufferSize( 0x4000);
		}
		useDefaultAddress= false;
		useAnyFallback= true;
	}

	public override void DisposeCore( bool disposing){
		// Shuts down every connection once before base disposal, and only when called for
		// disposal.
		if(disposing && !IsDisposed){
			IsUseCustomAWTEventQueue();
		}
		base.DisposeCore( disposing);
	}


	public virtual void SendText( Object connectionId,  string text){
		GetConnection(connectionId).SendFile( text);
	}


	public void SendBytes( Object connectionId,  byte[] data){
		GetConnection(connectionId).SendBuffer( data);
	}


	public void SendRaw( Object connectionId,  byte[] data){
		GetConnection(connectionId).SendBytesRaw( data);
	}


	/// <summary>
	/// Encodes the text with the server's charset name and sends the bytes raw. Every send method
	/// throws CryptoException 126 for an unknown id.
	/// </summary>
	public virtual void SendEncodedText( Object connectionId,  string text){
		SendRaw( connectionId, ByteArrayHelper.EncodeText( text, ((CryptoBase)this).GetCharsetName()));
	}


	public virtual void Disconnect( Object connectionId){
		GetConnection(connectionId).SwitchConnection( false);
	}


	public virtual void IsUseCustomAWTEventQueue(){
		// The flag check and the listener stop happen under SyncRoot, so only one caller goes on;
		// a failure to stop listening is ignored.
		lock( SyncRoot) {
			if(shuttingDown){
				return;
			}
			shuttingDown= true;
			try{
				SetListening( false);
			}catch( CryptoException){
}
		}
		try{
			// Calls WaitRemaining until PendingIds holds as many ids as there are stored
			// connections.
			while(PendingIds.Count<ThreadWaiter.CountOf( Connections))
				WaitRemaining();
			// Iterates a copy, because connections remove themselves from Connections while they
			// close. Each key is looked up again under the lock, so entries already removed are
			// skipped.
			Hashtable snapshot= (Hashtable)Connections.Clone();
			IEnumerator keys= ThreadWaiter.KeysOf( snapshot);
			while(keys.MoveNext()){
				Object key= keys.Current;
				Object connection= null;
				lock( SyncRoot) {
					connection= ThreadWaiter.Lookup( Connections, key);
				}
				if(connection!=null && connection is SecureSocketClient){
					((SecureSocketClient)connection).a( false, false);
				}
			}
			// Waits until every connection has been removed through HandleClosed or
			// HandleDisconnected, then clears PendingIds. The finally block clears shuttingDown,
			// so shutdown can run again later.
			while(ThreadWaiter.CountOf( Connections)>0){
				WaitRemaining();
			}
			PendingIds.Clear();
		}finally{
			shuttingDown= false;
		}
	}

	public override void OnSetBlockingFlag( bool value){
		IsActivated= value;
	}

	public override bool IsCertChainAvailable(){
		return IsActivated;
	}

	/// <summary>
	/// A query returns the current value as text, and any other call stores the value. Several
	/// setting names map to methods whose names differ from the field they touch, as noted on each
	/// branch. Unknown names go to the base class.
	/// </summary>
	protected internal override string ApplyConfigProperty( ConfigEntry entry){
	  if(entry.HasName( "MaxConnections")){
	    // Each branch either returns the current value when entry.IsQuery() is true or stores the new
	    // value. Branches that fall through return an empty string.
	    if(entry.IsQuery())
	      return GetNtlmV2Enabled().ToString() +"";
	    // Stores MaxConnections under SyncRoot through OnIdleTimeoutChanged.
	    OnIdleTimeoutChanged( entry.AsInt());
	  }else if(entry.HasName( "MaxLineLength")|| entry.HasName( "DefaultMaxLineLength")){
	    if(entry.IsQuery())
	      return GetMaxLineLength2().ToString() +"";
	    SetMaxLineLength2( entry.AsInt());
	  }else if(entry.HasName( "PreferredDHGroupBits")){
	    if(entry.IsQuery())
	      return preferredDhGroupBits.ToString() +"";
	    preferredDhGroupBits=entry.AsInt();
	  }else if(entry.HasName( "SSLProvider")){
	    if(entry.IsQuery())
	      return GetSslProvider() +"";
	    SetSslProvider( entry.Value());
	  }else if(entry.HasName( "SSLCipherStrength")){
	    if(entry.IsQuery())
	      return GetSslCipherStrength().ToString() +"";
	    SetSslCipherStrength( entry.AsInt());
	  }else if(entry.HasName( "SSLEnabledProtocols")){
	    if(entry.IsQuery())
	      return GetSslProtocols().ToString() +"";
	    SetSslProtocols( entry.AsInt());
	  }else if(entry.HasName( "SSLEnabledCipherSuites")|| entry.HasName( "DefaultSSLEnabledCipherSuites")){
	    // With a target id, the named connection must be a ClientConnection, whose handler's
	    // cipher filter is read or set; without a target, the server's own cipher suite list is
	    // used.
	    if(!ByteArrayHelper.IsEmptyText( entry.Target())){
	      ClientConnection cipherSuitesConnection=(ClientConnection)GetConnection(entry.Target());
	      if(entry.IsQuery())
		return cipherSuitesConnection.UpdateDeadline();
	      cipherSuitesConnection.SetLabel( entry.Value());
	    }else{
	      if(entry.IsQuery())
		return GetSslCipherSuites();
	      SetSslCipherSuites( entry.Text());
	    }
	  }else if(entry.HasName( "SSLSecurityFlags")){
	    if(entry.IsQuery())
	      return GetSslSecurityFlags().ToString() +"";
	    SetSslSecurityFlags( entry.AsInt());
	  }else if(entry.HasName( "SSLClientMode")){
	    if(entry.IsQuery())
	      return GetClientMode().ToString() +"";
	    SetClientMode( entry.AsBool());
	  }else if(entry.HasName( "KeepAlive")){
	    if(entry.IsQuery())
	      return GetTcpKeepAlive().ToString() +"";
	    SetTcpKeepAlive( entry.AsBool());
	  }else if(entry.HasName( "Linger")){
	    if(entry.IsQuery())
	      return GetLinger().ToString() +"";
	    SetLinger( entry.AsBool());
	  }else if(entry.HasName( "DefaultConnectionTimeout")){
	    if(entry.IsQuery())
	      return GetDefaultConnectionTimeout().ToString() +"";
	    // SetCodePage here stores defaultConnectionTimeout, which HandleClient passes to each new
	    // connection's SetConnectTimeout.
	    SetCodePage( entry.AsInt());
	  }else if(entry.HasName( "AllowedClients")){
	    // Reads and writes allowedClients.
	    if(entry.IsQuery())
	      return IsUseMasterThread();
	    SetAllowedClients( entry.Value());
	  }else if(entry.HasName( "BlockedClients")){
	    // Reads and writes blockedClients under SyncRoot.
	    if(entry.IsQuery())
	      return GetError();
	    SetCharsetName( entry.Value());
	  }else if(entry.HasName( "DefaultIdleTimeout")){
	    // Reads and writes idleTimeout.
	    if(entry.IsQuery())
	      return ThrowPendingErrors().ToString() +"";
	    SetIdleTimeout( entry.AsInt());
	  }else if(entry.HasName( "IdleTimeout")){
	    // This branch works only with a target id; without one it returns "".
	    if(!ByteArrayHelper.IsEmptyText( entry.Target())){
	      SecureSocketClient idleTimeoutConnection=GetConnection(entry.Target());
	      if(entry.IsQuery())
		return ((ExpectSession)idleTimeoutConnection).GetCharsetName() +"";
	      idleTimeoutConnection.SetCodePage( entry.AsInt());
	    }
	  }else if((entry.HasName( "SSLNegotiatedVersion")|| entry.HasName( "SSLNegotiatedCipherEncAlg")|| entry.HasName( "SSLNegotiatedCipher")|| entry.HasName( "SSLNegotiatedCipherSuite")|| entry.HasName( "SSLNegotiatedKeySize")|| entry.HasName( "SSLNegotiatedKeyExchange")|| entry.HasName( "SSLNegotiatedKeyExchangeSize"))&& entry.IsQuery()){
	    // Values for one connection are answered only for queries with a target. The query is
	    // passed on to that connection with the target removed; without a target, "" is returned.
	    if(!ByteArrayHelper.IsEmptyText( entry.Target())){
	      SecureSocketClient negotiatedConnection=GetConnection(entry.Target());
	      return negotiatedConnection.ApplyConfigProperty( entry.WithoutTarget());
	    }
	  }else{
	    return base.ApplyConfigProperty( entry);
	  }
	  return "";
	}

  /// <summary>
  /// Returns outboundFilter, which HandleClient copies to each new connection.
  /// </summary>
  public byte[] IsWindowsPlatform () {
    return outboundFilter;
  }

  public bool GetCodePage() {
    return singleLineMode;
  }

  public void SetAllowPlainText (bool value) {
    singleLineMode = value;
  }

  public String IsUseMasterThread () {
    return allowedClients;
  }

  public void SetAllowedClients (String value) {
    allowedClients = value;
  }

  public String GetError () {
    lock (this.SyncRoot) {
      return blockedClients;
    }
  }

  public void SetCharsetName (String value) {
    lock (this.SyncRoot) {
      blockedClients = value;
    }
  }

  public int GetThreadCulture() {
    return debugLevel;
  }

  /// <summary>
  /// Any value above 0 also turns on debug output for the underlying connection.
  /// </summary>
  public virtual void SetDebugLevel(int value) {
    debugLevel = value;
    this.connection.SetDebug(value > 0);
  }

  public int GetDefaultConnectionTimeout() {
    return defaultConnectionTimeout;
  }

  public void SetCodePage(int value) {
    defaultConnectionTimeout = value;
  }

  public virtual int ThrowPendingErrors() {
    return idleTimeout;
  }

  public virtual void SetIdleTimeout(int value) {
    idleTimeout = value;
  }

  public int GetMaxLineLength2 () {
    return maxLineLength;
  }

  public void SetMaxLineLength2(int value) {
    maxLineLength = value;
  }

  /// <summary>
  /// Example: with MaxConnections 100000, a slot is free while fewer than 100000 entries are
  /// stored.
  /// </summary>
  protected internal override bool HasConnectionSlot () {
    return Connections.Count < MaxConnections;
  }
	public override void SetListening(bool value){
		// Checks run only when listening is turned on and the connection mode flag is set. A
		// missing certificate fails with 282. With provider kind 1, when both bits of 12288 are
		// set in the protocols value, TLS 1.3 must be supported, or the call fails with 202. The
		// cipher suite list is then validated.
		if(value && GetConnectionModeFlag()){
			if(GetClientCertificate()==null){
				String message="A valid certificate is required before the server can be activated.";
				throw new CryptoException(282, message);
			}
			if(sslProviderKind==1 && (GetSslProtocols() & 12288)==12288){
				if(!IsTls13Supported()){
					throw new CryptoException(202, "TLS1.3 is not supported on the current version of Windows.");
				}
			}
			SecureSocketClient.ValidateCipherSuites(((CryptoBase)this).HasStatus(), GetSslCipherSuites());
		}
		base.SetListening( value);
	}


	protected internal override bool HandleClient( System.Net.Sockets.Socket socket){
		bool[] accept= new bool[]{ Connections.Count < MaxConnections};
		// Accepts the socket only when its address is not blocked and is allowed. With the default
		// lists ("*" allowed, "" blocked) every address passes.
		accept[0]= !SetThreadCulture( ThreadWaiter.RemoteAddress( socket)) && ParseLong( ThreadWaiter.RemoteAddress( socket));
		// The IUploadEvents owner sees the decision and can change accept[0] through the shared
		// array.
		OnAuthorize( ThreadWaiter.RemoteAddress(socket), ThreadWaiter.RemotePort(socket), accept);
		if(accept[0]){
			ConnectionStarter starter= new ConnectionStarter();
			starter.Server=this;
			// The id joins the socket's hash code and the current milliseconds as text; for
			// example, 42 and 1000 give "421000".
			string id= socket.GetHashCode().ToString()+ArrayHelper.NowMillis();
			starter.Connection= CreateConnection( socket, id);
			starter.Connection.SetAutoRead( false);
			starter.Connection.SetTimeoutSeconds( this.GetThreadCulture());
			starter.Connection.SetConnectTimeout( GetDefaultConnectionTimeout());
			starter.Connection.SetOutboundFilter( this.IsWindowsPlatform());
			starter.Connection.SetSingleLineMode( GetCodePage());
			starter.Connection.SetMaxLineLength( GetMaxLineLength2());
			starter.Connection.SetLinger( GetLinger());
			starter.Connection.SetTcpNoDelay( this.GetTcpNoDelay());
			starter.Connection.SetKeepAliveTime( GetKeepAliveTime());
			starter.Connection.SetTcpKeepAlive( GetTcpKeepAlive());
			starter.Connection.SetOutBufferSize( GetOutBufferSize());
			starter.Connection.SetInBufferSize( this.GetInBufferSize());
			starter.Connection.SetCloseStreamAfterTransfer( GetCloseStreamAfterTransfer());
			starter.Connection.SetMaxTransferRate( this.GetMaxTransferRate());
			((CryptoBase)starter.Connection).SetCodePage( ((CryptoBase)this).GetCodePage());
			starter.Connection.SetCharsetName( ((CryptoBase)this).GetCharsetName());
			((ExpectSession)starter.Connection).SetThreadCulture( base.GetThreadCulture());
			starter.Connection.SetThreadUICulture( ((ExpectSession)this).GetError());
			starter.Connection.SetKeepAliveInterval( GetKeepAliveInterval());
			starter.Connection.SetBlocking( base.IsWindowsPlatform());
			starter.Connection.SetStatus( Status);
			starter.Connection.SetSslProviderName( GetSslProviderName());
			starter.Connection.SetSslCipherStrength( GetSslCipherStrength());
			starter.Connection.SetSslCipherSuites( GetSslCipherSuites());
			starter.Connection.SetSslProtocols( GetSslProtocols());
			starter.Connection.SetDescription( base.GetError());
			starter.Connection.SetTls13SupportedGroupsList( this.GetTls13SupportedGroupsList());
			starter.Connection.SetTls13KeyShareGroups( GetTls13KeyShareGroups());
			starter.Connection.SetTls13SignatureAlgorithms( UpdateIdleMark());
			starter.Connection.SetSslSecurityFlags( GetSslSecurityFlags());
			starter.Connection.SetReuseSslSession( GetReuseSslSession());
			starter.Connection.SetConnectionMode( GetConnectionMode());
			starter.Connection.SetSslProviderName( GetSslProviderName());
			starter.Connection.SetClientMode( false);
			starter.Connection.SetClientCertificate( GetClientCertificate());
			starter.Connection.SetSslServerCaCerts( base.ThrowPendingErrors());
			starter.Connection.SetThreadCulture( ((SecureSocketClient)this).IsMacOSX());
			starter.Connection.OnSetBlockingFlag( IsCertChainAvailable());
			starter.Connection.CopySslSettingsFrom(this);
			starter.Connection.SetSslRenegotiation(GetSslRenegotiation());
			starter.Connection.sslBufferSize = preferredDhGroupBits;
			starter.Connection.SetCodePage(ThrowPendingErrors());
			starter.Connection.SetAllowPlatformAes(GetAllowPlatformAes());
			starter.Connection.SetLogSslPackets( GetCharsetName());
			starter.Connection.SetAllowWeakDhKeys( this.IsMonoRuntime());
			starter.Connection.SetSslKeyLogFile( GetSslKeyLogFile());
			starter.Connection.SetSslCertOptions( GetSslCertOptions());
			starter.Connection.SetSslProviderKind( GetSslProviderKind());
			// Stored before the thread starts, because the Handle methods ignore ids that are not
			// yet in Connections.
			ThreadWaiter.Store( Connections, id, starter.Connection);
			System.Threading.Thread worker=new System.Threading.Thread(new System.Threading.ThreadStart(starter.Run));
			worker.Start();
		}
		return accept[0];
	}

	/// <summary>
	/// Runs on the new thread. It applies the server's UI culture and culture names when they are
	/// set, and ignores any exception from building them. Then, under the connection's sync root,
	/// it calls a(true, false). The state must be a ClientConnection.
	/// </summary>
	protected internal virtual void RunConnectionThread(  Object state){
		try{
			if(!ByteArrayHelper.IsEmptyText( ((ExpectSession)this).GetError())){
				System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(((ExpectSession)this).GetError());
			}
			if(!ByteArrayHelper.IsEmptyText( base.GetThreadCulture())){
				System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(base.GetThreadCulture());
			}
		} catch (Exception) {
		}
		ClientConnection connection=(ClientConnection)state;
		lock( connection.GetSyncRoot()) {
			connection.a( true, false);
		}
	}

	/// <summary>
	/// Overrides must return a ClientConnection, because RunConnectionThread and the
	/// SSLEnabledCipherSuites setting cast to it. The connection shares the server's SyncRoot and
	/// uses SessionCache as its certificate source.
	/// </summary>
	protected internal virtual SecureSocketClient CreateConnection( System.Net.Sockets.Socket socket,  string connectionId){
		ClientConnection connection= new ClientConnection( this, socket, SyncRoot, connectionId);
		connection.SetCertificateSource( SessionCache);
		return connection;
	}


	public void OnIdleTimeoutChanged( int value){
		lock( SyncRoot) {
			MaxConnections= value;
		}
	}

	public int GetNtlmV2Enabled(){
		lock( SyncRoot) {
			return MaxConnections;
		}
	}

	/// <summary>
	/// Looks up the id under SyncRoot and throws CryptoException 126 when the id is not found.
	/// </summary>
	protected internal SecureSocketClient GetConnection( object connectionId){
		Object connection= null;
		lock( SyncRoot) {
			connection= ThreadWaiter.Lookup( Connections, connectionId);
		}
		if(connection==null){
			throw new CryptoException( 126,
				"Invalid connectionID.");
		}
		return (SecureSocketClient)connection;
	}

	public bool IsDomainName( string name){
		if(name.IndexOf(':')!=-1)
			return false;
		 else{
			for(int i = 0; i < name.Length; i++) {
				if(((name[i] >= 'a' && name[i] <= 'z')|| (name[i] >= 'A' && name[i] <= 'Z'))|| name[i]== '-')
					return true;
			}
			return false;
		}
	}

	/// <summary>
	/// Allowed-list check. Each trimmed pattern is first tried with WildcardMatcher. If it does not
	/// match and the pattern looks like a name, it is resolved with ThreadWaiter.AddressesOf, and
	/// each result is compared to the address as exact text. No match means rejection.
	/// </summary>
	public bool ParseLong( string address){
		if(!(allowedClients!=null && !allowedClients.Equals("*")))
			return true;
		 else if(allowedClients.Trim().Equals(""))
			return true;
		 else{
			string[] patterns= ByteArrayHelper.SplitAt( allowedClients, ",");
			for(int i = 0; i < patterns.Length; i++) {
				string pattern= patterns[i].Trim();
				if(WildcardMatcher.IsMatch( address, pattern))
					return true;
				 else if(IsDomainName( pattern)){
					string[] resolved= ThreadWaiter.AddressesOf( pattern);
					for(int k = 0; k < resolved.Length; k++) {
						if(resolved[k].ToString().Equals(address))
							return true;
					}
				}
			}
			return false;
		}
	}

	/// <summary>
	/// Blocked-list check, which reads the list under the lock. It uses the same matching as the
	/// allowed list, so true here means the address is blocked.
	/// </summary>
	public bool SetThreadCulture( string address){
		string blocked= GetError();
		if(ByteArrayHelper.IsEmptyText( blocked))
			return false;
		 else{
			string[] patterns= ByteArrayHelper.SplitAt( blocked, ",");
			for(int i = 0; i < patterns.Length; i++) {
				string pattern= patterns[i].Trim();
				if(WildcardMatcher.IsMatch( address, pattern))
					return true;
				 else if(IsDomainName( pattern)){
					string[] resolved= ThreadWaiter.AddressesOf( pattern);
					for(int k = 0; k < resolved.Length; k++) {
						if(resolved[k].ToString().Equals(address))
							return true;
					}
				}
			}
			return false;
		}
	}

	protected internal virtual void OnAuthorize( string address, int port,  bool[] accept){
		if(events!=null){
			events.ConfirmRequest( address, port, accept);
		}
	}

	/// <summary>
	/// Events for unknown ids are ignored. Code 0 adds the id to PendingIds, which the shutdown
	/// method counts, and leaves it stored. Any other code removes the connection after the owner
	/// is notified.
	/// </summary>
	public void HandleClosed( Object connectionId,  int code,  string description){
		if(Connections.ContainsKey( connectionId)){
			if(code==0){
				lock( SyncRoot) {
					PendingIds.Add( connectionId);
				}
			}
			this.NotifyClosed( (string)connectionId, code, description);
			if(code!=0){
				lock( SyncRoot) {
					Connections.Remove( connectionId);
				}
			}
		}
	}

	protected internal virtual void NotifyClosed( string connectionId,  int code,  string description){
		if(events!=null){
			events.ReportRequest( connectionId, code, description);
		}
	}


	public void HandleData( Object connectionId,  byte[] data,  bool isLast){
		NotifyData( (string)connectionId, data, isLast);
	}

	protected internal virtual void NotifyData( string connectionId,  byte[] data,  bool isLast){
		if(events!=null){
			events.ReportData( connectionId, data, isLast);
		}
	}
	
	/// <summary>
	/// Notifies first, then under SyncRoot updates PendingIds for this id and removes it from
	/// Connections; this removal lets the shutdown wait finish.
	/// </summary>
	public void HandleDisconnected( Object connectionId,  int code,  string description){
		if(Connections.ContainsKey( connectionId)){
			NotifyDisconnected( (string)connectionId, code, description);
			lock( SyncRoot) {
				if(PendingIds.Contains( connectionId)){
					PendingIds.o( connectionId);
				}
				Connections.Remove( connectionId);
			}
		}
	}

	protected internal virtual void NotifyDisconnected( string connectionId,  int code,  string description){
		if(events!=null){
			events.ReportResponse( connectionId, code, description);
		}
	}


	public void HandleTimeout( Object connectionId){
		this.NotifyTimeout( (string)connectionId);
	}


	public virtual void NotifyTimeout( string connectionId){
		if(events!=null){
			events.ReportUrl( connectionId);
		}
	}


	public void HandleError( Object connectionId,  int code,  string description){
		NotifyError( (string)connectionId, code, description);
	}

	/// <summary>
	/// Prefixes the description with the id; for example, id "5" and "timeout" give "5: timeout".
	/// </summary>
	protected internal virtual void NotifyError( string connectionId, int code, string description){
		if(events!=null){
			events.ReportFailure( connectionId, code, connectionId+": "+description);
		}
	}

	/// <summary>
	/// Errors raised by the server itself are reported under id "0".
	/// </summary>
	public override void FireError( int code,  string description){
		NotifyError( "0", code, description);
	}


	public virtual void NotifySslStatus( Object connectionId,  string message){
		if(Callbacks!=null){
			Callbacks.OnSignRequest( (string)connectionId, message);
		}
	}


	public virtual void NotifyServerAuthentication( Object connectionId,  byte[] certEncoded,  string certSubject,  string certIssuer,  string status,  bool[] accept){
		if(Callbacks!=null){
			Callbacks.OnClientCertificateRequest( (string)connectionId, certEncoded, certSubject, certIssuer, status, accept);
		}
	}


	public virtual void NotifyNegotiation( Object connectionId,  string issuers,  string hosts,  int[] types,  string[] stores,  string[] subjects,  string[] passwords){
		if(Callbacks!=null){
			Callbacks.OnCertificateSelect( (string)connectionId, issuers, hosts, types, stores, subjects, passwords);
		}
	}

	/// <summary>
	/// After the base step, calls SleepFor on each connection whose ExpectSession GetCharsetName
	/// value is above 0; the IdleTimeout setting reads the same value for one connection. It
	/// iterates a copy, so connections added or removed meanwhile do not disturb the loop.
	/// </summary>
	internal override void SleepFor( int interval) {
		base.SleepFor(interval);
		Hashtable connectionIDList = (Hashtable)Connections.Clone();
		IEnumerator iterator = ThreadWaiter.KeysOf(connectionIDList);
		while(iterator.MoveNext()) {
			object connectionIDListElement = iterator.Current;
			SecureSocketClient tmpConn = (SecureSocketClient)ThreadWaiter.Lookup(connectionIDList, connectionIDListElement);
			if(tmpConn!=null && ((ExpectSession)tmpConn).GetCharsetName() > 0) {
				tmpConn.SleepFor(interval);
			}
		}
	}

	/// <summary>
	/// Carries the server and the connection into the thread started by HandleClient. Run marks the
	/// thread as a background thread, so an open connection does not keep the process alive.
	/// </summary>
	private class ConnectionStarter {
		public SecureSocketClient Connection;
		public SecureServer Server;

		public ConnectionStarter() {
		}

		internal void Run() {
			System.Threading.Thread.CurrentThread.IsBackground = true;
			Server.RunConnectionThread(Connection);
		}
	}
}
}

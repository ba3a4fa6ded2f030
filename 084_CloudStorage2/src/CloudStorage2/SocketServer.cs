/*
 * Accepts TCP clients, keeps a table of live connections keyed by generated string ids, and
 * forwards per-connection operations and owner events. HandleAcceptedSocketAsync filters each
 * socket through a connection cap and allow/block lists, then lets the owner veto it. An accepted
 * socket gets a handler that copies the server's settings, is stored in the connections
 * dictionary, and then negotiates on its own thread. Public methods look the handler up by id
 * through GetConnection and forward the call. Connections report closes back through
 * RemoveConnectionAsync and ConnectSessionAsync, and GetNamedGroups uses those reports to drain
 * the table on shutdown.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Globalization;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
namespace CloudStorage2
{
	internal class SocketServer : TcpServerBase
	{
		/// <summary>
		/// The maximum number of connections we will allow.
		/// </summary>
		protected internal int MaxConnections = 100000;

		/// <summary>
		/// Re-entry guard for GetNamedGroups: true only while a drain is in progress, so a second
		/// call returns at once.
		/// </summary>
		private bool cleaningUp = false;

		/// <summary>
		/// Reports the status of the server.
		/// </summary>
		protected internal bool isActive = false;

		/// <summary>
		/// Set only when the owner implements IListingEvents; alert, client-auth and extension
		/// notifications are dropped while it is null.
		/// </summary>
		protected internal IListingEvents callbacks = null;

		/// <summary>
		/// Handed to every new connection as its certificate callback in CreateConnection; Reset
		/// swaps in a fresh cache, which only connections created afterward receive.
		/// </summary>
		protected internal CertificateCache options = new CertificateCache();

		/// <summary>
		/// Configurable through the PreferredDHGroupBits setting without a range check, and copied
		/// into each accepted connection's maxPacketSize.
		/// </summary>
		private int dhGroupBits = 2048;

		#region Track Conns
		/// <summary>
		/// Maps the id string built at accept time to its ConnectionHandler; an entry stays here
		/// until a nonzero close status or ConnectSessionAsync removes it.
		/// </summary>
		public ConcurrentDictionary<object, object> connections = new ConcurrentDictionary<object, object>();
		/// <summary>
		/// Receives the id of each connection that reported a close with status 0; GetNamedGroups
		/// waits until this count reaches the dictionary's count.
		/// </summary>
		public ConcurrentBag<object> pendingCloses = new ConcurrentBag<object>();
		#endregion

		/// <summary>
		/// key and encrypted are copied into each new connection at accept time, through
		/// ReceiveData and SetEncrypted.
		/// </summary>
		private byte[] key = CryptoProviderBase.emptyBytes;
		private bool encrypted = false;
		/// <summary>
		/// Passed to each accepted connection's SetFlowControl; any value above 0 also turns on
		/// engine debugging.
		/// </summary>
		private int verbosity = 0;
		/// <summary>
		/// Handed to each new connection as its write timeout; read back under the
		/// DefaultConnectionTimeout setting.
		/// </summary>
		private int connectionTimeout = 0;

		/// <summary>
		/// The length in bytes of the largest line that will be accepted. Default value is 2048 (2K).
		/// </summary>
		private int maxLineLength = 2048;
		/// <summary>
		/// Default idle timeout for new connections; a connection whose own idle timeout is above 0
		/// is visited by ProcessAsync.
		/// </summary>
		private int idleTimeout = 0;
		/// <summary>
		/// Comma-separated allow list; "*", blank or null lets every client through.
		/// </summary>
		private string allowedClients = "*";
		/// <summary>
		/// Comma-separated block list; empty blocks no one. Always read and written under
		/// syncObject.
		/// </summary>
		private string blockedClients = "";
		/// <summary>
		/// Set only when the owner implements IMetadataEvents; each connection-check, close, data,
		/// message and error event is skipped while it is null.
		/// </summary>
		private IMetadataEvents serverEvents = null;

		#region Constructors

		/// <summary>
		/// The owner may implement either event interface, both, or neither; a CodecException from
		/// SetSecurityMode(3) is swallowed, so construction still succeeds.
		/// </summary>
		public SocketServer(object owner, object context) : base(owner, context)
		{
			if (owner is IMetadataEvents)
			{
				serverEvents = (IMetadataEvents)owner;
			}
			// Reset runs before SetSslClientMode and SetSecurityMode below. Reset replaces the
			// defaults, so running it after them would wipe those settings out.
			Reset();
			if (owner is IListingEvents)
			{
				callbacks = (IListingEvents)owner;
				SetSslClientMode(false);
				try
				{
					SetSecurityMode(3);
				}
				catch (CodecException)
				{
				}
			}
		}

		/// <summary>
		/// Opening just reapplies Reset, which replaces the connections dictionary and
		/// pending-close bag with empty ones, so handlers tracked before are no longer reachable by
		/// id.
		/// </summary>
		public override async Task OpenAsync()
		{
			Reset();
		}

		/// <summary>
		/// Resets the component's state.
		/// </summary>
		private void Reset()
		{
			// idleTimeout, allowedClients and blockedClients are not assigned here and keep their
			// current values across a reset.
			MaxConnections = 100000;
			cleaningUp = false;
			isActive = false;
			options = new CertificateCache();
			SetSslEnableRenegotiation(false);
			SetSslOptions(3072);
			dhGroupBits = 2048;
			connections = new ConcurrentDictionary<object, object>();
			pendingCloses = new ConcurrentBag<object>();
			key = CryptoProviderBase.emptyBytes;
			encrypted = false;
			verbosity = 0;
			connectionTimeout = 0;
			maxLineLength = 2048;
			SetFlowControl(0);
			// In and out buffer sizes are changed only when the OS major version is 6 or
			// higher. On older systems they keep whatever value was set before.
			if (!(PlatformInfo.GetOsMajorVersion() < 6))
			{
				SetInBufferSize(65536);
				SetOutBufferSize(16384);
			}
			base.useLocalHostName = false;
			base.useAnyAddressFallback = true;
		}
		#endregion

		/// <summary>
		/// On the first disposing call the server is deactivated and drained synchronously before
		/// base disposal runs.
		/// </summary>
		public override void Dispose3(bool disposing)
		{
			if (disposing && !disposed)
			{
				TaskHelper.RunSync(GetNamedGroups());
			}
			base.Dispose3(disposing);
		}

		#region Methods

		/// <summary>
		/// This and the forwarding methods below resolve the id through GetConnection, so an
		/// unknown id throws CodecException 126 before anything is sent.
		/// </summary>
		public virtual async Task SetConnectionHostNameAsync(object connectionId, string hostName)
		{
			await GetConnection(connectionId).OpenFileAsync(hostName);
		}

		public async Task RouteToConnectionAsync(object connectionId, ContentStream stream)
		{
			await GetConnection(connectionId).AssignStreamAsync(stream);
		}

		public async Task WriteBytesAsync(object connectionId, byte[] data)
		{
			await GetConnection(connectionId).WriteBufferAsync(data);
		}

		/// <summary>
		/// Makes the same call as WriteBytesAsync.
		/// </summary>
		public async Task SendDataAsync(object connectionId, byte[] data)
		{
			await GetConnection(connectionId).WriteBufferAsync(data);
		}

		public async Task WriteSegmentAsync(object connectionId, byte[] data, int offset, int length)
		{
			await GetConnection(connectionId).WriteAsync(data, offset, length);
		}

		/// <summary>
		/// Encodes with the server's current charset, unlike SendLineAsync.
		/// </summary>
		public virtual async Task SendStringAsync(object connectionId, string text)
		{
			await SendDataAsync(connectionId, StringUtil.ToBytes(text, GetCharset()));
		}

		public async Task SendObjectAsync(object connectionId, ContentStream stream)
		{
			await GetConnection(connectionId).SetCertificateAsync(stream);
		}

		/// <summary>
		/// Appends CRLF, so "OK" goes out as the four bytes O, K, CR, LF, encoded by
		/// StringUtil.GetBytes without the server charset.
		/// </summary>
		public async Task SendLineAsync(object connectionId, string text)
		{
			await GetConnection(connectionId).WriteBufferAsync(StringUtil.GetBytes(text + "\r\n"));
		}

		/// <summary>
		/// Makes the same call as SendObjectAsync.
		/// </summary>
		public async Task PostAsync(object connectionId, ContentStream stream)
		{
			await GetConnection(connectionId).SetCertificateAsync(stream);
		}

		public async Task SendCodeAsync(object connectionId, int code)
		{
			await GetConnection(connectionId).SetBufferSizeAsync(code);
		}

		public async Task CloseConnectionAsync(object connectionId)
		{
			await GetConnection(connectionId).ConnectAsync();
		}

		public async Task DisconnectAsync(object connectionId)
		{
			await GetConnection(connectionId).FlushAsync2();
		}

		public virtual async Task CleanupAsync(object connectionId)
		{
			await GetConnection(connectionId).CloseAsync(false);
		}

		public async Task DisconnectByIdAsync(string connectionId)
		{
			await GetConnection(connectionId).ShutdownAsync();
		}

		public async Task StopAsync()
		{
			await GetNamedGroups();
		}

		/// <summary>
		/// Runs StartAsync(true), which does the certificate and cipher checks first; ClearOwner
		/// below runs StartAsync(false), which skips them.
		/// </summary>
		public async Task ResetState()
		{
			await StartAsync(true);
		}

		public async Task ClearOwner()
		{
			await StartAsync(false);
		}

		/// <summary>
		/// Deactivates the server and waits until all connections are closed.
		/// </summary>
		public virtual async Task GetNamedGroups()
		{
			// A second caller returns at once instead of waiting for the running drain to finish.
			if (cleaningUp)
			{
				return;
			}
			cleaningUp = true;
			try
			{
				// Deactivation errors are ignored so that the drain still runs.
				await StartAsync(false);
			}
			catch (CodecException)
			{
			}
			try
			{
				// Step one waits until every tracked connection has posted a status-0 close; with
				// 3 connections and 2 pending entries it keeps waiting.
				while (pendingCloses.Count < NetHelpers.SyncCount(connections))
				{
					await WaitForTimeoutAsync();
				}
				// Step two asks each remaining handler to negotiate with (false, false); the
				// TryGetValue check skips ids removed since the enumerator was taken.
				IEnumerator keys = NetHelpers.SnapshotEnumerator((IDictionary)connections);
				while (keys.MoveNext())
				{
					object connectionId = keys.Current;
					object connection = null;
					connections.TryGetValue(connectionId, out connection);
					if (connection != null)
					{
						await (connection as ConnectionHandler).NegotiateAsync(false, false);
					}
				}
				// Step three waits until ConnectSessionAsync or nonzero closes have removed every
				// entry, and only then empties the bag.
				while (NetHelpers.SyncCount(connections) > 0)
				{
					await WaitForTimeoutAsync();
				}
				CryptoExtensions.ClearBag<object>(pendingCloses);
			}
			finally
			{
				// Cleared in finally so that a failed drain does not block later calls.
				cleaningUp = false;
			}
		}

		public async Task ClearConnectionAsync(object connectionId)
		{
			ConnectionHandler connection = GetConnection(connectionId);
			// Writes the handler's own close code as raw bytes over the connection.
			await connection.WriteBufferAsync(((ITimeoutSettings)connection).GetCloseCode());
		}

		public async Task ReleaseConnectionAsync(object connectionId)
		{
			await GetConnection(connectionId).FlushAsync();
		}

		/// <summary>
		/// The only place besides Reset that sets isActive; IsTls13Supported2 returns it, and each
		/// new connection gets it through OnSecurityChanged.
		/// </summary>
		public override void OnSecurityChanged(bool value)
		{
			isActive = value;
		}

		public override bool IsTls13Supported2()
		{
			return isActive;
		}

		/// <summary>
		/// Used by the Config method to get or set runtime settings.
		/// </summary>
		protected internal override async Task<string> ReadRecordAsync(ApiRequest request)
		{
			// Getters return the value as a string; setters leave prop empty, so a set returns "".
			// Names not matched here go to the base class.
			string prop = "";
			if (request.Matches("MaxConnections"))
			{
				if (request.IsGet())
				{
					prop = GetMaxConnections().ToString();
				}
				else
				{
					SetMaxConnections(request.GetInt());
				}
			}
			else if (request.Matches("MaxLineLength") || request.Matches("DefaultMaxLineLength"))
			{
				if (request.IsGet())
				{
					// IsTransportReady returns maxLineLength, so both names read and write the
					// same field.
					prop = IsTransportReady().ToString();
				}
				else
				{
					SetMaxLineLength(request.GetInt());
				}
			}
			else if (request.Matches("PreferredDHGroupBits"))
			{
				if (request.IsGet())
				{
					prop = dhGroupBits.ToString();
				}
				else
				{
					dhGroupBits = request.GetInt();
				}
			}
			else if (request.Matches("SSLProvider"))
			{
				if (request.IsGet())
				{
					prop = GetSecurityProviderName() ?? "";
				}
				else
				{
					SetSecurityProviderName(request.GetValue());
				}
			}
			else if (request.Matches("SSLCipherStrength"))
			{
				if (request.IsGet())
				{
					prop = GetSslCipherStrength().ToString();
				}
				else
				{
					SetSslCipherStrength(request.GetInt());
				}
			}
			else if (request.Matches("SSLEnabledProtocols"))
			{
				if (request.IsGet())
				{
					prop = GetSslOptions().ToString();
				}
				else
				{
					SetSslOptions(request.GetInt());
				}
			}
			else if (request.Matches("SSLEnabledCipherSuites") || request.Matches("DefaultSSLEnabledCipherSuites"))
			{
				if (!StringUtil.IsNullOrEmpty(request.GetTarget()))
				{
					// With a target, the request applies to that one connection, and the handler
					// is cast to Connection; without one, it applies to the server's cipher
					// suites.
					Connection c = (Connection)GetConnection(request.GetTarget());
					if (request.IsGet())
					{
						prop = c.GetUser();
					}
					else
					{
						c.LogMessage(request.GetValue());
					}
				}
				else
				{
					if (request.IsGet())
					{
						prop = GetCipherSuites();
					}
					else
					{
						SetCipherSuites(request.GetRawValue());
					}
				}
			}
			else if (request.Matches("SSLSecurityFlags"))
			{
				if (request.IsGet())
				{
					prop = GetVerifyDepth().ToString();
				}
				else
				{
					SetVerifyDepth(request.GetInt());
				}
			}
			else if (request.Matches("SSLClientMode"))
			{
				if (request.IsGet())
				{
					prop = GetSslClientMode().ToString();
				}
				else
				{
					SetSslClientMode(request.GetBool());
				}
			}
			else if (request.Matches("KeepAlive"))
			{
				if (request.IsGet())
				{
					prop = IsTcpKeepAlive().ToString();
				}
				else
				{
					SetTcpKeepAlive(request.GetBool());
				}
			}
			else if (request.Matches("Linger"))
			{
				if (request.IsGet())
				{
					prop = GetLinger().ToString();
				}
				else
				{
					SetLinger(request.GetBool());
				}
			}
			else if (request.Matches("DefaultConnectionTimeout"))
			{
				if (request.IsGet())
				{
					// GetClientId returns connectionTimeout.
					prop = GetClientId().ToString();
				}
				else
				{
					SetConnectionTimeout(request.GetInt());
				}
			}
			else if (request.Matches("AllowedClients"))
			{
				if (request.IsGet())
				{
					// GetWriteTimeout and SetEcCurveList read and write allowedClients.
					prop = GetWriteTimeout();
				}
				else
				{
					SetEcCurveList(request.GetValue());
				}
			}
			else if (request.Matches("BlockedClients"))
			{
				if (request.IsGet())
				{
					// GetEcCurveList returns blockedClients under the lock.
					prop = GetEcCurveList();
				}
				else
				{
					SetBlockedClients(request.GetValue());
				}
			}
			else if (request.Matches("DefaultIdleTimeout"))
			{
				if (request.IsGet())
				{
					// IsTransportConnected returns the server's idleTimeout.
					prop = IsTransportConnected().ToString();
				}
				else
				{
					SetDefaultIdleTimeout(request.GetInt());
				}
			}
			else if (request.Matches("IdleTimeout"))
			{
				// With no target this setting does nothing and returns "".
				if (!StringUtil.IsNullOrEmpty(request.GetTarget()))
				{
					ConnectionHandler c = GetConnection(request.GetTarget());
					if (request.IsGet())
					{
						prop = ((ITimeoutSettings)c).GetIdleTimeout().ToString();
					}
					else
					{
						c.SetIdleTimeout(request.GetInt());
					}
				}
			}
			else if ((request.Matches("SSLNegotiatedVersion") || request.Matches("SSLNegotiatedCipherEncAlg") || request.Matches("SSLNegotiatedCipher") || request.Matches("SSLNegotiatedCipherSuite") || request.Matches("SSLNegotiatedKeySize") || request.Matches("SSLNegotiatedKeyExchange") || request.Matches("SSLNegotiatedKeyExchangeSize")) && request.IsGet())
			{
				if (!StringUtil.IsNullOrEmpty(request.GetTarget()))
				{
					ConnectionHandler c = GetConnection(request.GetTarget());
					prop = await c.ReadRecordAsync(request.GetTargetRequest());
				}
			}
			else
			{
				prop = await base.ReadRecordAsync(request);
			}
			return prop;
		}

		public byte[] GetKey()
		{
			return key;
		}

		public bool GetAuthenticatorName()
		{
			return encrypted;
		}

		public void SetAllowSecure(bool value)
		{
			encrypted = value;
		}

		public string GetWriteTimeout()
		{
			return allowedClients;
		}

		public void SetEcCurveList(string value)
		{
			allowedClients = value;
		}

		public string GetEcCurveList()
		{
			lock (syncObject)
			{
				return blockedClients;
			}
		}

		public void SetBlockedClients(string value)
		{
			lock (syncObject)
			{
				blockedClients = value;
			}
		}

		public int GetVerbosity()
		{
			return verbosity;
		}

		public virtual void SetVerbosity(int value)
		{
			verbosity = value;
			// For example, 0 turns engine debugging off and 1 or more turns it on.
			engine.SetDebugEnabled(value > 0);
		}

		public int GetClientId()
		{
			return connectionTimeout;
		}

		public void SetConnectionTimeout(int value)
		{
			connectionTimeout = value;
		}

		public virtual int IsTransportConnected()
		{
			return idleTimeout;
		}

		public virtual void SetDefaultIdleTimeout(int value)
		{
			idleTimeout = value;
		}

		public int IsTransportReady()
		{
			return maxLineLength;
		}

		public void SetMaxLineLength(int value)
		{
			maxLineLength = value;
		}

		protected internal override bool HasConnectionSlot()
		{
			// With the default 100000, the 100000th connection still fits and the next one does
			// not.
			return connections.Count < MaxConnections;
		}

		/// <summary>
		/// Activates or deactivates the server.
		/// </summary>
		public override async Task StartAsync(bool secure)
		{
			// Checks run only when activating with a security mode set; deactivating goes straight
			// to the base class.
			if (secure && IsSecurityModeSet())
			{
				if (GetSigningCertificate() == null)
				{
					string msg = "A valid certificate is required before the server can be activated.";
					throw new CodecException(282, msg);
				}

				// Provider 1 is checked only when every bit of the 12288 mask is set in the SSL
				// options.
				if (sslProvider == 1 && (GetSslOptions() & 12288) == 12288)
				{
					if (!IsTls13Supported())
					{
						throw new CodecException(202, "TLS1.3 is not supported on the current version of Windows.");
					}
				}

				ConnectionHandler.ValidateCipherSuites(HasStatusFlags(), GetCipherSuites());
			}
			await base.StartAsync(secure);
		}

		/// <summary>
		/// Sets up a connection for an accepted client socket.
		/// </summary>
		/// <returns>True if the client was accepted, false otherwise.</returns>
		protected internal override async Task<bool> HandleAcceptedSocketAsync(Socket socket)
		{
			// One-element array so that the owner's ConfirmRequest handler can overwrite the
			// decision through accept[0].
			bool[] accept = new bool[] { connections.Count < MaxConnections };
			// && short-circuits, so a full server skips the list checks and their DNS lookups, and
			// a blocked client is never checked against the allow list.
			accept[0] = accept[0] && !IsClientBlocked(NetHelpers.GetRemoteAddress(socket)) && IsClientAllowed(NetHelpers.GetRemoteAddress(socket));
			OnConnectionCheck(NetHelpers.GetRemoteAddress(socket), NetHelpers.GetRemotePort(socket), accept);
			if (accept[0])
			{
				ConnectionStarter starter = new ConnectionStarter();
				starter.Server = this;
				// Concatenated strings, not a sum: hash 4321 and ticks 900 give "4321900".
				string connectionId = socket.GetHashCode().ToString() + Clock.GetTicks().ToString();
				starter.Connection = CreateConnection(socket, connectionId);
				// Each setting is copied from the server at accept time; the server setters in
				// this class only change the server's own fields, so they do not reach connections
				// already accepted.
				starter.Connection.SetAutoVerify(false);
				// Several calls map fields by value: verbosity goes to SetFlowControl,
				// connectionTimeout to SetWriteTimeout, and maxLineLength to SetTimeout.
				starter.Connection.SetFlowControl(GetVerbosity());
				starter.Connection.SetWriteTimeout(GetClientId());
				starter.Connection.ReceiveData(GetKey());
				starter.Connection.SetEncrypted(GetAuthenticatorName());
				starter.Connection.SetTimeout(IsTransportReady());
				starter.Connection.SetLinger(GetLinger());
				starter.Connection.SetTcpNoDelay(GetTcpNoDelay());
				starter.Connection.SetTcpKeepAliveTime(GetTcpKeepAliveTime());
				starter.Connection.SetTcpKeepAlive(IsTcpKeepAlive());
				starter.Connection.SetOutBufferSize(GetOutBufferSize());
				starter.Connection.SetInBufferSize(GetInBufferSize());
				starter.Connection.SetNoDelay(GetNoDelay());
				starter.Connection.SetMaxTransferRate(GetMaxTransferRate());
				starter.Connection.SetCharsetMode(GetCharsetMode());
				starter.Connection.SetCharset(GetCharset());
				starter.Connection.SetThreadCulture(((ITimeoutSettings)this).GetThreadCulture());
				starter.Connection.SetThreadUICulture(((ITimeoutSettings)this).GetThreadUICulture());
				starter.Connection.SetTcpKeepAliveInterval(GetTcpKeepAliveInterval());
				starter.Connection.SetTransportMode(((ConnectionHandler)this).IsTransportConnected());
				starter.Connection.SetStatus(statusFlags);
				starter.Connection.SetSecurityProvider(GetSecurityProvider());
				starter.Connection.SetSslCipherStrength(GetSslCipherStrength());
				starter.Connection.SetCipherSuites(GetCipherSuites());
				starter.Connection.SetSslOptions(GetSslOptions());
				starter.Connection.SetEcCurveList(((ConnectionHandler)this).GetEcCurveList());
				starter.Connection.SetNamedGroups(((ConnectionHandler)this).GetNamedGroups());
				starter.Connection.SetPreferredGroups(GetPreferredGroups());
				starter.Connection.SetSignatureSchemes(GetSignatureSchemes());
				starter.Connection.SetVerifyDepth(GetVerifyDepth());
				starter.Connection.SetReuseSslSession(GetReuseSslSession());
				starter.Connection.SetSecurityMode(GetSecurityMode());
				starter.Connection.SetSecurityProvider(GetSecurityProvider());
				// Forced to false whatever the server's own client-mode setting is.
				starter.Connection.SetSslClientMode(false);
				starter.Connection.SetSigningCertificate(GetSigningCertificate());
				starter.Connection.SetCertPolicy(GetCertPolicy());
				starter.Connection.SetAlpnProtocols(((ConnectionHandler)this).GetAlpnProtocols());
				starter.Connection.OnSecurityChanged(IsTls13Supported2());
				starter.Connection.CopyFallbackFrom(this);
				starter.Connection.SetSslEnableRenegotiation(GetSslEnableRenegotiation());
				// The preferred DH group bits value is stored in the connection's maxPacketSize.
				starter.Connection.maxPacketSize = dhGroupBits;
				starter.Connection.SetIdleTimeout(IsTransportConnected());
				starter.Connection.SetEnableRenegotiation(GetEnableRenegotiation());
				starter.Connection.SetRequireCertificate(GetRequireCertificate());
				starter.Connection.SetAllowResumption(GetAllowResumption());
				starter.Connection.SetSniHostName(GetSniHostName());
				starter.Connection.SetCipherPolicy(GetCipherPolicy());
				starter.Connection.SetSslProvider(GetSslProvider());
				// Stored before the thread starts, so GetConnection can find the id once
				// negotiation begins.
				NetHelpers.SetDictionaryValue<object, object>(connections, connectionId, starter.Connection);
				// Each accepted connection gets its own dedicated thread, which runs
				// ConnectionStarter.Run.
				new Thread(new ThreadStart(starter.Run)).Start();
			}
			return accept[0];
		}

		protected internal virtual async Task OnConnectedAsync(object connectionObject)
		{
			try
			{
				// An invalid culture name throws and is swallowed; because both cultures share one
				// try, a bad UI culture also leaves the culture unset.
				if (!StringUtil.IsNullOrEmpty(((ITimeoutSettings)this).GetThreadUICulture()))
				{
					Thread.CurrentThread.CurrentUICulture = new CultureInfo(((ITimeoutSettings)this).GetThreadUICulture());
				}
				if (!StringUtil.IsNullOrEmpty(((ITimeoutSettings)this).GetThreadCulture()))
				{
					Thread.CurrentThread.CurrentCulture = new CultureInfo(((ITimeoutSettings)this).GetThreadCulture());
				}
			}
			catch
			{
			}
			Connection connection = (Connection)connectionObject;
			// Server-side negotiation for the accepted connection starts here, after the thread
			// cultures are set.
			await connection.NegotiateAsync(true, false);
		}

		/// <summary>
		/// Instantiate a connection class and return it.
		/// </summary>
		protected internal virtual ConnectionHandler CreateConnection(Socket socket, string connectionId)
		{
			// The connection shares the server's syncObject, so lookups here and connection-side
			// locking use the same monitor.
			Connection connection = new Connection(this, socket, syncObject, connectionId);
			connection.SetCertificateCallback(options);
			return connection;
		}

		/// <summary>
		/// Sets the maximum number of connections allowed.
		/// </summary>
		public void SetMaxConnections(int max)
		{
			lock (syncObject)
			{
				MaxConnections = max;
			}
		}

		/// <summary>
		/// Gets the maximum number of connections allowed.
		/// </summary>
		public int GetMaxConnections()
		{
			lock (syncObject)
			{
				return MaxConnections;
			}
		}

		/// <summary>
		/// Finds the connection associated with the given connection id. Throws an exception if no connection is found.
		/// </summary>
		protected internal ConnectionHandler GetConnection(object connectionId)
		{
			object connection = null;
			lock (syncObject)
			{
				connection = NetHelpers.GetDictionaryValue<object, object>(connections, connectionId);
			}
			if (connection == null)
			{
				throw new CodecException(126, "Invalid connectionID.");
			}
			return (ConnectionHandler)connection;
		}

		/// <summary>
		/// Tests if a string holds a host name rather than an address.
		/// </summary>
		public bool IsDomainName(string host)
		{
			// A colon rules out a host name first, so IPv6 text such as "fe80::a" is not treated
			// as a name because of its hex letters.
			if (host.Contains(":"))
				return false;

			for (int x = 0; x < host.Length; x++)
				if (((host[x] >= 'a' && host[x] <= 'z') || (host[x] >= 'A' && host[x] <= 'Z')) || (host[x] == '-'))
					return true;

			return false;
		}

		/// <summary>
		/// Test if a client should be allowed to connect.
		/// </summary>
		/// <param name="client">The IP of the client.</param>
		public bool IsClientAllowed(string client)
		{
			if (allowedClients == null || allowedClients.Equals("*") || allowedClients.Trim().Equals(""))
				return true;

			// Each trimmed entry is first wildcard-matched against the client; entries that look
			// like names are then resolved and compared as exact strings. For example, "10.0.*,
			// backup-host".
			string[] allowed = StringUtil.Split(allowedClients, ",");

			for (int i = 0; i < allowed.Length; i++)
			{
				string candidate = allowed[i].Trim();
				if (WildcardMatcher.IsMatch(client, candidate))
					return true;
				if (IsDomainName(candidate))
				{
					// Name entries are resolved again on every check, so each accepted socket can
					// trigger DNS lookups.
					string[] ips = NetHelpers.ResolveAllAddresses(candidate);
					for (int j = 0; j < ips.Length; j++)
					{
						if (ips[j].ToString().Equals(client))
							return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Test if a client is blocked from connecting.
		/// </summary>
		/// <param name="client">The IP of the client.</param>
		public bool IsClientBlocked(string client)
		{
			// Reads through the locked getter; entries follow the same matching rules as
			// IsClientAllowed.
			string blocked = GetEcCurveList();

			if (StringUtil.IsNullOrEmpty(blocked))
				return false;

			string[] aBlocked = StringUtil.Split(blocked, ",");

			for (int i = 0; i < aBlocked.Length; i++)
			{
				string candidate = aBlocked[i].Trim();
				if (WildcardMatcher.IsMatch(client, candidate))
					return true;
				if (IsDomainName(candidate))
				{
					string[] ips = NetHelpers.ResolveAllAddresses(candidate);
					for (int j = 0; j < ips.Length; j++)
					{
						if (ips[j].ToString().Equals(client))
							return true;
					}
				}
			}
			return false;
		}
		#endregion

		#region Event Handlers

		protected internal virtual void OnConnectionCheck(string remoteHost, int remotePort, bool[] accept)
		{
			// With no server events, the decision computed in HandleAcceptedSocketAsync stands
			// unchanged.
			if (serverEvents != null)
			{
				serverEvents.ConfirmRequest(remoteHost, remotePort, accept);
			}
		}

		/// <summary>
		/// A status-0 close is only recorded as pending and the entry stays in the dictionary; any
		/// other status removes the entry after the owner is notified.
		/// </summary>
		public async Task RemoveConnectionAsync(object connectionId, int statusCode, string description)
		{
			if (!connections.ContainsKey(connectionId))
			{
				return;
			}
			if (statusCode == 0)
			{
				lock (syncObject)
				{
					pendingCloses.Add(connectionId);
				}
			}
			// The cast holds for the string ids created at accept time.
			await NotifyLogAsync((string)connectionId, statusCode, description);
			if (statusCode != 0 && connections.ContainsKey(connectionId))
			{
				object item;
				connections.TryRemove(connectionId, out item);
			}
		}

		protected internal virtual async Task NotifyLogAsync(string connectionId, int statusCode, string description)
		{
			if (serverEvents != null)
			{
				serverEvents.ReportResponse(connectionId, statusCode, description);
			}
		}

		public async Task SendBinaryAsync(object connectionId, byte[] data, bool endOfMessage)
		{
			await SendRawAsync((string)connectionId, data, endOfMessage);
		}

		protected internal virtual async Task SendRawAsync(string connectionId, byte[] data, bool endOfMessage)
		{
			if (serverEvents != null)
			{
				serverEvents.ReportData(connectionId, data, endOfMessage);
			}
		}

		/// <summary>
		/// Notifies the owner, then removes the entry and takes one item out of pendingCloses,
		/// which lowers both counts that GetNamedGroups waits on.
		/// </summary>
		public async Task ConnectSessionAsync(object connectionId, int statusCode, string description)
		{
			if (!connections.ContainsKey(connectionId))
			{
				return;
			}
			await NotifyEventAsync((string)connectionId, statusCode, description);
			lock (syncObject)
			{
				object item;
				connections.TryRemove(connectionId, out item);
				// The out argument overwrites the local connectionId, which is not used after
				// this.
				pendingCloses.TryTake(out connectionId);
			}
		}

		protected internal virtual async Task NotifyEventAsync(string connectionId, int statusCode, string description)
		{
			if (serverEvents != null)
			{
				serverEvents.ReportRequest(connectionId, statusCode, description);
			}
		}

		public void OnLogMessage(object message)
		{
			OnMessage((string)message);
		}

		public virtual void OnMessage(string message)
		{
			if (serverEvents != null)
			{
				serverEvents.ReportUrl(message);
			}
		}

		public void LogError(object connectionId, int errorCode, string description)
		{
			FireErrorEvent((string)connectionId, errorCode, description);
		}

		protected internal virtual void FireErrorEvent(string connectionId, int errorCode, string description)
		{
			if (serverEvents != null)
			{
				// The id is prefixed to the message, so id "0" and "timeout" give "0: timeout".
				serverEvents.ReportFailure(connectionId, errorCode, connectionId + ": " + description);
			}
		}

		/// <summary>
		/// Used to Fire the Error event.
		/// </summary>
		/// <param name="ErrorCode">The error code passed to the event.</param>
		/// <param name="Description">The error message passed in the event.</param>
		public override void FireError(int ErrorCode, string Description)
		{
			// Server-level errors use the id "0".
			FireErrorEvent("0", ErrorCode, Description);
		}

		public virtual void RaiseAlert(object connectionId, string message)
		{
			if (callbacks != null)
			{
				callbacks.RaiseAlert((string)connectionId, message);
			}
		}

		/// <summary>A connection's SSLStatus (the name the per-connection handler calls; = RaiseAlert).</summary>
		public void NotifyStatus(object connectionId, string message)
		{
			RaiseAlert(connectionId, message);
		}

		public virtual void NotifyBinary(object connectionId, byte[] data, string first, string second, string third, bool[] accept)
		{
			if (callbacks != null)
			{
				// The owner may flip accept[0] to change the decision the connection reads back.
				callbacks.RaiseClientAuth((string)connectionId, data, first, second, third, accept);
			}
		}

		public virtual void NotifyBinaryArray(object connectionId, string first, string second, int[] codes, string[] names, string[] values, string[] extras)
		{
			if (callbacks != null)
			{
				callbacks.RaiseClientExtensions((string)connectionId, first, second, codes, names, values, extras);
			}
		}
		#endregion

		internal override async Task ProcessAsync(int value)
		{
			// The base class runs first; connections are visited only when their own idle timeout
			// is above 0.
			await base.ProcessAsync(value);
			// The local copy keeps the loop on one dictionary even if Reset replaces the field
			// during the awaits.
			ConcurrentDictionary<object, object> current = connections;
			IEnumerator keys = NetHelpers.SnapshotEnumerator((IDictionary)current);
			while (keys.MoveNext())
			{
				object connectionId = keys.Current;
				ConnectionHandler connection = (ConnectionHandler)NetHelpers.GetDictionaryValue<object, object>(current, connectionId);
				if (connection != null && ((ITimeoutSettings)connection).GetIdleTimeout() > 0)
				{
					await connection.ProcessAsync(value);
				}
			}
		}

		/// <summary>
		/// Carries the server and the connection into the parameterless ThreadStart delegate.
		/// </summary>
		private sealed class ConnectionStarter
		{
			public ConnectionHandler Connection;
			public SocketServer Server;

			/// <summary>
			/// async void: the dedicated thread ends at the first await that does not complete
			/// synchronously, and negotiation continues without it.
			/// </summary>
			internal async void Run()
			{
				Thread.CurrentThread.IsBackground = true;  // background thread don't keep app alive.
				await Server.OnConnectedAsync(Connection);
			}
		}
	}
}

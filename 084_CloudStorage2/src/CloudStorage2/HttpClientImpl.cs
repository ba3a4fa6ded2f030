/*
 * Sends HTTP requests and reads their responses over a socket session, a platform HttpWebRequest,
 * or HTTP/2 and HTTP/3 connection objects. Each public verb method sets the URL and calls Execute
 * with an action code. ExecuteAction works out authorization, calls SendRequest (which picks
 * SendHttp1, SendHttp2 or SendHttp3 by httpVersion) and loops again for redirects and
 * authentication retries. HTTP/1.x response bytes arrive through FireReadEvent, which moves
 * ConnectionState and lengthMode through status line, headers and a fixed-length or chunked body,
 * while HTTP/2 delivers headers and data through OnHttp2Event. Both paths share
 * ProcessResponseHeader, the response buffers and the transfer counters, and UpdateDeadline and
 * ResetRequestState put request and option state back to defaults.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace CloudStorage2
{
	/// <summary>
	/// Runs one action at a time: currentAction is nonzero from the start of ExecuteAction until
	/// its finally block, and the parsing fields below are shared between the send methods and the
	/// read callbacks that run while they wait.
	/// </summary>
	internal class HttpClientImpl :TransferSession
	{
		/// <summary>
		/// Action code of the request in progress, 0 when idle. ExecuteAction maps 1 to GET, 2 to
		/// POST, 3 to HEAD, 4 to disconnect, 5 to PUT, 6 to DELETE and 7 to PATCH, and refuses a
		/// new action while this is nonzero.
		/// </summary>
		private int currentAction = 0;
		/// <summary>
		/// Stage of the response parser, shared by FireReadEvent and the waiting loops: 0 expects a
		/// status line, 1 reads header lines, 2 reads the body, 3 marks the response complete, and
		/// 4 is set by OnHttp2Event when a stream ends.
		/// </summary>
		protected internal int ConnectionState = 0;
		/// <summary>
		/// How the body length is known: 0 not known, 1 Content-Length with remainingLength
		/// counting down, 2 chunked and expecting a size line, 3 inside chunk data, 4 reading
		/// trailer lines after the zero-size chunk, 5 reading the two bytes that close a chunk.
		/// </summary>
		private int lengthMode = 0;
		/// <summary>
		/// Where body bytes go: 1 into responseBuffer, 2 to the output file through WriteChunk, 0
		/// after a file write failed, so that later data is dropped.
		/// </summary>
		protected internal int bodyMode = 0;
		/// <summary>
		/// Bytes still expected for the current Content-Length body or chunk; in lengthMode 5 it
		/// counts down the two bytes that close a chunk.
		/// </summary>
		private long remainingLength = 0L;
		/// <summary>
		/// Body bytes as received from the server, before decompression; totalBytes instead adds
		/// decompressed sizes and also grows in ProcessReceived.
		/// </summary>
		private long bytesTransferred = 0L;
		private long totalBytes = 0L;
		/// <summary>
		/// When true the connection is reused after a response unless the server sends Connection:
		/// close; SetTcpKeepAlive refuses to change it while connected.
		/// </summary>
		private bool keepAlive = false;
		/// <summary>
		/// Set by ParseAuthChallenge and for the NTLM and Negotiate schemes; BuildHeaderText leaves
		/// out Connection: close while it is true, so a multi-step handshake stays on one
		/// connection.
		/// </summary>
		private bool persistentAuth = false;
		private bool allowCompression = true;
		private bool useChunkedEncoding = false;
		private bool useIdns = false;
		private bool preserveConnection = false;
		/// <summary>
		/// When true, start and end transfer events fire even when a request or response has no
		/// body.
		/// </summary>
		private bool alwaysFireStartTransfer = false;
		/// <summary>
		/// When false, 401 and 407 bodies are not reported through OnData, because FireReadEvent
		/// and OnHttp2Event set authErrorResponse for them.
		/// </summary>
		private bool fireTransferForProxyAuthErrors = false;
		/// <summary>
		/// When false, ComputeAuthorization and ComputeProxyAuthorization return at once and leave
		/// the authorization headers exactly as the caller set them.
		/// </summary>
		private bool calculateAuthorization = true;
		private string url = "";
		private string urlScheme = "";
		private string host = "";
		private string path = "";
		/// <summary>
		/// Encodes URLs for ParseUrl; UpdateDeadline replaces it with one configured for format 3
		/// that escapes '&amp;'.
		/// </summary>
		private ByteEncoder urlEncoder = null;
		private bool encodeUrl = false;
		private bool encodeQueryString = true;
		private bool encodeRedirectLocation = false;
		private bool getOn302Redirect = false;
		/// <summary>
		/// 0 never follows redirects, 1 always follows, 2 follows only when the new URL keeps the
		/// same scheme (see TryRedirect). ProcessResponseHeader only records a Location while this
		/// is nonzero.
		/// </summary>
		private int followRedirects = 0;
		/// <summary>
		/// Location taken from a 3xx response. While it is set, body bytes are counted but
		/// discarded, and most transfer events for the interim response are skipped.
		/// </summary>
		private string redirectLocation = "";
		private string userName = "";
		private string password = "";
		private string authorization = "";
		private string accept = "";
		private string acceptEncoding = "gzip, deflate";
		private string fromAddress = "";
		private string ifModifiedSince = "";
		private string referer = "";
		private string pragma = "";
		/// <summary>
		/// Raw header lines appended unchanged after the generated headers; when they begin with
		/// "host:" the generated Host line is left out.
		/// </summary>
		private string otherHeaders = "";
		protected internal string StatusLine = "";
		private string httpVersion = "1.1";
		private string userAgent = "IPWorks HTTP Component - www.vendor.example";
		/// <summary>
		/// Version actually used on the wire: SendRequest sets it to httpVersion, and SendHttp2
		/// lowers it to 1.1 when the server does not offer h2.
		/// </summary>
		private string negotiatedVersion = "";
		private bool useMethodOverride = false;
		private bool usePlatformClient = false;
		private bool interrupted = false;
		/// <summary>
		/// True while the current response is a 401 or 407 whose body must not reach OnData.
		/// </summary>
		private bool authErrorResponse = false;
		private bool appendToFile = false;
		/// <summary>
		/// Authentication retries within one Execute; Digest retries only while it is 0, and
		/// Execute resets it to 0 in its finally block.
		/// </summary>
		private int authAttempts = 0;
		/// <summary>
		/// WWW-Authenticate value accepted for the current scheme; a nonempty value with no
		/// authorization makes ExecuteAction fail with code 160.
		/// </summary>
		private string authChallenge = "";
		private string proxyAuthChallenge = "";
		private string ntlmScheme = "NTLM";
		/// <summary>
		/// Token that followed the scheme word in the last NTLM or Negotiate challenge; empty means
		/// the handshake has not received a server token yet.
		/// </summary>
		private string ntlmChallenge = "";
		/// <summary>
		/// When true, NTLM and Negotiate tokens are sent before any challenge; the
		/// AuthenticateAfterHeader option sets its inverse.
		/// </summary>
		private bool preAuthenticate = false;
		/// <summary>
		/// When true, HasRequestBody holds the body back until the authentication handshake reaches
		/// the step that carries it, and Content-Length: 0 is sent until then.
		/// </summary>
		private bool postDataAfterNegotiate = true;
		private bool keepCookiesOnUrlChange = false;
		private bool proxyPreAuthenticate = false;
		/// <summary>
		/// When true, Digest state survives URL changes on the same server and a Digest header is
		/// built even without a fresh challenge.
		/// </summary>
		private bool reuseDigest = false;
		private DigestClient digest = new DigestClient();
		private DigestClient proxyDigest = new DigestClient();
		/// <summary>
		/// Created in UpdateDeadline when still null and kept across resets; http3 is created only
		/// by SetHttpVersion("3.0").
		/// </summary>
		private Http2Connection http2 = null;
		private Http3Connection http3 = null;
		private int port = 80;
		/// <summary>
		/// Port used when the URL gives none: ApplyUrl sets 80 for URLs that start with the HTTP
		/// scheme and 443 for the HTTPS scheme.
		/// </summary>
		private int defaultPort = 80;
		protected internal string DefaultScheme = "http";
		private byte[] postData = CryptoBase.EmptyBytes;
		private string range = "";
		private string contentType = "";
		private string returnedContentType = "";
		private string firewallScheme = "";
		private string requestMethodOverride = "";
		private string lastMethod = "";
		/// <summary>
		/// Upper bound on bytes kept in responseBuffer; 0 means no bound, and
		/// SetTransferredDataLimit turns negative values into 0.
		/// </summary>
		private long transferredDataLimit = 0L;
		/// <summary>
		/// Encoded headers of the last request, returned with secure fields masked by the
		/// SentHeaders option.
		/// </summary>
		protected internal byte[] sentHeaderBytes = null;
		/// <summary>
		/// Null unless TransferredRequest is on; then it gathers uploaded body bytes and received
		/// data, and ResetSession empties it for each pass.
		/// </summary>
		protected internal BitWriter transferredRequest = null;
		private ObjectList cookies = new ObjectList();
		/// <summary>
		/// Literal Cookie header value sent on the next request only; BuildHeaderText clears it
		/// once used, and cookies is then ignored for that request.
		/// </summary>
		private string rawCookies = "";
		private BitWriter responseHeaderText = new BitWriter();
		private BitWriter responseBuffer = new BitWriter();
		/// <summary>
		/// The two bytes after each chunk's data, which AdvanceChunkState requires to equal CRLF.
		/// </summary>
		private byte[] chunkTrailer = new byte[2];
		protected internal AuthCredentials proxySettings = new AuthCredentials();
		private bool fallBackToHttpProxy = true;
		private IDirectoryEvents events = null;
		/// <summary>
		/// -1 means no limit; AddCookie ignores new cookies once the list reaches this count.
		/// </summary>
		private int maxCookies = -1;
		/// <summary>
		/// -1 means no limit; AddResponseHeader stops storing headers once the list reaches this
		/// count, though header events still fire.
		/// </summary>
		private int maxHeaders = -1;
		protected internal ObjectList responseHeaders = new ObjectList();
		/// <summary>
		/// Decompresses gzip or deflate response bodies; its finished flag, set through the
		/// CompressHTTPRequest option, also makes the request body be compressed.
		/// </summary>
		private ContentDecoder decoder = new ContentDecoder();
		/// <summary>
		/// When true, the request line and the :path pseudo-header carry the whole URL, and no Host
		/// header is generated.
		/// </summary>
		private bool absoluteUri = false;
		private int maxRedirects = 20;
		/// <summary>
		/// Buffer size for chunked uploads; setting it through the ChunkSize option also sets the
		/// HTTP/2 maximum frame size.
		/// </summary>
		private int chunkSize = 16384;
		/// <summary>
		/// Scheme names compared case-insensitively with urlScheme to choose plain or secure
		/// connection mode.
		/// </summary>
		protected internal string HttpScheme = "HTTP";
		protected internal string HttpsScheme = "HTTPS";
		private bool allowIdenticalRedirect = false;
		private bool isKerberosToken = false;
		private string secureHeaderFields = "";
		/// <summary>
		/// When true, a Negotiate client that receives an NTLM challenge switches to NTLM in
		/// ComputeAuthorization.
		/// </summary>
		private bool allowNtlmFallback = false;
		/// <summary>
		/// When true, HTTP/2 may fall back to HTTP/1.1 when h2 is not offered; it is also one of
		/// the conditions for the retryErrorCodes switch to NTLM.
		/// </summary>
		private bool allowHttpFallback = true;
		private bool plaintextHttp2 = false;
		private bool useInternalKerberos = false;
		private KerberosLoggerAdapter kerberos = null;
		/// <summary>
		/// Status codes that, under Negotiate, make ExecuteAction drop a Negotiate header and retry
		/// with an NTLM challenge; matched by plain substring search.
		/// </summary>
		private string retryErrorCodes = "";
		/// <summary>
		/// 1 logs info, 2 adds verbose lines, 3 adds detail such as headers and bodies (see LogAt).
		/// </summary>
		private int logLevel = 1;
		/// <summary>
		/// Length of the last body block when reduceMemoryAllocation is on, since the data array
		/// may then be longer than its valid bytes.
		/// </summary>
		private int lastChunkLength = 0;
		private bool useProxyAutoConfig = true;
		/// <summary>
		/// The reflection lookup of ServerCertificateValidationCallback is done once; these two
		/// fields cache the result, null when the property is missing.
		/// </summary>
		private bool callbackPropertyChecked = false;
		private PropertyInfo callbackProperty = null;
		/// <summary>
		/// Events go to the owner only when it implements IDirectoryEvents; otherwise every Fire
		/// and Report call is silently skipped.
		/// </summary>
		public HttpClientImpl(object owner, object syncRoot):base(owner, syncRoot)
		{
			if (owner is IDirectoryEvents)
			{
				events = (IDirectoryEvents) owner;
			}
			UpdateDeadline();
		}
		/// <summary>
		/// Puts the session back to defaults; the constructor and ResetConnectionState call it.
		/// Some option flags, such as alwaysFireStartTransfer, calculateAuthorization,
		/// useMethodOverride, allowHttpFallback and retryErrorCodes, are not touched and keep their
		/// values, and http2 and http3 are kept rather than rebuilt.
		/// </summary>
		public void UpdateDeadline()
		{
			SetTimeoutSeconds(60);
			currentAction = 0;
			ConnectionState = 0;
			lengthMode = 0;
			bodyMode = 0;
			remainingLength = 0L;
			bytesTransferred = 0L;
			totalBytes = 0L;
			keepAlive = false;
			persistentAuth = false;
			allowCompression = true;
			useChunkedEncoding = false;
			useIdns = false;
			preserveConnection = false;
			fireTransferForProxyAuthErrors = false;
			url = "";
			urlScheme = "";
			host = "";
			path = "";
			urlEncoder = null;
			encodeUrl = false;
			encodeQueryString = true;
			encodeRedirectLocation = false;
			getOn302Redirect = false;
			followRedirects = 0;
			redirectLocation = "";
			userName = "";
			password = "";
			authorization = "";
			accept = "";
			acceptEncoding = "gzip, deflate";
			fromAddress = "";
			ifModifiedSince = "";
			referer = "";
			pragma = "";
			otherHeaders = "";
			StatusLine = "";
			httpVersion = "1.1";
			userAgent = "IPWorks HTTP Component - www.vendor.example";
			usePlatformClient = false;
			interrupted = false;
			authErrorResponse = false;
			appendToFile = false;
			authAttempts = 0;
			authChallenge = "";
			proxyAuthChallenge = "";
			ntlmScheme = "NTLM";
			ntlmChallenge = "";
			preAuthenticate = false;
			postDataAfterNegotiate = true;
			keepCookiesOnUrlChange = false;
			proxyPreAuthenticate = false;
			reuseDigest = false;
			digest = new DigestClient();
			proxyDigest = new DigestClient();
			port = 80;
			defaultPort = 80;
			DefaultScheme = "http";
			postData = CryptoBase.EmptyBytes;
			range = "";
			contentType = "";
			returnedContentType = "";
			firewallScheme = "";
			requestMethodOverride = "";
			lastMethod = "";
			transferredDataLimit = 0L;
			sentHeaderBytes = null;
			transferredRequest = null;
			cookies = new ObjectList();
			rawCookies = "";
			responseHeaderText = new BitWriter();
			responseBuffer = new BitWriter();
			proxySettings = new AuthCredentials();
			maxCookies = -1;
			maxHeaders = -1;
			responseHeaders = new ObjectList();
			decoder.Reset();
			absoluteUri = false;
			maxRedirects = 20;
			chunkSize = 16384;
			// The same 16384 limit is the threshold below which BeginReceive asks for an exact
			// remaining byte count instead of a full line length.
			SetMaxLineLength(16384);
			HttpScheme = "HTTP";
			HttpsScheme = "HTTPS";
			allowIdenticalRedirect = false;
			isKerberosToken = false;
			secureHeaderFields = "";
			// The encoder is rebuilt after being set to null above, so URL parsing always has one
			// once this method returns.
			urlEncoder = new ByteEncoder(null, SyncRoot);
			urlEncoder.UseFormat(3);
			urlEncoder.SetUrlEscape('&', true);
			// http2 must exist before ResetRequestState runs, because preserveConnection was just
			// set to false and ResetRequestState then calls http2.ResetState.
			if (http2 == null)
			{
				http2 = new Http2Connection(this);
			}
			SetIdleRead(false);
			base.ExpectedSize = 80;
			// On the first call from the constructor kerberos is still null here;
			// ResetRequestState checks for that before asking it about token refresh.
			ResetRequestState();
			// A new Kerberos adapter is built each reset and tied to the current events sink.
			kerberos = new KerberosLoggerAdapter(events, SyncRoot, this);
			logLevel = 1;
			lastChunkLength = 0;
		}
		public override void ResetConnectionState()
		{
			UpdateDeadline();
		}
		/// <summary>
		/// Lets a pending HTTP/2 connection check its timeout, then waits through the HTTP/3
		/// connection's Flush for version 3.0 and through the base session otherwise; every wait
		/// loop in this class goes through here.
		/// </summary>
		public override void WaitRemaining()
		{
			if (http2.IsPrefaceSent())
			{
				http2.CheckTimeout();
			}
			if (httpVersion.Equals("3.0"))
			{
				http3.Flush();
			}
			else
			{
				base.WaitRemaining();
			}
		}
		/// <summary>
		/// Releases the URL encoder, the Kerberos adapter and the HTTP/2 and HTTP/3 connection
		/// objects before the base session is disposed.
		/// </summary>
		public override void DisposeCore(bool disposing)
		{
			if (urlEncoder != null)
			{
				urlEncoder.Dispose();
			}
			if (kerberos != null)
			{
				kerberos.DetachLogger();
				kerberos.Dispose();
			}
			if (http2 != null)
			{
				http2.Detach();
			}
			if (http3 != null)
			{
				http3.Detach();
			}
			base.DisposeCore(disposing);
		}
		/// <summary>
		/// Keep-alive can only change while disconnected; otherwise error 143 is thrown.
		/// </summary>
		public override void SetTcpKeepAlive(bool value)
		{
			if (IsConnected())
			{
				throw new CryptoException(143, "KeepAlive cannot be set while connected.");
			}
			keepAlive = value;
		}
		public override bool GetTcpKeepAlive()
		{
			return keepAlive;
		}
		public virtual void SetRange(string value)
		{
			range = ((value != null) ? value : "");
		}
		public virtual string GetRange()
		{
			return range;
		}
		/// <summary>
		/// Returns the stored authorization header as is, unlike GetAuthorizationValue, which first
		/// recomputes it; backs the AuthorizationString query.
		/// </summary>
		public string GetSyncRoot()
		{
			return authorization;
		}
		/// <summary>
		/// Stores a header value without changing the authentication scheme, unlike
		/// SetAuthorizationToken; the next ComputeAuthorization may overwrite it unless
		/// calculateAuthorization is false.
		/// </summary>
		public void SetLabel(string value)
		{
			authorization = value;
		}
		public void SetAppendToFile(bool value)
		{
			appendToFile = value;
		}
		/// <summary>
		/// Returns totalBytes, the count that includes decompressed output.
		/// </summary>
		public long IsMonoRuntime()
		{
			return totalBytes;
		}
		/// <summary>
		/// Recomputes the authorization header without logging.
		/// </summary>
		public void IsAbsoluteTimeout()
		{
			ComputeAuthorization(false);
		}
		/// <summary>
		/// Sends a DELETE request to the given URL (action 6).
		/// </summary>
		public virtual void Delete(string requestUrl)
		{
			SetUrl(requestUrl);
			Execute(6);
		}
		/// <summary>
		/// Sends a GET request to the given URL (action 1).
		/// </summary>
		public virtual void SetDescription(string requestUrl)
		{
			SetUrl(requestUrl);
			Execute(1);
		}
		/// <summary>
		/// Sends a HEAD request (action 3); ReceiveResponse then accepts ConnectionState 2 as
		/// complete, because no body follows.
		/// </summary>
		public virtual void Head(string requestUrl)
		{
			SetUrl(requestUrl);
			Execute(3);
		}
		/// <summary>
		/// The flag is checked by CheckInterrupted during platform-client transfers, which aborts
		/// the HttpWebRequest.
		/// </summary>
		public override void InterruptSession()
		{
			interrupted = true;
			base.InterruptSession();
		}
		/// <summary>
		/// Sends a POST request to the given URL (action 2).
		/// </summary>
		public virtual void SetThreadUICulture(string requestUrl)
		{
			SetUrl(requestUrl);
			Execute(2);
		}
		/// <summary>
		/// Sends a PUT request to the given URL (action 5).
		/// </summary>
		public virtual void SetThreadCulture(string requestUrl)
		{
			SetUrl(requestUrl);
			Execute(5);
		}
		/// <summary>
		/// Sends a PATCH request to the given URL (action 7).
		/// </summary>
		public virtual void SetTls13KeyShareGroups(string requestUrl)
		{
			SetUrl(requestUrl);
			Execute(7);
		}
		/// <summary>
		/// Runs action 4, which resets the request state through IsUseCustomAWTEventQueue instead
		/// of sending anything.
		/// </summary>
		public virtual void Disconnect()
		{
			Execute(4);
		}
		/// <summary>
		/// Linear search using Cookie.Equals; -1 when no stored cookie matches.
		/// </summary>
		public int IndexOfCookie(Cookie cookie)
		{
			for (int index = 0; index < cookies.Count; index++)
			{
				if (cookie.Equals(cookies[index]))
				{
					return index;
				}
			}
			return -1;
		}
		/// <summary>
		/// Keeps only cookies whose IsSession() is true, unless keepCookiesOnUrlChange is set or
		/// the list is empty. ApplyUrl calls it when a new URL changes host or port.
		/// </summary>
		public void GetLabel()
		{
			if (keepCookiesOnUrlChange || cookies.Count == 0)
			{
				return;
			}
			ObjectList kept = new ObjectList();
			for (int index = 0; index < cookies.Count; index++)
			{
				Cookie cookie = (Cookie) cookies[index];
				if (cookie.IsSession())
				{
					kept.Add(cookie);
				}
			}
			cookies = kept;
		}
		/// <summary>
		/// Replaces a matching cookie or appends a new one; unlike AddCookie it ignores maxCookies
		/// and fires no cookie event.
		/// </summary>
		public void SetCookie(string name, string value)
		{
			Cookie cookie = new Cookie(name, value, "", "", "", false, true);
			int index = IndexOfCookie(cookie);
			if (index == -1)
			{
				cookies.Add(cookie);
			}
			else
			{
				cookies.SetAt(cookie, index);
			}
		}
		/// <summary>
		/// A stream clears SourcePath, so the stream is what gets uploaded.
		/// </summary>
		public virtual void SetSourceStream(StreamAdapter stream)
		{
			base.SetSourceStream(stream);
			if (stream != null)
			{
				SourcePath = "";
			}
		}
		/// <summary>
		/// A stream clears LocalPath, so that stream is what gets used.
		/// </summary>
		public virtual void SetRequestBody(StreamAdapter stream)
		{
			SetLocalStream(stream);
			if (stream != null)
			{
				base.LocalPath = "";
			}
		}
		/// <summary>
		/// Reads the system proxy setting for a scheme into firewallSettings and picks a tunnel
		/// type; the type stays 0 when no host or port is found.
		/// </summary>
		private void ConfigureFirewall(string scheme)
		{
			// Moving from a configured scheme to none resets the request state through
			// IsUseCustomAWTEventQueue.
			if (firewallScheme.Length != 0 && scheme.Length == 0)
			{
				IsUseCustomAWTEventQueue();
			}
			firewallScheme = scheme;
			if (base.firewallSettings == null)
			{
				base.firewallSettings = new FirewallSettings2();
			}
			string proxyHost = GetProxyHostFor(scheme);
			// With fallBackToHttpProxy, an https lookup that finds no host retries with the http
			// entry, and the port and tunnel type below then follow that entry too.
			if (fallBackToHttpProxy && ByteArrayHelper.IsEmptyText(proxyHost) && scheme.Equals("https"))
			{
				scheme = "http";
				proxyHost = GetProxyHostFor(scheme);
			}
			base.firewallSettings.SetHost(proxyHost);
			base.firewallSettings.SetPort(GetProxyPortFor(scheme));
			// On Mono, when the helper reports it is available, a proxy found by GetMacProxy for
			// the URL takes the place of the values from the proxy string.
			if (CryptoBase.IsMonoRuntime() && SecureSocketClient.IsCfAvailable())
			{
				string macHost = "";
				int macPort = -1;
				SecureSocketClient.GetMacProxy(url, ref macHost, ref macPort);
				if (macHost.Length > 0 && macPort > -1)
				{
					base.firewallSettings.SetHost(macHost);
					base.firewallSettings.SetPort(macPort);
				}
			}
			string firewallHost = base.firewallSettings.GetHost();
			int firewallPort = base.firewallSettings.GetPort();
			// Firewall type follows the scheme finally used: http 7, https 1, socks 3, anything
			// else or a missing host or port 0.
			if (firewallHost.Length == 0 || firewallPort == 0)
			{
				base.firewallSettings.SetFirewallType(0);
			}
			else if (scheme.Equals("http"))
			{
				base.firewallSettings.SetFirewallType(7);
			}
			else if (scheme.Equals("https"))
			{
				base.firewallSettings.SetFirewallType(1);
			}
			else if (scheme.Equals("socks"))
			{
				base.firewallSettings.SetFirewallType(3);
			}
			else
			{
				base.firewallSettings.SetFirewallType(0);
			}
		}
		/// <summary>
		/// Finds the proxy host for a scheme in the semicolon-separated system proxy string. For
		/// "http=p1:8080;https=p2:443" and "https", the first entry fails the prefix test and the
		/// second yields the text between '=' and the last colon, "p2". An entry with neither '='
		/// nor "://", such as "p3:80", serves every scheme except socks.
		/// </summary>
		private string GetProxyHostFor(string scheme)
		{
			if (!AuthCredentials.IsProxyEnabled(base.raiseProxyReadErrors))
			{
				return "";
			}
			StringTokenizer tokens = new StringTokenizer(AuthCredentials.GetProxyServer(base.raiseProxyReadErrors), ";");
			while (tokens.HasMoreTokens())
			{
				string entry = tokens.NextToken();
				int start = entry.IndexOf("=", StringComparison.Ordinal);
				if (start < 0)
				{
					start = entry.IndexOf("://", StringComparison.Ordinal);
					if (start >= 0)
					{
						start += 2;
					}
				}
				int colon = entry.LastIndexOf(":", StringComparison.Ordinal);
				if (start < 0 && colon > -1 && !scheme.Equals("socks"))
				{
					return ByteArrayHelper.SubstringBetween(entry, 0, colon);
				}
				if (colon > -1 && entry.StartsWith(scheme + "=", StringComparison.Ordinal))
				{
					return ByteArrayHelper.SubstringBetween(entry, start + 1, colon);
				}
				if (colon > 0 && entry.StartsWith(scheme + "://", StringComparison.Ordinal))
				{
					return ByteArrayHelper.SubstringBetween(entry, start + 1, colon);
				}
			}
			return "";
		}
		/// <summary>
		/// Returns the port after the last colon of the first entry that matches the scheme, or 0
		/// when proxies are off or nothing matches; int.Parse throws when that text is not a
		/// number.
		/// </summary>
		private int GetProxyPortFor(string scheme)
		{
			if (!AuthCredentials.IsProxyEnabled(base.raiseProxyReadErrors))
			{
				return 0;
			}
			StringTokenizer tokens = new StringTokenizer(AuthCredentials.GetProxyServer(base.raiseProxyReadErrors), ";");
			int result = 0;
			while (tokens.HasMoreTokens())
			{
				string entry = tokens.NextToken();
				int equals = entry.IndexOf("=", StringComparison.Ordinal);
				int colon = entry.LastIndexOf(":", StringComparison.Ordinal);
				if (colon > -1 && (equals < 0 && !scheme.Equals("socks") || entry.StartsWith(scheme + "=", StringComparison.Ordinal)))
				{
					return int.Parse(ByteArrayHelper.SubstringStartingAt(entry, colon + 1).Trim());
				}
			}
			return result;
		}
		/// <summary>
		/// Uses the system proxy for the scheme, trying socks when none is set. For http and https
		/// the host and port move into proxySettings and the tunnel type goes back to 0, so
		/// PrepareConnection treats them as a regular proxy.
		/// </summary>
		public void ConnectVia(string scheme)
		{
			ConfigureFirewall(scheme);
			if (base.firewallSettings.GetFirewallType() == 0)
			{
				ConfigureFirewall("socks");
			}
			else if (scheme.Equals("http") || scheme.Equals("https"))
			{
				proxySettings.SetHost(base.firewallSettings.GetHost());
				proxySettings.SetPort(base.firewallSettings.GetPort());
				base.firewallSettings.SetFirewallType(0);
			}
		}
		/// <summary>
		/// Decides where the socket connects and how: checks the URL, applies automatic proxy
		/// configuration, the system proxy and bypass lists, sets host, port and connection mode,
		/// and logs the destination with passwords masked. SendHttp1, SendHttp2 and SendHttp3 call
		/// it only while disconnected.
		/// </summary>
		private void PrepareConnection(string method)
		{
			if (host.Length == 0)
			{
				throw new CryptoException(152, "No server specified in URL.");
			}
			// The scheme must be HTTPS unless it is HTTP and GetLabel() does not match the fixed
			// label; when it matches, plain HTTP is refused as well.
			if (ByteArrayHelper.SameIgnoringCase(((CryptoBase) this).GetLabel(), "IPWorksSSL") || !ByteArrayHelper.SameIgnoringCase(urlScheme, HttpScheme))
			{
				if (!ByteArrayHelper.SameIgnoringCase(urlScheme, HttpsScheme))
				{
					throw new CryptoException(153, "Specified URLScheme (" + urlScheme + ") is invalid.");
				}
			}
			string message = "Sending Request: " + method + " (HTTP " + httpVersion + ") to " + GetRequestUrl();
			string viaText = "";
			string autoProxy = "";
			// The auto-config result is a semicolon-separated list, and only its first entry is
			// used; the lines in the helper's log buffer are each written at verbose level.
			if ((proxySettings.GetPreAuthenticated() || base.firewallSettings.IsAutoDetect()) && useProxyAutoConfig)
			{
				TextBuffer log = new TextBuffer();
				autoProxy = AuthCredentials.EncodeForRequest(url, log);
				string[] logLines = ByteArrayHelper.SplitAt(log.AsString(), "\r\n");
				for (int index = 0; index < logLines.Length; index++)
				{
					LogVerbose(logLines[index], "Info");
				}
				if (autoProxy.Length > 0)
				{
					string[] proxies = ByteArrayHelper.SplitAt(autoProxy, ";");
					// The port is everything after the last colon, and the host lies between the
					// prefix and that colon: "PROXY p:8080" gives host "p", port 8080 and firewall
					// type 1.
					int colon = proxies[0].LastIndexOf(":", StringComparison.Ordinal);
					base.firewallSettings.SetPort(int.Parse(proxies[0].Substring(colon + 1)));
					if (proxies[0].StartsWith("https://", StringComparison.Ordinal))
					{
						int prefixLength = "https://".Length;
						base.firewallSettings.SetHost(proxies[0].Substring(prefixLength, colon - prefixLength));
						base.firewallSettings.SetFirewallType(1);
					}
					else if (proxies[0].StartsWith("PROXY ", StringComparison.Ordinal))
					{
						int prefixLength = "PROXY ".Length;
						base.firewallSettings.SetHost(proxies[0].Substring(prefixLength, colon - prefixLength));
						base.firewallSettings.SetFirewallType(1);
					}
					else if (proxies[0].StartsWith("SOCKS ", StringComparison.Ordinal))
					{
						int prefixLength = "SOCKS ".Length;
						base.firewallSettings.SetHost(proxies[0].Substring(prefixLength, colon - prefixLength));
						base.firewallSettings.SetFirewallType(3);
					}
					else
					{
						// An entry with none of the known prefixes is taken as "host:port" and
						// treated as a SOCKS proxy.
						base.firewallSettings.SetHost(proxies[0].Substring(0, colon));
						base.firewallSettings.SetFirewallType(3);
					}
					// Locks the settings found by auto-configuration; how the lock is used is up
					// to firewallSettings.
					base.firewallSettings.SetLocked(true);
				}
			}
			// Without an auto-config result, pre-authenticated proxy settings fall back to the
			// system proxy unless the system bypass list covers this host, in which case both
			// proxy paths are cleared.
			if (autoProxy.Length == 0 && proxySettings.GetPreAuthenticated())
			{
				if (!AuthCredentials.IsProxyBypassed(host, port, urlScheme))
				{
					ConnectVia(urlScheme);
				}
				else
				{
					if (base.firewallSettings != null)
					{
						base.firewallSettings.SetFirewallType(0);
					}
					if (proxySettings.GetHost().Length > 0)
					{
						proxySettings.SetHost("");
					}
				}
			}
			// Hosts on the configured exception list disable both the tunnel and the default proxy
			// credentials for this request.
			bool bypassed = AuthCredentials.MatchesBypassList(GetProxyExceptions(), host, port, urlScheme);
			if (base.firewallSettings != null)
			{
				base.firewallSettings.SetEnabled(!bypassed);
			}
			if (proxySettings != null)
			{
				proxySettings.SetUseDefaultCredentials(!bypassed);
			}
			// Any proxy mode other than 3 sends requests straight to the proxy, which is why
			// BuildHeaderText then writes an absolute URL on the request line.
			if (proxySettings.GetHost().Length > 0 && proxySettings.GetModeOrDefault(ByteArrayHelper.SameIgnoringCase(urlScheme, HttpsScheme)) != 3 && !bypassed)
			{
				base.firewallSettings.SetFirewallType(0);
				SetRemoteHost(proxySettings.GetHost());
				SetRemotePort(proxySettings.GetPort());
				viaText = " via proxy server '" + proxySettings.GetHost() + ":" + proxySettings.GetPort() + "' with credentials '" + proxySettings.GetUserName() + "\\" + MaskPassword(proxySettings.GetPassword()) + "' (" + proxySettings.CurrentSchemeName() + ")";
			}
			else
			{
				SetRemoteHost(host);
				SetRemotePort(port);
			}
			if (!ByteArrayHelper.IsEmptyText(userAgent))
			{
				base.firewallSettings.SetLabel(userAgent);
			}
			// Connection mode 3 is plain and 1 is secure; BuildHeaderText relies on mode 3 to
			// choose 80 as the port that needs no mention in the Host header.
			if (ByteArrayHelper.SameIgnoringCase(urlScheme, HttpScheme))
			{
				SetConnectionMode(3);
			}
			else if (ByteArrayHelper.SameIgnoringCase(urlScheme, HttpsScheme))
			{
				SetConnectionMode(1);
			}
			else
			{
				throw new CryptoException(153, "Specified URLScheme is invalid.");
			}
			// Proxy modes 1 and 2 override the connection mode, and mode 3 builds a tunnel whose
			// firewall type follows the proxy authentication scheme.
			if (proxySettings.GetHost().Length > 0 && !bypassed)
			{
				switch (proxySettings.GetModeOrDefault(ByteArrayHelper.SameIgnoringCase(urlScheme, HttpsScheme)))
				{
					case 1:
						{
							SetConnectionMode(1);
							break;
						}

					case 2:
						{
							SetConnectionMode(3);
							break;
						}

					case 3:
						switch (proxySettings.CurrentScheme())
						{
							case 0:
							case 3:
								{
									base.firewallSettings.SetFirewallType(1);
									break;
								}

							case 1:
								{
									base.firewallSettings.SetFirewallType(8);
									base.firewallSettings.SetDomain(GetPath());
									break;
								}

							case 4:
								{
									base.firewallSettings.SetFirewallType(4);
									break;
								}

							case 5:
								{
									base.firewallSettings.SetFirewallType(5);
									break;
								}
						}
						base.firewallSettings.SetHost(proxySettings.GetHost());
						base.firewallSettings.SetPort(proxySettings.GetPort());
						base.firewallSettings.SetUser(proxySettings.GetUserName());
						base.firewallSettings.SetPassword(proxySettings.GetPassword());
						break;
				}
			}
			// When a tunnel is in use, the logged destination shows the tunnel host rather than
			// proxySettings.
			if (base.firewallSettings.GetFirewallType() != 0 && !bypassed)
			{
				viaText = " via proxy server '" + base.firewallSettings.GetHost() + ":" + base.firewallSettings.GetPort() + "' with credentials '" + base.firewallSettings.GetUser() + "\\" + MaskPassword(base.firewallSettings.GetPassword()) + "' (" + proxySettings.CurrentSchemeName() + ")";
			}
			LogInfo(message + viaText);
		}
		public virtual string BuildRequest(string method)
		{
			return BuildHeaderText(method, true);
		}
		/// <summary>
		/// Builds the request line and headers as CRLF-terminated text ending with a blank line;
		/// withRequestLine is false when the HTTP/2 and platform paths only need header lines. It
		/// records the method for Digest and clears rawCookies once used.
		/// </summary>
		public virtual string BuildHeaderText(string method, bool withRequestLine)
		{
			lastMethod = method;
			bool defaultPortUsed = port == 80;
			if (!(GetConnectionMode() == 3))
			{
				defaultPortUsed = port == 443;
			}
			TextBuilder text = new TextBuilder();
			if (withRequestLine)
			{
				// With method override active, the request line always says POST and the real
				// method goes into X-HTTP-Method-Override below.
				text.Add(((IsMethodOverrideActive()) ? "POST" : method) + " ");
				bool bypassed = AuthCredentials.MatchesBypassList(GetProxyExceptions(), host, port, urlScheme);
				if (proxySettings.GetHost().Length > 0 && proxySettings.GetModeOrDefault(ByteArrayHelper.SameIgnoringCase(urlScheme, HttpsScheme)) != 3 && !bypassed)
				{
					text.Add(urlScheme + "://" + host);
					if (!defaultPortUsed)
					{
						text.Add(":" + port);
					}
				}
				if (absoluteUri)
				{
					text.Add(url);
				}
				else
				{
					text.Add(path);
				}
				// negotiatedVersion wins when set, so an HTTP/2 request that fell back to 1.1
				// writes "HTTP/1.1".
				text.Add(" HTTP/" + ((ByteArrayHelper.IsEmptyText(negotiatedVersion)) ? httpVersion : negotiatedVersion) + "\r\n");
			}
			// Only the first five characters of otherHeaders are checked, case-insensitively, so a
			// Host line placed later in otherHeaders does not stop the generated one.
			string headerStart = ((otherHeaders.Length <= 4) ? "" : ByteArrayHelper.SubstringBetween(otherHeaders, 0, 5));
			if (!ByteArrayHelper.SameIgnoringCase(headerStart, "host:") && !absoluteUri)
			{
				text.Add("Host: " + host);
				if (!defaultPortUsed)
				{
					text.Add(":" + port);
				}
				text.Add("\r\n");
			}
			if (authorization.Length > 0)
			{
				text.Add("Authorization: " + authorization + "\r\n");
			}
			if (proxySettings.GetHeader().Length > 0)
			{
				text.Add("Proxy-Authorization: " + proxySettings.GetHeader() + "\r\n");
			}
			if (accept.Length > 0)
			{
				text.Add("Accept: " + accept + "\r\n");
			}
			if (allowCompression && acceptEncoding.Length > 0)
			{
				text.Add("Accept-Encoding: " + acceptEncoding + "\r\n");
			}
			if (fromAddress.Length > 0)
			{
				text.Add("From: " + fromAddress + "\r\n");
			}
			if (userAgent.Length > 0)
			{
				text.Add("User-Agent: " + userAgent + "\r\n");
			}
			if (ifModifiedSince.Length > 0)
			{
				text.Add("If-Modified-Since: " + ifModifiedSince + "\r\n");
			}
			if (referer.Length > 0)
			{
				text.Add("Referer: " + referer + "\r\n");
			}
			if (pragma.Length > 0)
			{
				text.Add("Pragma: " + pragma + "\r\n");
			}
			// Range and Connection: close are written only for 1.1 and 2.0, and keep-alive is
			// announced only for 1.0, where it is not the default.
			if (httpVersion.Equals("1.1") || httpVersion.Equals("2.0"))
			{
				if (range.Length > 0)
				{
					text.Add("Range: bytes=" + range + "\r\n");
				}
				if (!keepAlive && !persistentAuth && proxySettings.GetHost().Length == 0)
				{
					text.Add("Connection: close\r\n");
				}
			}
			else if (httpVersion.Equals("1.0"))
			{
				if (keepAlive)
				{
					text.Add("Connection: Keep-Alive\r\n");
				}
			}
			// rawCookies replaces the stored cookies for one request; otherwise all stored cookies
			// are joined with "; " into one header.
			if (rawCookies.Length > 0)
			{
				text.Add("Cookie: ").Add(rawCookies).Add("\r\n");
				rawCookies = "";
			}
			else if (cookies.Count > 0)
			{
				text.Add("Cookie: ").Add(GetCookie(0).ToString());
				for (int count = cookies.Count, index = 1; index < count; index++)
				{
					text.Add("; ").Add(GetCookie(index).ToString());
				}
				text.Add("\r\n");
			}
			if (IsMethodOverrideActive())
			{
				text.Add("X-HTTP-Method-Override: " + method + "\r\n");
			}
			AppendExtraHeaders(text);
			// Body headers are written when there is a body source or the action is POST, PUT or
			// PATCH, but never for GET, HEAD or DELETE.
			if (((postData != null && postData.Length > 0) || SourceStream != null || (SourcePath != null && SourcePath.Length > 0)) || currentAction == 2 || currentAction == 5 || currentAction == 7)
			{
				if (currentAction != 1 && currentAction != 3 && currentAction != 6)
				{
					// While HasRequestBody is false the body is held back for a later handshake
					// step, so an empty Content-Length is announced.
					if (!HasRequestBody())
					{
						text.Add("Content-Length: 0\r\n");
					}
					else
					{
						if (contentType.Length > 0)
						{
							text.Add("Content-Type: " + contentType + "\r\n");
						}
						if (useChunkedEncoding)
						{
							if (decoder.IsFinished())
							{
								text.Add("Content-encoding: gzip\r\n");
							}
							text.Add("Transfer-Encoding: chunked\r\n");
						}
						else if (decoder.IsFinished())
						{
							text.Add("Content-encoding: gzip\r\n");
							text.Add("Content-Length: " + GetCompressedLength() + "\r\n");
						}
						else
						{
							// Length is postData plus the base.GetLabel() value, matching the
							// uploadSize that SendHttp1 computes for the same body.
							text.Add("Content-Length: " + (postData.Length + base.GetLabel()) + "\r\n");
						}
					}
				}
			}
			if (otherHeaders.Length > 0)
			{
				text.Add(otherHeaders);
			}
			text.Add("\r\n");
			return text.AsString();
		}
		/// <summary>
		/// Method override applies only to 1.0 and 1.1; HTTP/2 and HTTP/3 always send the real
		/// method.
		/// </summary>
		private bool IsMethodOverrideActive()
		{
			return useMethodOverride && !httpVersion.Equals("2.0") && !httpVersion.Equals("3.0");
		}
		/// <summary>
		/// Tells whether this pass should carry the body, using the auth scheme in base.Offset.
		/// Digest (1) waits until a retry is under way or reused Digest has a header; NTLM (4) and
		/// Negotiate (5) wait for a server token, though a Kerberos token under Negotiate is sent
		/// with the body at once. It is true when postDataAfterNegotiate is off or the platform
		/// client is used.
		/// </summary>
		private bool HasRequestBody()
		{
			if (!postDataAfterNegotiate)
			{
				return true;
			}
			if (usePlatformClient)
			{
				return true;
			}
			switch (base.Offset)
			{
				case 1:
					return authAttempts > 0 || (reuseDigest && authorization.Length > 0);
				case 4:
				case 5:
					if (base.Offset == 5 && isKerberosToken)
					{
						return true;
					}
					return ntlmChallenge != null && ntlmChallenge.Length > 0;
			}
			return true;
		}
		/// <summary>
		/// Replaces the values of listed header fields with "******" for the SentHeaders query. The
		/// list is comma-separated, such as "Authorization,Cookie", and any parsing failure returns
		/// the text unchanged.
		/// </summary>
		private string MaskSecureHeaders(string headers, string fieldList)
		{
			if (ByteArrayHelper.IsEmptyText(fieldList))
			{
				return headers;
			}
			try
			{
				string[] fields = ByteArrayHelper.SplitAll(fieldList, ",", true);
				if (fields.Length == 0)
				{
					return headers;
				}
				int lineEnd = headers.IndexOf("\r\n", StringComparison.Ordinal);
				int colon = headers.IndexOf(":", StringComparison.Ordinal);
				string requestLine = "";
				string headerText = headers;
				// A request line exists when the first CRLF comes before the first colon; it is
				// kept apart so the header parser only sees header lines.
				if (lineEnd < colon)
				{
					requestLine = ByteArrayHelper.SubstringBetween(headers, 0, lineEnd + "\r\n".Length);
					headerText = ByteArrayHelper.SubstringStartingAt(headers, lineEnd + "\r\n".Length);
				}
				ObjectList parsed = new ObjectList();
				HttpHeaders.ParseHeaders(parsed, headerText);
				bool masked = false;
				for (int index = 0; index < parsed.Count; index++)
				{
					CommandLine header = (CommandLine) parsed[index];
					for (int fieldIndex = 0; fieldIndex < fields.Length; fieldIndex++)
					{
						if (header.IsCommand(fields[fieldIndex]))
						{
							header.SetArguments("******");
							masked = true;
							break;
						}
					}
				}
				// When no field matched, the original text is returned, so the output keeps its
				// exact formatting.
				if (!masked)
				{
					return headers;
				}
				TextBuilder result = new TextBuilder();
				result.Add(requestLine);
				for (int index = 0; index < parsed.Count; index++)
				{
					CommandLine header = (CommandLine) parsed[index];
					result.Add(header.GetCommand());
					result.Add(": ");
					result.Add(header.GetArguments());
					result.Add("\r\n");
				}
				result.Add("\r\n");
				return result.AsString();
			}
			catch (Exception)
			{
				return headers;
			}
		}
		/// <summary>
		/// Builds the HTTP/2 header list as alternating names and values, with pseudo-headers
		/// first. It also refreshes sentHeaderBytes, setting it at the end to the text of the final
		/// list.
		/// </summary>
		private ObjectList BuildHttp2Headers(string method)
		{
			ObjectList headers = new ObjectList();
			headers.Add(":method");
			headers.Add(method.ToUpper(CultureInfo.InvariantCulture));
			headers.Add(":scheme");
			headers.Add(urlScheme);
			headers.Add(":path");
			if (absoluteUri)
			{
				headers.Add(url);
			}
			else
			{
				headers.Add(path);
			}
			headers.Add(":authority");
			// Only port 80 is left out of :authority; any other port, 443 included, is appended as
			// ":port".
			if (port == 80)
			{
				headers.Add(host);
			}
			else
			{
				headers.Add(host + ":" + port);
			}
			// GetRequestBytes runs BuildHeaderText, which clears rawCookies, so the value is saved
			// and restored to let the second call below still send it.
			string oneShotCookies = rawCookies;
			sentHeaderBytes = GetRequestBytes(method);
			rawCookies = oneShotCookies;
			string[] lines = ByteArrayHelper.SplitAt(BuildHeaderText(method, false), "\r\n");
			for (int index = 0; index < lines.Length; index++)
			{
				string line = lines[index];
				int colon = line.IndexOf(":", StringComparison.Ordinal);
				if (colon >= 0)
				{
					string name = ByteArrayHelper.SubstringBetween(line, 0, colon).Trim();
					string value = ByteArrayHelper.SubstringStartingAt(line, colon + 1).Trim();
					// Host is dropped because :authority carries the same information.
					if (!ByteArrayHelper.SameIgnoringCase(name, "Host"))
					{
						headers.Add(name);
						headers.Add(value);
					}
				}
			}
			string headerText = "";
			for (int index = 0; index < headers.Count; index += 2)
			{
				headerText = headerText + (string) headers[index] + ": " + (string) headers[index + 1] + "\r\n";
			}
			sentHeaderBytes = CodePageState.Encode(headerText);
			return headers;
		}
		protected internal byte[] GetRequestBytes(string method)
		{
			return CodePageState.Encode(BuildRequest(method));
		}
		/// <summary>
		/// Hook for derived classes to add headers after the Cookie and method-override lines and
		/// before the body headers.
		/// </summary>
		protected internal virtual void AppendExtraHeaders(TextBuilder text)
		{
		}
		/// <summary>
		/// Sends the request through HttpWebRequest and copies the status, headers and body back
		/// into this session's fields and events. Both the request stream and the response use the
		/// Begin and End calls, polled in loops that call WaitRemaining and honour interrupts.
		/// </summary>
		private void SendPlatformRequest(string method, bool hasBody)
		{
			int timeout = GetTimeoutSeconds() * TimeoutMultiplier;
			int protocols = 0;
			int allowed = GetSslProtocols();
			// A group of protocol bits is copied only when every bit in it is allowed; the two
			// larger values are first checked with Enum.IsDefined, so a runtime without them never
			// receives them. ServicePointManager.SecurityProtocol is static and is left as it was
			// when nothing matched.
			if ((allowed & 48) == 48)
			{
				protocols |= 48;
			}
			if ((allowed & 192) == 192)
			{
				protocols |= 192;
			}
			if (Enum.IsDefined(typeof (SecurityProtocolType), 768))
			{
				if ((allowed & 768) == 768)
				{
					protocols |= 768;
				}
			}
			if (Enum.IsDefined(typeof (SecurityProtocolType), 3072))
			{
				if ((allowed & 3072) == 3072)
				{
					protocols |= 3072;
				}
			}
			if (protocols != 0)
			{
				ServicePointManager.SecurityProtocol = (SecurityProtocolType) protocols;
			}
			string requestUrl = urlScheme + "://" + host + ":" + port + path;
			HttpWebRequest request = (HttpWebRequest) WebRequest.Create(new Uri(requestUrl));
			request.Method = method;
			bool passAuthorization = false;
			// Scheme 2 sends the stored header as is. With no user name, NTLM and Negotiate use
			// the process's default credentials; with a user name, HttpWebRequest handles the
			// challenge with the session domain. Otherwise passAuthorization lets the computed
			// Authorization header through in the loop below.
			if (base.Offset == 2)
			{
				request.Headers["Authorization"] = authorization;
			}
			if ((userName == null || userName.Length == 0) && (base.Offset == 4 || base.Offset == 5))
			{
				request.Credentials = CredentialCache.DefaultCredentials;
			}
			else if (userName != null && userName.Length != 0)
			{
				request.Credentials = new NetworkCredential(userName, password, ((SecureSocketClient) this).domain);
			}
			else if (base.Offset != 2)
			{
				passAuthorization = true;
			}
			request.AllowAutoRedirect = followRedirects != 0;
			request.SendChunked = useChunkedEncoding;
			request.KeepAlive = keepAlive;
			request.PreAuthenticate = preAuthenticate;
			if (allowCompression)
			{
				request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
			}
			// A timeout of 0 becomes -1, which HttpWebRequest treats as no timeout.
			request.Timeout = ((timeout == 0) ? -1 : timeout);
			request.ReadWriteTimeout = ((timeout == 0) ? -1 : timeout);
			AttachCertificateCallback(request);
			if (contentType != null && contentType.Length > 0)
			{
				request.ContentType = contentType;
			}
			// With buffering off, the body is written straight to the network rather than held in
			// memory first.
			request.AllowWriteStreamBuffering = false;
			sentHeaderBytes = GetRequestBytes(method);
			ObjectList headers = new ObjectList();
			HttpHeaders.ParseHeaders(headers, BuildHeaderText(method, false));
			// HttpWebRequest does not accept restricted headers through its Headers collection, so
			// those are set through properties or skipped; Connection, Host, Proxy-Authorization
			// and Transfer-Encoding come from request settings instead. Any other header is copied
			// as is.
			foreach (CommandLine header in headers)
			{
				switch (header.GetCommand())
				{
					case "Authorization":
						{
							if (passAuthorization)
							{
								break;
							}
							continue;
						}

					case "Connection":
					case "Host":
					case "Proxy-Authorization":
					case "Transfer-Encoding":
						{
							continue;
						}

					case "Accept":
						{
							request.Accept = header.GetArguments();
							continue;
						}

					case "Content-Type":
						{
							request.ContentType = header.GetArguments();
							continue;
						}

					case "Content-Length":
						{
							request.ContentLength = long.Parse(header.GetArguments());
							continue;
						}

					case "If-Modified-Since":
						{
							request.IfModifiedSince = DateTime.Parse(header.GetArguments());
							continue;
						}

					case "Referer":
						{
							request.Referer = header.GetArguments();
							continue;
						}

					case "User-Agent":
						{
							request.UserAgent = header.GetArguments();
							continue;
						}

					case "Date":
						{
							request.Date = DateTime.Parse(header.GetArguments());
							continue;
						}
				}
				request.Headers[header.GetCommand()] = header.GetArguments();
			}
			bool proxySet = false;
			// Automatic detection uses the system default proxy. Tunnel types 1, 4 and 5 become a
			// WebProxy with explicit or default credentials, and any other nonzero type is refused
			// with error 118.
			if (base.firewallSettings.IsAutoDetect())
			{
				request.Proxy = WebProxy.GetDefaultProxy();
				proxySet = true;
			}
			else
			{
				switch (base.firewallSettings.GetFirewallType())
				{
					case 1:
					case 4:
					case 5:
						{
							request.Proxy = new WebProxy(base.firewallSettings.GetHost(), base.firewallSettings.GetPort());
							proxySet = true;
							if (base.firewallSettings.GetUser() != null && base.firewallSettings.GetUser().Length > 0)
							{
								request.Proxy.Credentials = new NetworkCredential(base.firewallSettings.GetUser(), base.firewallSettings.GetPassword());
							}
							else
							{
								request.Proxy.Credentials = CredentialCache.DefaultCredentials;
							}
							break;
						}

					case 0:
						{
							break;
						}

					default:
						throw new CryptoException(118, "Only HTTP/NTLM/NEGOTIATE firewall tunnels are support with platform client.");
				}
			}
			// When no tunnel was set, proxySettings is used: the system proxy if
			// pre-authenticated, otherwise its host and port.
			if (!proxySet)
			{
				if (proxySettings.GetPreAuthenticated())
				{
					request.Proxy = WebProxy.GetDefaultProxy();
				}
				else if (!ByteArrayHelper.IsEmptyText(proxySettings.GetHost()))
				{
					request.Proxy = new WebProxy(proxySettings.GetHost(), proxySettings.GetPort());
					if (!ByteArrayHelper.IsEmptyText(proxySettings.GetUserName()))
					{
						request.Proxy.Credentials = new NetworkCredential(proxySettings.GetUserName(), proxySettings.GetPassword());
					}
					else
					{
						request.Proxy.Credentials = CredentialCache.DefaultCredentials;
					}
				}
			}
			IAsyncResult asyncResult = null;
			StreamFlags completion = new StreamFlags();
			if (hasBody)
			{
				Stream requestStream;
				try
				{
					// The completion flag is set by OnAsyncComplete on another thread, and the
					// loop polls it so CheckInterrupted can abort the request meanwhile.
					asyncResult = request.BeginGetRequestStream(OnAsyncComplete, completion);
					while (!completion.enabled)
					{
						CheckInterrupted(request);
						WaitRemaining();
					}
					requestStream = request.EndGetRequestStream(asyncResult);
					CompleteConnect(null);
				}
				catch (WebException ex)
				{
					CryptoException error = new CryptoException(ex, 151, "Cannot get HTTP request stream: " + CryptoException.ExceptionMessage(ex));
					CompleteConnect(error);
					throw error;
				}
				using (requestStream)
				{
					Stream source = null;
					bool closeSource = false;
					string sourceName = "";
					// A compressed body replaces postData and the upload source; otherwise
					// postData is sent first and then the stream or file, in that order.
					if (decoder.IsFinished())
					{
						source = (Stream)GetCompressedBody();
						closeSource = true;
						sourceName = "DeflateStream";
					}
					else
					{
						source = (Stream)SourceStream;
						closeSource = closeStreamAfterTransfer;
						sourceName = "UploadStream";
						if (source == null && SourcePath != null && SourcePath.Length > 0)
						{
							try
							{
								source = new FileStream(SourcePath, FileMode.Open, FileAccess.Read);
								sourceName = "AttachedFile";
								closeSource = true;
							}
							catch (IOException ex)
							{
								throw new CryptoException(ex, 151, "Cannot open AttachedFile: " + CryptoException.ExceptionMessage(ex));
							}
						}
						// Progress total is the post data length plus the source length; for
						// example 100 bytes of postData and a 900-byte file give 1000, so OnData
						// reports reach 100 percent at the end.
						BytesReceived = 0L;
						ProgressTrackers[0].X = 0L;
						if (postData != null)
						{
							ProgressTrackers[0].X += postData.Length;
						}
						if (source != null)
						{
							ProgressTrackers[0].X += source.Length;
						}
						if (ProgressTrackers[0].X > 0L || alwaysFireStartTransfer)
						{
							FireStartTransfer(0);
						}
						if (postData != null)
						{
							try
							{
								// Writes postData in slices of at most 4096 bytes: 10000 bytes go
								// out as 4096, 4096 and 1808, with an interrupt check and a
								// progress event per slice.
								int remaining = postData.Length;
								int offset = 0;
								int count = Math.Min(remaining, 4096);
								while (count > 0)
								{
									CheckInterrupted(request);
									requestStream.Write(postData, offset, count);
									if (transferredRequest != null)
									{
										transferredRequest.Add(postData, offset, count);
									}
									BytesReceived += count;
									OnData(0, BytesReceived, postData);
									remaining -= count;
									offset += count;
									count = Math.Min(remaining, 4096);
								}
							}
							catch (IOException ex)
							{
								throw new CryptoException(ex, 151, "Cannot upload data: " + CryptoException.ExceptionMessage(ex));
							}
						}
					}
					if (source != null)
					{
						try
						{
							int read = 0;
							byte[] buffer = new byte[4096];
							while ((read = source.Read(buffer, 0, buffer.Length)) > 0)
							{
								CheckInterrupted(request);
								requestStream.Write(buffer, 0, read);
								if (transferredRequest != null)
								{
									transferredRequest.Add(buffer, 0, read);
								}
								BytesReceived += read;
								OnChunk(0, BytesReceived, buffer, 0, read);
							}
						}
						catch (IOException ex)
						{
							throw new CryptoException(ex, 151, "Cannot upload " + sourceName + ": " + CryptoException.ExceptionMessage(ex));
						}
						finally
						{
							// Sources opened here and compressed streams are always closed; a
							// caller's stream only when closeStreamAfterTransfer is set.
							if (closeSource)
							{
								source.Close();
							}
						}
					}
					if (ProgressTrackers[0].X > 0L || alwaysFireStartTransfer)
					{
						FireEndTransfer(0);
					}
				}
			}
			else if (alwaysFireStartTransfer)
			{
				FireStartTransfer(0);
				FireEndTransfer(0);
			}
			// For a request without a body the connect notification waits until the response
			// outcome is known, so it is given responseError.
			int statusCode = 0;
			string statusText = "";
			completion.enabled = false;
			HttpWebResponse response = null;
			CryptoException responseError = null;
			try
			{
				asyncResult = request.BeginGetResponse(OnAsyncComplete, completion);
				while (!completion.enabled)
				{
					CheckInterrupted(request);
					WaitRemaining();
				}
				response = (HttpWebResponse) request.EndGetResponse(asyncResult);
			}
			catch (WebException ex)
			{
				if (ex.Response != null)
				{
					response = (HttpWebResponse) ex.Response;
				}
				else
				{
					responseError = new CryptoException(ex, 151, "Cannot retrieve HTTP response: " + CryptoException.ExceptionMessage(ex));
				}
			}
			catch (CryptoException ex)
			{
				responseError = ex;
			}
			catch (Exception ex)
			{
				responseError = new CryptoException(ex, 151, "Cannot retrieve HTTP response: " + CryptoException.ExceptionMessage(ex));
			}
			if (!hasBody)
			{
				CompleteConnect(responseError);
			}
			if (responseError != null)
			{
				throw responseError;
			}
			using (response)
			{
				statusCode = (int) response.StatusCode;
				statusText = response.StatusDescription;
				FireStatusLine(GetHttpVersion(), statusCode, statusText);
				StatusLine = "HTTP/" + GetHttpVersion() + " " + statusCode + " " + statusText;
				headers.Clear();
				responseHeaderText.Reset();
				// Each header value is appended to responseHeaderText and passed through
				// ProcessResponseHeader, so cookies, content type and redirects behave as on the
				// socket path.
				foreach (string name in response.Headers.Keys)
				{
					foreach (string value in response.Headers.GetValues(name))
					{
						responseHeaderText.Put(ByteArrayHelper.EncodeText(name + ": " + value + "\r\n", CodePageState.ReadCharset()));
						ProcessResponseHeader(name, value);
					}
				}
				try
				{
					using (Stream responseStream = response.GetResponseStream())
					{
						base.HasStatus();
						responseBuffer.Empty();
						// When base.IsAbsoluteTimeout() is true the body goes to the local file,
						// opened at GetAppendOffset(); otherwise it is collected in
						// responseBuffer.
						if (base.IsAbsoluteTimeout())
						{
							bodyMode = 2;
							if (base.LocalPath != null && base.LocalPath.Length > 0)
							{
								OpenOutputFile(GetAppendOffset());
							}
						}
						else
						{
							bodyMode = 1;
						}
						int read = 0;
						byte[] buffer = new byte[4096];
						FireStartTransfer(1);
						while ((read = responseStream.Read(buffer, 0, buffer.Length)) > 0)
						{
							CheckInterrupted(request);
							bytesTransferred += read;
							totalBytes += read;
							if (bodyMode == 1)
							{
								// The limit counts bytes already received: with a limit of 5000
								// and a second 4096-byte read, bytesTransferred is 8192, so
								// min(4096, 5000 - 4096) = 904 bytes are kept.
								if (transferredDataLimit > 0)
								{
									read = (int) Math.Max(0L, Math.Min((long) read, transferredDataLimit - (bytesTransferred - read)));
								}
								if (read > 0)
								{
									responseBuffer.Add(buffer, 0, read);
								}
								OnData(1, bytesTransferred, ByteArrayHelper.CopyBytes(buffer, 0, read));
							}
							else if (bodyMode == 2)
							{
								try
								{
									WriteChunk(buffer, 0, read, CryptoBase.EmptyBytes);
									OnData(1, bytesTransferred, CryptoBase.EmptyBytes);
								}
								catch (CryptoException ex)
								{
									// A file write failure switches bodyMode to 0, which drops the
									// rest of the body while the error is recorded and reported.
									bodyMode = 0;
									SetError(ex);
									ReportError(ex);
								}
							}
						}
						FireEndTransfer(1);
					}
					CompleteDisconnect(null);
				}
				catch (Exception ex)
				{
					CryptoException error = new CryptoException(ex, 163, "HTTP protocol error. Cannot read reply: " + CryptoException.ExceptionMessage(ex));
					CompleteDisconnect(error);
					throw error;
				}
				finally
				{
					// Runs after the body is read or failed, turning non-2xx statuses into
					// exceptions for ExecuteAction's retry logic.
					CheckResponseStatus();
				}
			}
		}
		/// <summary>
		/// Attaches the certificate callback through reflection so the code still runs where
		/// HttpWebRequest lacks ServerCertificateValidationCallback; a status message reports which
		/// case applies.
		/// </summary>
		private void AttachCertificateCallback(HttpWebRequest request)
		{
			if (!callbackPropertyChecked)
			{
				callbackPropertyChecked = true;
				callbackProperty = typeof (HttpWebRequest).GetProperty("ServerCertificateValidationCallback");
			}
			if (callbackProperty != null)
			{
				callbackProperty.SetValue(request, new RemoteCertificateValidationCallback(ValidateServerCertificate), null);
				FireSSLStatus(".NET 4.5 or higher is present on this system. The SSLServerAuthentication event will be fired.");
			}
			else
			{
				FireSSLStatus(".NET 4.5 or higher is not present on this system. The SSLServerAuthentication event will not be fired.");
			}
		}
		/// <summary>
		/// Starts from acceptance only when there are no policy errors, and the event handler may
		/// change accepted[0] either way; the event fires under SyncRoot because the callback runs
		/// on a platform thread.
		/// </summary>
		private bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
		{
			bool[] accepted = new[] {errors == SslPolicyErrors.None};
			lock (SyncRoot)
			{
				FireSSLServerAuthentication(certificate.GetRawCertData(), certificate.Subject, certificate.Issuer, "SslPolicyErrors." + errors, accepted);
			}
			return accepted[0];
		}
		/// <summary>
		/// Aborts the platform request on interrupt and then raises pending errors so the transfer
		/// loop stops.
		/// </summary>
		private void CheckInterrupted(HttpWebRequest request)
		{
			if (interrupted)
			{
				request.Abort();
				((CryptoBase) this).ThrowPendingErrors();
			}
		}
		/// <summary>
		/// Completion callback for both Begin calls; it only sets the flag that the polling loops
		/// wait on.
		/// </summary>
		private void OnAsyncComplete(IAsyncResult result)
		{
			StreamFlags completion = result.AsyncState as StreamFlags;
			completion.enabled = true;
		}
		/// <summary>
		/// Checks the version, resets negotiatedVersion to it and routes to the matching send
		/// method; a certificate name is cleared first while disconnected.
		/// </summary>
		protected internal void SendRequest(string method, bool hasBody)
		{
			ValidateHttpVersion(httpVersion);
			LogVerbose("HTTP Method: " + method, "Info");
			LogVerbose("HTTP Version: " + httpVersion, "Info");
			negotiatedVersion = httpVersion;
			if (!IsConnected())
			{
				((SecureSocketClient) this).SetLocalCertName("");
			}
			LogDetail("UsePlatformHTTPClient: " + usePlatformClient, "Info");
			LogDetail("UseInternalSecurityAPI: " + (httpVersion.Equals("3.0") || ((CryptoBase) this).HasStatus()), "Info");
			if (httpVersion.Equals("2.0"))
			{
				SendHttp2(method, hasBody);
			}
			else if (httpVersion.Equals("3.0"))
			{
				SendHttp3(method, hasBody);
			}
			else
			{
				SendHttp1(method, hasBody);
			}
		}
		/// <summary>
		/// Sends one HTTP/1.x request over the socket or the platform client and reads its
		/// response. Status and challenge state are cleared first, because ReceiveResponse and
		/// CheckResponseStatus read them afterwards.
		/// </summary>
		protected internal void SendHttp1(string method, bool hasBody)
		{
			ProgressTrackers[1].X = 0L;
			StatusLine = "";
			authChallenge = "";
			proxyAuthChallenge = "";
			responseHeaders.Clear();
			responseHeaderText.Reset();
			if (!IsConnected())
			{
				PrepareConnection(method);
			}
			else
			{
				LogInfo("Already Connected. Sending Request: " + method + " (HTTP " + httpVersion + ") to " + GetRequestUrl());
			}
			// The override replaces the verb after PrepareConnection has logged the original one.
			if (requestMethodOverride.Length > 0)
			{
				method = requestMethodOverride;
			}
			if (usePlatformClient)
			{
				interrupted = false;
				SendPlatformRequest(method, hasBody);
			}
			else
			{
				if (!IsConnected())
				{
					// A disconnect still in progress must finish before a new connection is
					// started.
					while (IsConnecting())
					{
						LogDetail("Waiting for disconnect operation to complete", "Info");
						WaitRemaining();
					}
					((TransferSession) this).IsMonoRuntime();
					LogDetail("Remote Host IP: " + GetRemoteHostIp(), "Info");
				}
				string headers = BuildRequest(method);
				sentHeaderBytes = CodePageState.Encode(headers);
				LogDetail("Sending Headers", "Info");
				// At log level 3 the headers are logged with the Authorization value masked;
				// sentHeaderBytes keeps the unmasked text.
				if (logLevel >= 3)
				{
					headers = MaskAuthorization(headers);
					LogDetail(headers, "RequestHeaders");
				}
				Exception sendError = null;
				try
				{
					WriteAll(sentHeaderBytes, 1);
					if (useChunkedEncoding)
					{
						SetSslDebugEnabled(true);
					}
					long uploadSize = 0L;
					// Upload size is 0 while HasRequestBody holds the body back; with compression
					// and chunking the size is unknown and stays 0.
					if (hasBody && HasRequestBody())
					{
						if (decoder.IsFinished())
						{
							if (!useChunkedEncoding)
							{
								uploadSize = GetCompressedLength();
							}
						}
						else
						{
							uploadSize = base.GetLabel() + postData.Length;
						}
					}
					// A body is sent when its size is known and positive, or when chunking is on
					// and the header really announced chunked encoding.
					if (uploadSize <= 0 && (!useChunkedEncoding || !headers.Contains("Transfer-Encoding: chunked")))
					{
						if (alwaysFireStartTransfer)
						{
							FireStartTransfer(0);
							FireEndTransfer(0);
						}
					}
					else
					{
						LogVerbose("Upload Size: " + uploadSize, "Info");
						ProgressTrackers[0].X = uploadSize;
						BytesReceived = 0L;
						// Start and end transfer events are skipped on a redirect pass unless
						// alwaysFireStartTransfer is set.
						if (redirectLocation.Length == 0 || alwaysFireStartTransfer)
						{
							FireStartTransfer(0);
						}
						if (decoder.IsFinished())
						{
							// The caller's stream is closed after compression only when there is
							// none or closeStreamAfterTransfer is set, and then SourceStream is
							// cleared so the next pass does not reuse it.
							StreamAdapter compressed = GetCompressedBody();
							bool closeSource = SourceStream == null || closeStreamAfterTransfer;
							SendBodyStream(compressed, "DeflateStream", closeSource);
							if (closeSource)
							{
								SourceStream = null;
							}
						}
						else
						{
							if (postData.Length != 0)
							{
								LogVerbose("Preparing PostData", "Info");
								SendBodyStream(new ByteArrayStream(postData), "PostData", true);
							}
							if (SourceStream != null)
							{
								SendBodyStream(SourceStream, "UploadStream", closeStreamAfterTransfer);
								if (closeStreamAfterTransfer)
								{
									SourceStream = null;
								}
							}
							else if (SourcePath != null && SourcePath.Length > 0)
							{
								try
								{
									SendBodyStream(new StreamWrapper(new FileEncryptor(SourcePath)), "AttachedFile", true);
								}
								catch (IOException ex)
								{
									throw new CryptoException(ex, 151, "Cannot open AttachedFile: " + CryptoException.ExceptionMessage(ex));
								}
							}
						}
						// The zero-size chunk followed by an empty line ends a chunked body.
						if (useChunkedEncoding)
						{
							base.SendString("0\r\n\r\n", 1);
							LogVerbose("Sending Chunk: 0\r\n\r\n", "Info");
						}
						if (redirectLocation.Length == 0 || alwaysFireStartTransfer)
						{
							FireEndTransfer(0);
						}
					}
					LogVerbose("Request Sent", "Info");
				}
				catch (Exception ex)
				{
					sendError = ex;
				}
				finally
				{
					// The response is read even when sending failed, so an answer the server sent
					// early is still parsed; ReceiveResponse itself raises sendError when no
					// status line came back.
					ReceiveResponse(sendError);
					SetSslDebugEnabled(false);
				}
				if (sendError != null)
				{
					throw new CryptoException(sendError);
				}
			}
		}
		/// <summary>
		/// Sends over HTTP/2 when the server offered h2, or over plain HTTP/2 when plaintextHttp2
		/// is set and GetConnectionModeFlag() is false; otherwise it falls back to SendHttp1 or
		/// throws. The response arrives through OnHttp2Event, and the method waits until that sets
		/// ConnectionState to 4.
		/// </summary>
		protected internal void SendHttp2(string method, bool hasBody)
		{
			responseHeaders.Clear();
			responseHeaderText.Reset();
			if (!IsConnected())
			{
				PrepareConnection(method);
			}
			else
			{
				LogInfo("Already Connected. Sending Request: " + method + " (HTTP " + httpVersion + ") to " + GetRequestUrl());
			}
			if (requestMethodOverride.Length > 0)
			{
				method = requestMethodOverride;
			}
			if (!IsConnected())
			{
				// Bit 4 of Status is set only for the connect; -5 is ~4, so the finally block
				// clears that single bit and leaves the others.
				if (!SslConnection.SupportsAlpn && GetSslProviderKind() != 1)
				{
					((CryptoBase) this).Status |= 4;
				}
				try
				{
					((TransferSession) this).IsMonoRuntime();
					LogDetail("Remote Host IP: " + GetRemoteHostIp(), "Info");
					if (keepAlive)
					{
						http2.Reset();
					}
				}
				finally
				{
					((CryptoBase) this).Status &= -5;
				}
			}
			// The protocol list is comma-separated, and only an exact "h2" entry counts:
			// "h2,http/1.1" enables HTTP/2, "http/1.1" does not.
			bool supportsHttp2 = false;
			if (base.GetCodePageMode().Length > 0)
			{
				LogVerbose("Received ALPN: " + base.GetCodePageMode(), "Info");
				string[] protocols = ByteArrayHelper.SplitAt(base.GetCodePageMode(), ",");
				for (int index = 0; index < protocols.Length; index++)
				{
					if (protocols[index].Equals("h2"))
					{
						supportsHttp2 = true;
						break;
					}
				}
			}
			else if (plaintextHttp2 && !GetConnectionModeFlag())
			{
				supportsHttp2 = true;
			}
			// Fallback needs allowHttpFallback and a connection where GetConnectionModeFlag() is
			// true; otherwise the error says plaintext is not supported.
			if (!supportsHttp2)
			{
				if (!allowHttpFallback)
				{
					throw new CryptoException(161, "Server does not support HTTP/2 and AllowHTTPFallback is False.");
				}
				if (GetConnectionModeFlag())
				{
					FireSSLStatus("Server does not support ALPN protocol h2. Falling back to HTTP/1.1");
				}
				else
				{
					throw new CryptoException(161, "Plaintext URLs are not supported over HTTP/2.");
				}
				negotiatedVersion = "1.1";
				SendHttp1(method, hasBody);
			}
			else
			{
				// Line mode and the outbound filter are turned off because HTTP/2 reads framed
				// binary data instead of CRLF lines.
				SetSingleLineMode(false);
				SetOutboundFilter(CryptoBase.EmptyBytes);
				bool hasUpload = false;
				try
				{
					if (!http2.IsPrefaceSent())
					{
						http2.SendPreface();
					}
					if (useChunkedEncoding)
					{
						SetSslDebugEnabled(true);
					}
					long uploadSize = 0L;
					if (hasBody && HasRequestBody())
					{
						uploadSize = base.GetLabel() + postData.Length;
					}
					ObjectList headers = BuildHttp2Headers(method);
					// The second argument ends the stream with the headers when there is no
					// upload, so the server does not wait for data frames.
					http2.OpenStream(headers, uploadSize == 0);
					hasUpload = uploadSize > 0 || (useChunkedEncoding && SourceStream != null);
					if (hasUpload)
					{
						LogVerbose("Upload Size: " + uploadSize, "Info");
						ProgressTrackers[0].X = uploadSize;
						BytesReceived = 0L;
						if (redirectLocation.Length == 0 || alwaysFireStartTransfer)
						{
							FireStartTransfer(0);
						}
						if (postData.Length != 0)
						{
							LogVerbose("Preparing PostData", "Info");
							SendHttp2Body(new ByteArrayStream(postData), "PostData", true);
						}
						if (SourceStream != null)
						{
							SendHttp2Body(SourceStream, "UploadStream", closeStreamAfterTransfer);
							if (closeStreamAfterTransfer)
							{
								SourceStream = null;
							}
						}
						else if (SourcePath != null && SourcePath.Length > 0)
						{
							try
							{
								SendHttp2Body(new StreamWrapper(new FileEncryptor(SourcePath)), "AttachedFile", true);
							}
							catch (IOException ex)
							{
								throw new CryptoException(ex, 151, "Cannot open AttachedFile: " + CryptoException.ExceptionMessage(ex));
							}
						}
						// An empty data frame with the end flag closes the request side after the
						// body.
						http2.WriteStreamData(null, 0, 0, true);
					}
					else if (alwaysFireStartTransfer)
					{
						FireStartTransfer(0);
					}
					LogVerbose("Request Sent", "Info");
					SetIdleRead(true);
					// OnHttp2Event sets ConnectionState to 4 when the stream ends; the loop also
					// stops when the connection drops.
					while (IsConnected() && ConnectionState != 4)
					{
						WaitRemaining();
					}
				}
				catch (Exception ex)
				{
					// Resetting the HTTP/2 state on failure keeps a broken stream from being
					// reused by the next request.
					http2.ResetState();
					throw new CryptoException(ex);
				}
				try
				{
					http2.FlushStream();
					if (!keepAlive)
					{
						http2.Reset();
					}
					CheckResponseStatus();
				}
				finally
				{
					if ((hasUpload && redirectLocation.Length == 0) || alwaysFireStartTransfer)
					{
						FireEndTransfer(0);
					}
				}
			}
		}
		/// <summary>
		/// For version 3.0 the HTTP/3 connection decides; http3 exists there, because httpVersion
		/// only becomes "3.0" through SetHttpVersion, which creates it.
		/// </summary>
		public override bool IsConnected()
		{
			if (httpVersion.Equals("3.0"))
			{
				return http3.IsConnected();
			}
			return base.IsConnected();
		}
		public override void SwitchConnection(bool value)
		{
			if (httpVersion.Equals("3.0"))
			{
				http3.SetConnectionState(value);
			}
			else
			{
				base.SwitchConnection(value);
			}
		}
		public void RaiseSslStatus2(string message)
		{
			if (events != null)
			{
				events.FireSSLStatus(message);
			}
		}
		public void RaiseSslAuthentication(byte[] certificate, string subject, string issuer, string status, bool[] accept)
		{
			if (events != null)
			{
				events.FireSSLServerAuthentication(certificate, subject, issuer, status, accept);
			}
		}
		/// <summary>
		/// Sends over HTTP/3, which requires a secure URL: it opens the connection if needed, sends
		/// a headers frame and any body on a new request stream, then waits for ConnectionState 4.
		/// The stream is reset afterwards, and the connection is closed unless keepAlive is set.
		/// </summary>
		protected internal void SendHttp3(string method, bool hasBody)
		{
			responseHeaders.Clear();
			responseHeaderText.Reset();
			if (!IsConnected())
			{
				PrepareConnection(method);
			}
			else
			{
				LogInfo("Already Connected. Sending Request: " + method + " (HTTP " + httpVersion + ") to " + GetRequestUrl());
			}
			if (requestMethodOverride.Length > 0)
			{
				method = requestMethodOverride;
			}
			if (!GetConnectionModeFlag())
			{
				throw new CryptoException(166, "Plaintext URLs are not supported over HTTP/3.");
			}
			if (!IsConnected())
			{
				http3.OpenConnection();
				LogDetail("Remote Host IP: " + http3.GetTransportStatus(), "Info");
			}
			bool hasUpload = false;
			long streamId = -1L;
			try
			{
				long uploadSize = 0L;
				if (hasBody && HasRequestBody())
				{
					uploadSize = base.GetLabel() + postData.Length;
				}
				// HTTP/3 builds its own pseudo-headers from scheme, method and path, or the full
				// URL when absoluteUri is set.
				ObjectList headers = http3.BuildRequestHeaders(urlScheme, method, ((absoluteUri) ? url : path));
				streamId = http3.OpenRequestStream();
				// GetRequestBytes is run for its side effects on the header state; sentHeaderBytes
				// is then replaced with the text of the HTTP/3 list.
				sentHeaderBytes = GetRequestBytes(method);
				string headerText = "";
				for (int index = 0; index < headers.Count; index += 2)
				{
					headerText = headerText + (string) headers[index] + ": " + (string) headers[index + 1] + "\r\n";
				}
				sentHeaderBytes = CodePageState.Encode(headerText);
				LogDetail("Sending Headers", "Info");
				if (logLevel >= 3)
				{
					headerText = MaskAuthorization(headerText);
					LogDetail(headerText, "RequestHeaders");
				}
				hasUpload = uploadSize > 0 || (useChunkedEncoding && SourceStream != null);
				// The last argument marks the headers frame as final when there is no body to
				// follow.
				http3.SendHeadersFrame(streamId, headers, !hasUpload);
				if (hasUpload)
				{
					LogVerbose("Upload Size: " + uploadSize, "Info");
					ProgressTrackers[0].X = uploadSize;
					BytesReceived = 0L;
					if (redirectLocation.Length == 0 || alwaysFireStartTransfer)
					{
						FireStartTransfer(0);
					}
					if (postData.Length != 0)
					{
						LogVerbose("Preparing PostData", "Info");
						http3.SendBody(streamId, new ByteArrayStream(postData), true);
					}
					if (SourceStream != null)
					{
						http3.SendBody(streamId, SourceStream, closeStreamAfterTransfer);
						if (closeStreamAfterTransfer)
						{
							SourceStream = null;
						}
					}
					else if (SourcePath != null && SourcePath.Length > 0)
					{
						try
						{
							http3.SendBody(streamId, new StreamWrapper(new FileEncryptor(SourcePath)), true);
						}
						catch (IOException ex)
						{
							throw new CryptoException(ex, 151, "Cannot open AttachedFile: " + CryptoException.ExceptionMessage(ex));
						}
					}
				}
				else if (alwaysFireStartTransfer)
				{
					FireStartTransfer(0);
				}
				LogVerbose("Request Sent", "Info");
				SetIdleRead(true);
				while (IsConnected() && ConnectionState != 4)
				{
					WaitRemaining();
				}
			}
			catch (Exception ex)
			{
				// The transport is reinitialized after a failure so the next request does not
				// inherit a half-used stream.
				http3.InitializeTransport();
				throw new CryptoException(ex);
			}
			try
			{
				if (streamId >= 0)
				{
					http3.ResetStream(streamId);
				}
				if (!keepAlive)
				{
					http3.CloseConnection();
				}
				CheckResponseStatus();
			}
			finally
			{
				if ((hasUpload && redirectLocation.Length == 0) || alwaysFireStartTransfer)
				{
					FireEndTransfer(0);
				}
			}
		}
		/// <summary>
		/// Copies a body source to the socket in blocks, chunk framing each block when chunking is
		/// on. The buffer is chunkSize bytes in that case and 8192 otherwise, so with chunkSize
		/// 16384 a 40000-byte body goes out in chunks of 16384, 16384 and 7232. Any failure becomes
		/// error 151 naming the source, and the source is closed afterwards when asked.
		/// </summary>
		private void SendBodyStream(StreamAdapter source, string sourceName, bool closeSource)
		{
			try
			{
				int read = 0;
				byte[] buffer = null;
				if (useChunkedEncoding && chunkSize > 0)
				{
					buffer = new byte[chunkSize];
				}
				else
				{
					buffer = new byte[8192];
				}
				LogVerbose("Sending Body", "Info");
				while ((read = source.Lc(buffer, 0, buffer.Length)) > 0)
				{
					if (useChunkedEncoding)
					{
						if (logLevel >= 3)
						{
							LogDetail(ByteArrayHelper.IntText(read) + "\r\n", "RequestBody");
						}
						// The chunk header is the IntText form of the block length followed by
						// CRLF, and the CRLF after the data ends the chunk.
						base.SendString(ByteArrayHelper.IntText(read) + "\r\n", 1);
					}
					if (logLevel >= 3)
					{
						LogDetail(StringUtil.DecodeUtf8Range(buffer, 0, read), "RequestBody");
					}
					WriteBlock(buffer, 0, read, 2);
					if (useChunkedEncoding)
					{
						if (logLevel >= 3)
						{
							LogDetail("\r\n", "RequestBody");
						}
						WriteAll(CryptoBase.CrLfBytes, 1);
					}
				}
			}
			catch (Exception ex)
			{
				string message = "Cannot upload " + sourceName + ": " + CryptoException.ExceptionMessage(ex);
				throw new CryptoException(ex, 151, message);
			}
			finally
			{
				if (closeSource)
				{
					try
					{
						source.VF();
					}
					catch (IOException)
					{
					}
				}
			}
		}
		/// <summary>
		/// Writes the body as HTTP/2 data frames no larger than the connection's maximum frame
		/// size; the final end-of-stream frame is sent by SendHttp2.
		/// </summary>
		private void SendHttp2Body(StreamAdapter source, string sourceName, bool closeSource)
		{
			try
			{
				LogVerbose("Sending Body", "Info");
				int read = 0;
				byte[] buffer = null;
				buffer = new byte[http2.GetMaxFrameSize()];
				while ((read = source.Lc(buffer, 0, buffer.Length)) > 0)
				{
					if (logLevel >= 3)
					{
						LogDetail(ByteArrayHelper.Utf8Text(ByteArrayHelper.Transcode(8, buffer, 0, read, true)), "RequestBody");
					}
					http2.WriteStreamData(buffer, 0, read, false);
				}
			}
			catch (Exception ex)
			{
				string message = "Cannot upload " + sourceName + ": " + CryptoException.ExceptionMessage(ex);
				throw new CryptoException(ex, 151, message);
			}
			finally
			{
				if (closeSource)
				{
					try
					{
						source.VF();
					}
					catch (IOException)
					{
					}
				}
			}
		}
		/// <summary>
		/// Returns the second whitespace-separated token, so "HTTP/1.1 404 Not Found" gives "404";
		/// a line with fewer tokens or a null line becomes error 163 quoting the line.
		/// </summary>
		protected internal string ParseStatusCode(string statusLine)
		{
			try
			{
				StringTokenizer tokens = new StringTokenizer(statusLine);
				tokens.NextToken();
				return tokens.NextToken();
			}
			catch (Exception)
			{
				string message = "HTTP protocol error. Cannot parse status line";
				if (statusLine != null)
				{
					message = message + " \"" + statusLine + "\"";
				}
				message += ".";
				throw new CryptoException(163, message);
			}
		}
		/// <summary>
		/// Returns the text after the code and one space, so "HTTP/1.1 404 Not Found" gives "Not
		/// Found"; any failure gives "".
		/// </summary>
		protected internal string ParseStatusText(string statusLine)
		{
			try
			{
				StringTokenizer tokens = new StringTokenizer(statusLine);
				tokens.NextToken();
				string code = tokens.NextToken();
				return ByteArrayHelper.SubstringStartingAt(statusLine, statusLine.IndexOf(code, StringComparison.Ordinal) + code.Length + 1);
			}
			catch (Exception)
			{
				return "";
			}
		}
		/// <summary>
		/// Returns ConnectionState.
		/// </summary>
		protected internal int ThrowPendingErrors()
		{
			return ConnectionState;
		}
		/// <summary>
		/// Returns lengthMode.
		/// </summary>
		protected internal int IsMacOSX()
		{
			return lengthMode;
		}
		/// <summary>
		/// Replaces the authorization value in log text with stars while keeping a known scheme
		/// word, so "Basic dTpw" becomes "Basic ******"; nothing changes when masking is off or the
		/// value does not appear.
		/// </summary>
		protected internal virtual string MaskAuthorization(string text)
		{
			if (authorization.Length > 0 && text.Contains(authorization) && GetMaskSensitiveData())
			{
				string replacement = "";
				if (authorization.StartsWith("Basic ", StringComparison.Ordinal) || authorization.StartsWith("Digest ", StringComparison.Ordinal) || authorization.StartsWith("NTLM ", StringComparison.Ordinal) || authorization.StartsWith("Negotiate ", StringComparison.Ordinal))
				{
					replacement = ByteArrayHelper.SubstringBetween(authorization, 0, authorization.IndexOf(' '));
					replacement += " ";
				}
				replacement += "******";
				return text.Replace(authorization, replacement);
			}
			return text;
		}
		/// <summary>
		/// Reads the HTTP/1.x response on the socket. Each status line is parsed, and then the
		/// header phase waits, so any 1xx response loops back for the next status line. It then
		/// waits for the body to finish, checks that a counted or chunked body arrived in full, and
		/// raises the status as an error through CheckResponseStatus.
		/// </summary>
		private void ReceiveResponse(Exception sendError)
		{
			try
			{
				// The whole response read runs as one timed period (Deadline stays set, so the waits
				// inside do not restart it), as HttpSession.ReadResponseAsync does with StartWaitClock()/StopWaitClock().
				((ExpectSession)this).UpdateDeadline();
				// State 0 with line mode on makes the next line read the status line.
				ConnectionState = 0;
				BeginReceive(true, 0L);
				// FireReadEvent sets the state back to 0 after an interim 1xx response, which
				// repeats this loop for the final status line.
				while (IsConnected() && ConnectionState == 0)
				{
					LogVerbose("Response Received", "Info");
					StatusLine = ReadResponse(0, GetHttpErrorEncoding());
					try
					{
						string code = ParseStatusCode(StatusLine);
						string text = ParseStatusText(StatusLine);
						FireStatusLine(GetHttpVersion(), int.Parse(code.Trim()), text);
						LogVerbose("Status Line: " + StatusLine, "Info");
					}
					catch (Exception)
					{
						// A line that is not a valid status line is handed on as body data, and
						// after the connection drains the error quotes receivedLine.
						ConnectionState = 2;
						bodyMode = 1;
						SetSingleLineMode(false);
						FireReadEvent(ByteArrayHelper.EncodeText(StatusLine + "\r\n", GetHttpErrorEncoding()), false);
						SetOutboundFilter(CryptoBase.EmptyBytes);
						SetIdleRead(true);
						while (IsConnected() && ConnectionState == 2)
						{
							WaitRemaining();
						}
						throw new CryptoException(163, "HTTP protocol error. Cannot parse response code in \"" + receivedLine + "\".");
					}
					StatusLine = receivedLine;
					responseHeaderText.Reset();
					responseHeaders.Clear();
					// State 1 makes FireReadEvent treat the following lines as headers until the
					// blank line.
					ConnectionState = 1;
					SetIdleRead(true);
					while (IsConnected() && ConnectionState == 1)
					{
						WaitRemaining();
					}
				}
				// Errors recorded while reading take priority unless sending itself already
				// failed.
				if (sendError == null && Error != null)
				{
					throw Error;
				}
				// A HEAD response is complete once its headers are read (state 2), because no body
				// follows.
				while (IsConnected())
				{
					if (ConnectionState == 3 || (currentAction == 3 && ConnectionState == 2))
					{
						break;
					}
					WaitRemaining();
				}
				// When the connection closes early, a chunked body that is not finished gives
				// error 164 and a Content-Length body with bytes missing gives 165; an unknown
				// length is accepted.
				if (ConnectionState != 3 && (currentAction != 3 || ConnectionState != 2))
				{
					if (lengthMode == 3 || lengthMode == 2)
					{
						throw new CryptoException(164, "Connection was closed before all chunked data was received. Chunked data is incomplete.");
					}
					if (lengthMode == 1 && remainingLength > 0)
					{
						throw new CryptoException(165, "Connection was closed before all data was received. Http response data is incomplete.");
					}
				}
				LogVerbose("Transfer Complete", "Info");
				LogInfo("Response: " + StatusLine + ", " + bytesTransferred + " Bytes Transferred");
				// A send failure is only raised when no status line came back at all.
				if (sendError != null && ByteArrayHelper.IsEmptyText(StatusLine))
				{
					throw new CryptoException(sendError);
				}
				CheckResponseStatus();
			}
			finally
			{
				// Idle reading and the deadline are always cleared, even when this method throws.
				SetIdleRead(false);
				Deadline = 0;
				int status = -1;
				try
				{
					status = int.Parse(ParseStatusCode(StatusLine).Trim());
				}
				catch (Exception)
				{
				}
				// A 401 or 407 without a redirect fires the end-of-transfer event here, so it is
				// raised even when CheckResponseStatus throws.
				if ((status == 401 || status == 407) && redirectLocation.Length == 0)
				{
					FireEndTransfer(1);
				}
			}
			// On a normal return without a redirect, the incoming transfer ends here.
			if (redirectLocation.Length == 0)
			{
				FireEndTransfer(1);
			}
		}
		/// <summary>
		/// Turns the final status into exceptions that ExecuteAction inspects. A challenge the
		/// configured scheme cannot answer gives 160, a Range request not answered with 206 gives
		/// 151, and any status other than 2xx or 101 gives 151, or 157 for a 407.
		/// </summary>
		private void CheckResponseStatus()
		{
			string code = ParseStatusCode(StatusLine);
			if (authChallenge.Length > 0 && base.Offset == 3)
			{
				throw new CryptoException(160, "Server requires authentication and AuthScheme was set to authNone.");
			}
			if (proxyAuthChallenge.Length > 0 && proxySettings.CurrentScheme() == 3)
			{
				throw new CryptoException(160, "Server requires proxy authentication and proxy AuthScheme was set to authNone.");
			}
			if (range.Length > 0 && !code.Equals("206"))
			{
				string message = "HTTP protocol error. " + code + " " + ParseStatusText(StatusLine);
				throw new CryptoException(151, message);
			}
			if (!code.StartsWith("2", StringComparison.Ordinal) && !code.Equals("101"))
			{
				// For GET and HEAD, 304 and 305 are not followed, so the recorded location is
				// dropped.
				if ((currentAction == 1 || currentAction == 3) && (code.Equals("304") || code.Equals("305")))
				{
					redirectLocation = "";
				}
				// 303, and 302 when getOn302Redirect is set, switch the next pass to GET without a
				// body, close the upload stream when the session owns it, and drop a non-GET
				// method override.
				if (code.Equals("303") || (code.Equals("302") && getOn302Redirect))
				{
					currentAction = 1;
					postData = CryptoBase.EmptyBytes;
					if (requestMethodOverride.Length > 0 && !ByteArrayHelper.SameIgnoringCase(requestMethodOverride, "GET"))
					{
						SetRequestMethodOverride("");
					}
					if (closeStreamAfterTransfer && SourceStream != null)
					{
						try
						{
							SourceStream.VF();
						}
						catch (IOException)
						{
						}
					}
					SourceStream = null;
				}
				// The message repeats the status line after the version, for example "HTTP
				// protocol error. 404 Not Found.".
				string message = "HTTP protocol error. " + ByteArrayHelper.SubstringStartingAt(StatusLine, StatusLine.IndexOf(' ') + 1) + ".";
				if (code.Equals("407"))
				{
					throw new CryptoException(157, "Proxy error: " + message);
				}
				throw new CryptoException(151, message);
			}
		}
		/// <summary>
		/// Parses decimal or, with base 16, hexadecimal text as a non-negative long; "1a" in base
		/// 16 gives 26, while "-5" or "zz" gives error 151.
		/// </summary>
		private long ParseNumber(string text, int numberBase)
		{
			try
			{
				long value = ((numberBase != 10) ? Convert.ToInt64(text, numberBase) : long.Parse(text));
				if (value >= 0)
				{
					return value;
				}
			}
			catch (Exception)
			{
			}
			string message = "HTTP protocol error. Value " + text + " not valid.";
			throw new CryptoException(151, message);
		}
		/// <summary>
		/// Any nonempty challenge turns on persistentAuth; for NTLM or Negotiate the scheme word
		/// and any token after it are stored, and a missing token clears ntlmChallenge.
		/// </summary>
		private void ParseAuthChallenge(string challenge)
		{
			if (challenge.Length == 0)
			{
				return;
			}
			persistentAuth = true;
			string lower = challenge.ToLower(CultureInfo.InvariantCulture);
			if (lower.StartsWith("ntlm", StringComparison.Ordinal) || lower.StartsWith("negotiate", StringComparison.Ordinal))
			{
				StringTokenizer tokens = new StringTokenizer(challenge);
				ntlmScheme = tokens.NextToken();
				if (tokens.HasMoreTokens())
				{
					ntlmChallenge = tokens.NextToken();
				}
				else
				{
					ntlmChallenge = "";
				}
			}
		}
		/// <summary>
		/// Stores a response header, fires the header event and updates state from it. Names are
		/// compared in lowercase with StartsWith, so "Content-Length" and "content-length" match
		/// alike.
		/// </summary>
		private void ProcessResponseHeader(string name, string value)
		{
			AddResponseHeader(name, value);
			name = name.ToLower(CultureInfo.InvariantCulture);
			// The HTTP/2 :status pseudo-header builds a status line with the standard reason
			// phrase, so ":status 404" gives "HTTP/2.0 404 Not Found" when httpVersion is 2.0.
			if (name.Equals(":status"))
			{
				int status = int.Parse(value.Trim());
				string reason = Http2Stream.ReasonPhrase(status);
				StatusLine = "HTTP/" + GetHttpVersion() + " " + value + " " + reason;
				FireStatusLine(GetHttpVersion(), status, reason);
			}
			else if (name.StartsWith("location", StringComparison.Ordinal) && followRedirects != 0)
			{
				// A Location is kept only when the current status is 3xx; a status line that
				// cannot be parsed leaves it out.
				try
				{
					if (ParseStatusCode(StatusLine).StartsWith("3", StringComparison.Ordinal))
					{
						redirectLocation = value;
					}
				}
				catch (CryptoException)
				{
				}
			}
			else if (name.StartsWith("www-authenticate", StringComparison.Ordinal))
			{
				string lower = value.ToLower(CultureInfo.InvariantCulture);
				if ((base.Offset == 7 || base.Offset == 0) && lower.IndexOf("basic", StringComparison.Ordinal) > -1)
				{
					authChallenge = value;
					ParseAuthChallenge(authChallenge);
				}
				else if ((base.Offset == 7 || base.Offset == 1) && lower.IndexOf("digest", StringComparison.Ordinal) > -1)
				{
					authChallenge = value;
					digest.ParseChallenge(authChallenge);
				}
				else if ((base.Offset == 7 || base.Offset == 4) && lower.IndexOf("ntlm", StringComparison.Ordinal) > -1)
				{
					authChallenge = value;
					ParseAuthChallenge(authChallenge);
				}
				else if ((base.Offset == 7 || base.Offset == 5) && lower.IndexOf("negotiate", StringComparison.Ordinal) > -1)
				{
					authChallenge = value;
					ParseAuthChallenge(authChallenge);
				}
				else if (allowNtlmFallback && base.Offset == 5 && ByteArrayHelper.IsEmptyText(authChallenge) && lower.IndexOf("ntlm", StringComparison.Ordinal) > -1)
				{
					authChallenge = value;
					if (authorization.ToLower(CultureInfo.InvariantCulture).StartsWith("negotiate", StringComparison.Ordinal))
					{
						authorization = "";
					}
					ParseAuthChallenge(authChallenge);
				}
			}
			else if (name.StartsWith("proxy-authenticate", StringComparison.Ordinal))
			{
				// Proxy challenges follow the same pattern with the proxy scheme; scheme 4 accepts
				// either NTLM or Negotiate.
				int scheme = proxySettings.CurrentScheme();
				string lower = value.ToLower(CultureInfo.InvariantCulture);
				if ((scheme == 6 || scheme == 0) && lower.IndexOf("basic", StringComparison.Ordinal) > -1)
				{
					proxyAuthChallenge = value;
					ParseAuthChallenge(proxyAuthChallenge);
				}
				else if ((scheme == 6 || scheme == 1) && lower.IndexOf("digest", StringComparison.Ordinal) > -1)
				{
					proxyAuthChallenge = value;
					proxyDigest.ParseChallenge(proxyAuthChallenge);
				}
				else if ((scheme == 6 || scheme == 4) && (lower.IndexOf("ntlm", StringComparison.Ordinal) > -1 || lower.IndexOf("negotiate", StringComparison.Ordinal) > -1))
				{
					proxyAuthChallenge = value;
					ParseAuthChallenge(proxyAuthChallenge);
				}
			}
			else if (allowCompression && name.StartsWith("content-encoding", StringComparison.Ordinal))
			{
				string lower = value.ToLower(CultureInfo.InvariantCulture);
				if (lower.IndexOf("gzip", StringComparison.Ordinal) > -1)
				{
					decoder.SetEncoding("gzip");
				}
				else if (lower.IndexOf("deflate", StringComparison.Ordinal) > -1)
				{
					decoder.SetEncoding("deflate");
				}
			}
			else if (name.StartsWith("content-length", StringComparison.Ordinal) && lengthMode == 0)
			{
				try
				{
					remainingLength = ParseNumber(value.Trim(), 10);
					ProgressTrackers[1].X = remainingLength;
					lengthMode = 1;
				}
				catch (CryptoException ex)
				{
					ReportError(ex);
					try
					{
						SwitchConnection(false);
					}
					catch (CryptoException)
					{
					}
					SetError(ex);
				}
			}
			else if (name.StartsWith("transfer-encoding", StringComparison.Ordinal))
			{
				if (ByteArrayHelper.SameIgnoringCase(value.Trim(), "chunked"))
				{
					lengthMode = 2;
				}
			}
			else if (name.StartsWith("content-type", StringComparison.Ordinal))
			{
				int end = value.IndexOf(";", StringComparison.Ordinal);
				if (end == -1)
				{
					end = value.Length;
				}
				returnedContentType = ByteArrayHelper.SubstringBetween(value, 0, end);
			}
			else if (name.StartsWith("set-cookie", StringComparison.Ordinal))
			{
				Cookie cookie = Cookie.Parse(value);
				if (cookie != null)
				{
					AddCookie(cookie);
				}
			}
		}
		/// <summary>
		/// Handles each block read from the socket according to ConnectionState: header lines in
		/// state 1, and size lines, trailers or body bytes in state 2. After each step it sets the
		/// next read, as a line or an exact byte count, through BeginReceive or AdvanceChunkState.
		/// HTTP/2 traffic goes straight to the HTTP/2 connection.
		/// </summary>
		public override void FireReadEvent(byte[] data, bool lineMode)
		{
			// With reduceMemoryAllocation the data array is a reused buffer, so its valid length
			// is memoryChunkSize rather than data.Length.
			int length = ((!base.reduceMemoryAllocation) ? data.Length : memoryChunkSize);
			if (httpVersion.Equals("2.0") && negotiatedVersion.Equals("2.0"))
			{
				http2.WriteStreamChunk(data, length, lineMode);
				return;
			}
			switch (ConnectionState)
			{
				case 1:
					// A nonempty line in state 1 is a header; an empty line ends the header block.
					if (length > 0)
					{
						responseHeaderText.Add(data, 0, length).Add(CryptoBase.CrLfBytes);
						string line = ByteArrayHelper.DecodeRange(data, 0, length);
						string name = HttpHeaders.ParseHeaderName(line);
						string value = HttpHeaders.ParseHeaderValue(line);
						LogDetail(line, "ResponseHeaders");
						ProcessResponseHeader(name, value);
					}
					else
					{
						try
						{
							// A 1xx status other than 101, such as 100 Continue, resets the parser
							// to state 0 to read the next status line.
							if (StatusLine.Length == 0 || (ParseStatusCode(StatusLine).StartsWith("1", StringComparison.Ordinal) && !ParseStatusCode(StatusLine).StartsWith("101", StringComparison.Ordinal)))
							{
								lengthMode = 0;
								ConnectionState = 0;
								SetIdleRead(false);
								return;
							}
						}
						catch (CryptoException ex)
						{
							ReportError(ex);
						}
						int status = int.Parse(ParseStatusCode(StatusLine).Trim());
						authErrorResponse = ((status == 401 || status == 407) && !fireTransferForProxyAuthErrors);
						// No body follows for Content-Length 0, 204, 304 or 101, so the response
						// is complete and the reader goes back to line mode.
						if ((lengthMode == 1 && remainingLength == 0) || status == 204 || status == 304 || status == 101)
						{
							if (lengthMode == 1 && remainingLength == 0 && alwaysFireStartTransfer)
							{
								FireStartTransfer(1);
							}
							ConnectionState = 3;
							BeginReceive(true, 0L);
						}
						else
						{
							ConnectionState = 2;
							if (redirectLocation.Length == 0)
							{
								bool toFile = base.IsAbsoluteTimeout();
								// The file receives only 200, 201 and 206 bodies, or any body when
								// a Range was requested; error pages stay in memory.
								if (status != 200 && status != 201 && status != 206 && range.Length == 0)
								{
									toFile = false;
								}
								if (toFile)
								{
									bodyMode = 2;
									if (base.LocalPath.Length != 0)
									{
										try
										{
											OpenOutputFile(GetAppendOffset());
										}
										catch (CryptoException ex)
										{
											SetError(ex);
											ReportError(ex);
										}
									}
								}
								else
								{
									bodyMode = 1;
								}
								FireStartTransfer(1);
							}
							// Chunked bodies start in line mode for the size line. Otherwise the
							// read is limited to the bytes left when fewer than the maximum line
							// length remain: a Content-Length of 100 reads exactly 100 bytes.
							if (lengthMode != 2)
							{
								if (lengthMode == 1 && remainingLength < GetMaxLineLength())
								{
									BeginReceive(false, remainingLength);
								}
								else
								{
									BeginReceive(false, GetMaxLineLength());
								}
							}
						}
					}
					break;
				case 2:
					// In chunked mode each size line is hex with an optional extension after ';':
					// "1a;x=y" gives 26, so 26 bytes are read next, and "0" moves on to the
					// trailers.
					if (lengthMode == 2 & lineMode)
					{
						if (length > 0)
						{
							try
							{
								string sizeLine = ByteArrayHelper.DecodeRange(data, 0, length).Trim();
								if (logLevel >= 3)
								{
									LogDetail(sizeLine, "ResponseBody");
								}
								int extension = sizeLine.IndexOf(";", StringComparison.Ordinal);
								if (extension > 0)
								{
									sizeLine = ByteArrayHelper.SubstringBetween(sizeLine, 0, extension);
								}
								remainingLength = ParseNumber(sizeLine, 16);
								if (remainingLength == 0)
								{
									lengthMode = 4;
								}
								else
								{
									lengthMode = 3;
									BeginReceive(false, remainingLength);
								}
							}
							catch (CryptoException ex)
							{
								try
								{
									// An invalid size line calls a(false, false) and records the
									// error.
									a(false, false);
								}
								catch (CryptoException)
								{
								}
								SetError(ex);
							}
						}
						else
						{
							// An empty line where a chunk size is expected is reported at once as
							// error 164.
							CryptoException error = new CryptoException(164, "Illegal or missing hexadecimal sequence in chunked-encoding.");
							FireError(error.Code(), error.MessageText());
							SetError(error);
						}
					}
					else if (lengthMode == 4)
					{
						if (length > 0)
						{
							responseHeaderText.Add(data, 0, length).Add(CryptoBase.CrLfBytes);
							string line = ByteArrayHelper.DecodeRange(data, 0, length);
							string name = HttpHeaders.ParseHeaderName(line);
							string value = HttpHeaders.ParseHeaderValue(line);
							LogDetail("Header: " + line, "ResponseHeaders");
							if (redirectLocation.Length == 0)
							{
								AddResponseHeader(name, value);
							}
						}
						else
						{
							ConnectionState = 3;
						}
					}
					else if (lengthMode == 5)
					{
						remainingLength -= (int) Math.Min((long) length, remainingLength);
						if (length == 1)
						{
							// When the bytes come singly, remainingLength counts 2 to 1 for the
							// first, giving index 1 - 1 = 0, and 1 to 0 for the second, giving
							// index 1.
							chunkTrailer[1 - (int) remainingLength] = data[0];
						}
						if (length > 1)
						{
							chunkTrailer[0] = data[0];
							chunkTrailer[1] = data[1];
						}
						AdvanceChunkState();
					}
					else
					{
						// Body data: the count is capped at the bytes left in the chunk or
						// Content-Length, the block is decompressed when an encoding was
						// announced, and it is sent to memory or to the file.
						if (redirectLocation.Length == 0)
						{
							int count = length;
							if (lengthMode == 3 || lengthMode == 1)
							{
								count = (int) Math.Min((long) count, remainingLength);
								remainingLength -= count;
							}
							int consumed = count;
							if (decoder.GetEncoding() != null)
							{
								// When the decoder has no output yet, nothing is delivered, and
								// only the next read is set.
								if (!decoder.Decompress(data, 0, length))
								{
									AdvanceChunkState();
									return;
								}
								data = decoder.GetOutput();
								length = decoder.GetAvailableBytes();
								if (!base.reduceMemoryAllocation && !(data.Length == length))
								{
									data = decoder.GetOutputCopy();
								}
							}
							// bytesTransferred counts compressed bytes from the wire, while
							// totalBytes counts the decompressed output.
							bytesTransferred += consumed;
							totalBytes += data.Length;
							if (logLevel >= 3)
							{
								LogDetail(StringUtil.LogText(data, length), "ResponseBody");
							}
							if (bodyMode == 1)
							{
								count = length;
								if (transferredDataLimit > 0)
								{
									// Memory storage stops at the limit: with a limit of 1000, 900
									// bytes buffered and a 500-byte block, only 100 are added.
									// OnData still reports the full block.
									count = Math.Min(count, (int) (transferredDataLimit - responseBuffer.GetLength()));
								}
								if (count > 0)
								{
									responseBuffer.Add(data, 0, count);
								}
								if (base.reduceMemoryAllocation)
								{
									lastChunkLength = length;
								}
								if (!authErrorResponse && length > 0)
								{
									OnData(1, bytesTransferred, data);
								}
							}
							else if (bodyMode == 2)
							{
								try
								{
									WriteChunk(data, 0, length, CryptoBase.EmptyBytes);
									if (!authErrorResponse && length > 0)
									{
										OnData(1, bytesTransferred, CryptoBase.EmptyBytes);
									}
								}
								catch (CryptoException ex)
								{
									bodyMode = 0;
									SetError(ex);
									ReportError(ex);
								}
							}
						}
						else
						{
							if (lengthMode == 3 || lengthMode == 1)
							{
								remainingLength -= (int) Math.Min((long) length, remainingLength);
							}
							bytesTransferred += length;
							totalBytes += length;
							if (logLevel >= 3)
							{
								LogDetail(StringUtil.LogText(data, length), "ResponseBody");
							}
						}
						AdvanceChunkState();
					}
					break;
			}
		}
		/// <summary>
		/// Receives HTTP/2 stream events: 0 is one header name and value, 1 means the headers are
		/// complete, 2 carries a data block, and 3 ends the stream. It mirrors the HTTP/1.x body
		/// handling.
		/// </summary>
		public void OnHttp2Event(int eventType, object eventData)
		{
			if (eventType == 0)
			{
				string name = (string) ((ObjectList) eventData)[0];
				string value = (string) ((ObjectList) eventData)[1];
				byte[] headerBytes = ByteArrayHelper.ToUtf8Bytes(name + ":" + value);
				responseHeaderText.Put(headerBytes).Add(CryptoBase.CrLfBytes);
				if (logLevel >= 3)
				{
					LogDetail(ByteArrayHelper.Utf8Text(headerBytes), "ResponseHeaders");
				}
				ProcessResponseHeader(name, value);
			}
			else if (eventType == 1)
			{
				LogVerbose("Response: " + StatusLine, "Info");
				// Sets authErrorResponse and detects bodiless statuses as in FireReadEvent, but
				// the file choice here accepts only 200 and 206 unless a Range was requested.
				int status = int.Parse(ParseStatusCode(StatusLine).Trim());
				authErrorResponse = ((status == 401 || status == 407) && !fireTransferForProxyAuthErrors);
				if ((lengthMode == 1 && remainingLength == 0) || status == 204 || status == 304 || status == 101)
				{
					if (lengthMode == 1 && remainingLength == 0 && alwaysFireStartTransfer)
					{
						FireStartTransfer(1);
					}
					ConnectionState = 3;
				}
				if (redirectLocation.Length == 0)
				{
					bool toFile = base.IsAbsoluteTimeout();
					if (status != 200 && status != 206 && range.Length == 0)
					{
						toFile = false;
					}
					if (toFile)
					{
						bodyMode = 2;
						if (base.LocalPath.Length != 0)
						{
							try
							{
								OpenOutputFile(GetAppendOffset());
							}
							catch (CryptoException ex)
							{
								SetError(ex);
								ReportError(ex);
							}
						}
					}
					else
					{
						bodyMode = 1;
					}
					FireStartTransfer(1);
				}
			}
			else if (eventType == 2)
			{
				byte[] data = (byte[]) eventData;
				if (redirectLocation.Length == 0)
				{
					// received counts frame bytes before decompression; totalBytes takes the
					// decompressed length when there is any output, otherwise the received size.
					int received = data.Length;
					int length = data.Length;
					if (decoder.GetEncoding() != null)
					{
						decoder.Decompress(data, 0, data.Length);
						data = decoder.GetOutput();
						length = decoder.GetAvailableBytes();
						if (!base.reduceMemoryAllocation && !(data.Length == length))
						{
							data = decoder.GetOutputCopy();
						}
					}
					if (logLevel >= 3)
					{
						LogDetail(StringUtil.LogText(data, length), "ResponseBody");
					}
					bytesTransferred += received;
					totalBytes += ((decoder.GetEncoding() != null && length > 0) ? length : received);
					if (bodyMode == 1)
					{
						int count = length;
						if (transferredDataLimit > 0)
						{
							count = Math.Min(count, (int) (transferredDataLimit - responseBuffer.GetLength()));
						}
						if (count > 0)
						{
							responseBuffer.Add(data, 0, count);
						}
						if (base.reduceMemoryAllocation)
						{
							lastChunkLength = length;
						}
						if (!authErrorResponse && length > 0)
						{
							OnData(1, bytesTransferred, data);
						}
					}
					else if (bodyMode == 2)
					{
						try
						{
							WriteChunk(data, 0, length, CryptoBase.EmptyBytes);
							if (!authErrorResponse && length > 0)
							{
								OnData(1, bytesTransferred, CryptoBase.EmptyBytes);
							}
						}
						catch (CryptoException ex)
						{
							bodyMode = 0;
							SetError(ex);
							ReportError(ex);
						}
					}
				}
				else
				{
					bytesTransferred += data.Length;
					totalBytes += data.Length;
				}
			}
			else if (eventType == 3)
			{
				// State 4 releases the wait loop in SendHttp2.
				ConnectionState = 4;
				LogVerbose("Response Received", "Info");
				LogInfo("Response:" + StatusLine + ", " + GetResponseBytes().Length + " Bytes Transferred");
				FireEndTransfer(1);
			}
		}
		/// <summary>
		/// Chooses the next read after a body block. A finished chunk moves to reading its two
		/// closing bytes, a finished Content-Length body completes the response, and two correct
		/// closing bytes return to reading a size line. Otherwise it reads exactly the remaining
		/// bytes once they fit under the line limit.
		/// </summary>
		private void AdvanceChunkState()
		{
			switch (lengthMode)
			{
				case 3:
					if (remainingLength == 0)
					{
						lengthMode = 5;
						remainingLength = 2L;
						chunkTrailer = new byte[2];
						BeginReceive(false, 2L);
					}
					else if (remainingLength < GetMaxLineLength())
					{
						BeginReceive(false, remainingLength);
					}
					break;
				case 1:
					if (remainingLength == 0)
					{
						ConnectionState = 3;
						BeginReceive(true, 0L);
					}
					else if (remainingLength < GetMaxLineLength())
					{
						BeginReceive(false, remainingLength);
					}
					break;
				case 5:
					if (remainingLength == 0)
					{
						// Closing bytes other than CRLF record error 164, but parsing still
						// returns to the next size line.
						if (!BitWriter.SameBytes(chunkTrailer, CryptoBase.CrLfBytes))
						{
							CryptoException error = new CryptoException(164, "Malformed encoding found in chunked-encoding.");
							FireError(error.Code(), error.MessageText());
							SetError(error);
						}
						lengthMode = 2;
						BeginReceive(true, 0L);
					}
					else if (remainingLength < GetMaxLineLength())
					{
						BeginReceive(false, remainingLength);
					}
					break;
			}
		}
		/// <summary>
		/// Sets line or counted-byte reading for the next block. Idle reading is paused while the
		/// mode, filter and read limit change, then restored to its earlier value.
		/// </summary>
		protected internal void BeginReceive(bool lineMode, long byteCount)
		{
			bool idleRead = GetIdleRead();
			SetIdleRead(false);
			SetSingleLineMode(lineMode);
			SetOutboundFilter((lineMode) ? CryptoBase.CrLfBytes : CryptoBase.EmptyBytes);
			// The byte count is cast to int, so a read limit is always taken from a 32-bit value.
			connection.SetReadLimit((int) byteCount);
			SetIdleRead(idleRead);
		}
		/// <summary>
		/// Resets the per-request state; ExecuteAction uses it for action 4 and ConfigureFirewall
		/// when a proxy scheme is cleared.
		/// </summary>
		protected internal virtual void IsUseCustomAWTEventQueue()
		{
			ResetRequestState();
		}
		/// <summary>
		/// Returns 0 unless appendToFile is set; then the value comes from the LocalFile helper,
		/// and any exception also gives 0, so the output file is opened from its start.
		/// </summary>
		private long GetAppendOffset()
		{
			if (appendToFile)
			{
				try
				{
					LocalFile file = new LocalFile(base.LocalPath);
					return (file.M()) ? file.Q() : 0;
				}
				catch (Exception)
				{
					return 0L;
				}
			}
			return 0L;
		}
		/// <summary>
		/// Clears per-request state: URL parts, headers, body sources, challenges, cookies and
		/// credentials. With preserveConnection, host, port, scheme and the HTTP/2 and HTTP/3 state
		/// are kept, so the open connection can be reused.
		/// </summary>
		private void ResetRequestState()
		{
			if (!preserveConnection)
			{
				port = defaultPort;
				urlScheme = DefaultScheme;
				host = "";
			}
			postData = CryptoBase.EmptyBytes;
			lastMethod = range = redirectLocation = requestMethodOverride = base.LocalPath = SourcePath = StatusLine = otherHeaders = pragma = referer = ifModifiedSince = fromAddress = accept = returnedContentType = contentType = path = url = "";
			digest.ClearState();
			proxyDigest.ClearState();
			// NTLM and Negotiate keep persistentAuth on from the start, because their handshakes
			// need the connection kept.
			persistentAuth = base.Offset == 4 || base.Offset == 5;
			proxyAuthChallenge = authChallenge = ntlmChallenge = "";
			authAttempts = 0;
			proxySettings.SetUserName("");
			proxySettings.SetPassword("");
			proxySettings.AuthorizationHeader = "";
			// User name and password survive only when the Kerberos adapter refreshes tokens
			// automatically and preAuthenticate is set.
			if (!(kerberos != null && kerberos.GetAutoRefreshToken()) || !preAuthenticate)
			{
				password = userName = "";
			}
			authorization = "";
			cookies.Clear();
			responseHeaders.Clear();
			if (!preserveConnection)
			{
				http2.ResetState();
				if (http3 != null)
				{
					http3.InitializeTransport();
				}
			}
			decoder.Reset();
		}
		/// <summary>
		/// Returns the compressed request body, compressing postData followed by the upload stream
		/// or file on first use. Later calls get the same stream from the decoder, so the length
		/// and the sent data agree. A failure fires error 305 and returns null.
		/// </summary>
		private StreamAdapter GetCompressedBody()
		{
			if (decoder.GetCompressedStream() != null)
			{
				return decoder.GetCompressedStream();
			}
			try
			{
				StreamAdapter source = SourceStream;
				bool closeSource = closeStreamAfterTransfer;
				if (source == null && !ByteArrayHelper.IsEmptyText(SourcePath))
				{
					source = new StreamWrapper(new FileEncryptor(SourcePath));
					closeSource = true;
				}
				try
				{
					decoder.Compress(postData, source, useChunkedEncoding);
				}
				finally
				{
					// With chunking the source is not closed here, since the compressed stream may
					// still read from it.
					if (closeSource && !useChunkedEncoding)
					{
						try
						{
							source.VF();
						}
						catch (Exception)
						{
						}
					}
				}
			}
			catch (Exception ex)
			{
				FireError(305, "Faield to compress the post data: " + CryptoException.ExceptionMessage(ex));
				return null;
			}
			return decoder.GetCompressedStream();
		}
		/// <summary>
		/// Length of the compressed body for Content-Length; 0 when compression failed or the
		/// length cannot be read.
		/// </summary>
		private int GetCompressedLength()
		{
			try
			{
				StreamAdapter compressed = GetCompressedBody();
				return (compressed == null) ? 0 : compressed.VN();
			}
			catch (Exception)
			{
				return 0;
			}
		}
		/// <summary>
		/// Returns currentAction.
		/// </summary>
		public virtual int GetNtlmV2Enabled()
		{
			return currentAction;
		}
		/// <summary>
		/// Clears the per-pass byte counters and the length and body modes; ExecuteAction calls it
		/// at the start of each pass.
		/// </summary>
		internal override void ResetSession()
		{
			base.ResetSession();
			remainingLength = 0L;
			bytesTransferred = 0L;
			totalBytes = 0L;
			lengthMode = 0;
			bodyMode = 0;
			if (transferredRequest != null)
			{
				transferredRequest.Empty();
			}
		}
		public bool IsIdle()
		{
			return currentAction == 0;
		}
		/// <summary>
		/// Decides whether to follow the recorded redirect, with redirectsLeft as the remaining
		/// budget. It returns true only when the URL was applied for another pass; a refused or
		/// failed redirect leaves an error in place. Under mode 2, a redirect from http to https is
		/// not followed.
		/// </summary>
		private bool TryRedirect(int redirectsLeft)
		{
			if (redirectLocation.Length != 0)
			{
				bool follow = false;
				switch (followRedirects)
				{
					case 1:
						follow = true;
						break;
					case 2:
						{
							string[] scheme = new[] {urlScheme};
							string[] redirectHost = new[] {host};
							int[] redirectPort = new[] {port};
							string[] redirectPath = new[] {path};
							string[] user = new[] {userName};
							string[] pass = new[] {password};
							// ParseUrl fills copies of the current parts, so only the scheme of
							// the target is compared and the session fields stay unchanged.
							ParseUrl(redirectLocation, scheme, redirectHost, redirectPath, user, pass, redirectPort, true);
							follow = ByteArrayHelper.SameIgnoringCase(urlScheme, scheme[0]);
							break;
						}

					default:
						follow = false;
						break;
				}
				if (follow)
				{
					if (redirectsLeft > 0)
					{
						bool[] accept = new[] {true};
						// The event may set accept[0] to false, which stops following and keeps
						// the current response.
						FireRedirectDecision(redirectLocation, accept);
						if (accept[0])
						{
							SetError(null);
							ApplyUrl(redirectLocation, true);
							WaitRemaining();
						}
						return accept[0];
					}
					// With no budget left, the earlier error is replaced by error 310.
					SetError(null);
					SetError(new CryptoException(310, "There were too many redirects."));
					return false;
				}
			}
			else
			{
				string code = "";
				try
				{
					code = ParseStatusCode(StatusLine);
				}
				catch (Exception)
				{
				}
				// A 3xx answer to GET, HEAD, POST or PATCH without a Location header, other than
				// 304 and 305, replaces the error with a missing-header error while redirects are
				// enabled.
				if (followRedirects != 0 && (currentAction == 1 || currentAction == 3 || currentAction == 2 || currentAction == 7) && (code.StartsWith("3", StringComparison.Ordinal) && !code.Equals("304")) && !code.Equals("305"))
				{
					SetError(null);
					SetError(new CryptoException(151, "HTTP protocol error. Expected header 'redirectlocation' was not found."));
				}
			}
			return false;
		}
		/// <summary>
		/// Decides whether a failed response should be sent again with new authorization, for the
		/// proxy when only a proxy challenge exists. Digest retries once, while authAttempts is 0.
		/// NTLM and Negotiate retry while no header was sent yet or the server returned a token,
		/// and closeConnection[0] tells the caller whether to drop the connection first.
		/// </summary>
		private bool TryReauthenticate(bool[] closeConnection)
		{
			bool retry = false;
			if (authChallenge.Length != 0 || proxyAuthChallenge.Length != 0)
			{
				bool forProxy = authChallenge.Length == 0;
				string challenge = ((forProxy) ? proxyAuthChallenge.ToLower(CultureInfo.InvariantCulture) : authChallenge.ToLower(CultureInfo.InvariantCulture));
				int scheme = ((forProxy) ? proxySettings.CurrentScheme() : base.Offset);
				switch (scheme)
				{
					// Schemes 0, 2, 6 and 7 never retry here, so their failure is final.
					case 0:
					case 2:
					case 6:
						break;
					case 1:
						if (challenge.StartsWith("digest", StringComparison.Ordinal))
						{
							if (authAttempts == 0)
							{
								SetError(null);
								retry = true;
							}
						}
						break;
					case 4:
					case 5:
						if (challenge.StartsWith("ntlm", StringComparison.Ordinal) || challenge.StartsWith("negotiate", StringComparison.Ordinal))
						{
							if (forProxy)
							{
								if (proxySettings.AuthorizationHeader.Length == 0 || ntlmChallenge.Length != 0)
								{
									SetError(null);
									retry = true;
								}
								// A proxy that answers with Proxy-Connection: close forces a new
								// connection for the next handshake step.
								CommandLine header = HttpHeaders.Find(responseHeaders, "Proxy-Connection");
								closeConnection[0] = header != null && ByteArrayHelper.SameIgnoringCase(header.GetArguments(), "close");
							}
							else if (authorization.Length == 0 || ntlmChallenge.Length != 0)
							{
								if (!NtlmAuthenticator2.IsAuthenticateMessage(authorization))
								{
									SetError(null);
									retry = true;
									closeConnection[0] = false;
								}
							}
						}
						break;
					case 7:
						break;
				}
			}
			return retry;
		}
		/// <summary>
		/// Runs an action and always clears authAttempts, so each call starts its authentication
		/// from zero.
		/// </summary>
		public virtual void Execute(int action)
		{
			try
			{
				ExecuteAction(action);
			}
			finally
			{
				authAttempts = 0;
			}
		}
		/// <summary>
		/// Runs one action to completion, repeating the request for redirects and authentication
		/// steps until no retry is needed. Errors from each pass are collected through SetError,
		/// and ThrowPendingErrors raises the final one after the state is cleaned up. Action 0
		/// interrupts the running action instead.
		/// </summary>
		public void ExecuteAction(int action)
		{
			if (action == 0)
			{
				Interrupt();
				return;
			}
			if (currentAction != 0)
			{
				throw new CryptoException(143, "Busy performing other action.");
			}
			LogVerbose("URL: " + GetRequestUrl(), "Info");
			LogDetail("UseFIPSCompliantAPI: " + CryptoBase.UseFipsCompliantApi, "Info");
			currentAction = action;
			// maxRedirects sets how many redirects one call may follow; TryRedirect fails with
			// error 310 when it is used up.
			int redirectsLeft = maxRedirects;
			bool closeConnection = false;
			try
			{
				while (true)
				{
					ResetSession();
					responseHeaders.Clear();
					decoder.Reset();
					StatusLine = "";
					redirectLocation = "";
					returnedContentType = "";
					ConnectionState = 0;
					responseHeaderText.Reset();
					ClearResponseBuffer();
					bool reuse;
					bool[] dropConnection;
					bool retry, authRetry;
					try
					{
						// Authorization is recomputed before every pass, so Digest and NTLM
						// headers answer the challenge from the last response.
						if (currentAction != 4)
						{
							ComputeAuthorization(true);
							ComputeProxyAuthorization();
						}
						// A pending challenge with no header that could answer it ends the action
						// with error 160 instead of sending a request that would fail again.
						if (currentAction != 4 && authChallenge.Length > 0 && authorization.Length == 0)
						{
							string message = "Server requires authentication but valid authorization credentials could not be found.";
							SetError(new CryptoException(160, message));
						}
						else if (currentAction != 4 && proxyAuthChallenge.Length > 0 && proxySettings.AuthorizationHeader.Length == 0)
						{
							string message = "Server requires proxy authentication but valid proxy authorization credentials could not be found.";
							SetError(new CryptoException(160, message));
						}
						else
						{
							switch (currentAction)
							{
								case 1:
									SendRequest("GET", false);
									break;
								case 2:
									SendRequest("POST", true);
									break;
								case 5:
									SendRequest("PUT", true);
									break;
								case 3:
									SendRequest("HEAD", false);
									break;
								case 6:
									SendRequest("DELETE", false);
									break;
								case 7:
									SendRequest("PATCH", true);
									break;
								case 4:
									IsUseCustomAWTEventQueue();
									return;
							}
						}
					}
					catch (CryptoException ex)
					{
						SetError(new CryptoException(ex));
					}
					// Under Negotiate, a status listed in retryErrorCodes fakes an NTLM challenge
					// for the next pass, when allowHttpFallback is set; the Negotiate header is
					// dropped first.
					if (retryErrorCodes.Length > 0 && retryErrorCodes.Contains(ParseStatusCode(StatusLine)) && allowHttpFallback && GetAuthScheme() == 5)
					{
						if (authorization.ToLower(CultureInfo.InvariantCulture).StartsWith("negotiate", StringComparison.Ordinal))
						{
							authorization = "";
						}
						authChallenge = "NTLM";
					}
					// The connection is reused only with keepAlive and no Connection: close in the
					// response; dropConnection starts as the opposite.
					reuse = keepAlive;
					if (reuse)
					{
						CommandLine header = HttpHeaders.Find(responseHeaders, "Connection");
						reuse = header == null || !ByteArrayHelper.SameIgnoringCase(header.GetArguments(), "close");
					}
					dropConnection = new[] {!reuse};
					retry = false;
					authRetry = false;
					if (Error != null)
					{
						// Only protocol errors (151, 157 and 32000) can lead to a redirect or an
						// authentication retry, tried in that order; error 201 always drops the
						// connection.
						switch (Error.Code())
						{
							case 151:
							case 157:
							case 32000:
								if (TryRedirect(redirectsLeft))
								{
									redirectsLeft--;
									authAttempts = 0;
									retry = true;
								}
								else if (TryReauthenticate(dropConnection))
								{
									authAttempts++;
									retry = true;
									authRetry = true;
								}
								break;
							case 201:
								dropConnection[0] = true;
								break;
						}
					}
					// A connection to be dropped is closed through a(false, false), and the next
					// pass waits until both the session and any tunnel report disconnected, so it
					// starts on a fresh connection. An NTLM retry that cleared the drop flag keeps
					// the connection.
					closeConnection = !((reuse || dropConnection[0]) | authRetry);
					if (dropConnection[0])
					{
						a(false, false);
						closeConnection = true;
					}
					if (closeConnection && (IsConnected() || base.firewallSettings != null && base.firewallSettings.IsConnected()))
					{
						while (IsConnected() || base.firewallSettings != null && base.firewallSettings.IsConnected())
						{
							WaitRemaining();
						}
					}
					if (!retry)
					{
						break;
					}
				}
			}
			finally
			{
				// After a dropped connection, buffered data is discarded, and then the action,
				// challenge and redirect state are cleared so the next Execute starts clean.
				if (closeConnection)
				{
					DrainBufferedData();
				}
				currentAction = 0;
				PopThread();
				redirectLocation = "";
				authChallenge = "";
				proxyAuthChallenge = "";
				decoder.Reset();
				base.HasStatus();
			}
			((CryptoBase) this).ThrowPendingErrors();
		}
		public virtual string GetRequestUrl()
		{
			return url;
		}
		public virtual void SetUrl(string requestUrl)
		{
			ApplyUrl(requestUrl, false);
		}
		/// <summary>
		/// Parses a URL into scheme, host, port, path and credentials. A new scheme, host or port
		/// calls a(false, false), and a new host or port clears the challenges and cookies. For a
		/// redirect, relative parts resolve against the current URL, and a redirect to the same URL
		/// fails unless allowIdenticalRedirect is set.
		/// </summary>
		private void ApplyUrl(string requestUrl, bool isRedirect)
		{
			int[] newPort = new[] {0};
			string[] newScheme = new[] {""};
			string[] newHost = new[] {""};
			string[] newPath = new[] {""};
			string[] newUser = new[] {""};
			string[] newPassword = new[] {""};
			string previousHost = host;
			int previousPort = port;
			// An empty URL resets the target to the defaults and clears the credentials.
			if (requestUrl.Length == 0)
			{
				url = "";
				urlScheme = DefaultScheme;
				host = "";
				port = defaultPort;
				path = "";
				userName = "";
				password = "";
			}
			else
			{
				if (isRedirect)
				{
					if (!allowIdenticalRedirect && requestUrl.Equals(url))
					{
						a(false, false);
						string message = "Attempting to redirect to identical URL.  Aborting connection.";
						throw new CryptoException(151, message);
					}
					newScheme[0] = urlScheme;
					newHost[0] = host;
					newPort[0] = port;
					newPath[0] = path;
				}
				else
				{
					string upper = requestUrl.ToUpper(CultureInfo.InvariantCulture);
					if (upper.StartsWith(HttpScheme + ":", StringComparison.Ordinal))
					{
						defaultPort = 80;
					}
					else if (upper.StartsWith(HttpsScheme + ":", StringComparison.Ordinal))
					{
						defaultPort = 443;
					}
					newPort[0] = defaultPort;
					newScheme[0] = DefaultScheme;
				}
				url = requestUrl;
				ParseUrl(requestUrl, newScheme, newHost, newPath, newUser, newPassword, newPort, isRedirect);
				path = newPath[0];
				bool serverChanged = false;
				if (!ByteArrayHelper.SameIgnoringCase(urlScheme, newScheme[0]) || !ByteArrayHelper.SameIgnoringCase(host, newHost[0]) || port != newPort[0])
				{
					a(false, false);
					serverChanged = true;
				}
				if (newScheme[0].Length > 0)
				{
					urlScheme = newScheme[0];
				}
				if (newHost[0].Length > 0)
				{
					ApplyHost(newHost[0]);
				}
				if (newPort[0] != 0)
				{
					port = newPort[0];
				}
				// Digest state is dropped when the server changes, or on every URL change unless
				// reuseDigest is set; proxy Digest state is always dropped.
				if (serverChanged || !reuseDigest)
				{
					digest.ClearState();
				}
				proxyDigest.ClearState();
				// Scheme, host and port are then set from the parsed values unconditionally, so
				// the results of ParseUrl always become the new target.
				urlScheme = newScheme[0];
				ApplyHost(newHost[0]);
				port = newPort[0];
				if (!((!isRedirect || followRedirects == 1) && newUser[0].Length <= 0) || newPassword[0].Length > 0)
				{
					userName = newUser[0];
					password = newPassword[0];
				}
				if (!isRedirect)
				{
					if (port != previousPort || !ByteArrayHelper.SameIgnoringCase(host, previousHost))
					{
						GetLabel();
					}
				}
				if (port != previousPort || !ByteArrayHelper.SameIgnoringCase(host, previousHost))
				{
					proxyAuthChallenge = authChallenge = ntlmChallenge = "";
				}
				ComputeAuthorization(false);
				authAttempts = 0;
			}
		}
		/// <summary>
		/// Splits a URL through StringUtil.SplitUrl with this session's encoding options and
		/// appends any query to the path, so "/a" and "x=1" give "/a?x=1"; an IPv6 literal turns on
		/// IPv6.
		/// </summary>
		private void ParseUrl(string requestUrl, string[] scheme, string[] urlHost, string[] urlPath, string[] user, string[] pass, int[] urlPort, bool isRedirect)
		{
			bool[] isIPv6 = new[] {false};
			string[] query = new[] {""};
			StringUtil.SplitUrl(requestUrl, scheme, urlHost, urlPath, query, user, pass, urlPort, isIPv6, isRedirect, encodeQueryString, encodeRedirectLocation, encodeUrl, HttpScheme, 80, HttpsScheme, 443, ((CryptoBase) this).GetCharsetName(), urlEncoder);
			if (isIPv6[0])
			{
				SetUseIPv6(true);
			}
			if (query[0].Length > 0)
			{
				urlPath[0] = urlPath[0] + "?" + query[0];
			}
		}
		internal void SendBlock(byte[] data, int offset, int count, int dataType)
		{
			WriteBlock(data, offset, count, dataType);
		}
		public string GetHost()
		{
			return host;
		}
		/// <summary>
		/// With useIdns, a host containing non-ASCII characters is converted to its ASCII form
		/// before use.
		/// </summary>
		private void ApplyHost(string hostName)
		{
			if (useIdns && !ByteArrayHelper.IsAscii(hostName))
			{
				host = StringUtil.ToAsciiHost(hostName);
			}
			else
			{
				host = hostName;
			}
		}
		public int GetPort()
		{
			return port;
		}
		public string GetPath()
		{
			return path;
		}
		public AuthCredentials GetProxySettings()
		{
			return proxySettings;
		}
		public void SetProxySettings(AuthCredentials settings)
		{
			proxySettings = settings;
		}
		public byte[] GetPostData()
		{
			return postData;
		}
		public void SetPostData(byte[] data)
		{
			postData = ByteArrayHelper.CloneBytes(data);
		}
		public void SetPostDataRange(byte[] data, int offset, int count)
		{
			postData = ByteArrayHelper.CopyBytes(data, offset, count);
		}
		public virtual string GetContentType()
		{
			return contentType;
		}
		public virtual void SetContentType(string value)
		{
			contentType = ((value != null) ? value : "");
		}
		public string GetReturnedContentType()
		{
			return returnedContentType;
		}
		public bool HasTransferredRequest()
		{
			return transferredRequest != null;
		}
		/// <summary>
		/// Turning it on starts a new empty buffer, and turning it off discards the collected data.
		/// </summary>
		public void SetTransferredRequest(bool enabled)
		{
			if (enabled)
			{
				transferredRequest = new BitWriter();
			}
			else
			{
				transferredRequest = null;
			}
		}
		/// <summary>
		/// Returns the collected bytes decoded as UTF-8, or "" while the buffer is off.
		/// </summary>
		public string GetTransferredRequest()
		{
			if (transferredRequest == null)
			{
				return "";
			}
			return ByteArrayHelper.Utf8String(transferredRequest.GetBytes());
		}
		public bool GetAllowCompression()
		{
			return allowCompression;
		}
		public void SetAllowCompression(bool value)
		{
			allowCompression = value;
		}
		public bool GetUseChunkedEncoding()
		{
			return useChunkedEncoding;
		}
		public void SetUseChunkedEncoding(bool value)
		{
			useChunkedEncoding = value;
		}
		/// <summary>
		/// Recomputes the header before returning it, so the value reflects the current credentials
		/// and challenge.
		/// </summary>
		public virtual string GetAuthorizationValue()
		{
			ComputeAuthorization(false);
			return authorization;
		}
		/// <summary>
		/// Hides a secret in logs while keeping its length: "secret" becomes "xxxxxx".
		/// </summary>
		private string MaskPassword(string secret)
		{
			TextBuffer masked = new TextBuffer();
			masked.AppendRepeated(secret.Length, 'x');
			return masked.AsString();
		}
		/// <summary>
		/// Builds proxySettings.AuthorizationHeader for the proxy scheme. Basic needs only a user
		/// name or password, Digest also needs a challenge, and NTLM and Negotiate need a challenge
		/// or proxyPreAuthenticate. The header is cleared first in each of these cases, so a stale
		/// one is never sent.
		/// </summary>
		private void ComputeProxyAuthorization()
		{
			if (!calculateAuthorization)
			{
				return;
			}
			string schemeName = "";
			switch (proxySettings.CurrentScheme())
			{
				case 0:
					proxySettings.AuthorizationHeader = "";
					if (proxySettings.GetUserName().Length != 0 || proxySettings.GetPassword().Length != 0)
					{
						schemeName = proxySettings.CurrentSchemeName();
						LogVerbose("Proxy AuthScheme: " + schemeName, "Info");
						// Basic encodes "user:password" as UTF-8 Base64: user "u" and password "p"
						// give "Basic dTpw".
						proxySettings.AuthorizationHeader = "Basic " + Convert.ToBase64String(ByteArrayHelper.Utf8Bytes(proxySettings.GetUserName() + ":" + proxySettings.GetPassword()));
					}
					break;
				case 1:
					proxySettings.AuthorizationHeader = "";
					if ((proxySettings.GetUserName().Length != 0 || proxySettings.GetPassword().Length != 0) && proxyAuthChallenge.Length > 0)
					{
						schemeName = proxySettings.CurrentSchemeName();
						LogVerbose("Proxy AuthScheme: " + schemeName, "Info");
						proxyDigest.SetCredentials(proxySettings.GetUserName(), proxySettings.GetPassword());
						proxyDigest.SetRequest(lastMethod, GetPath(), GetPostData());
						proxySettings.AuthorizationHeader = proxyDigest.BuildAuthorizationHeader();
					}
					break;
				case 4:
					proxySettings.AuthorizationHeader = "";
					if ((proxyPreAuthenticate && ntlmChallenge.Length == 0) || proxyAuthChallenge.Length != 0)
					{
						schemeName = proxySettings.CurrentSchemeName();
						LogVerbose("Proxy AuthScheme: " + schemeName, "Info");
						proxySettings.AuthorizationHeader = ntlmScheme + " " + ComputeNtlmToken(ntlmScheme, proxySettings.GetUserName(), proxySettings.GetPassword(), host, ntlmChallenge);
						LogVerbose(base.IsUseCustomAWTEventQueue(), "ProxyRequest");
					}
					break;
				case 5:
					proxySettings.AuthorizationHeader = "";
					if (proxyPreAuthenticate || proxyAuthChallenge.Length != 0)
					{
						schemeName = proxySettings.CurrentSchemeName();
						LogVerbose("Proxy AuthScheme: " + schemeName, "Info");
						// Negotiate uses the configured proxy SPN, or "HTTP/" plus the target host
						// when none is set.
						string servicePrincipal = proxySettings.GetRealm();
						if (ByteArrayHelper.IsEmptyText(servicePrincipal))
						{
							servicePrincipal = "HTTP/" + host;
						}
						proxySettings.AuthorizationHeader = "Negotiate " + ComputeNtlmToken("Negotiate", proxySettings.GetUserName(), proxySettings.GetPassword(), servicePrincipal, ntlmChallenge);
						LogVerbose(base.IsUseCustomAWTEventQueue(), "ProxyRequest");
					}
					break;
			}
			if (!ByteArrayHelper.IsEmptyText(schemeName))
			{
				LogVerbose("Proxy Authorization: " + MaskPassword(proxySettings.AuthorizationHeader), "Info");
				string message = "Authenticating to Proxy: Server '" + proxySettings.GetHost() + "' on port " + proxySettings.GetPort() + " with AuthScheme " + schemeName + ". User:'" + proxySettings.GetUserName() + "', Password:'" + MaskPassword(proxySettings.GetPassword()) + "'";
				LogVerbose(message, "Info");
			}
		}
		/// <summary>
		/// Builds the Authorization header for the scheme in base.Offset, the same way as the proxy
		/// version, with logging when logIt is set. Negotiate uses the internal Kerberos client
		/// when enabled or a keytab is set, and the NTLM/Negotiate token helper otherwise.
		/// </summary>
		private void ComputeAuthorization(bool logIt)
		{
			if (!calculateAuthorization)
			{
				return;
			}
			isKerberosToken = false;
			int scheme = base.Offset;
			// With allowNtlmFallback, a Negotiate session that received an NTLM challenge is
			// handled as NTLM.
			if (allowNtlmFallback && scheme == 5 && authChallenge.ToLower(CultureInfo.InvariantCulture).IndexOf("ntlm", StringComparison.Ordinal) > -1)
			{
				scheme = 4;
			}
			// A closed connection cannot continue a handshake, so the stored server token is
			// dropped and the handshake starts again.
			if (!IsConnected())
			{
				ntlmChallenge = "";
			}
			switch (scheme)
			{
				case 0:
					authorization = "";
					if (userName.Length != 0 || password.Length != 0)
					{
						if (logIt)
						{
							LogVerbose("AuthScheme: Basic", "Info");
						}
						authorization = "Basic " + Convert.ToBase64String(ByteArrayHelper.Utf8Bytes(userName + ":" + password));
					}
					break;
				case 1:
					authorization = "";
					// Digest needs credentials and either a challenge or reuseDigest; the header
					// is built for lastMethod, the path and the post data.
					if ((userName.Length != 0 || password.Length != 0) && (authChallenge.Length > 0 || reuseDigest))
					{
						if (logIt)
						{
							LogVerbose("AuthScheme: Digest", "Info");
						}
						digest.SetCredentials(userName, password);
						digest.SetRequest(lastMethod, GetPath(), GetPostData());
						authorization = digest.BuildAuthorizationHeader();
					}
					break;
				case 4:
					authorization = "";
					if ((preAuthenticate && ntlmChallenge.Length == 0) || authChallenge.Length > 0)
					{
						if (logIt)
						{
							LogVerbose("AuthScheme: NTLM", "Info");
						}
						authorization = ntlmScheme + " " + ComputeNtlmToken(ntlmScheme, userName, password, host, ntlmChallenge);
						if (logIt)
						{
							LogVerbose(base.IsUseCustomAWTEventQueue(), "Info");
						}
					}
					break;
				case 5:
					authorization = "";
					if (preAuthenticate || authChallenge.Length > 0)
					{
						if (logIt)
						{
							LogVerbose("AuthScheme: Negotiate", "Info");
						}
						string servicePrincipal = GetKerberosSpn();
						if (servicePrincipal == null || servicePrincipal.Length == 0)
						{
							servicePrincipal = "HTTP/" + host;
						}
						if (useInternalKerberos || !ByteArrayHelper.IsEmptyText(kerberos.GetKeytabPath()))
						{
							// The password goes to the Kerberos client only when neither a keytab
							// nor a credentials cache is configured.
							if (ByteArrayHelper.IsEmptyText(kerberos.GetKeytabPath()) && ByteArrayHelper.IsEmptyText(kerberos.GetCachePath()))
							{
								kerberos.SetKerberosPassword(password);
							}
							kerberos.SetServicePrincipalName(servicePrincipal);
							kerberos.SetKerberosUser(userName);
							if (!ByteArrayHelper.IsEmptyText(kerberosKdc))
							{
								kerberos.SetKdcHostName(kerberosKdc);
							}
							else
							{
								kerberos.SetKdcHostName(host);
							}
							kerberos.J(true);
							kerberos.Authenticate();
							authorization = ByteArrayHelper.Latin1Text(kerberos.GetServiceTicket());
						}
						else
						{
							authorization = ComputeNtlmToken("Negotiate", userName, password, servicePrincipal, ntlmChallenge);
							if (logIt)
							{
								LogVerbose(base.IsUseCustomAWTEventQueue(), "Info");
							}
						}
						// The token is checked for Kerberos form before the "Negotiate " prefix is
						// added; HasRequestBody uses the result to send the body at once.
						isKerberosToken = NtlmAuthenticator2.IsKerberosToken(authorization);
						authorization = "Negotiate " + authorization;
					}
					break;
			}
			if (logIt)
			{
				string masked = MaskAuthorization(authorization);
				LogVerbose("Authorization: " + masked, "Info");
			}
		}
		public bool GetEncodeUrl()
		{
			return encodeUrl;
		}
		public void SetEncodeUrl(bool value)
		{
			encodeUrl = value;
		}
		public virtual string GetUserName()
		{
			return userName;
		}
		public virtual void SetUserName(string value)
		{
			userName = StringUtil.OrEmpty(value);
		}
		public virtual string GetPassword()
		{
			return password;
		}
		public virtual void SetPassword(string value)
		{
			password = StringUtil.OrEmpty(value);
		}
		/// <summary>
		/// Stores a ready-made header and switches the scheme to 2 unless it is 2 or 6, so the
		/// stored value is sent instead of being computed.
		/// </summary>
		public virtual void SetAuthorizationToken(string value)
		{
			authorization = StringUtil.OrEmpty(value);
			if (base.Offset != 2 && base.Offset != 6)
			{
				base.Offset = 2;
			}
		}
		public int GetAuthScheme()
		{
			return base.Offset;
		}
		/// <summary>
		/// Changing the scheme clears the credentials and the header; NTLM and Negotiate turn on
		/// persistentAuth either way.
		/// </summary>
		public void SetAuthScheme(int scheme)
		{
			if (base.Offset != scheme)
			{
				base.Offset = scheme;
				authorization = password = userName = "";
			}
			persistentAuth = base.Offset == 4 || base.Offset == 5;
		}
		public void SetAccept(string value)
		{
			accept = ((value != null) ? value : "");
		}
		public virtual string GetFrom()
		{
			return fromAddress;
		}
		public virtual void SetFrom(string value)
		{
			fromAddress = ((value != null) ? value : "");
		}
		public string GetUserAgent()
		{
			return userAgent;
		}
		public void SetUserAgent(string value)
		{
			userAgent = ((value != null) ? value : "");
		}
		public string GetIfModifiedSince()
		{
			return ifModifiedSince;
		}
		public void SetIfModifiedSince(string value)
		{
			ifModifiedSince = ((value != null) ? value : "");
		}
		public virtual string GetOtherHeaders()
		{
			return otherHeaders;
		}
		/// <summary>
		/// The value is stored after passing through TransferSession.SetLocalCertName.
		/// </summary>
		public virtual void SetOtherHeaders(string value)
		{
			otherHeaders = TransferSession.SetLocalCertName(value);
		}
		public string GetStatusLine()
		{
			return StatusLine;
		}
		public bool GetUsePlatformClient()
		{
			return usePlatformClient;
		}
		public void SetUsePlatformClient(bool value)
		{
			usePlatformClient = value;
		}
		public string GetHttpVersion()
		{
			return httpVersion;
		}
		public void ValidateHttpVersion(string version)
		{
			if (ByteArrayHelper.IsEmptyText(version) || (!"1.0".Equals(version) && !"1.1".Equals(version) && !"2.0".Equals(version) && !"3.0".Equals(version)))
			{
				throw new CryptoException(202, "Invalid HTTP version. Please use a supported HTTP version (1.0, 1.1, 2.0, 3.0).");
			}
		}
		/// <summary>
		/// The value is stored before it is checked, then 2.0 requests the h2 protocol through the
		/// config property and 3.0 creates the HTTP/3 connection on first use.
		/// </summary>
		public void SetHttpVersion(string version)
		{
			httpVersion = ((version != null) ? version : "");
			ValidateHttpVersion(version);
			if (httpVersion.Equals("2.0"))
			{
				base.ApplyConfigProperty("ALPNExtension=h2");
			}
			if (httpVersion.Equals("3.0"))
			{
				if (http3 == null)
				{
					http3 = new Http3Connection(this);
				}
			}
		}
		public int GetFollowRedirects()
		{
			return followRedirects;
		}
		public void SetFollowRedirects(int value)
		{
			followRedirects = value;
		}
		/// <summary>
		/// Negative values are stored as 0, which means no limit.
		/// </summary>
		public void SetTransferredDataLimit(long limit)
		{
			transferredDataLimit = ((limit >= 0) ? limit : 0);
		}
		public ObjectList GetCookies()
		{
			return cookies;
		}
		public Cookie GetCookie(int index)
		{
			EnsureCookieAt(index);
			return (Cookie) cookies[index];
		}
		/// <summary>
		/// Throws error 156 for an index outside the list and fills a null slot with an empty
		/// cookie, so GetCookie never returns null.
		/// </summary>
		internal void EnsureCookieAt(int index)
		{
			if (index < 0 || index >= cookies.Count)
			{
				throw new CryptoException(156, "Invalid cookie index.");
			}
			if (cookies[index] == null)
			{
				cookies.SetAt(new Cookie(), index);
			}
		}
		public ObjectList GetResponseHeaders()
		{
			return responseHeaders;
		}
		public void SetRequestMethodOverride(string method)
		{
			requestMethodOverride = StringUtil.OrEmpty(method);
		}
		public byte[] GetResponseBytes()
		{
			return responseBuffer.GetBytes();
		}
		public string GetResponseHeadersText()
		{
			return responseHeaderText.AsText();
		}
		public long GetBytesTransferred()
		{
			return bytesTransferred;
		}
		public override int GetLogLevel()
		{
			return logLevel;
		}
		/// <summary>
		/// Level 2 and above also turns on Kerberos packet logging.
		/// </summary>
		public override void SetLogLevel(int level)
		{
			logLevel = level;
			if (logLevel >= 2)
			{
				kerberos.ApplyConfigProperty("LogKerberosPackets=true");
			}
			else
			{
				kerberos.ApplyConfigProperty("LogKerberosPackets=false");
			}
		}
		protected internal void ClearResponseBuffer()
		{
			if (base.reduceMemoryAllocation)
			{
				responseBuffer.Reset();
			}
			else
			{
				responseBuffer.Empty();
			}
		}
		/// <summary>
		/// Parses the server's reply to the Kerberos security data request: the first nested
		/// integer must be 0 or error 202 is raised, and child 2 of the inner element is returned
		/// as raw bytes.
		/// </summary>
		private byte[] ParseApRep(byte[] response)
		{
			Asn1Builder root = new Asn1Builder(response);
			root.ParseEverything();
			if (root.Child(0).Child(0).Child(0).IntegerValue() != 0)
			{
				throw new CryptoException(202, "The target dosen't accept the preferred security mechanism.");
			}
			Asn1Builder token = root.Child(0).Child(2).Child(0).ContentElement();
			token.ParseEverything();
			return token.Child(2).RawData();
		}
		/// <summary>
		/// Wraps a Kerberos ticket in nested ASN.1 elements (tags 96, 160 and 162) with two object
		/// identifiers, giving the token placed in the SOAP BinaryExchange.
		/// </summary>
		private byte[] WrapSpnegoToken(byte[] token)
		{
			Asn1Builder builder = new Asn1Builder();
			builder.StartElement(96);
			builder.AddOid("1.3.6.1.5.5.2");
			builder.StartElement(160);
			builder.StartSequence();
			builder.StartElement(160);
			builder.StartSequence();
			builder.AddOid("1.2.840.113554.1.2.2");
			builder.FinishSequence();
			builder.FinishElement();
			builder.StartElement(162);
			builder.AddOctetString(token);
			builder.FinishElement();
			builder.FinishSequence();
			builder.FinishElement();
			builder.FinishElement();
			return builder.EncodedBytes();
		}
		/// <summary>
		/// Gets a security context token with Kerberos. It builds a ticket with a fixed checksum,
		/// posts it in a SOAP request through Execute(2), and reads the key and token fields from
		/// the reply. The result joins the decrypted key, the token's first attribute, its
		/// identifier, its expiry and the response's first attribute with ';'.
		/// </summary>
		private string GetKerberosSecurityData()
		{
			MarkupParser parser = new MarkupParser(null, SyncRoot);
			parser.SetBuildDom(true);
			// Overwrites the session's content type, and SetPostData below overwrites the post
			// data, so later requests keep these values unless the caller resets them.
			contentType = " application/soap+xml; charset=utf-8";
			HostInfo client = new HostInfo(null, new object());
			string servicePrincipal = GetKerberosSpn();
			if (ByteArrayHelper.IsEmptyText(servicePrincipal))
			{
				servicePrincipal = "HTTP/" + host;
			}
			client.SetServicePrincipalName(servicePrincipal);
			if (!ByteArrayHelper.IsEmptyText(kerberosKdc))
			{
				client.SetKdcHostName(kerberosKdc);
			}
			else
			{
				client.SetKdcHostName(host);
			}
			client.SetKerberosUser(userName);
			client.SetKerberosPassword(password);
			if (!ByteArrayHelper.IsEmptyText(kerberos.GetKeytabPath()))
			{
				client.SetKeytabPath(kerberos.GetKeytabPath());
			}
			if (!ByteArrayHelper.IsEmptyText(kerberos.GetCachePath()))
			{
				client.SetCachePath(kerberos.GetCachePath());
			}
			if (!ByteArrayHelper.IsEmptyText(kerberos.GetRealmName()))
			{
				client.SetRealmName(kerberos.GetRealmName());
			}
			if (kerberos.GetTicketFlags() != 0)
			{
				client.SetTicketFlags(kerberos.GetTicketFlags());
			}
			if (!ByteArrayHelper.IsEmptyText(kerberos.GetTgsRealm()))
			{
				client.SetTgsRealm(kerberos.GetTgsRealm());
			}
			if (!ByteArrayHelper.IsEmptyText(kerberos.ApplyConfigProperty("GSSChecksum")))
			{
				client.ApplyConfigProperty("GSSChecksum=" + kerberos.ApplyConfigProperty("GSSChecksum"));
			}
			client.ApplyConfigProperty("KerberosEncryptionTypes=" + kerberos.ApplyConfigProperty("KerberosEncryptionTypes"));
			client.SetUseTcp(kerberos.GetUseTcp());
			client.SetKdcPortNumber(kerberos.GetKdcPortNumber());
			// The 24-byte checksum holds 16, little-endian, in its first four bytes and the named
			// flags at offset 20: 2 | 4 | 8 | 16 | 32 = 62.
			byte[] checksum = new byte[24];
			ByteArrayHelper.PutLittleEndian(16L, checksum, 0, 4);
			int delegFlag = 2;
			int mutualFlag = 4;
			int replayFlag = 8;
			int sequenceFlag = 16;
			int confFlag = 32;
			ByteArrayHelper.PutLittleEndian(delegFlag | mutualFlag | replayFlag | sequenceFlag | confFlag, checksum, 20, 4);
			client.ApplyConfigProperty("GSSChecksum=" + ByteArrayHelper.DecodeText(checksum));
			client.Authenticate();
			string token = ByteArrayHelper.Utf8String(StringUtil.Base64Bytes(WrapSpnegoToken(client.GetServiceTicket()), false));
			string messageId = ByteArrayHelper.NewId();
			string contextId = ByteArrayHelper.NewId();
			string envelope = "<s:Envelope xmlns:s=\"http://www.w3.org/2003/05/soap-envelope\" xmlns:a=\"http://www.w3.org/2005/08/addressing\">  <s:Header>    <a:Action s:mustUnderstand=\"1\">http://schemas.xmlsoap.org/ws/2005/02/trust/RST/Issue</a:Action>    <a:MessageID>urn:uuid:" + messageId + "</a:MessageID>    <a:ReplyTo>      <a:Address>http://www.w3.org/2005/08/addressing/anonymous</a:Address>    </a:ReplyTo>    <a:To s:mustUnderstand=\"1\">" + GetRequestUrl() + "</a:To>  </s:Header>  <s:Body>    <t:RequestSecurityToken Context=\"uuid-" + contextId + "-1\" xmlns:t=\"http://schemas.xmlsoap.org/ws/2005/02/trust\">      <t:TokenType>http://schemas.xmlsoap.org/ws/2005/02/sc/sct</t:TokenType>      <t:RequestType>http://schemas.xmlsoap.org/ws/2005/02/trust/Issue</t:RequestType>      <t:KeySize>256</t:KeySize>      <t:BinaryExchange ValueType=\"http://schemas.xmlsoap.org/ws/2005/02/trust/spnego\" EncodingType=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-soap-message-security-1.0#Base64Binary\">" + token + "</t:BinaryExchange>    </t:RequestSecurityToken>  </s:Body></s:Envelope>";
			SetPostData(CodePageState.Encode(envelope));
			// Execute runs a full POST, including redirects and authentication retries, before the
			// reply is parsed.
			Execute(2);
			string response = CodePageState.Decode(GetResponseBytes());
			parser.AppendText(response);
			// Each ValidateXPath moves the parser to an element, and GetCurrentValue or the
			// element's first attribute is then read; a missing element fails inside the parser.
			parser.ValidateXPath("/Envelope/Body/RequestSecurityTokenResponseCollection/RequestSecurityTokenResponse/BinaryExchange");
			byte[] exchange = StringUtil.FromBase64(parser.GetCurrentValue());
			client.ApplyConfigProperty("ParseAPRep=" + StringUtil.BytesToString(StringUtil.EncodeBase64(ParseApRep(exchange), false)));
			parser.ValidateXPath("/Envelope/Body/RequestSecurityTokenResponseCollection/RequestSecurityTokenResponse/RequestedProofToken/EncryptedKey/CipherData/CipherValue");
			string result = client.ApplyConfigProperty("DecryptIssuedKey=" + parser.GetCurrentValue());
			parser.ValidateXPath("/Envelope/Body/RequestSecurityTokenResponseCollection/RequestSecurityTokenResponse/RequestedSecurityToken/SecurityContextToken");
			result = result + ";" + ((NodeAttribute) parser.GetAttributes()[0]).GetValue();
			parser.ValidateXPath("/Envelope/Body/RequestSecurityTokenResponseCollection/RequestSecurityTokenResponse/RequestedSecurityToken/SecurityContextToken/Identifier");
			result = result + ";" + parser.GetCurrentValue();
			parser.ValidateXPath("/Envelope/Body/RequestSecurityTokenResponseCollection/RequestSecurityTokenResponse/Lifetime/Expires");
			result = result + ";" + parser.GetCurrentValue();
			parser.ValidateXPath("/Envelope/Body/RequestSecurityTokenResponseCollection/RequestSecurityTokenResponse");
			return result + ";" + ((NodeAttribute) parser.GetAttributes()[0]).GetValue();
		}
		/// <summary>
		/// Gets a security context token through two SOAP POSTs with NTLM: the first carries the
		/// negotiate message, and the second carries the authenticate message built from the
		/// server's challenge. The returned key is unsealed, and the result joins the same fields
		/// as the Kerberos version with ';'.
		/// </summary>
		private string GetNtlmSecurityData()
		{
			NtlmAuthenticator2 ntlm = new NtlmAuthenticator2(false, false, false);
			ntlm.SetNtlmV2Enabled(base.GetNtlmV2Enabled());
			ntlm.SetSignAndSealRequested(true);
			MarkupParser parser = new MarkupParser(null, SyncRoot);
			parser.SetBuildDom(true);
			string negotiateToken = StringUtil.ToBase64String(ntlm.GenerateAuthToken("NTLM", userName, "", password, "", CryptoBase.EmptyBytes, null));
			string messageId = ByteArrayHelper.NewId();
			string contextId = ByteArrayHelper.NewId();
			string envelope = "<s:Envelope xmlns:s=\"http://www.w3.org/2003/05/soap-envelope\" xmlns:a=\"http://www.w3.org/2005/08/addressing\">  <s:Header>    <a:Action s:mustUnderstand=\"1\">http://schemas.xmlsoap.org/ws/2005/02/trust/RST/Issue</a:Action>    <a:MessageID>urn:uuid:" + messageId + "</a:MessageID>    <a:ReplyTo>      <a:Address>http://www.w3.org/2005/08/addressing/anonymous</a:Address>    </a:ReplyTo>    <a:To s:mustUnderstand=\"1\">" + GetRequestUrl() + "</a:To>  </s:Header>  <s:Body>    <t:RequestSecurityToken Context=\"uuid-" + contextId + "-1\" xmlns:t=\"http://schemas.xmlsoap.org/ws/2005/02/trust\">      <t:TokenType>http://schemas.xmlsoap.org/ws/2005/02/sc/sct</t:TokenType>      <t:RequestType>http://schemas.xmlsoap.org/ws/2005/02/trust/Issue</t:RequestType>      <t:KeySize>256</t:KeySize>      <t:BinaryExchange ValueType=\"http://schemas.xmlsoap.org/ws/2005/02/trust/spnego\" EncodingType=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-soap-message-security-1.0#Base64Binary\">" + negotiateToken + "</t:BinaryExchange>    </t:RequestSecurityToken>  </s:Body></s:Envelope>";
			SetPostData(CodePageState.Encode(envelope));
			Execute(2);
			string response = CodePageState.Decode(GetResponseBytes());
			parser.AppendText(response);
			parser.ValidateXPath("/Envelope/Body/RequestSecurityTokenResponse/BinaryExchange");
			byte[] challenge = StringUtil.FromBase64(parser.GetCurrentValue());
			// The challenge comes from the first reply's BinaryExchange, and the same NTLM object
			// keeps the handshake state across both messages.
			string authenticateToken = StringUtil.ToBase64String(ntlm.GenerateAuthToken("NTLM", userName, "", password, "", challenge, null));
			messageId = ByteArrayHelper.NewId();
			string responseEnvelope = "<s:Envelope xmlns:s=\"http://www.w3.org/2003/05/soap-envelope\" xmlns:a=\"http://www.w3.org/2005/08/addressing\">  <s:Header>    <a:Action s:mustUnderstand=\"1\">http://schemas.xmlsoap.org/ws/2005/02/trust/RSTR/Issue</a:Action>    <a:MessageID>urn:uuid:" + messageId + "</a:MessageID>    <a:ReplyTo>      <a:Address>http://www.w3.org/2005/08/addressing/anonymous</a:Address>    </a:ReplyTo>    <a:To s:mustUnderstand=\"1\">" + GetRequestUrl() + "</a:To>  </s:Header>  <s:Body>    <t:RequestSecurityTokenResponse Context=\"uuid-" + contextId + "-1\" xmlns:t=\"http://schemas.xmlsoap.org/ws/2005/02/trust\"  xmlns:u=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd\">      <t:BinaryExchange ValueType=\"http://schemas.xmlsoap.org/ws/2005/02/trust/spnego\" EncodingType=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-soap-message-security-1.0#Base64Binary\">" + authenticateToken + "</t:BinaryExchange>    </t:RequestSecurityTokenResponse>  </s:Body></s:Envelope>";
			SetPostData(CodePageState.Encode(responseEnvelope));
			Execute(2);
			string finalResponse = CodePageState.Decode(GetResponseBytes());
			parser.Reset();
			parser.AppendText(finalResponse);
			// Whether the URL uses HTTPS is passed to UnsealMessage for the key.
			bool[] secure = new[] {ByteArrayHelper.SameIgnoringCase(urlScheme, HttpsScheme)};
			parser.ValidateXPath("/Envelope/Body/RequestSecurityTokenResponseCollection/RequestSecurityTokenResponse/RequestedProofToken/EncryptedKey/CipherData/CipherValue");
			byte[] encryptedKey = StringUtil.FromBase64(parser.GetCurrentValue());
			string result = StringUtil.ToBase64String(ntlm.UnsealMessage(encryptedKey, 0, secure));
			parser.ValidateXPath("/Envelope/Body/RequestSecurityTokenResponseCollection/RequestSecurityTokenResponse/RequestedSecurityToken/SecurityContextToken");
			result = result + ";" + ((NodeAttribute) parser.GetAttributes()[0]).GetValue();
			parser.ValidateXPath("/Envelope/Body/RequestSecurityTokenResponseCollection/RequestSecurityTokenResponse/RequestedSecurityToken/SecurityContextToken/Identifier");
			result = result + ";" + parser.GetCurrentValue();
			parser.ValidateXPath("/Envelope/Body/RequestSecurityTokenResponseCollection/RequestSecurityTokenResponse/Lifetime/Expires");
			result = result + ";" + parser.GetCurrentValue();
			parser.ValidateXPath("/Envelope/Body/RequestSecurityTokenResponseCollection/RequestSecurityTokenResponse");
			return result + ";" + ((NodeAttribute) parser.GetAttributes()[0]).GetValue();
		}
		public void LogInfo(string message)
		{
			LogInfoCategory(message, "Info");
		}
		public virtual void LogInfoCategory(string message, string category)
		{
			LogAt(1, message, category);
		}
		public virtual void LogDetail(string message, string category)
		{
			LogAt(3, message, category);
		}
		public virtual void LogVerbose(string message, string category)
		{
			LogAt(2, message, category);
		}
		/// <summary>
		/// A message is dropped when its level is above logLevel: info is 1, verbose 2, detail 3,
		/// so at the default of 1 only info lines reach FireLog.
		/// </summary>
		public virtual void LogAt(int level, string message, string category)
		{
			if (level > logLevel)
			{
				return;
			}
			FireLog(level, message, category);
		}
		/// <summary>
		/// Raw firewall traffic is logged as readable text, and any logging failure is swallowed so
		/// it cannot break the transfer.
		/// </summary>
		protected internal override void OnRawData(byte[] data)
		{
			base.OnRawData(data);
			try
			{
				if (logLevel >= 1)
				{
					LogInfoCategory(FormatFirewallData(data), "FirewallResponse");
				}
			}
			catch (Exception)
			{
			}
		}
		protected internal override void SendRawBytes(byte[] data)
		{
			base.SendRawBytes(data);
			try
			{
				if (logLevel >= 1)
				{
					LogInfoCategory(FormatFirewallData(data), "FirewallRequest");
				}
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Keeps printable bytes, CR and LF as characters and writes other bytes below 32 as "0x"
		/// followed by their hex digits, so tunnel handshakes stay readable in logs.
		/// </summary>
		private string FormatFirewallData(byte[] data)
		{
			StringBuilder text = new StringBuilder();
			for (int index = 0; index < data.Length; index++)
			{
				byte value = data[index];
				if (value < 32 && value != 13 && value != 10)
				{
					text.Append("0x" + ByteArrayHelper.HexDigits(value, 1));
				}
				else
				{
					text.Append((char) value);
				}
			}
			return text.ToString();
		}
		/// <summary>
		/// Reads or sets an option by name: a query returns the current value as text, and a set
		/// returns "". Names not listed here, and the SSL negotiation names outside HTTP/3, go to
		/// the base class.
		/// </summary>
		protected internal override string ApplyConfigProperty(ConfigEntry entry)
		{
			if (entry.HasName("UsePlatformHTTPClient"))
			{
				if (entry.IsQuery())
				{
					return GetUsePlatformClient().ToString() ?? "";
				}
				SetUsePlatformClient(entry.AsBool());
				return "";
			}
			if (entry.HasName("HttpVersion"))
			{
				if (entry.IsQuery())
				{
					return GetHttpVersion();
				}
				SetHttpVersion(entry.Text());
				return "";
			}
			if (entry.HasName("HTTPMethodOverride"))
			{
				if (entry.IsQuery())
				{
					return useMethodOverride.ToString() ?? "";
				}
				useMethodOverride = entry.AsBool();
				return "";
			}
			if (entry.HasName("UseChunkedEncoding"))
			{
				if (entry.IsQuery())
				{
					return GetUseChunkedEncoding().ToString() ?? "";
				}
				SetUseChunkedEncoding(entry.AsBool());
				return "";
			}
			if (entry.HasName("IgnoreInvalidChunkHeaders"))
			{
				return "";
			}
			if (entry.HasName("AllowHTTPCompression"))
			{
				if (entry.IsQuery())
				{
					return GetAllowCompression().ToString() ?? "";
				}
				SetAllowCompression(entry.AsBool());
				return "";
			}
			if (entry.HasName("UserAgent"))
			{
				if (entry.IsQuery())
				{
					return GetUserAgent();
				}
				SetUserAgent(entry.Text());
				return "";
			}
			if (entry.HasName("Authorization"))
			{
				if (entry.IsQuery())
				{
					return GetAuthorizationValue();
				}
				SetAuthorizationToken(entry.Text());
				return "";
			}
			if (entry.HasName("AuthorizationString"))
			{
				if (entry.IsQuery())
				{
					return GetSyncRoot();
				}
				SetLabel(entry.Text());
				return "";
			}
			// Two names share this limit; set directly, a negative value is stored as is, unlike
			// through SetTransferredDataLimit.
			if (entry.HasName("TransferredDataLimit") || entry.HasName("MaxTransferredData"))
			{
				if (entry.IsQuery())
				{
					return transferredDataLimit.ToString() ?? "";
				}
				transferredDataLimit = entry.AsLong();
				return "";
			}
			if (entry.HasName("TransferredData") && entry.IsQuery())
			{
				return ByteArrayHelper.Utf8String(GetResponseBytes());
			}
			if (entry.HasName("ResetTransferredData") && entry.IsQuery())
			{
				ClearResponseBuffer();
				return "";
			}
			if (entry.HasName("TransferredHeaders") && entry.IsQuery())
			{
				return GetResponseHeadersText();
			}
			if (entry.HasName("StatusLine") && entry.IsQuery())
			{
				return GetStatusLine();
			}
			if (entry.HasName("StatusCode") && entry.IsQuery())
			{
				string statusLine = GetStatusLine();
				if (!ByteArrayHelper.IsEmptyText(statusLine))
				{
					return ParseStatusCode(statusLine);
				}
				return "";
			}
			if (entry.HasName("TransferredRequest"))
			{
				if (entry.IsQuery())
				{
					return GetTransferredRequest() ?? "";
				}
				// Only the value "On", in any case, turns collection on; anything else turns it
				// off.
				SetTransferredRequest(ByteArrayHelper.SameIgnoringCase(entry.Value(), "On"));
				return "";
			}
			if (entry.HasName("SentHeaders") && entry.IsQuery())
			{
				// Sent headers are returned with the SecureHeaderFields values replaced by stars.
				return (sentHeaderBytes == null) ? "" : MaskSecureHeaders(ByteArrayHelper.Utf8String(sentHeaderBytes), secureHeaderFields);
			}
			if (entry.HasName("SecureHeaderFields"))
			{
				if (entry.IsQuery())
				{
					return secureHeaderFields;
				}
				secureHeaderFields = entry.Value();
				return "";
			}
			if (entry.HasName("ReturnedContentType") && entry.IsQuery())
			{
				return GetReturnedContentType();
			}
			if (entry.HasName("KeepAlive"))
			{
				if (entry.IsQuery())
				{
					return GetTcpKeepAlive().ToString() ?? "";
				}
				SetTcpKeepAlive(entry.AsBool());
				return "";
			}
			if (entry.HasName("ProxyAuthScheme"))
			{
				if (entry.IsQuery())
				{
					return proxySettings.CurrentScheme().ToString() ?? "";
				}
				proxySettings.SetScheme(entry.AsInt());
				return "";
			}
			if (entry.HasName("ProxyAuthorization"))
			{
				if (entry.IsQuery())
				{
					return proxySettings.GetHeader();
				}
				proxySettings.SetProprietaryHeader(entry.Text());
				return "";
			}
			if (entry.HasName("ProxyPassword"))
			{
				if (entry.IsQuery())
				{
					return proxySettings.GetPassword();
				}
				proxySettings.SetPassword(entry.Text());
				return "";
			}
			if (entry.HasName("ProxyUser"))
			{
				if (entry.IsQuery())
				{
					return proxySettings.GetUserName();
				}
				proxySettings.SetUserName(entry.Text());
				return "";
			}
			if (entry.HasName("ProxyServer"))
			{
				if (entry.IsQuery())
				{
					return proxySettings.GetHost();
				}
				proxySettings.SetHost(entry.Text());
				return "";
			}
			if (entry.HasName("ProxyPort"))
			{
				if (entry.IsQuery())
				{
					return proxySettings.GetPort().ToString() ?? "";
				}
				proxySettings.SetPort(entry.AsInt());
				return "";
			}
			if (entry.HasName("ProxySSL"))
			{
				if (entry.IsQuery())
				{
					return proxySettings.GetMode().ToString() ?? "";
				}
				proxySettings.SetMode(entry.AsInt());
				return "";
			}
			if (entry.HasName("ProxyKerberosSPN"))
			{
				if (entry.IsQuery())
				{
					return proxySettings.GetRealm();
				}
				proxySettings.SetRealm(entry.Text());
				return "";
			}
			if (entry.HasName("IfModifiedSince"))
			{
				if (entry.IsQuery())
				{
					return GetIfModifiedSince();
				}
				SetIfModifiedSince(entry.Value());
				return "";
			}
			// The query returns TransferSession's UpdateDeadline() result, while a set passes the
			// value to SetCharsetName.
			if (entry.HasName("LocalFile"))
			{
				if (entry.IsQuery())
				{
					return ((TransferSession) this).UpdateDeadline();
				}
				SetCharsetName(entry.Value());
				return "";
			}
			if (entry.HasName("MaxHTTPCookies"))
			{
				if (entry.IsQuery())
				{
					return maxCookies.ToString() ?? "";
				}
				maxCookies = entry.AsInt();
				return "";
			}
			if (entry.HasName("MaxHeaders"))
			{
				if (entry.IsQuery())
				{
					return maxHeaders.ToString() ?? "";
				}
				maxHeaders = entry.AsInt();
				return "";
			}
			if (entry.HasName("AcceptEncoding"))
			{
				if (entry.IsQuery())
				{
					return acceptEncoding ?? "";
				}
				acceptEncoding = entry.Text();
				return "";
			}
			if (entry.HasName("EncodeURL"))
			{
				if (entry.IsQuery())
				{
					return GetEncodeUrl().ToString() ?? "";
				}
				SetEncodeUrl(entry.AsBool());
				return "";
			}
			if (entry.HasName("EncodeQueryString"))
			{
				if (entry.IsQuery())
				{
					return encodeQueryString.ToString() ?? "";
				}
				encodeQueryString = entry.AsBool();
				return "";
			}
			if (entry.HasName("EncodeRedirectLocation"))
			{
				if (entry.IsQuery())
				{
					return encodeRedirectLocation.ToString() ?? "";
				}
				encodeRedirectLocation = entry.AsBool();
				return "";
			}
			if (entry.HasName("GetOn302Redirect"))
			{
				if (entry.IsQuery())
				{
					return getOn302Redirect.ToString() ?? "";
				}
				getOn302Redirect = entry.AsBool();
				return "";
			}
			if (entry.HasName("AbsoluteURI"))
			{
				if (entry.IsQuery())
				{
					return absoluteUri.ToString() ?? "";
				}
				absoluteUri = entry.AsBool();
				return "";
			}
			// AuthenticateAfterHeader is the inverse of PreAuthenticate and writes the same field.
			if (entry.HasName("AuthenticateAfterHeader"))
			{
				if (entry.IsQuery())
				{
					return (!preAuthenticate).ToString() ?? "";
				}
				preAuthenticate = !entry.AsBool();
				return "";
			}
			if (entry.HasName("PreAuthenticate"))
			{
				if (entry.IsQuery())
				{
					return preAuthenticate.ToString() ?? "";
				}
				preAuthenticate = entry.AsBool();
				return "";
			}
			if (entry.HasName("Append"))
			{
				if (entry.IsQuery())
				{
					return appendToFile.ToString() ?? "";
				}
				appendToFile = entry.AsBool();
				return "";
			}
			if (entry.HasName("PostDataAfterNegotiate"))
			{
				if (entry.IsQuery())
				{
					return postDataAfterNegotiate.ToString() ?? "";
				}
				postDataAfterNegotiate = entry.AsBool();
				return "";
			}
			if (entry.HasName("DontClearCookiesOnUrlChange"))
			{
				if (entry.IsQuery())
				{
					return keepCookiesOnUrlChange.ToString() ?? "";
				}
				keepCookiesOnUrlChange = entry.AsBool();
				return "";
			}
			if (entry.HasName("FollowRedirects"))
			{
				if (entry.IsQuery())
				{
					return GetFollowRedirects().ToString() ?? "";
				}
				SetFollowRedirects(entry.AsInt());
				return "";
			}
			if (entry.HasName("MaxRedirectAttempts"))
			{
				if (entry.IsQuery())
				{
					return maxRedirects.ToString() ?? "";
				}
				maxRedirects = entry.AsInt();
				return "";
			}
			if (entry.HasName("HttpCookies"))
			{
				if (entry.IsQuery())
				{
					return rawCookies ?? "";
				}
				rawCookies = entry.Text();
				return "";
			}
			if (entry.HasName("BytesTransferred") && entry.IsQuery())
			{
				return bytesTransferred.ToString() ?? "";
			}
			if (entry.HasName("ChunkSize"))
			{
				if (entry.IsQuery())
				{
					return chunkSize.ToString() ?? "";
				}
				// The chunk size is also passed to HTTP/2 as its maximum frame size.
				chunkSize = entry.AsInt();
				http2.SetMaxFrameSize(chunkSize);
				return "";
			}
			if (entry.HasName("AllowIdenticalRedirectURL"))
			{
				if (entry.IsQuery())
				{
					return allowIdenticalRedirect.ToString() ?? "";
				}
				allowIdenticalRedirect = entry.AsBool();
				return "";
			}
			if (entry.HasName("ProxyAuthenticateAfterHeader"))
			{
				if (entry.IsQuery())
				{
					return (!proxyPreAuthenticate).ToString() ?? "";
				}
				proxyPreAuthenticate = !entry.AsBool();
				return "";
			}
			// A set with "kerberos" runs the Kerberos exchange, and any other value, or a query,
			// runs the NTLM exchange; both send requests.
			if (entry.HasName("SpnegoSecurityData"))
			{
				if (!entry.IsQuery() && ByteArrayHelper.SameIgnoringCase(entry.Text(), "kerberos"))
				{
					return GetKerberosSecurityData();
				}
				return GetNtlmSecurityData();
			}
			if (entry.HasName("OtherHeaders"))
			{
				if (entry.IsQuery())
				{
					return GetOtherHeaders() ?? "";
				}
				SetOtherHeaders(entry.Text());
				return "";
			}
			// A Kerberos token is sent as a fixed "Negotiate" header under scheme 2.
			if (entry.HasName("KerberosToken") && !entry.IsQuery())
			{
				SetAuthScheme(2);
				SetAuthorizationToken("Negotiate " + entry.Value());
				return "";
			}
			if (entry.HasName("NegotiatedHTTPVersion") && entry.IsQuery())
			{
				return negotiatedVersion;
			}
			if (entry.HasName("LogLevel"))
			{
				if (entry.IsQuery())
				{
					return GetLogLevel().ToString() ?? "";
				}
				SetLogLevel(entry.AsInt());
				return "";
			}
			if (entry.HasName("AllowNTLMFallback"))
			{
				if (entry.IsQuery())
				{
					return allowNtlmFallback.ToString() ?? "";
				}
				allowNtlmFallback = entry.AsBool();
				return "";
			}
			if (entry.HasName("AllowHTTPFallback"))
			{
				if (entry.IsQuery())
				{
					return allowHttpFallback.ToString() ?? "";
				}
				allowHttpFallback = entry.AsBool();
				return "";
			}
			if (entry.HasName("HTTP2HeadersWithoutIndexing"))
			{
				if (entry.IsQuery())
				{
					return http2.GetHostName();
				}
				http2.SetHostName(entry.Text());
				return "";
			}
			if (entry.HasName("UseInternalKerberos"))
			{
				if (entry.IsQuery())
				{
					return useInternalKerberos.ToString() ?? "";
				}
				useInternalKerberos = entry.AsBool();
				return "";
			}
			if (entry.HasName("KerberosKeytabFile"))
			{
				return kerberos.ApplyConfigProperty(entry);
			}
			if (entry.HasName("KerberosEncryptionTypes"))
			{
				return kerberos.ApplyConfigProperty(entry);
			}
			if (entry.HasName("KerberosUseTCP"))
			{
				if (entry.IsQuery())
				{
					return kerberos.GetUseTcp().ToString() ?? "";
				}
				kerberos.SetUseTcp(entry.AsBool());
				return "";
			}
			if (entry.HasName("KerberosCredentialsCacheFile"))
			{
				if (entry.IsQuery())
				{
					return kerberos.GetCachePath();
				}
				kerberos.SetCachePath(entry.Text());
				return "";
			}
			if (entry.HasName(""))
			{
				if (entry.IsQuery())
				{
					return kerberos.GetRealmName();
				}
				kerberos.SetRealmName(entry.Text());
				return "";
			}
			if (entry.HasName(""))
			{
				if (entry.IsQuery())
				{
					return kerberos.GetTicketFlags().ToString() ?? "";
				}
				kerberos.SetTicketFlags(entry.AsInt());
				return "";
			}
			if (entry.HasName("KerberosTGSRealm") || entry.HasName("KerberosServiceRealm"))
			{
				if (entry.IsQuery())
				{
					return kerberos.GetTgsRealm();
				}
				kerberos.SetTgsRealm(entry.Text());
				return "";
			}
			if (entry.HasName("KerberosKDCPort"))
			{
				if (entry.IsQuery())
				{
					return kerberos.GetKdcPortNumber().ToString() ?? "";
				}
				kerberos.SetKdcPortNumber(entry.AsInt());
				return "";
			}
			if (entry.HasName("KerberosAutoRefreshToken"))
			{
				if (entry.IsQuery())
				{
					return kerberos.GetAutoRefreshToken().ToString() ?? "";
				}
				kerberos.SetAutoRefreshToken(entry.AsBool());
				return "";
			}
			if (entry.HasName("KerberosMaxAuthRetryCount"))
			{
				if (entry.IsQuery())
				{
					return kerberos.GetMaxAuthRetryCount().ToString() ?? "";
				}
				kerberos.SetMaxAuthRetryCount(entry.AsInt());
				return "";
			}
			if (entry.HasName("KerberosGSSChecksum"))
			{
				if (entry.IsQuery())
				{
					return kerberos.ApplyConfigProperty("GSSChecksum");
				}
				kerberos.ApplyConfigProperty("GSSChecksum=" + entry.Text());
				return "";
			}
			if (entry.HasName("KerberosIncludePAC"))
			{
				if (entry.IsQuery())
				{
					return kerberos.ApplyConfigProperty("IncludePAC");
				}
				// Including the PAC turns on the internal Kerberos client and TCP for the KDC.
				useInternalKerberos = true;
				kerberos.SetUseTcp(true);
				kerberos.ApplyConfigProperty("IncludePAC=" + entry.AsBool());
				return "";
			}
			if (entry.HasName("KerberosIntermediateTGSCount"))
			{
				if (entry.IsQuery())
				{
					return kerberos.ApplyConfigProperty("IntermediateTGSCount");
				}
				kerberos.ApplyConfigProperty("IntermediateTGSCount=" + entry.AsInt());
				return "";
			}
			if (entry.HasName("KerberosIntermediateTGSKDCHosts"))
			{
				if (entry.IsQuery())
				{
					return kerberos.ApplyConfigProperty("IntermediateTGSKDCHosts");
				}
				kerberos.ApplyConfigProperty("IntermediateTGSKDCHosts=" + entry.Text());
				return "";
			}
			if (entry.HasName("KerberosIntermediateTGSKDCPorts"))
			{
				if (entry.IsQuery())
				{
					return kerberos.ApplyConfigProperty("IntermediateTGSKDCPorts");
				}
				kerberos.ApplyConfigProperty("IntermediateTGSKDCPorts=" + entry.AsInt());
				return "";
			}
			if (entry.HasName("KerberosIntermediateTGSRealms"))
			{
				if (entry.IsQuery())
				{
					return kerberos.ApplyConfigProperty("IntermediateTGSRealms");
				}
				kerberos.ApplyConfigProperty("IntermediateTGSRealms=" + entry.Text());
				return "";
			}
			if (entry.HasName("RetryErrorCodes"))
			{
				if (entry.IsQuery())
				{
					return retryErrorCodes;
				}
				retryErrorCodes = entry.Value();
				return "";
			}
			if (entry.HasName("UseIDNs"))
			{
				if (entry.IsQuery())
				{
					return useIdns.ToString() ?? "";
				}
				useIdns = entry.AsBool();
				return "";
			}
			if (entry.HasName("PreserveConnection"))
			{
				if (entry.IsQuery())
				{
					return preserveConnection.ToString() ?? "";
				}
				preserveConnection = entry.AsBool();
				return "";
			}
			if (entry.HasName("FireTransferForProxyAuthErrors"))
			{
				if (entry.IsQuery())
				{
					return fireTransferForProxyAuthErrors.ToString() ?? "";
				}
				fireTransferForProxyAuthErrors = entry.AsBool();
				return "";
			}
			if (entry.HasName("AlwaysFireStartTransfer"))
			{
				if (entry.IsQuery())
				{
					return alwaysFireStartTransfer.ToString() ?? "";
				}
				alwaysFireStartTransfer = entry.AsBool();
				return "";
			}
			if (entry.HasName("UsePlatformDeflate"))
			{
				if (entry.IsQuery())
				{
					return decoder.IsRawDeflate().ToString() ?? "";
				}
				decoder.SetRawDeflate(entry.AsBool());
				return "";
			}
			if (entry.HasName("CompressHTTPRequest"))
			{
				if (entry.IsQuery())
				{
					return decoder.IsFinished().ToString() ?? "";
				}
				decoder.SetFinished(entry.AsBool());
				return "";
			}
			if (entry.HasName("CalculateAuthorization"))
			{
				if (entry.IsQuery())
				{
					return calculateAuthorization.ToString() ?? "";
				}
				calculateAuthorization = entry.AsBool();
				return "";
			}
			// The response buffer is grown to the requested size, and the base class also receives
			// the value.
			if (entry.HasName("InBufferSize"))
			{
				if (!entry.IsQuery())
				{
					responseBuffer.Reserve(entry.AsInt());
				}
				return base.ApplyConfigProperty(entry);
			}
			if (entry.HasName("HTTP2LocalWindowSize"))
			{
				if (entry.IsQuery())
				{
					return http2.GetInitialWindowSize().ToString() ?? "";
				}
				http2.SetInitialWindowSize(entry.AsInt());
				return "";
			}
			if (entry.HasName("ReuseDigest"))
			{
				if (entry.IsQuery())
				{
					return reuseDigest.ToString() ?? "";
				}
				reuseDigest = entry.AsBool();
				return "";
			}
			if (entry.HasName("HTTP2KeepaliveInterval"))
			{
				if (entry.IsQuery())
				{
					return http2.GetTimeoutSeconds().ToString() ?? "";
				}
				http2.SetTimeoutSeconds(entry.AsInt());
				return "";
			}
			if (entry.HasName("FallBackToHttpProxy"))
			{
				if (entry.IsQuery())
				{
					return fallBackToHttpProxy.ToString() ?? "";
				}
				fallBackToHttpProxy = entry.AsBool();
				return "";
			}
			// Requires HTTPVersion 3 first, since the HTTP/3 connection object does not exist
			// before that.
			if (entry.HasName("Http3EnableQUICLogs"))
			{
				if (http3 == null)
				{
					throw new CryptoException(702, "Please set HTTPVersion to 3 before using the feature.");
				}
				if (entry.IsQuery())
				{
					return http3.IsDynamicTableEnabled().ToString() ?? "";
				}
				http3.SetDynamicTableEnabled(entry.AsBool());
				return "";
			}
			if (entry.HasName("UseProxyAutoConfigURL"))
			{
				if (entry.IsQuery())
				{
					return useProxyAutoConfig.ToString() ?? "";
				}
				useProxyAutoConfig = entry.AsBool();
				return "";
			}
			// Under HTTP/3 the negotiated TLS values come from the HTTP/3 connection rather than
			// the base session.
			if (httpVersion.Equals("3.0") && (entry.HasName("SSLNegotiatedVersion") || entry.HasName("SSLNegotiatedCipher") || entry.HasName("SSLNegotiatedCipherEncAlg") || entry.HasName("SSLNegotiatedCipherSuite") || entry.HasName("SSLNegotiatedKeySize") || entry.HasName("SSLNegotiatedKeyExchange") || entry.HasName("SSLNegotiatedKeyExchangeSize")))
			{
				return http3.SendConfig(entry);
			}
			return base.ApplyConfigProperty(entry);
		}
		public override void FireConnectedEvent(int code, string description)
		{
			if (events != null)
			{
				events.ReportConnected(code, description);
			}
		}
		public override void FireLogEvent(string message, int level, string category, string detail)
		{
			if (events != null)
			{
				events.ReportEntry(message, level, category);
			}
		}
		public override void FireDisconnectEvent(int code, string description)
		{
			if (events != null)
			{
				events.ReportDisconnected(code, description);
			}
		}
		public override void FireStartTransfer(int direction)
		{
			if (events != null)
			{
				events.ReportStartTransfer(direction);
			}
		}
		/// <summary>
		/// Percent is computed from the tracker for that direction, whose total was set to the
		/// upload size or the Content-Length.
		/// </summary>
		public override void OnData(int direction, long position, byte[] data)
		{
			FireTransfer(direction, position, ProgressTrackers[direction].ComputePercent(position), data);
		}
		public virtual void FireTransfer(int direction, long position, int percent, byte[] data)
		{
			if (events != null)
			{
				events.ReportTransfer(direction, position, percent, data);
			}
		}
		/// <summary>
		/// Received data is also added to the transferred request capture, and totalBytes grows by
		/// count.
		/// </summary>
		public override void ProcessReceived(int count, byte[] data)
		{
			if (transferredRequest != null)
			{
				transferredRequest.Add(data, 0, data.Length);
			}
			totalBytes += count;
			base.ProcessReceived(count, data);
		}
		public override void FireEndTransfer(int direction)
		{
			if (events != null)
			{
				events.ReportEndTransfer(direction);
			}
		}
		public override void FireError(int code, string description)
		{
			if (events != null)
			{
				events.ReportError(code, description);
			}
		}
		/// <summary>
		/// An empty name adds the value as an argument of ListUtil.y(responseHeaders). A named
		/// header is stored while the list is under maxHeaders, so with a limit of 2 a third header
		/// is not stored, though its event still fires.
		/// </summary>
		public void AddResponseHeader(string name, string value)
		{
			if (name.Length == 0 && (maxHeaders == -1 || responseHeaders.Count <= maxHeaders))
			{
				((CommandLine) ListUtil.y(responseHeaders)).AppendArgument(value);
			}
			else if (maxHeaders == -1 || responseHeaders.Count < maxHeaders)
			{
				responseHeaders.Add(new CommandLine(name, value));
			}
			FireHeader(name, value);
		}
		/// <summary>
		/// Header events are held back once an error has been recorded.
		/// </summary>
		public virtual void FireHeader(string name, string value)
		{
			if (events != null && Error == null)
			{
				events.ReportHeader(name, value);
			}
		}
		public virtual void FireStatusLine(string version, int statusCode, string description)
		{
			if (events != null)
			{
				events.ReportFile(version, statusCode, description);
			}
		}
		public override void FireLog(int level, string message, string category)
		{
			if (events != null)
			{
				events.ReportLog(level, message, category);
			}
		}
		/// <summary>
		/// A cookie that matches a stored one replaces it even at the limit, and a new one is added
		/// only under maxCookies; the cookie event fires in every case.
		/// </summary>
		public void AddCookie(Cookie cookie)
		{
			int index = IndexOfCookie(cookie);
			if (index != -1)
			{
				cookies.SetAt(cookie, index);
			}
			else if (maxCookies == -1 || cookies.Count < maxCookies)
			{
				cookies.Add(cookie);
			}
			FireCookie(cookie.GetName(), cookie.GetValue(), cookie.GetExpires(), cookie.GetDomain(), cookie.GetPath(), cookie.IsSecure());
		}
		public virtual void FireCookie(string name, string value, string expires, string domain, string cookiePath, bool secure)
		{
			if (events != null && Error == null)
			{
				events.ReportStateChange(name, value, expires, domain, cookiePath, secure);
			}
		}
		/// <summary>
		/// The handler may set accept[0] to false to stop TryRedirect from following the location.
		/// </summary>
		public virtual void FireRedirectDecision(string location, bool[] accept)
		{
			if (events != null)
			{
				events.ReportRedirect(location, accept);
			}
		}
	}
}

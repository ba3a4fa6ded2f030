using System;
using System.IO;
using System.Threading.Tasks;

namespace CloudStorage2
{
	/// <summary>
	/// The HTTP client's state over the TCP/TLS connection of ConnectionHandler: request and
	/// response fields, the body source and destination, and the transport steps HttpSession runs
	/// (connect, write, line mode, read updates, disconnect).
	/// </summary>
	internal abstract class HttpClientBase : ConnectionHandler
	{
		protected internal const string PlainScheme = "HTTP";
		protected internal const string SecureScheme = "HTTPS";
		protected internal const string Scheme = "http";

		protected internal IHttpEvents eventSink = null;
		protected internal ProxyAuthenticator ProxyManager = new ProxyAuthenticator();
		protected internal object proxySettings = null;
		protected internal ContentCodec decompressor = new ContentCodec();
		protected internal DigestClient digestAuth = new DigestClient();
		protected internal DigestClient proxyDigestAuth = new DigestClient();
		protected internal ObjectList2 cookies = new ObjectList2();
		protected internal ObjectList2 headers = new ObjectList2();
		protected internal ByteBuffer3 headersOut = new ByteBuffer3();
		protected internal ByteBuffer3 bodyOut = new ByteBuffer3();
		protected internal ByteBuffer3 RequestHeaders = null;
		protected internal ProgressTracker[] goh = new ProgressTracker[] { new ProgressTracker(), new ProgressTracker() };
		protected internal Http3Connection2 http3Session = null;
		protected internal Http2Session responseCache = null;
		protected internal KerberosTraceListener gap = null;

		// request
		protected internal new string hostName = Scheme;
		protected internal int port = 80;
		protected internal int defaultPort = 80;
		protected internal string pathText = "";
		protected internal string lastHost = "";
		protected internal string proxyAddress = "";
		protected internal string originalUrl = "";
		protected internal string hostKey = "";
		protected internal string hostName2 = "";
		protected internal string method = "";
		protected internal string httpVersion = "1.1";
		protected internal string localAddress = "";
		protected internal string targetHost = "";
		protected internal string accept = "";
		protected internal string acceptEncoding = "gzip, deflate";
		protected internal string acceptEncoding2 = "";
		protected internal string acceptHeader = "";
		protected internal string acceptLanguage = "";
		protected internal string acceptLanguage2 = "";
		protected internal string responseText = "";
		protected internal string DefaultUserAgent = "";
		protected internal string cacheControl = "";
		protected internal string proxyAuthorization = "";
		protected internal string authorizationHeader = "";
		protected internal string authScheme = "";
		protected internal string credentialToken = "";
		protected internal string realm = "";
		protected internal string domain = "";
		protected internal string sessionId = "";
		protected internal string cookieDomain = "";
		protected internal int gog = 0;
		protected internal int authAttempts = 0;
		protected internal int redirectCount = 0;
		protected internal int retryCount = 0;
		protected internal int maxRedirects = 20;
		protected internal int cookieLimit = -1;
		protected internal int headerLimit = -1;
		protected internal int maxBufferSize = 0;
		protected internal int activeRequests = 0;
		protected internal int logLevel = 1;
		protected internal bool acceptsGzip = false;
		protected internal bool allowAutoRedirect = false;
		protected internal bool allowIdenticalRedirect = false;
		protected internal bool allowRedirect = false;
		protected internal bool autoAuthenticate = true;
		protected internal bool autoDecompress = false;
		protected internal bool sendChunked = false;
		protected internal bool decodeUrlPath = false;
		protected internal bool chunkedEncoding = false;
		protected internal bool sendFullUrl = false;
		protected internal bool followRedirects = false;
		protected internal bool reuseConnection = true;
		protected internal bool keepConnection = false;
		protected internal bool keepProxyAuth = false;
		protected internal bool logProxyAuth = true;
		protected internal bool logTransfer = false;
		protected internal bool proxyEnabled = false;
		protected internal bool cacheEnabled = false;
		protected internal bool cancelled = false;
		protected internal bool cookiesDisabled = false;
		protected internal bool downgradeHttps = false;
		protected internal bool bodyAllowed = false;
		protected internal bool streamClosed = false;
		protected internal bool headersSent = false;
		protected internal new bool isAuthenticated = false;
		protected internal bool isConnected = false;
		protected internal bool abortRequested = false;
		protected internal bool sendingBody = false;
		protected internal bool autoCloseStream = true;

		// request body
		protected internal byte[] bodyBytes = CryptoProviderBase.emptyBytes;
		protected internal ContentStream N = null;
		protected internal ContentStream uploadStream = null;
		protected internal string goe = "";
		protected internal string attachedFile = "";
		protected internal bool bvt = true;

		// response
		protected internal byte[] ResponseBody = null;
		protected internal string UserAgent = "";
		protected internal string currentLine = "";
		protected internal string redirectLocation = "";
		protected internal string contentType = "";
		protected internal int ChunkSize = 0;
		protected internal int bodyMode = 0;
		protected internal int BufferOffset = 0;
		protected internal int bytesTransferred = 0;
		protected internal new long bytesSent = 0L;
		protected internal long bytesReceived = 0L;
		protected internal long bytesReceived2 = 0L;
		protected internal long contentOffset = 0L;
		protected internal long A = 0L;
		protected internal byte[] crlfBuffer = new byte[2];
		protected internal bool isChunked = false;
		protected internal bool closeAfterSend = false;
		protected internal bool fT = false;
		protected internal int bxq = 0;
		protected internal ContentStream v = null;
		protected internal string w = "";
		protected internal string errorMessage = "";

		private ContentStream outputStream = null;
		private bool outputOwned = false;
		private bool readUpdates = true;
		private bool lineMode = false;

		protected HttpClientBase(object owner, object context) : base(owner, context)
		{
			eventSink = owner as IHttpEvents;
		}

		protected internal KerberosTraceListener kerberosSettings { get { return gap; } }
		protected internal MailHeaderCodec bdv { get { return settings; } }
		protected internal object bea { get { return syncObject; } }
		protected internal TcpConnection bva { get { return engine; } }
		// Header and cookie events are held back while set.
		protected internal object bdw = null;

		public static string D(string value) { return value ?? ""; }

		#region Virtuals of the HTTP layer
		public virtual Task StartAsync()
		{
			Reset();
			return Task.FromResult(0);
		}

		public virtual Task FlushAsync()
		{
			return H(false, false);
		}

		protected internal virtual Task<string> SendRequestAsync(ApiRequest request)
		{
			return base.ReadRecordAsync(request);
		}

		protected internal override Task<string> ReadRecordAsync(ApiRequest request)
		{
			return SendRequestAsync(request);
		}

		internal virtual Task SendHeadersAsync(string httpMethod, bool streaming)
		{
			return Task.FromResult(0);
		}

		// Sends request bytes.
		public virtual Task WriteAsync(int kind, byte[] bytes)
		{
			return B(bytes, kind);
		}

		// Response bytes as the connection delivers them; endOfLine: they ended at the terminator (line mode).
		protected internal virtual Task OnResponseDataAsync(byte[] data, bool endOfLine)
		{
			return Task.FromResult(0);
		}

		// The DataIn event of the connection.
		public override Task SendDataAsync(byte[] data, bool endOfLine)
		{
			return OnResponseDataAsync(data, endOfLine);
		}

		// The reply of the firewall (proxy tunnel).
		protected internal override void OnDataArrived(byte[] data)
		{
			OnResponseReceived(data);
		}

		protected internal virtual void OnResponseReceived(byte[] data)
		{
		}

		public virtual void NotifyProgress(string source, int code, string description, string detail)
		{
		}

		// The ConnectionStatus event of the connection.
		public override void NotifyStatus(string source, int code, string description, string detail)
		{
			NotifyProgress(source, code, description, detail);
		}

		public virtual void FireStartTransfer(int direction)
		{
		}

		public virtual void ReceiveData(int direction, long transferred, byte[] bytes)
		{
		}

		public virtual void FireEndTransfer(int direction)
		{
		}
		#endregion

		#region Transport steps
		public new bool IsConnected()
		{
			return IsConnected2();
		}

		// A disconnect is still in progress.
		protected internal bool iS()
		{
			return IsClosed();
		}

		protected internal string iD()
		{
			return GetRemoteAddress();
		}

		// The TLS start mode: 3 is plain text.
		protected internal int Gr()
		{
			return GetSecurityMode();
		}

		/// <summary>
		/// Connects for the request: to the host and port of the URL, with TLS for the secure
		/// scheme; through the proxy when one is set and the host is not in the exceptions list,
		/// either directly (absolute URI requests; TLS to the proxy with ProxySSL 1) or, for ProxySSL
		/// 3 (the default of secure URLs), through a tunnel of the connection's firewall settings
		/// when no other firewall is set.
		/// </summary>
		protected internal async Task E()
		{
			bool secure = StringUtil.op(hostName, SecureScheme);
			string connectHost = pathText;
			int connectPort = port;
			int securityMode = secure ? 1 : 3;
			if (ProxyManager.GetHost().Length > 0 && !ProxyAuthenticator.MatchesBypassList(Gk(), pathText, port, hostName))
			{
				int mode = ProxyManager.GetModeOrDefault(secure);
				FirewallSettings firewall = GetProxySettings();
				if (mode == 3)
				{
					if (firewall != null && firewall.GetFirewallType() == 0)
					{
						firewall.SetFirewallType(1);
						firewall.SetHost(ProxyManager.GetHost());
						firewall.SetPort(ProxyManager.GetPort());
						firewall.SetUser(ProxyManager.GetUserName());
						firewall.SetPassword(ProxyManager.GetPassword());
					}
				}
				else
				{
					connectHost = ProxyManager.GetHost();
					connectPort = ProxyManager.GetPort();
					securityMode = mode == 1 ? 1 : 3;
				}
			}
			SetSecurityMode(securityMode);
			await ConnectToHostAsync(connectHost, connectPort);
		}

		// The URL's host is an IPv6 address.
		protected internal void fW(bool value)
		{
			engine.SetUseIPv6(value);
		}

		protected internal Task SetSslAsync(bool value)
		{
			return H(value, false);
		}

		// Closes the connection.
		protected internal async Task H(bool force, bool keepState)
		{
			if (IsConnected2() || force)
			{
				await DisconnectAsync();
			}
		}

		// Processes what the connection delivered so far, for loops that wait on a state change.
		protected internal async Task CloseAsync2()
		{
			if (!IsConnected2())
			{
				return;
			}
			await engine.WaitForReconnect(50);
		}

		protected internal async Task B(byte[] data, int kind)
		{
			if (data != null && data.Length > 0)
			{
				await WriteAsync(data, 0, data.Length);
			}
		}

		protected internal Task y(string text, int kind)
		{
			return B(StringUtil.GetBytes(text), kind);
		}

		protected internal Task pL(byte[] data)
		{
			return B(data, 0);
		}

		protected internal Task WriteStringAsync(string text, int kind)
		{
			return y(text, kind);
		}

		protected internal Task WriteRawAsync(byte[] data, int kind)
		{
			return B(data, kind);
		}

		protected internal async Task WriteBufferAsync(byte[] data, int offset, int count, int kind)
		{
			if (count > 0)
			{
				await WriteAsync(data, offset, count);
			}
		}

		// Feeds bytes to the response side as if the connection had delivered them.
		protected internal Task WriteBodyAsync(byte[] data, bool endOfLine)
		{
			return OnResponseDataAsync(data, endOfLine);
		}

		protected internal bool BM()
		{
			return readUpdates;
		}

		// Turns the delivery of received data on or off.
		protected internal async Task th(bool enabled)
		{
			readUpdates = enabled;
			await ((SocketConnection)engine).SetUpdatesAsync(enabled);
		}

		protected internal Task ProcessPendingAsync(bool enabled)
		{
			return th(enabled);
		}

		// Line mode: received data arrives line by line, split at the terminator.
		protected internal void fj(bool value)
		{
			lineMode = value;
		}

		protected internal void SetHeaderMode(bool value)
		{
			fj(value);
		}

		protected internal void tU(byte[] terminator)
		{
			ReceiveData(lineMode ? terminator : CryptoProviderBase.emptyBytes);
		}

		protected internal void SetPendingBytes(byte[] terminator)
		{
			tU(terminator);
		}

		// Clears the last line received.
		protected internal void a(string value)
		{
			currentLine = value ?? "";
		}

		// The size of the chunks read from the connection.
		protected internal void aI(int size)
		{
			engine.SetMaxReadSize(size);
		}

		// A request body is being written.
		protected internal void td(bool value)
		{
			sendingBody = value;
		}

		protected internal string GetCodePage()
		{
			return GetCharset();
		}

		protected internal string Gl()
		{
			return GetCodePage();
		}

		// Reads one line of the response in the given charset.
		protected internal async Task<string> ReadLineAsync(int index, string charset)
		{
			return await ReadBlockAsync(index);
		}

		protected internal Task<string> d(int index, string charset)
		{
			return ReadLineAsync(index, charset);
		}

		// The NTLM or Negotiate token for the scheme, user, password, target and challenge.
		protected internal string d(string scheme, string user, string password, string target, string challenge)
		{
			return ComputeAuthToken(scheme, user, password, target, challenge);
		}

		// The value SetKeepAlive of the connection stores.
		protected internal bool GetKeepAlive()
		{
			return HasPendingOutput();
		}

		// ProxyExceptionsList of the connection.
		protected internal string Gk()
		{
			return GetSessionId();
		}

		// MaskSensitiveData of the connection: the authorization header is masked in the log.
		protected internal bool Gu()
		{
			return IsValidated();
		}

		protected internal string u()
		{
			return ProxyManager.AuthorizationHeader;
		}
		#endregion

		#region Connection
		public FirewallSettings GetFirewall()
		{
			return GetProxySettings();
		}

		public void SetFirewall(FirewallSettings value)
		{
			SetProxySettings(value);
		}

		// Runs the pending events of the connection on the calling thread.
		public void DoEvents()
		{
			TaskHelper.n(CloseAsync2());
		}

		protected internal Task LT()
		{
			return E();
		}

		internal object O()
		{
			return syncObject;
		}

		internal Task X(string text)
		{
			return y(text, 1);
		}

		internal Task o(byte[] data, int offset, int count, int kind)
		{
			return WriteBufferAsync(data, offset, count, kind);
		}

		internal void FireServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept)
		{
			FireSSLServerAuthentication(certEncoded, certSubject, certIssuer, status, accept);
		}

		// The end of a response on the platform client, reported like a disconnect.
		protected internal Task an(CodecException error)
		{
			return BindAsync(error);
		}

		protected internal void OnAsyncComplete(IAsyncResult result)
		{
			FlagHolder flag = result.AsyncState as FlagHolder;
			if (flag != null)
			{
				flag.IsSet = true;
			}
		}

		protected internal void AbortIfRequested(System.Net.HttpWebRequest request)
		{
			if (abortRequested)
			{
				request.Abort();
			}
		}

		// The server certificate of the platform client goes through the SSLServerAuthentication event.
		protected internal void SetCertificateValidator(System.Net.HttpWebRequest request)
		{
			request.ServerCertificateValidationCallback = delegate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors errors)
			{
				bool[] accept = new bool[] { errors == System.Net.Security.SslPolicyErrors.None };
				FireSSLServerAuthentication(certificate.GetRawCertData(), certificate.Subject, certificate.Issuer, errors.ToString(), accept);
				return accept[0];
			};
		}
		#endregion

		#region Body source and destination
		// The size of the upload source (stream or file) beside the buffered body.
		protected internal long b()
		{
			if (N != null)
			{
				try
				{
					return N.S != null && N.S.CanSeek ? N.S.Length - N.S.Position : 0L;
				}
				catch (NotSupportedException)
				{
					return 0L;
				}
			}
			if (!StringUtil.tt(goe))
			{
				System.IO.FileInfo info = new System.IO.FileInfo(goe);
				return info.Exists ? info.Length : 0L;
			}
			return 0L;
		}

		protected internal long GetUploadLength()
		{
			return b();
		}

		protected internal Task y(ContentStream stream)
		{
			N = stream;
			return Task.FromResult(0);
		}

		protected internal Task WriteDataAsync(ContentStream stream)
		{
			return y(stream);
		}

		protected internal void WriteData(ContentStream stream)
		{
			N = stream;
		}

		// The stream the response body goes to.
		protected internal void b(ContentStream stream)
		{
			outputStream = stream;
			outputOwned = false;
		}

		protected internal void SendData(ContentStream stream)
		{
			b(stream);
		}

		protected internal ContentStream t()
		{
			return outputStream;
		}

		// The local file the response body goes to.
		protected internal void t(string fileName)
		{
			w = fileName ?? "";
		}

		protected internal void J(string fileName)
		{
			goe = fileName ?? "";
		}

		protected internal string S()
		{
			return w;
		}

		// A destination for the body is set.
		protected internal bool H()
		{
			return outputStream != null || !StringUtil.tt(w);
		}

		// Closes a file opened for an earlier response.
		protected internal void l()
		{
			if (outputOwned && outputStream != null)
			{
				try
				{
					outputStream.Close();
				}
				catch (IOException)
				{
				}
				outputStream = null;
				outputOwned = false;
			}
		}

		// Opens the local file for the body, from the given offset on when resuming.
		protected internal void FindProxyHost(long offset)
		{
			if (outputStream != null || StringUtil.tt(w))
			{
				return;
			}
			FileStream file = new FileStream(w, offset > 0 ? FileMode.OpenOrCreate : FileMode.Create, FileAccess.Write);
			if (offset > 0)
			{
				file.Seek(offset, SeekOrigin.Begin);
			}
			outputStream = (ContentStream)(Stream)file;
			outputOwned = true;
		}

		// Writes body bytes to the destination.
		protected internal async Task n(byte[] data, int offset, int count, byte[] trailer)
		{
			if (outputStream == null)
			{
				FindProxyHost(0L);
			}
			if (outputStream != null)
			{
				if (count > 0)
				{
					outputStream.Write(data, offset, count);
				}
				if (trailer != null && trailer.Length > 0)
				{
					outputStream.Write(trailer, 0, trailer.Length);
				}
				await outputStream.FlushAsync();
			}
		}

		// The Transfer event for a part of a buffer.
		protected internal void y(int direction, long transferred, byte[] data, int offset, int count)
		{
			ReceiveData(direction, transferred, StringUtil.v(data, offset, count));
		}

		// The upload stream is closed after the transfer (CloseStreamAfterTransfer).
		protected internal bool Go()
		{
			return bvt;
		}

		// The largest chunk the connection reads at once (its max read size).
		protected internal long Bu()
		{
			return ((SocketConnection)engine).ThrowIfCancellationRequested();
		}
		#endregion
	}
}

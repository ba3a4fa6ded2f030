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
		protected internal ProgressTracker[] transferProgress = new ProgressTracker[] { new ProgressTracker(), new ProgressTracker() };
		protected internal AsyncHttp3Connection http3Session = null;
		protected internal Http2Session responseCache = null;
		protected internal KerberosTraceListener kerberosListener = null;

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
		protected internal string requestContentType = "";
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
		protected internal string extraHeaderText = "";
		protected internal string proxyAuthorization = "";
		protected internal string authorizationHeader = "";
		protected internal string authScheme = "";
		protected internal string credentialToken = "";
		protected internal string realm = "";
		protected internal string domain = "";
		protected internal string sessionId = "";
		protected internal string cookieDomain = "";
		protected internal int authSchemeId = 0;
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
		// HTTP/2 without TLS (no ALPN) is assumed.
		protected internal bool isProxyConnected = false;

		// request body
		protected internal byte[] bodyBytes = CryptoProviderBase.emptyBytes;
		protected internal ContentStream uploadSource = null;
		protected internal ContentStream uploadStream = null;
		protected internal string uploadFile = "";
		protected internal string attachedFile = "";
		protected internal bool closeStreamAfterTransfer = true;

		// response
		protected internal byte[] ResponseBody = null;
		protected internal string UserAgent = "";
		// The last line received: the engine's reply field that SendCommandAsync fills.
		protected internal string currentLine { get { return proxyHost; } set { proxyHost = value; } }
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
		protected internal long platformBytesReceived = 0L;
		protected internal byte[] crlfBuffer = new byte[2];
		protected internal bool isChunked = false;
		protected internal bool closeAfterSend = false;
		protected internal bool fT = false;
		protected internal int bxq = 0;
		protected internal ContentStream readStream = null;
		protected internal string localFile = "";
		protected internal string errorMessage = "";

		private ContentStream outputStream = null;
		private ContentStream outputFile = null;
		private bool chunkedUpload = false;

		protected HttpClientBase(object owner, object context) : base(owner, context)
		{
			eventSink = owner as IHttpEvents;
		}

		protected internal KerberosTraceListener kerberosSettings { get { return kerberosListener; } }
		protected internal MailHeaderCodec headerCodec { get { return settings; } }
		protected internal object syncLock { get { return syncObject; } }
		protected internal TcpConnection tcpConnection { get { return engine; } }
		// Header and cookie events are held back while set.
		protected internal object eventSuppressor = null;

		public static string NullToEmpty(string value) { return value ?? ""; }

		#region Virtuals of the HTTP layer
		public virtual Task StartAsync()
		{
			Reset();
			return Task.FromResult(0);
		}

		// Interrupts the request in progress: its waits end with error 301.
		public virtual Task FlushAsync()
		{
			SetError(new CodecException(301, "Interrupted."));
			return Task.FromResult(0);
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
			return SendInChunksAsync(bytes, kind);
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
		// Connected: the HTTP/3 session for version 3.0, the connection otherwise.
		public new bool IsConnected()
		{
			if (httpVersion.Equals("3.0") && http3Session != null)
			{
				return http3Session.IsConnected();
			}
			return IsConnected2();
		}

		// A disconnect is still in progress.
		protected internal bool IsDisconnecting()
		{
			return IsClosed();
		}

		protected internal string RemoteAddress()
		{
			return GetRemoteAddress();
		}

		// The SSL provider (SSLProvider setting).
		protected internal int CurrentSslProvider()
		{
			return GetSslProvider();
		}

		protected internal void UseSslProvider(int value)
		{
			SetSslProvider(value);
		}

		// The TLS start mode: 3 is plain text.
		protected internal int SecurityMode()
		{
			return GetSecurityMode();
		}

		// Connects to the remote host and port PrepareRequest set, reading held back until the request is sent.
		protected internal async Task EnsureConnectedAsync()
		{
			if (IsConnected2())
			{
				return;
			}
			await SetReceivingAsync(false);
			await ConnectOrDisconnectAsync(true, true);
		}

		// The URL's host is an IPv6 address.
		protected internal void SetUseIPv6(bool value)
		{
			engine.SetUseIPv6(value);
		}

		// Connects (true) or disconnects (false), as the Connected setting does.
		protected internal Task SetSslAsync(bool value)
		{
			return CloseAsync(value);
		}

		// Connects or disconnects; wait: until it is done.
		protected internal Task ConnectOrDisconnectAsync(bool connect, bool wait)
		{
			return NegotiateAsync(connect, wait);
		}

		// Lets the connection deliver what it has: waits what remains of the timeout (at most 20 ms at a
		// time), as loops that wait for a state change need.
		protected internal Task CloseAsync2()
		{
			return WaitForTimeoutAsync();
		}

		// Sends bytes in chunks of at most 64 KB.
		protected internal Task SendInChunksAsync(byte[] data, int kind)
		{
			return ChunkedWriteAsync(data, 0, data.Length, kind, 65536);
		}

		protected internal Task SendInChunksAsync(string text, int kind)
		{
			return SendInChunksAsync(StringUtil.GetBytes(text), kind);
		}

		protected internal Task SendInChunksAsync(byte[] data)
		{
			return SendInChunksAsync(data, 0);
		}

		protected internal Task WriteStringAsync(string text, int kind)
		{
			return SendInChunksAsync(text, kind);
		}

		protected internal Task WriteRawAsync(byte[] data, int kind)
		{
			return SendInChunksAsync(data, kind);
		}

		protected internal Task WriteBufferAsync(byte[] data, int offset, int count, int kind)
		{
			return ChunkedWriteAsync(data, offset, count, kind, 65536);
		}

		// Feeds bytes to the response side as if the connection had delivered them.
		protected internal Task WriteBodyAsync(byte[] data, bool endOfLine)
		{
			return OnResponseDataAsync(data, endOfLine);
		}

		// Received data is delivered (the connection's read flag).
		protected internal bool IsReceiving()
		{
			return base.IsConnected();
		}

		// Turns the delivery of received data on or off.
		protected internal Task SetReceivingAsync(bool enabled)
		{
			return NegotiateAsync(enabled);
		}

		protected internal Task ProcessPendingAsync(bool enabled)
		{
			return SetReceivingAsync(enabled);
		}

		// Line mode: received data arrives line by line (the connection's single-line mode).
		protected internal void SetLineMode(bool value)
		{
			SetEncrypted(value);
		}

		protected internal void SetHeaderMode(bool value)
		{
			SetLineMode(value);
		}

		// The terminator received data is split at.
		protected internal void SetLineTerminator(byte[] terminator)
		{
			ReceiveData(terminator);
		}

		protected internal void SetPendingBytes(byte[] terminator)
		{
			SetLineTerminator(terminator);
		}

		// Clears the last line received.
		protected internal void SetCurrentLine(string value)
		{
			currentLine = value ?? "";
		}

		// The size of the chunks read from the connection.
		protected internal void SetMaxReadSize(int size)
		{
			engine.SetMaxReadSize(size);
		}

		// A chunked request body is being written.
		protected internal void SetChunkedUpload(bool value)
		{
			chunkedUpload = value;
		}

		// HTTPErrorEncoding: the charset of the status line.
		protected internal string GetCodePage()
		{
			return GetTextEncoding();
		}

		protected internal string GetStatusLineCharset()
		{
			return GetCodePage();
		}

		// Reads a line of the response (or length bytes when above 0), decoded with the charset.
		protected internal Task<string> ReadLineAsync(int length, string charset)
		{
			return SendCommandAsync(length, charset);
		}

		protected internal Task<string> ReadResponseLineAsync(int index, string charset)
		{
			return ReadLineAsync(index, charset);
		}

		// The NTLM or Negotiate token for the scheme, user, password, target and challenge.
		protected internal string GetAuthToken(string scheme, string user, string password, string target, string challenge)
		{
			return ComputeAuthToken(scheme, user, password, target, challenge);
		}

		// KeepAlive: the connection is kept for the next request.
		protected internal bool GetKeepAlive()
		{
			return isConnected;
		}

		public new void SetKeepAlive(bool value)
		{
			if (IsConnected())
			{
				throw new CodecException(143, "KeepAlive cannot be set while connected.");
			}
			isConnected = value;
		}

		// ProxyExceptionsList of the connection.
		protected internal string GetProxyExceptionsList()
		{
			return GetSessionId();
		}

		// MaskSensitiveData of the connection: the authorization header is masked in the log.
		protected internal bool ShouldMaskSensitiveData()
		{
			return IsValidated();
		}

		// The diagnostic log of the NTLM authenticator.
		protected internal string u()
		{
			return GetAuthenticatorName();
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
			TaskHelper.WaitFor(CloseAsync2());
		}

		internal object SyncObject()
		{
			return syncObject;
		}

		internal Task SendRawTextAsync(string text)
		{
			return SendInChunksAsync(text, 1);
		}

		internal Task SendBufferAsync(byte[] data, int offset, int count, int kind)
		{
			return WriteBufferAsync(data, offset, count, kind);
		}

		internal void FireServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept)
		{
			FireSSLServerAuthentication(certEncoded, certSubject, certIssuer, status, accept);
		}

		// The end of a response on the platform client, reported like a disconnect.
		protected internal Task EndResponseAsync(CodecException error)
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
		protected internal long UploadSourceLength()
		{
			if (uploadSource != null)
			{
				try
				{
					try
					{
						Stream stream = uploadSource.UnderlyingStream;
						if (stream.Length == 0L && stream.Position == 0L && stream is MemoryStream && uploadSource.Available() > 0) return uploadSource.Available();
						return stream.Length - stream.Position;
					}
					catch (IOException)
					{
					}
					return uploadSource.Available();
				}
				catch (Exception)
				{
					return 0L;
				}
			}
			else if (!StringUtil.IsEmpty(uploadFile))
			{
				System.IO.FileInfo file = new System.IO.FileInfo(uploadFile);
				if (!file.Exists)
				{
					throw new CodecException(303, "Specified file does not exist.");
				}
				return file.Length;
			}
			return 0L;
		}

		protected internal long GetUploadLength()
		{
			return UploadSourceLength();
		}

		protected internal Task SetUploadStreamAsync(ContentStream stream)
		{
			uploadSource = stream;
			return Task.FromResult(0);
		}

		protected internal Task WriteDataAsync(ContentStream stream)
		{
			return SetUploadStreamAsync(stream);
		}

		protected internal void WriteData(ContentStream stream)
		{
			uploadSource = stream;
		}

		// The stream the response body goes to.
		protected internal void SetOutputStream(ContentStream stream)
		{
			outputStream = stream;
		}

		protected internal void SendData(ContentStream stream)
		{
			SetOutputStream(stream);
		}

		protected internal ContentStream GetOutputStream()
		{
			return outputStream;
		}

		// The local file the response body goes to (LocalFile); it replaces a stream.
		protected internal void SetLocalFileName(string fileName)
		{
			localFile = fileName ?? "";
			if (localFile.Length != 0)
			{
				outputStream = null;
			}
		}

		// The local file the request body is read from (AttachedFile); it replaces a stream.
		protected internal void SetAttachedFile(string fileName)
		{
			uploadFile = fileName ?? "";
			if (uploadFile.Length != 0)
			{
				uploadSource = null;
			}
		}

		protected internal string GetLocalFileName()
		{
			return localFile;
		}

		// A destination for the body is set.
		protected internal bool HasOutput()
		{
			return outputStream != null || localFile.Length != 0;
		}

		/// <summary>
		/// Ends the output of a response: the caller's stream is closed when
		/// CloseStreamAfterTransfer is set (and then released), the local file always.
		/// </summary>
		protected internal void CloseOutput()
		{
			if (outputStream != null && closeStreamAfterTransfer)
			{
				try
				{
					try
					{
						outputStream.Close();
					}
					catch (IOException)
					{
					}
				}
				finally
				{
					outputStream = null;
				}
			}
			if (outputFile != null)
			{
				try
				{
					try
					{
						outputFile.Close();
					}
					catch (IOException)
					{
					}
				}
				finally
				{
					outputFile = null;
				}
			}
		}

		// Opens the local file for the body: a new file from offset 0, or the existing one from the offset on.
		protected internal void FindProxyHost(long offset)
		{
			try
			{
				FileStream file = new FileStream(localFile, offset == 0L ? FileMode.Create : FileMode.OpenOrCreate, FileAccess.Write);
				if (offset > 0L)
				{
					file.Seek(offset, SeekOrigin.Begin);
				}
				outputFile = (ContentStream)(Stream)file;
			}
			catch (IOException)
			{
				throw new CodecException(304, "Cannot open/write file \"" + localFile + "\".");
			}
		}

		// Writes body bytes (and a trailer) to the caller's stream or the local file.
		protected internal async Task WriteOutputAsync(byte[] data, int offset, int count, byte[] trailer)
		{
			if (outputStream != null)
			{
				try
				{
					await outputStream.WriteAsync(data, offset, count);
					if (trailer.Length != 0)
					{
						await outputStream.WriteAsync(trailer, 0, trailer.Length);
					}
				}
				catch (IOException)
				{
					CloseOutput();
					throw new CodecException(304, "Cannot write to local stream.");
				}
			}
			else if (outputFile != null)
			{
				try
				{
					await outputFile.WriteAsync(data, offset, count);
					if (trailer.Length != 0)
					{
						await outputFile.WriteAsync(trailer, 0, trailer.Length);
					}
				}
				catch (IOException)
				{
					CloseOutput();
					throw new CodecException(304, "Cannot write file \"" + localFile + "\".");
				}
			}
		}

		// The Transfer event for a part of a buffer.
		protected internal void FireTransferPart(int direction, long transferred, byte[] data, int offset, int count)
		{
			ReceiveData(direction, transferred, StringUtil.SliceBytes(data, offset, count));
		}

		// The upload stream is closed after the transfer (CloseStreamAfterTransfer).
		protected internal bool GetCloseStreamAfterTransfer()
		{
			return closeStreamAfterTransfer;
		}

		// The largest chunk the connection reads at once (its max read size).
		protected internal long Bu()
		{
			return ((SocketConnection)engine).ThrowIfCancellationRequested();
		}
		#endregion
	}
}

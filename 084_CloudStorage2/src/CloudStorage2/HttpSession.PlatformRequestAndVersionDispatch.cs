/*
 * Sends one HTTP request through the platform HttpWebRequest and reads its reply, and
 * ExecuteRequestAsync picks which request routine to run from the httpVersion string.
 * SendHeadersAsync first builds the request from session state: process-wide TLS flags, URL,
 * credentials, timeouts, headers parsed from ExecuteAsync text, and proxy. When streaming, it then
 * uploads bodyBytes followed by a source stream. It waits for each asynchronous step by polling a
 * shared FlagHolder that is reset between the request-stream and response waits. Status and
 * headers are recorded, and the body is routed by BufferOffset to bodyOut or to WriteOutputAsync,
 * with transfer events framing both directions.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Threading.Tasks;

namespace CloudStorage2
{
	internal partial class HttpSession : HttpClientBase
	{
		internal async override Task SendHeadersAsync(string httpMethod, bool streaming)
		{
			// For example, if M() returns 30 and millisPerTimeoutUnit is 1000, both request
			// timeouts below become 30000 ms. If M() returns 0, they become -1, which
			// HttpWebRequest treats as no timeout.
			int timeout = ((ITimeoutSettings)this).M() * this.millisPerTimeoutUnit;
			// Each protocol enabled in sslOptions adds its own flag value here.
			// ServicePointManager.SecurityProtocol is changed only if at least one of them
			// matched.
			int protocols = 0;
			int sslOptions = this.GetSslOptions();
			if ((sslOptions & (int)SecurityProtocolType.Ssl3) == (int)SecurityProtocolType.Ssl3)
			{
				protocols |= 48;
			}
			if ((sslOptions & (int)SecurityProtocolType.Tls) == (int)SecurityProtocolType.Tls)
			{
				protocols |= 192;
			}
			// TLS 1.1 and 1.2 are added only when the running framework's SecurityProtocolType
			// defines those values.
			if (Enum.IsDefined(typeof(SecurityProtocolType), (int)SecurityProtocolType.Tls11))
			{
				if ((sslOptions & (int)SecurityProtocolType.Tls11) == (int)SecurityProtocolType.Tls11)
				{
					protocols |= 768;
				}
			}
			if (Enum.IsDefined(typeof(SecurityProtocolType), (int)SecurityProtocolType.Tls12))
			{
				if ((sslOptions & (int)SecurityProtocolType.Tls12) == (int)SecurityProtocolType.Tls12)
				{
					protocols |= 3072;
				}
			}
			if (protocols != 0)
			{
				// SecurityProtocol is a process-wide ServicePointManager setting, so this affects
				// every later request in the process, not just this one.
				ServicePointManager.SecurityProtocol = (SecurityProtocolType)protocols;
			}
			// The URL is assembled with hostName as the scheme, pathText as the host, port after a
			// colon, and lastHost appended unchanged as the rest.
			string url = this.hostName + "://" + this.pathText + ":" + ((object)this.port).ToString() + this.lastHost;
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new Uri(url));
			((WebRequest)request).Method = httpMethod;
			bool anonymous = false;
			// authSchemeId 2 sends the stored authorizationHeader as is. It also keeps the
			// anonymous flag false, so a parsed Authorization header is skipped later.
			if (this.authSchemeId == 2)
			{
				((NameValueCollection)((WebRequest)request).Headers)["Authorization"] = this.authorizationHeader;
			}
			// An empty user name with authSchemeId 4 or 5 means the current Windows logon is used. A
			// non-empty user name always wins. Anonymous is set only when no credentials are
			// attached and no Authorization header was added above.
			if ((this.acceptLanguage == null || this.acceptLanguage.Length == 0) && (this.authSchemeId == 4 || this.authSchemeId == 5))
			{
				((WebRequest)request).Credentials = 
					CredentialCache.DefaultCredentials;
			}
			else if (this.acceptLanguage != null && this.acceptLanguage.Length != 0)
			{
				((WebRequest)request).Credentials = 
					new NetworkCredential(this.acceptLanguage, this.acceptHeader, ((ConnectionHandler)this).hostName);
			}
			else if (this.authSchemeId != 2)
			{
				anonymous = true;
			}
			// HttpWebRequest needs either ContentLength or SendChunked before a body is written,
			// because AllowWriteStreamBuffering is turned off below.
			request.AllowAutoRedirect = this.retryCount != 0;
			request.SendChunked = this.allowAutoRedirect;
			request.KeepAlive = this.isConnected;
			request.PreAuthenticate = this.keepProxyAuth;
			if (this.acceptsGzip)
			{
				request.AutomaticDecompression = 
					DecompressionMethods.GZip | DecompressionMethods.Deflate;
			}
			((WebRequest)request).Timeout = ((timeout == 0) ? (-1) : timeout);
			request.ReadWriteTimeout = ((timeout == 0) ? (-1) : timeout);
			this.SetCertificateValidator(request);
			if (this.requestContentType != null && this.requestContentType.Length > 0)
			{
				((WebRequest)request).ContentType = this.requestContentType;
			}
			// With buffering off, uploaded bytes go straight to the connection instead of being
			// held in memory.
			request.AllowWriteStreamBuffering = false;
			this.ResponseBody = await this.DownloadBytesAsync(httpMethod);
			ObjectList2 vect = new ObjectList2();
			string text = await this.ExecuteAsync(httpMethod, false);
			// The header text from ExecuteAsync is split into name/value pairs and copied onto the
			// request. Headers that HttpWebRequest restricts are set through their properties, and
			// the rest go into the Headers collection.
			HeaderParser.ParseInto(vect, text);
			IEnumerator enumerator = vect.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					OptionPair head = (OptionPair)enumerator.Current;
					string header = head.GetName();
					switch (header)
					{
					case "Authorization":
					{
						// A parsed Authorization header is used only when the request is
						// anonymous. Otherwise it would clash with the credentials or the header
						// already set above.
						if (!anonymous)
						{
							continue;
						}
						break;
					}
					// These four headers are dropped because HttpWebRequest manages them itself,
					// from KeepAlive, the URI, the proxy and SendChunked.
					case "Connection":
					case "Host":
					case "Proxy-Authorization":
					case "Transfer-Encoding":
						continue;
					case "Accept":
						request.Accept = head.GetValue();
						continue;
					case "Content-Type":
						((WebRequest)request).ContentType = head.GetValue();
						continue;
					case "Content-Length":
						// Content-Length and the two date headers are parsed as they stand, so
						// malformed values throw out of SendHeadersAsync before anything is sent.
						request.ContentLength = long.Parse(head.GetValue());
						continue;
					case "If-Modified-Since":
						request.IfModifiedSince = DateTime.Parse(head.GetValue());
						continue;
					case "Referer":
						request.Referer = head.GetValue();
						continue;
					case "User-Agent":
						request.UserAgent = head.GetValue();
						continue;
					case "Date":
						request.Date = DateTime.Parse(head.GetValue());
						continue;
					}
					((NameValueCollection)((WebRequest)request).Headers)[head.GetName()] = head.GetValue();
				}
			}
			finally
			{
				(enumerator as IDisposable)?.Dispose();
			}
			bool proxyConfigured = false;
			// Proxy auto-detection takes precedence. Otherwise firewall types 1, 4 and 5 get an
			// explicit proxy, 0 means none, and any other type throws.
			if (this.credentials.AutoDetect())
			{
				((WebRequest)request).Proxy = WebProxy.GetDefaultProxy();
				proxyConfigured = true;
			}
			else
			{
				switch (this.credentials.FirewallType())
				{
				case 1:
				case 4:
				case 5:
					((WebRequest)request).Proxy = new WebProxy(this.credentials.Host(), this.credentials.Port());
					proxyConfigured = true;
					// Without a proxy user name, the current Windows logon is offered to the proxy
					// instead.
					if (this.credentials.User() != null && this.credentials.User().Length > 0)
					{
						((WebRequest)request).Proxy.Credentials = 
							new NetworkCredential(this.credentials.User(), this.credentials.Password());
					}
					else
					{
						((WebRequest)request).Proxy.Credentials = 
							CredentialCache.DefaultCredentials;
					}
					break;
				case 0:
					break;
				default:
					throw new CodecException(118, "Only HTTP/NTLM/NEGOTIATE firewall tunnels are support with platform client.");
				}
			}
			// ProxyManager is consulted only when the firewall settings produced no proxy. With no
			// host there either, the request's default proxy is left untouched.
			if (!proxyConfigured)
			{
				if (this.ProxyManager.IsPreAuthenticated())
				{
					((WebRequest)request).Proxy = WebProxy.GetDefaultProxy();
				}
				else if (!StringUtil.IsEmpty(this.ProxyManager.GetHost()))
				{
					((WebRequest)request).Proxy = new WebProxy(this.ProxyManager.GetHost(), this.ProxyManager.GetPort());
					if (!StringUtil.IsEmpty(this.ProxyManager.GetUserName()))
					{
						((WebRequest)request).Proxy.Credentials = 
							new NetworkCredential(this.ProxyManager.GetUserName(), this.ProxyManager.GetPassword());
					}
					else
					{
						((WebRequest)request).Proxy.Credentials = 
							CredentialCache.DefaultCredentials;
					}
				}
			}
			IAsyncResult ar = null;
			// The same FlagHolder is the state object for both asynchronous waits, so IsSet is
			// reset before the response wait.
			FlagHolder completion = new FlagHolder();
			if (streaming)
			{
				Stream stream = null;
				WebException streamError = null;
				try
				{
					ar = ((WebRequest)request).BeginGetRequestStream(this.OnAsyncComplete, completion);
					// The loop ends only once completion.IsSet becomes true. Each pass checks for
					// an abort request and awaits CloseAsync2 before checking again.
					while (!completion.IsSet)
					{
						this.AbortIfRequested(request);
						await this.CloseAsync2();
					}
					stream = ((WebRequest)request).EndGetRequestStream(ar);
					// ConnectAsync is told about success with null, or about failure with the
					// wrapped exception, before that exception is rethrown.
					await this.ConnectAsync(null);
				}
				catch (WebException ex3)
				{
					streamError = ex3;
				}
				if (streamError != null)
				{
					CodecException streamFailure = new CodecException((Exception)streamError, 151, "Cannot get HTTP request stream: " + CodecException.FormatMessage(streamError));
					await this.ConnectAsync(streamFailure);
					throw streamFailure;
				}
				Stream upStream = stream;
				try
				{
					Stream source = null;
					bool closeSource = false;
					string sourceName = "";
					// When the decompressor reports finished, the upload comes from
					// ReadResponseAsync and is always closed afterwards. The counters and start
					// event below apply only to the other branch.
					if (this.decompressor.IsFinished())
					{
						source = (Stream)await this.ReadResponseAsync();
						closeSource = true;
						sourceName = "DeflateStream";
					}
					else
					{
						source = (Stream)((HttpClientBase)this).uploadSource;
						// A caller-supplied uploadSource is closed only if noDelay is set. A file
						// opened here from uploadFile is always closed.
						closeSource = this.noDelay;
						sourceName = "UploadStream";
						if (source == null && this.uploadFile != null && this.uploadFile.Length > 0)
						{
							try
							{
								source = new FileStream(this.uploadFile, FileMode.Open, FileAccess.Read);
								sourceName = "AttachedFile";
								closeSource = true;
							}
							catch (IOException ex6)
							{
								throw new CodecException((Exception)ex6, 151, "Cannot open AttachedFile: " + CodecException.FormatMessage(ex6));
							}
						}
						((HttpClientBase)this).platformBytesReceived = 0L;
						// The expected total is the bodyBytes length plus the source length. For
						// example, 100 body bytes and a 5000-byte file give 5100.
						this.transferProgress[0].X = 0L;
						if (this.bodyBytes != null)
						{
							this.transferProgress[0].X += this.bodyBytes.Length;
						}
						if (source != null)
						{
							this.transferProgress[0].X += source.Length;
						}
						// Start and end events fire only for a known non-zero size or a chunked
						// upload, so an empty non-chunked upload raises no transfer events.
						if (this.transferProgress[0].X > 0 || this.isChunked)
						{
							this.FireStartTransfer(0);
						}
						if (this.bodyBytes != null)
						{
							try
							{
								int remaining = this.bodyBytes.Length;
								int startIndex = 0;
								// bodyBytes goes out in 4096-byte pieces. For example, 10000 bytes
								// are sent as 4096, 4096 and 1808, and an empty array never enters
								// the loop.
								int chunkSize = Math.Min(remaining, 4096);
								while (chunkSize > 0)
								{
									this.AbortIfRequested(request);
									upStream.Write(this.bodyBytes, startIndex, chunkSize);
									if (this.RequestHeaders != null)
									{
										// Every uploaded piece is also appended to RequestHeaders
										// when it is set.
										this.RequestHeaders.AppendBytes(this.bodyBytes, startIndex, chunkSize);
									}
									((HttpClientBase)this).platformBytesReceived += chunkSize;
									this.ReceiveData(0, ((HttpClientBase)this).platformBytesReceived, this.bodyBytes);
									remaining -= chunkSize;
									startIndex += chunkSize;
									chunkSize = Math.Min(remaining, 4096);
								}
							}
							catch (IOException ex8)
							{
								throw new CodecException((Exception)ex8, 151, "Cannot upload data: " + CodecException.FormatMessage(ex8));
							}
						}
					}
					if (source != null)
					{
						try
						{
							int bytesRead = 0;
							byte[] buf = new byte[4096];
							// The source is copied until Read returns 0. Each piece adds to
							// platformBytesReceived, which already includes any bodyBytes sent
							// above.
							while ((bytesRead = source.Read(buf, 0, buf.Length)) > 0)
							{
								this.AbortIfRequested(request);
								upStream.Write(buf, 0, bytesRead);
								if (this.RequestHeaders != null)
								{
									this.RequestHeaders.AppendBytes(buf, 0, bytesRead);
								}
								((HttpClientBase)this).platformBytesReceived += bytesRead;
								this.FireTransferPart(0, ((HttpClientBase)this).platformBytesReceived, buf, 0, bytesRead);
							}
						}
						catch (IOException ex10)
						{
							throw new CodecException((Exception)ex10, 151, "Cannot upload " + sourceName + ": " + CodecException.FormatMessage(ex10));
						}
						finally
						{
							if (closeSource)
							{
								source.Close();
							}
						}
					}
					if (this.transferProgress[0].X > 0 || this.isChunked)
					{
						this.FireEndTransfer(0);
					}
				}
				finally
				{
					((IDisposable)upStream)?.Dispose();
				}
			}
			else if (this.isChunked)
			{
				this.FireStartTransfer(0);
				this.FireEndTransfer(0);
			}
			int code = 0;
			string desc = "";
			completion.IsSet = false;
			HttpWebResponse response = null;
			CodecException pendingError = null;
			try
			{
				ar = ((WebRequest)request).BeginGetResponse(this.OnAsyncComplete, completion);
				while (!completion.IsSet)
				{
					this.AbortIfRequested(request);
					await this.CloseAsync2();
				}
				response = (HttpWebResponse)((WebRequest)request).EndGetResponse(ar);
			}
			catch (WebException ex11)
			{
				// A WebException that carries a response, such as an error status, is still
				// processed as a normal reply. Only failures with no response become errors.
				if (ex11.Response != null)
				{
					response = (HttpWebResponse)ex11.Response;
				}
				else
				{
					pendingError = new CodecException((Exception)ex11, 151, "Cannot retrieve HTTP response: " + CodecException.FormatMessage(ex11));
				}
			}
			catch (CodecException ex12)
			{
				pendingError = ex12;
			}
			catch (Exception ex13)
			{
				pendingError = new CodecException(ex13, 151, "Cannot retrieve HTTP response: " + CodecException.FormatMessage(ex13));
			}
			if (!streaming)
			{
				// In the streaming path ConnectAsync was already called after the request stream
				// was obtained, so here it is called only for non-streaming requests.
				await this.ConnectAsync(pendingError);
			}
			if (pendingError != null)
			{
				throw pendingError;
			}
			HttpWebResponse hrp = response;
			try
			{
				code = (int)response.StatusCode;
				desc = response.StatusDescription;
				this.FireStatus(this.GetHttpVersion(), code, desc);
				// The status line is kept in UserAgent. For example, version 1.1 with code 404
				// "Not Found" gives "HTTP/1.1 404 Not Found".
				this.UserAgent = "HTTP/" + this.GetHttpVersion() + " " + code.ToString() + " " + desc;
				vect.Clear();
				this.headersOut.Discard();
				foreach (string key in response.Headers.Keys)
				{
					string[] values = response.Headers.GetValues(key);
					// A header with several values produces one "key: value" CRLF line per value,
					// encoded in the configured charset, and each value is also passed to
					// ProcessResponseHeader.
					for (int i = 0; i < values.Length; i++)
					{
						string value = values[i];
						this.headersOut.AddBytes(StringUtil.ToCharsetBytes(key + ": " + value + "\r\n", this.settings.GetCharset()));
						this.ProcessResponseHeader(key, value);
					}
				}
				try
				{
					int bytesRead2 = 0;
					Stream inStream = response.GetResponseStream();
					try
					{
						((HttpClientBase)this).CloseOutput();
						this.bodyOut.Empty();
						if (((HttpClientBase)this).HasOutput())
						{
							// BufferOffset selects where the body goes. A value of 2 sends it
							// through WriteOutputAsync, 1 writes it to bodyOut, and 0, set after a decode
							// failure, stops delivering the remaining bytes.
							this.BufferOffset = 2;
							if (((HttpClientBase)this).localFile != null && ((HttpClientBase)this).localFile.Length > 0)
							{
								this.FindProxyHost(this.GetCachedLength());
							}
						}
						else
						{
							this.BufferOffset = 1;
						}
						byte[] buf2 = new byte[4096];
						this.FireStartTransfer(1);
						while ((bytesRead2 = inStream.Read(buf2, 0, buf2.Length)) > 0)
						{
							this.AbortIfRequested(request);
							this.bytesReceived2 += bytesRead2;
							this.bytesReceived += bytesRead2;
							if (this.BufferOffset == 1)
							{
								if (this.contentOffset > 0)
								{
									// bytesReceived2 minus this read is the count before the read,
									// so the body is capped at contentOffset. For example, with
									// 5000 and the counter starting at 0, reads of 4096 keep 4096,
									// then 904, then 0.
									bytesRead2 = (int)Math.Max(0L, Math.Min((long)bytesRead2, this.contentOffset - (this.bytesReceived2 - bytesRead2)));
								}
								if (bytesRead2 > 0)
								{
									this.bodyOut.AppendBytes(buf2, 0, bytesRead2);
								}
								// ReceiveData is called even when the cap left zero bytes, so
								// progress keeps being reported past the limit.
								this.ReceiveData(1, this.bytesReceived2, StringUtil.SliceBytes(buf2, 0, bytesRead2));
							}
							else if (this.BufferOffset == 2)
							{
								try
								{
									await this.WriteOutputAsync(buf2, 0, bytesRead2, CryptoProviderBase.emptyBytes);
									this.ReceiveData(1, this.bytesReceived2, CryptoProviderBase.emptyBytes);
								}
								catch (CodecException ex30)
								{
									// After a write failure the loop keeps draining the stream and
									// the counters keep growing, but nothing more is delivered.
									this.BufferOffset = 0;
									this.SetError(ex30);
									this.ReportError(ex30);
								}
							}
						}
						this.FireEndTransfer(1);
					}
					finally
					{
						((IDisposable)inStream)?.Dispose();
					}
					// EndResponseAsync is told about success with null. On any failure while
					// reading, the error is wrapped with code 163, passed to it, and then thrown.
					await this.EndResponseAsync(null);
				}
				catch (Exception ex32)
				{
					CodecException ex33 = new CodecException(ex32, 163, "HTTP protocol error. Cannot read reply: " + CodecException.FormatMessage(ex32));
					await this.EndResponseAsync(ex33);
					throw ex33;
				}
				finally
				{
					// ValidateResponseStatus runs whether reading succeeded or failed, after
					// EndResponseAsync has been called.
					this.ValidateResponseStatus();
				}
			}
			finally
			{
				((IDisposable)hrp)?.Dispose();
			}
		}

		internal async Task ExecuteRequestAsync(string httpMethod, bool includeBody)
		{
			this.ValidateHttpVersion(this.httpVersion);
			this.LogDetail("HTTP Method: " + httpMethod, "Info");
			this.LogDetail("HTTP Version: " + this.httpVersion, "Info");
			// localAddress takes the validated version string.
			this.localAddress = this.httpVersion;
			if (!this.IsConnected())
			{
				// A session that is not connected starts with an empty client id.
				this.SetClientId("");
			}
			this.LogDebug("UsePlatformHTTPClient: " + this.isAuthenticated.ToString(), "Info");
			this.LogDebug("UseInternalSecurityAPI: " + (this.httpVersion.Equals("3.0") || this.HasStatusFlags()).ToString(), "Info");
			// Versions "2.0" and "3.0" each have their own routine, and any other validated
			// version goes to ReceiveResponseAsync.
			if (this.httpVersion.Equals("2.0"))
			{
				await this.SendBodyAsync(httpMethod, includeBody);
			}
			else if (this.httpVersion.Equals("3.0"))
			{
				await this.SendTextAsync(httpMethod, includeBody);
			}
			else
			{
				await this.ReceiveResponseAsync(httpMethod, includeBody);
			}
		}
	}
}

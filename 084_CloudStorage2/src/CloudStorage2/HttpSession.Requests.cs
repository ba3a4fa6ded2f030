using System;
using System.Globalization;
using System.Threading.Tasks;

namespace CloudStorage2
{
	internal partial class HttpSession : HttpClientBase
	{
		// The Negotiate token is a Kerberos one.
		private bool kerberosToken = false;

		public HttpSession(object owner, object context) : base(owner, context)
		{
			responseCache = new Http2Session(this);
			kerberosListener = new KerberosTraceListener(null, context, this);
		}

		#region Request
		// The request method of an action code (the codes of TransferEngine.HttpAction).
		private string GetActionVerb(int action)
		{
			switch (action)
			{
				case 1: return "GET";
				case 2: return "POST";
				case 3: return "HEAD";
				case 5: return "PUT";
				case 6: return "DELETE";
				case 7: return "PATCH";
				default: return "GET";
			}
		}

		/// <summary>
		/// Sends the request of the action code (0 interrupts) and reads the response; errors are
		/// collected with SetError, redirects (FollowRedirects, MaxRedirectAttempts, Redirect event)
		/// and authentication challenges are answered with a new request, and the error left at the
		/// end is thrown.
		/// </summary>
		internal async Task DrainResponseAsync(int action)
		{
			try
			{
				await ExecuteActionAsync(action);
			}
			finally
			{
				authAttempts = 0;
			}
		}

		private async Task ExecuteActionAsync(int action)
		{
			if (action == 0)
			{
				await InterruptAsync();
				return;
			}
			if (redirectCount != 0)
			{
				throw new CodecException(143, "Busy performing other action.");
			}
			LogDetail("URL: " + GetUrl(), "Info");
			LogDebug("UseFIPSCompliantAPI: " + CryptoProviderBase.useFipsCompliant, "Info");
			redirectCount = action;
			int redirectsLeft = maxRedirects;
			bool closeConnection = false;
			try
			{
				while (true)
				{
					// Action 4 clears the request state (URL unless PreserveConnection, body, headers).
					if (redirectCount == 4)
					{
						ResetState2();
						return;
					}
					SetError(null);
					string challenge = realm;
					string proxyChallenge = domain;
					string verb = GetActionVerb(redirectCount);
					try
					{
						await BeginRequestAsync(verb);
						if (challenge.Length > 0 && authorizationHeader.Length == 0)
						{
							SetError(new CodecException(160, "Server requires authentication but valid authorization credentials could not be found."));
						}
						else if (proxyChallenge.Length > 0 && ProxyManager.AuthorizationHeader.Length == 0)
						{
							SetError(new CodecException(160, "Server requires proxy authentication but valid proxy authorization credentials could not be found."));
						}
						else
						{
							await ExecuteRequestAsync(verb, redirectCount == 2 || redirectCount == 5 || redirectCount == 7);
						}
					}
					catch (CodecException ex)
					{
						SetError(ex);
					}
					bool reuse = isConnected;
					if (reuse)
					{
						OptionPair connection = HeaderParser.FindHeader(headers, "Connection");
						reuse = connection == null || !StringUtil.EqualsNoCase(connection.GetValue(), "close");
					}
					bool[] dropConnection = new bool[] { !reuse };
					bool retry = false;
					bool authRetry = false;
					CodecException error = GetError();
					if (error != null)
					{
						switch (error.GetCode())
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
								else if (HandleAuthChallenge(dropConnection))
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
					closeConnection = !((reuse || dropConnection[0]) | authRetry);
					if (dropConnection[0])
					{
						await ConnectOrDisconnectAsync(false, false);
						closeConnection = true;
					}
					if (!retry)
					{
						break;
					}
				}
			}
			finally
			{
				if (closeConnection)
				{
					// The server closes a connection that is not kept alive; it is waited for up to the timeout.
					int remaining = ((ITimeoutSettings)this).M() * 1000;
					while (remaining > 0 && IsConnected())
					{
						await CloseAsync2();
						remaining -= 50;
					}
				}
				redirectCount = 0;
				redirectLocation = "";
				realm = "";
				domain = "";
				decompressor.Reset();
				CloseOutput();
			}
			ThrowPendingErrors();
		}

		/// <summary>
		/// Follows the redirect location of the response when FollowRedirects allows it (1 always,
		/// 2 to the same scheme) and the Redirect event accepts it.
		/// </summary>
		private bool TryRedirect(int redirectsLeft)
		{
			if (redirectLocation.Length != 0)
			{
				bool follow = false;
				switch (retryCount)
				{
					case 1:
						follow = true;
						break;
					case 2:
						string[] scheme = new string[] { hostName };
						string[] host = new string[] { pathText };
						string[] path = new string[] { lastHost };
						string[] query = new string[] { "" };
						string[] user = new string[] { "" };
						string[] password = new string[] { "" };
						int[] redirectPort = new int[] { port };
						bool[] ipv6 = new bool[1];
						StringUtil.SplitUrl(redirectLocation, scheme, host, path, query, user, password, redirectPort, ipv6, true, autoDecompress, sendChunked, allowRedirect, PlainScheme, 80, SecureScheme, 443, ((CryptoProviderBase)this).GetCharset(), proxySettings);
						follow = StringUtil.EqualsNoCase(hostName, scheme[0]);
						break;
				}
				if (follow)
				{
					if (redirectsLeft > 0)
					{
						bool[] accept = new bool[] { true };
						FireFlags(redirectLocation, accept);
						if (accept[0])
						{
							SetError(null);
							ApplyUrl(redirectLocation, true);
						}
						return accept[0];
					}
					SetError(null);
					SetError(new CodecException(310, "There were too many redirects."));
					return false;
				}
			}
			else
			{
				string code = "";
				try
				{
					code = ParseStatusCode(UserAgent);
				}
				catch (Exception)
				{
				}
				int action = redirectCount;
				if (retryCount != 0 && (action == 1 || action == 3 || action == 2 || action == 7) && code.StartsWith("3", StringComparison.Ordinal) && !code.Equals("304") && !code.Equals("305"))
				{
					SetError(null);
					SetError(new CodecException(151, "HTTP protocol error. Expected header 'redirectlocation' was not found."));
				}
			}
			return false;
		}

		private Task ReadTextAsync(string method)
		{
			return BeginRequestAsync(method);
		}

		/// <summary>
		/// Sets up a new connection for the request: checks the URL, takes a proxy from the proxy
		/// auto-config URL when UseProxyAutoConfigURL is on, leaves hosts of the ProxyExceptionsList
		/// alone, and either sends the requests to the proxy (absolute URIs) or has the connection
		/// tunnel through it (ProxySSL 3, the default of secure URLs); TLS for the secure scheme or as
		/// ProxySSL says.
		/// </summary>
		private void PrepareRequest(string method)
		{
			if (pathText.Length == 0)
			{
				throw new CodecException(152, "No server specified in URL.");
			}
			bool secure = StringUtil.EqualsNoCase(hostName, SecureScheme);
			if (!secure && !StringUtil.EqualsNoCase(hostName, PlainScheme))
			{
				throw new CodecException(153, "Specified URLScheme (" + hostName + ") is invalid.");
			}
			string message = "Sending Request: " + method + " (HTTP " + httpVersion + ") to " + GetUrl();
			string viaText = "";
			string autoProxy = "";
			FirewallSettings firewall = GetProxySettings();
			if ((ProxyManager.IsPreAuthenticated() || firewall.GetAutoDetect()) && logTransfer)
			{
				TextBuilder3 log = new TextBuilder3();
				autoProxy = ProxyAuthenticator.CreateAuthHeader(proxyAddress, log);
				foreach (string line in log.AsString().Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
				{
					LogDetail(line, "Info");
				}
				if (autoProxy.Length > 0)
				{
					string proxy = autoProxy.Split(';')[0].Trim();
					int colon = proxy.LastIndexOf(':');
					firewall.SetPort(int.Parse(proxy.Substring(colon + 1), CultureInfo.InvariantCulture));
					if (proxy.StartsWith("https://", StringComparison.Ordinal))
					{
						firewall.SetHost(proxy.Substring(8, colon - 8));
						firewall.SetFirewallType(1);
					}
					else if (proxy.StartsWith("PROXY ", StringComparison.Ordinal))
					{
						firewall.SetHost(proxy.Substring(6, colon - 6));
						firewall.SetFirewallType(1);
					}
					else if (proxy.StartsWith("SOCKS ", StringComparison.Ordinal))
					{
						firewall.SetHost(proxy.Substring(6, colon - 6));
						firewall.SetFirewallType(3);
					}
					else
					{
						firewall.SetHost(proxy.Substring(0, colon));
						firewall.SetFirewallType(3);
					}
				}
			}
			if (autoProxy.Length == 0 && ProxyManager.IsPreAuthenticated())
			{
				if (!ProxyAuthenticator.IsProxyBypassed(pathText, port, hostName))
				{
					// The connection takes the system proxy when it connects.
					firewall.SetAutoDetect(true);
				}
				else
				{
					firewall.SetFirewallType(0);
					if (ProxyManager.GetHost().Length > 0)
					{
						ProxyManager.SetHost("");
					}
				}
			}
			bool bypassed = ProxyAuthenticator.MatchesBypassList(GetProxyExceptionsList(), pathText, port, hostName);
			firewall.SetEnabled(!bypassed);
			ProxyManager.SetEnabled(!bypassed);
			if (ProxyManager.GetHost().Length > 0 && ProxyManager.GetModeOrDefault(secure) != 3 && !bypassed)
			{
				firewall.SetFirewallType(0);
				SetRemoteHost(ProxyManager.GetHost());
				SetRemotePort(ProxyManager.GetPort());
				viaText = " via proxy server '" + ProxyManager.GetHost() + ":" + ProxyManager.GetPort() + "' with credentials '" + ProxyManager.GetUserName() + "\\" + MaskPassword(ProxyManager.GetPassword()) + "' (" + ProxyManager.GetSchemeName() + ")";
			}
			else
			{
				SetRemoteHost(pathText);
				SetRemotePort(port);
			}
			if (!StringUtil.IsEmpty(DefaultUserAgent))
			{
				firewall.SetStatusText(DefaultUserAgent);
			}
			SetSecurityMode(secure ? 1 : 3);
			if (ProxyManager.GetHost().Length > 0 && !bypassed)
			{
				switch (ProxyManager.GetModeOrDefault(secure))
				{
					case 1:
						SetSecurityMode(1);
						break;
					case 2:
						SetSecurityMode(3);
						break;
					case 3:
						switch (ProxyManager.GetScheme())
						{
							case 0:
							case 3:
								firewall.SetFirewallType(1);
								break;
							case 1:
								firewall.SetFirewallType(8);
								break;
							case 4:
								firewall.SetFirewallType(4);
								break;
							case 5:
								firewall.SetFirewallType(5);
								break;
						}
						firewall.SetHost(ProxyManager.GetHost());
						firewall.SetPort(ProxyManager.GetPort());
						firewall.SetUser(ProxyManager.GetUserName());
						firewall.SetPassword(ProxyManager.GetPassword());
						break;
				}
			}
			if (firewall.GetFirewallType() != 0 && !bypassed)
			{
				viaText = " via proxy server '" + firewall.GetHost() + ":" + firewall.GetPort() + "' with credentials '" + firewall.GetUser() + "\\" + MaskPassword(firewall.GetPassword()) + "' (" + ProxyManager.GetSchemeName() + ")";
			}
			LogInfo(message + viaText);
		}

		private Task FailAsync(Exception error)
		{
			return ReadResponseAsync(error);
		}

		// The length of the compressed request body.
		private new async Task<long> ReadLineAsync()
		{
			ContentStream compressed = await GetPostData();
			return compressed != null && compressed.UnderlyingStream != null && compressed.UnderlyingStream.CanSeek ? compressed.UnderlyingStream.Length : 0L;
		}

		private Task<ContentStream> ReadResponseAsync()
		{
			return GetPostData();
		}

		// The request body goes out now: with PostDataAfterNegotiate it waits for the answer to the
		// Digest or NTLM/Negotiate challenge (a Kerberos token needs no second leg).
		private bool NeedsAuthentication()
		{
			if (!autoAuthenticate)
			{
				return true;
			}
			if (isAuthenticated)
			{
				return true;
			}
			switch (authSchemeId)
			{
				case 1:
					return authAttempts > 0 || (reuseConnection && authorizationHeader.Length > 0);
				case 4:
				case 5:
					if (authSchemeId == 5 && kerberosToken)
					{
						return true;
					}
					return credentialToken != null && credentialToken.Length > 0;
			}
			return true;
		}

		// HTTPMethodOverride: the request line says POST and the verb goes in a header (HTTP/1.x only).
		private bool UsesHttp1()
		{
			return sendFullUrl && !httpVersion.Equals("2.0") && !httpVersion.Equals("3.0");
		}

		protected internal virtual void OnHeaders(TextBuilder2 headerWriter)
		{
		}

		private bool IsSecureUrl()
		{
			return StringUtil.EqualsNoCase(hostName, SecureScheme);
		}

		public void SetPipelining(bool value)
		{
			SetUseChunkedEncoding(value);
		}

		public void SetAuthorizationString(string value)
		{
			authorizationHeader = value ?? "";
		}

		public string GetAuthorizationString()
		{
			return authorizationHeader;
		}

		/// <summary>
		/// Builds the Authorization header of the AuthScheme from the user and password when
		/// CalculateAuthorization is on: Basic at once, Digest once a challenge is in (or with
		/// ReuseDigest), NTLM and Negotiate with PreAuthenticate or once challenged (Negotiate falls
		/// back to NTLM with AllowNTLMFallback when the server offers NTLM; with UseInternalKerberos or
		/// a keytab the Kerberos client makes the token). A header set directly (scheme 2) is kept.
		/// </summary>
		private async Task ApplyAuthenticationAsync(bool logIt)
		{
			if (!logProxyAuth)
			{
				return;
			}
			kerberosToken = false;
			string user = acceptLanguage;
			string password = acceptHeader;
			int scheme = authSchemeId;
			if (headersSent && scheme == 5 && realm.ToLower(CultureInfo.InvariantCulture).IndexOf("ntlm", StringComparison.Ordinal) > -1)
			{
				scheme = 4;
			}
			if (!IsConnected())
			{
				credentialToken = "";
			}
			switch (scheme)
			{
				case 0:
					authorizationHeader = "";
					if (user.Length != 0 || password.Length != 0)
					{
						if (logIt) LogDetail("AuthScheme: Basic", "Info");
						authorizationHeader = "Basic " + Convert.ToBase64String(StringUtil.GetBytes(user + ":" + password));
					}
					break;
				case 1:
					authorizationHeader = "";
					if ((user.Length != 0 || password.Length != 0) && (realm.Length > 0 || reuseConnection))
					{
						if (logIt) LogDetail("AuthScheme: Digest", "Info");
						digestAuth.SetCredentials(user, password);
						digestAuth.SetRequest(hostKey, GetLastHost(), GetBody());
						authorizationHeader = digestAuth.BuildAuthorizationHeader();
					}
					break;
				case 4:
					authorizationHeader = "";
					if ((keepProxyAuth && credentialToken.Length == 0) || realm.Length > 0)
					{
						if (logIt) LogDetail("AuthScheme: NTLM", "Info");
						string ntlmScheme = authScheme.Length > 0 ? authScheme : "NTLM";
						authorizationHeader = ntlmScheme + " " + GetAuthToken(ntlmScheme, user, password, pathText, credentialToken);
						if (logIt) LogDetail(u(), "Info");
					}
					break;
				case 5:
					authorizationHeader = "";
					if (keepProxyAuth || realm.Length > 0)
					{
						if (logIt) LogDetail("AuthScheme: Negotiate", "Info");
						string spn = GetServicePrincipalName();
						if (StringUtil.IsEmpty(spn))
						{
							spn = "HTTP/" + pathText;
						}
						string token;
						if (streamClosed || !StringUtil.IsEmpty(kerberosSettings.GetKeytabFile()))
						{
							if (StringUtil.IsEmpty(kerberosSettings.GetKeytabFile()) && StringUtil.IsEmpty(kerberosSettings.GetCacheFile()))
							{
								kerberosSettings.SetPassword(password);
							}
							kerberosSettings.SetSpn(spn);
							kerberosSettings.SetUser(user);
							if (StringUtil.IsEmpty(kerberosSettings.GetKdcHost()))
							{
								kerberosSettings.SetKdcHost(pathText);
							}
							await kerberosSettings.AuthenticateAsync();
							token = Convert.ToBase64String(BuildNegotiateToken(kerberosSettings.GetTicket()));
						}
						else
						{
							token = GetAuthToken("Negotiate", user, password, spn, credentialToken);
							if (logIt) LogDetail(u(), "Info");
						}
						kerberosToken = NtlmAuthenticator2.IsKerberosToken(token);
						authorizationHeader = "Negotiate " + token;
					}
					break;
			}
			if (logIt)
			{
				LogDetail("Authorization: " + MaskCredentials(authorizationHeader), "Info");
			}
		}

		// KerberosSPN of the connection; empty means HTTP/host.
		private string GetServicePrincipalName()
		{
			return GetCustomData();
		}

		// UseNTLMv2 of the connection.
		private bool RequiresSessionKey()
		{
			return IsUseNtlmV2();
		}
		#endregion

		#region Cookies and headers
		private int IndexOfCookie(Cookie2 cookie)
		{
			for (int i = 0; i < cookies.Count; i++)
			{
				if (cookie.Equals(cookies[i]))
				{
					return i;
				}
			}
			return -1;
		}

		// On a change of URL only the cookies added by the caller stay, unless DontClearCookiesOnUrlChange is set.
		public void RemoveExpiredCookies()
		{
			if (cookiesDisabled || cookies.Count == 0)
			{
				return;
			}
			for (int i = cookies.Count - 1; i >= 0; i--)
			{
				Cookie2 cookie = (Cookie2)cookies[i];
				if (cookie == null || !cookie.IsSession())
				{
					cookies.RemoveAt(i);
				}
			}
		}

		// The values of the header fields named in the comma-separated list are masked.
		private string MaskSensitiveHeaders(string text, string fieldList)
		{
			if (StringUtil.IsEmpty(fieldList))
			{
				return text;
			}
			string[] fields = fieldList.Split(',');
			string[] lines = text.Split(new string[] { "\r\n" }, StringSplitOptions.None);
			for (int i = 0; i < lines.Length; i++)
			{
				int colon = lines[i].IndexOf(':');
				if (colon <= 0)
				{
					continue;
				}
				string name = lines[i].Substring(0, colon).Trim();
				foreach (string field in fields)
				{
					if (string.Equals(field.Trim(), name, StringComparison.OrdinalIgnoreCase))
					{
						lines[i] = lines[i].Substring(0, colon + 1) + " ******";
						break;
					}
				}
			}
			return string.Join("\r\n", lines);
		}
		#endregion

		#region Kerberos
		private Task<string> ReadHeadersAsync()
		{
			return IssueKerberosTokenAsync();
		}

		private Task<string> ReadBodyAsync()
		{
			return IssueNtlmTokenAsync();
		}
		#endregion

		#region HTTP/2 and HTTP/3 responses
		/// <summary>
		/// A decoded HTTP/2 or HTTP/3 response event: 0 one header (name, value), 1 the end of the
		/// headers, 2 body data, 3 the end of the stream.
		/// </summary>
		internal Task SendMessageAsync(int kind, object data)
		{
			return HandleResponseEventAsync(kind, data);
		}
		#endregion

		#region HTTP layer hooks
		public override async Task StartAsync()
		{
			await base.StartAsync();
			ResetState2();
		}

		protected internal override Task<string> SendRequestAsync(ApiRequest request)
		{
			return ConfigAsync(request);
		}

		protected internal override Task OnResponseDataAsync(byte[] data, bool endOfLine)
		{
			return ProcessResponseDataAsync(data, endOfLine);
		}

		// The Connected event of the connection.
		public override Task ExpectReplyAsync(int code, string description)
		{
			return SendAsync(code, description);
		}

		// The Disconnected event of the connection.
		public override Task SendReplyAsync(int code, string description)
		{
			return LogAsync(code, description);
		}
		#endregion
	}
}

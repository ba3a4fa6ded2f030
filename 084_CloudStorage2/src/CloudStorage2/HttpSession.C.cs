using System;
using System.Globalization;
using System.Threading.Tasks;

namespace CloudStorage2
{
	internal partial class HttpSession : HttpClientBase
	{
		public HttpSession(object owner, object context) : base(owner, context)
		{
			responseCache = new Http2Session(this);
			gap = new KerberosTraceListener(null, context, this);
		}

		#region Request
		// The request method of an action code (the codes of TransferEngine.HttpAction; 4 sends the
		// verb set by SetRequestVerb).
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
				default: return originalUrl.Length > 0 ? originalUrl : "GET";
			}
		}

		/// <summary>
		/// Sends the request for the action code and reads the response, following redirects and
		/// answering authentication challenges up to MaxRedirectAttempts times.
		/// </summary>
		internal async Task DrainResponseAsync(int action)
		{
			redirectCount = action;
			int attempts = 0;
			try
			{
				while (true)
				{
					string verb = GetActionVerb(redirectCount);
					CodecException failure = null;
					await BeginRequestAsync(verb);
					try
					{
						await ExecuteRequestAsync(verb, redirectCount == 2 || redirectCount == 4 || redirectCount == 5 || redirectCount == 7);
					}
					catch (CodecException ex)
					{
						failure = ex;
					}
					// The local file of this response is complete.
					l();
					bool[] closeConnection = new bool[1];
					if (redirectLocation.Length > 0 && retryCount != 0 && attempts < maxRedirects)
					{
						string location = redirectLocation;
						// FollowRedirects: 1 always, 2 only to the same scheme; the Redirect event may change it.
						bool sameScheme = location.IndexOf("://", StringComparison.Ordinal) < 0 || location.StartsWith(hostName + "://", StringComparison.OrdinalIgnoreCase);
						bool[] accept = new bool[] { retryCount == 1 || (retryCount == 2 && sameScheme) };
						if (eventSink != null)
						{
							eventSink.FireRedirect(location, accept);
						}
						if (accept[0])
						{
							// ApplyUrl closes the connection when host, port or scheme change.
							attempts++;
							ApplyUrl(location, true);
							continue;
						}
					}
					if (failure != null && HandleAuthChallenge(closeConnection) && attempts < maxRedirects)
					{
						attempts++;
						if (closeConnection[0])
						{
							await H(false, false);
						}
						continue;
					}
					if (failure != null)
					{
						throw failure;
					}
					return;
				}
			}
			finally
			{
				redirectCount = 0;
				l();
			}
		}

		private Task ReadTextAsync(string method)
		{
			return BeginRequestAsync(method);
		}

		// Logs the target of a request that opens a new connection.
		private void PrepareRequest(string method)
		{
			hostKey = method;
			LogInfo("Connecting to " + pathText + ":" + port.ToString() + ". Sending Request: " + method + " (HTTP " + httpVersion + ") to " + GetUrl());
		}

		private Task FailAsync(Exception error)
		{
			return ReadResponseAsync(error);
		}

		// The length of the compressed request body.
		private new async Task<long> ReadLineAsync()
		{
			ContentStream compressed = await GetPostData();
			return compressed != null && compressed.S != null && compressed.S.CanSeek ? compressed.S.Length : 0L;
		}

		private Task<ContentStream> ReadResponseAsync()
		{
			return GetPostData();
		}

		// The request body goes out now: during the first leg of an NTLM or Negotiate handshake it
		// waits unless PostDataAfterNegotiate is off.
		private bool NeedsAuthentication()
		{
			return !(autoAuthenticate && followRedirects && (gog == 4 || gog == 5) && authorizationHeader.Length > 0 && credentialToken.Length == 0);
		}

		// HTTPMethodOverride: the request line says POST and the verb goes in a header.
		private bool UsesHttp1()
		{
			return sendFullUrl;
		}

		protected internal virtual void OnHeaders(TextBuilder2 headerWriter)
		{
		}

		private bool IsSecureUrl()
		{
			return StringUtil.op(hostName, SecureScheme);
		}

		public void SetPipelining(bool value)
		{
			SetPipelined(value);
		}

		public void SetPostData(string value)
		{
			authorizationHeader = value ?? "";
		}

		public string GetAuthorizationString()
		{
			return authorizationHeader;
		}

		/// <summary>
		/// Builds the Authorization header of the selected scheme from the user and password: Basic
		/// at once, Digest and NTLM/Negotiate once the server's challenge is in. A header set
		/// directly (scheme 2) is kept.
		/// </summary>
		private async Task ApplyAuthenticationAsync(bool forRequest)
		{
			string user = acceptLanguage;
			string password = acceptHeader;
			switch (gog)
			{
				case 0: // Basic
					if (user.Length > 0 || password.Length > 0)
					{
						authorizationHeader = "Basic " + Convert.ToBase64String(StringUtil.GetBytes(user + ":" + password));
					}
					break;
				case 1: // Digest
					if ((user.Length > 0 || password.Length > 0) && realm.Length > 0)
					{
						digestAuth.SetCredentials(user, password);
						digestAuth.SetRequest(hostKey, GetLastHost(), GetBody());
						authorizationHeader = digestAuth.BuildAuthorizationHeader();
						if (forRequest)
						{
							authAttempts++;
						}
					}
					break;
				case 4: // NTLM
				case 5: // Negotiate
					if (followRedirects && (credentialToken.Length > 0 || authorizationHeader.Length == 0))
					{
						string scheme = authScheme.Length > 0 ? authScheme : (gog == 4 ? "NTLM" : "Negotiate");
						string target = gog == 5 ? GetServicePrincipalName() : pathText;
						if (StringUtil.tt(target))
						{
							target = "HTTP/" + pathText;
						}
						authorizationHeader = scheme + " " + d(scheme, user, password, target, credentialToken);
					}
					break;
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
			return IsProxyEnabled();
		}
		#endregion

		#region Cookies and headers
		private int IndexOfCookie(Cookie2 cookie)
		{
			for (int i = 0; i < cookies.Count; i++)
			{
				Cookie2 other = (Cookie2)cookies[i];
				if (other != null && StringUtil.op(other.GetName(), cookie.GetName()) && other.GetDomain() == cookie.GetDomain() && other.GetPath() == cookie.GetPath())
				{
					return i;
				}
			}
			return -1;
		}

		// Cookies belong to the earlier target unless DontClearCookiesOnUrlChange is set.
		public void RemoveExpiredCookies()
		{
			if (!cookiesDisabled)
			{
				cookies.Clear();
			}
		}

		// The values of the header fields named in the comma-separated list are masked.
		private string MaskSensitiveHeaders(string text, string fieldList)
		{
			if (StringUtil.tt(fieldList))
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
					if (field.Trim() == "*" || string.Equals(field.Trim(), name, StringComparison.OrdinalIgnoreCase))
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
		/// headers, 2 body data, 3 the end of the stream. They run through the HTTP/1 response
		/// states.
		/// </summary>
		internal async Task SendMessageAsync(int kind, object data)
		{
			string negotiated = localAddress;
			localAddress = "";
			try
			{
				switch (kind)
				{
					case 0:
						ObjectList2 header = (ObjectList2)data;
						string name = (string)header[0];
						string value = (string)header[1];
						headersOut.P(settings.EncodeBytes(name + ": " + value + "\r\n"));
						ProcessResponseHeader(name, value);
						break;
					case 1:
						ChunkSize = 1;
						await ProcessResponseDataAsync(CryptoProviderBase.emptyBytes, false);
						break;
					case 2:
						byte[] body = data as byte[];
						if (body != null && body.Length > 0)
						{
							await ProcessResponseDataAsync(body, false);
						}
						break;
					case 3:
						ChunkSize = 3;
						break;
				}
			}
			finally
			{
				localAddress = negotiated;
			}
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

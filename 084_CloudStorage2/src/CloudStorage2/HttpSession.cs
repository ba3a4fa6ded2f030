/*
 * Parses HTTP response status lines and headers, keeps the per-request state used for
 * authentication challenges, redirects, body framing and cookies, and exposes the session's
 * settings. Each response header goes through ProcessResponseHeader, which stores it, rebuilds the
 * status line in UserAgent from a ":status" pseudo-header, and captures Location, WWW-Authenticate
 * and Proxy-Authenticate challenges into redirectLocation, realm and domain. It also sets bodyMode
 * from Content-Length or chunked Transfer-Encoding. ValidateResponseStatus then reads UserAgent
 * and throws CodecException for unmet authentication, unexpected range replies and non-2xx codes,
 * updating redirect state first. ApplyUrl splits a URL through ResolveTarget, drops the connection
 * when host, path or port change, and ResetConnectionState and ResetCounters clear state between
 * requests.
 */
using System;
using System.Text;
using System.Globalization;

namespace CloudStorage2 {
    internal partial class HttpSession : HttpClientBase {
		#region Authentication parse
		/// <summary>
		/// Returns the second token of a status line, so "HTTP/1.1 404 Not Found" gives "404". Any
		/// failure in the parser, including null input, becomes CodecException 163, with the line
		/// quoted when it is not null.
		/// </summary>
		protected internal string ParseStatusCode(string ae) {
			try {
				HttpStatusLineParser bd = new HttpStatusLineParser(ae);
				// skip statusline
				bd.Next();
				return bd.Next(); // status element
			} catch (System.Exception) {
				string bf = "HTTP protocol error. Cannot parse status line";
				if (ae != null) {
					bf = bf + " \"" + ae + "\"";
				}
				bf += ".";
				throw new CodecException(163, bf);
			}
		} // ParseStatusCode

		/// <summary>
		/// Finds the first occurrence of the status token in the line and returns the text from one
		/// character after it, so "HTTP/1.1 404 Not Found" gives "Not Found". Any exception yields
		/// "", so the callers that build error messages never fail here.
		/// </summary>
		protected internal string ReadStatusText(string ae) {
			try {
				HttpStatusLineParser bd = new HttpStatusLineParser(ae);
				// skip statusline
				bd.Next();
				string bf = bd.Next();
				string bh = StringUtil.TextFrom(ae, ae.IndexOf(bf, System.StringComparison.Ordinal) + bf.Length + 1);
				return bh;
			} catch (System.Exception) {
				return "";
			}
		} // ReadStatusText

		protected internal int GetStatusKind() {
			return ChunkSize;
		} // GetStatusKind

		protected internal int GetBodyMode() {
			return bodyMode;
		} // GetBodyMode

		/// <summary>
		/// When masking applies and the text contains the current authorizationHeader, every copy
		/// of it is replaced. An empty authorizationHeader leaves the text unchanged.
		/// </summary>
		protected internal virtual string MaskCredentials(string ae) {
			if (authorizationHeader.Length > 0 && ae.Contains(authorizationHeader) && ShouldMaskSensitiveData()) {
				string bh = "";
				// The negated test reduces to "starts with Basic, Digest, NTLM or Negotiate plus a
				// space". Only then is the scheme word kept, so "Basic abc" becomes "Basic
				// ******", while any other header becomes just "******".
				if (!(!authorizationHeader.StartsWith("Basic ", System.StringComparison.Ordinal) && !authorizationHeader.StartsWith("Digest ", System.StringComparison.Ordinal) && !authorizationHeader.StartsWith("NTLM ", System.StringComparison.Ordinal)) || authorizationHeader.StartsWith("Negotiate ", System.StringComparison.Ordinal)) {
					bh = StringUtil.Slice(authorizationHeader, 0, authorizationHeader.IndexOf(' '));
					bh = bh + " ";
				}
				bh = bh + "******";
				return ae.Replace(authorizationHeader, bh);
			} else
				return ae;
		} // MaskCredentials
		#endregion
		#region Asynchronous
		/// <summary>
		/// UserAgent holds the current status line here. The authentication checks run first, then
		/// the range check, then the generic check. Every non-2xx code other than 101 ends in an
		/// exception, so the redirect bookkeeping below is done only as a side effect before that
		/// throw.
		/// </summary>
		private void ValidateResponseStatus() {
			string ae = ParseStatusCode(UserAgent);
			// A challenge was stored in realm (or in domain, for the proxy), but scheme 3 allows
			// no credentials, so the request cannot go on.
			if (realm.Length > 0 && authSchemeId == 3) {
				throw new CodecException(160, "Server requires authentication and AuthScheme was set to authNone.");
			}
			if (domain.Length > 0 && ProxyManager.GetScheme() == 3) {
				throw new CodecException(160, "Server requires proxy authentication and proxy AuthScheme was set to authNone.");
			}
			// check range request
			if (hostName2.Length > 0 && !ae.Equals("206")) {
				string bh = "HTTP protocol error. " + ae + " " + ReadStatusText(UserAgent);
				throw new CodecException(151, bh);
			}
			// check generic error codes
			if (!ae.StartsWith("2", System.StringComparison.Ordinal) && !ae.Equals("101")) {
				if ((redirectCount == 1 || redirectCount == 3) && (ae.Equals("304") || ae.Equals("305"))) {
					redirectLocation = "";
				}
				string bi;
				// && binds tighter than ||, so this matches any 303, or a 302 only while cancelled
				// is set. The follow-up request then goes out with no body and with the verb
				// cleared unless it was GET.
				if (ae.Equals("303") || ae.Equals("302") && cancelled) {
					redirectCount = 1;
					bodyBytes = CryptoProviderBase.emptyBytes; // GET request doesn't have a body
					if (originalUrl.Length > 0 && !StringUtil.EqualsNoCase(originalUrl, "GET")) {
						SetRequestVerb(""); // clear the method on redirect
					}
					// The old connection is closed when closeStreamAfterTransfer is set, and an IOException on close is
					// ignored. The reference is cleared in every case so it cannot be reused.
					if (closeStreamAfterTransfer && base.uploadSource != null) {
						try {
							base.uploadSource.CloseContent();
						} catch (System.IO.IOException) {
						}
					}
					base.uploadSource = null;
				}
				// The message uses everything after the first space of the status line, for
				// example "HTTP protocol error. 404 Not Found.". Status 407 is reported as a proxy
				// error with code 157.
				bi = "HTTP protocol error. " + StringUtil.TextFrom(UserAgent, UserAgent.IndexOf(' ') + 1) + ".";
				if (ae.Equals("407"))
					throw new CodecException(157, "Proxy error: " + bi);
				throw new CodecException(151, bi);
			}
		} // ValidateResponseStatus

		/// <summary>
		/// Radix 10 uses long.Parse and any other radix uses Convert.ToInt64, which accepts only
		/// bases 2, 8, 10 and 16. A negative result and any parse exception both fall through to
		/// CodecException 151. For example, "-5" fails, while "abc" in radix 16 returns 2748.
		/// </summary>
		private long ParseNumber(string ae, int ai) {
			string bb;
			try {
				long bd = ai != 10 ? System.Convert.ToInt64(ae, ai) : long.Parse(ae);
				if (!(bd < 0)) {
					return bd;
				}
			} catch (System.Exception) {
			}
			bb = "HTTP protocol error. Value " + ae + " not valid.";
			throw new CodecException(151, bb);
		} // ParseNumber

		/// <summary>
		/// A non-empty challenge sets followRedirects. Only NTLM or Negotiate challenges (matched
		/// case-insensitively) are split: the first token goes to authScheme and the second to
		/// credentialToken, or "" when there is no second token. For example, "NTLM" alone leaves
		/// an empty token, which marks the first leg of the handshake.
		/// </summary>
		private void ParseChallengeToken(string ae) {
			if (ae.Length == 0) { // empty challenge, no supported schemes found
			} else {
				followRedirects = true;
				string ai = ae.ToLower(CultureInfo.InvariantCulture);
				if (ai.StartsWith("ntlm", System.StringComparison.Ordinal) || ai.StartsWith("negotiate", System.StringComparison.Ordinal)) {
					// strip off the keys (response is directly after authentication request)
					HttpStatusLineParser bd = new HttpStatusLineParser(ae);
					authScheme = bd.Next();
					if (bd.HasMore()) {
						credentialToken = bd.Next();
					} else {
						credentialToken = "";
					}
				}
			}
		} // ParseChallengeToken

		private void ProcessResponseHeader(string ae, string ai) {
			// The header is stored with its original casing before the name is lower-cased for
			// matching. Only the first matching branch below runs, and StartsWith means longer
			// names with the same prefix also match.
			AddHeader(ae, ai);
			ae = ae.ToLower(CultureInfo.InvariantCulture);
			if (ae.Equals(":status")) {
				// A non-numeric ":status" value makes int.Parse throw, and nothing here catches
				// it. For value "200" and version "2.0", UserAgent becomes "HTTP/2.0 200 " plus
				// the reason phrase, so later ParseStatusCode calls read it like an HTTP/1 status
				// line.
				int bd = int.Parse(ai.Trim());
				string bf = MessageResolver.GetReasonPhrase(bd);
				UserAgent = "HTTP/" + this.GetHttpVersion() + " " + ai + " " + bf;
				FireStatus(this.GetHttpVersion(), bd, bf);
			} else if (ae.StartsWith("location", System.StringComparison.Ordinal) && retryCount != 0) {
				// Location is kept only when retryCount is non-zero and the current status starts
				// with 3. If the status line cannot be parsed, the header is ignored.
				try {
					if (ParseStatusCode(UserAgent).StartsWith("3", System.StringComparison.Ordinal)) {
						redirectLocation = ai;
					}
				} catch (CodecException) {
				}
			} else if (ae.StartsWith("www-authenticate", System.StringComparison.Ordinal)) {
				string bn = ai.ToLower(CultureInfo.InvariantCulture);
				// authSchemeId 7 accepts any scheme, while the other values accept only their own scheme.
				// Where several headers match, the last one processed overwrites realm.
				if ((authSchemeId == 7 || authSchemeId == 0) && bn.IndexOf("basic", System.StringComparison.Ordinal) > -1) {
					realm = ai;
					ParseChallengeToken(realm);
				} else if ((authSchemeId == 7 || authSchemeId == 1) && bn.IndexOf("digest", System.StringComparison.Ordinal) > -1) {
					realm = ai;
					digestAuth.ParseChallenge(realm);
				} else if ((authSchemeId == 7 || authSchemeId == 4) && bn.IndexOf("ntlm", System.StringComparison.Ordinal) > -1) {
					realm = ai;
					ParseChallengeToken(realm);
				} else if ((authSchemeId == 7 || authSchemeId == 5) && bn.IndexOf("negotiate", System.StringComparison.Ordinal) > -1) {
					realm = ai;
					ParseChallengeToken(realm);
				} else if (headersSent && authSchemeId == 5 && StringUtil.IsEmpty(realm) && bn.IndexOf("ntlm", System.StringComparison.Ordinal) > -1) {
					// Negotiate was requested and headers were already sent, but the server offers
					// only NTLM and no challenge is stored yet. A pending Negotiate authorization
					// header is cleared so that the NTLM exchange starts from its first leg.
					realm = ai;
					if (authorizationHeader.ToLower(CultureInfo.InvariantCulture).StartsWith("negotiate", System.StringComparison.Ordinal))
						authorizationHeader = "";
					ParseChallengeToken(realm);
				}
			} else if (ae.StartsWith("proxy-authenticate", System.StringComparison.Ordinal)) {
				// On the proxy side, scheme 6 plays the accept-any role that 7 plays for the
				// server. Under scheme 4, the NTLM branch also accepts a Negotiate challenge.
				int ca = ProxyManager.GetScheme();
				string cb = ai.ToLower(CultureInfo.InvariantCulture);
				if ((ca == 6 || ca == 0) && cb.IndexOf("basic", System.StringComparison.Ordinal) > -1) {
					domain = ai;
					ParseChallengeToken(domain);
				} else if ((ca == 6 || ca == 1) && cb.IndexOf("digest", System.StringComparison.Ordinal) > -1) {
					domain = ai;
					proxyDigestAuth.ParseChallenge(domain);
				} else if ((ca == 6 || ca == 4) && (cb.IndexOf("ntlm", System.StringComparison.Ordinal) > -1 || cb.IndexOf("negotiate", System.StringComparison.Ordinal) > -1)) {
					domain = ai;
					ParseChallengeToken(domain);
				}
			} else if (acceptsGzip && ae.StartsWith("content-encoding", System.StringComparison.Ordinal)) {
				// Checked only when acceptsGzip is set. gzip is tested before deflate, so a value
				// listing both selects gzip.
				string cg = ai.ToLower(CultureInfo.InvariantCulture);
				if (cg.IndexOf("gzip", System.StringComparison.Ordinal) > -1) {
					decompressor.SetEncoding("gzip");
				} else if (cg.IndexOf("deflate", System.StringComparison.Ordinal) > -1) {
					decompressor.SetEncoding("deflate");
				}
			} else if (ae.StartsWith("content-length", System.StringComparison.Ordinal) && bodyMode == 0) {
				// Content-Length counts only while bodyMode is still 0, and chunked encoding sets
				// mode 2 at any time, so chunked wins whichever header comes first. On a bad
				// length, the error is reported, SetSslAsync(false) is attempted with its
				// CodecException ignored, and bodyMode stays 0.
				try {
					bytesSent = ParseNumber(ai.Trim(), 10);
					transferProgress[1].X = bytesSent;
					bodyMode = 1;
				} catch (CodecException cl) {
					ReportError(cl);
					try {
						TaskHelper.WaitFor(SetSslAsync(false));
					} catch (CodecException) {
					}
					SetError(cl);
				}
			} else if (ae.StartsWith("transfer-encoding", System.StringComparison.Ordinal)) {
				if (StringUtil.EqualsNoCase(ai.Trim(), "chunked"))
					bodyMode = 2;
			} else if (ae.StartsWith("content-type", System.StringComparison.Ordinal)) {
				// Parameters are dropped at the first ';', so "text/html; charset=utf-8" stores
				// "text/html". A value without ';' is kept whole.
				int cq = ai.IndexOf(";", System.StringComparison.Ordinal);
				if (cq == -1) {
					cq = ai.Length;
				}
				contentType = StringUtil.Slice(ai, 0, cq);
			} else if (ae.StartsWith("set-cookie", System.StringComparison.Ordinal)) {
				// A cookie that Cookie2.Parse cannot read (null result) is skipped.
				Cookie2 ct = Cookie2.Parse(ai);
				if (ct != null) {
					AddCookie(ct);
				}
			}
		} // ProcessResponseHeader

		protected internal virtual void ResetState2() {
			ResetConnectionState();
		} // ResetState2

		/// <summary>
		/// Returns 0 when caching is off, when G() is false, or when reading base.localFile throws.
		/// Otherwise it returns J().
		/// </summary>
		private long GetCachedLength() {
			if (cacheEnabled) {
				try {
					LocalFileInfo bh = new LocalFileInfo(base.localFile);
					return bh.G() ? bh.J() : 0L;
				} catch (System.Exception) {
					return 0L;
				}
			} else
				return 0L;
		} // GetCachedLength

		/// <summary>
		/// Without keepConnection, the target falls back to defaultPort and Scheme with an empty
		/// path. Clearing hostName2 turns off the 206 range check in ValidateResponseStatus for the
		/// next response. followRedirects is recomputed exactly as in SetAuthScheme: true only for
		/// schemes 4 and 5.
		/// </summary>
		private void ResetConnectionState() {
			if (keepConnection == false) {
				port = defaultPort;
				hostName = Scheme;
				pathText = "";
			}
			// clear last state
			bodyBytes = CryptoProviderBase.emptyBytes;
			hostKey = hostName2 = redirectLocation = originalUrl = "";
			base.localFile = uploadFile = UserAgent = extraHeaderText = proxyAuthorization = "";
			acceptEncoding2 = acceptLanguage2 = accept = responseText = "";
			contentType = requestContentType = lastHost = proxyAddress = "";
			digestAuth.Reset();
			proxyDigestAuth.Reset();
			followRedirects = authSchemeId == 4 || authSchemeId == 5;
			domain = realm = credentialToken = "";
			authAttempts = 0;
			ProxyManager.SetUserName("");
			ProxyManager.SetPassword("");
			ProxyManager.AuthorizationHeader = "";
			// The user and password values are kept only while kerberosListener reports true and keepProxyAuth
			// is set. Otherwise they are wiped.
			if (!(kerberosListener != null && kerberosListener.GetRefreshTokenAutomatically()) || !keepProxyAuth) {
				acceptHeader = acceptLanguage = "";
			}
			authorizationHeader = "";
			cookies.Clear();
			headers.Clear();
			// The response cache and the HTTP/3 transport are reset only when the connection is
			// not being kept.
			if (keepConnection == false) {
				responseCache.ResetState();
				if (http3Session != null)
					http3Session.InitializeTransport();
			}
			// clear any other bookkeeping flags
			decompressor.Reset();
		} // ResetConnectionState

		public virtual int GetRedirectState() {
			return redirectCount;
		} // GetRedirectState

		/// <summary>
		/// Zeroing bodyMode is needed so that the next response's Content-Length header is honoured
		/// again, since ProcessResponseHeader reads it only in mode 0.
		/// </summary>
		internal override void ResetCounters() {
			base.ResetCounters();
			bytesSent = 0L;
			bytesReceived2 = 0L;
			bytesReceived = 0L;
			bodyMode = 0;
			BufferOffset = 0;
			if (RequestHeaders != null) {
				RequestHeaders.Empty();
			}
		} // ResetCounters

		// Return true if the client has not started a request, false otherwise.
		public bool IsIdle() {
			return redirectCount == 0;
		} // IsIdle

		/// <summary>
		/// Returns true when the request should be sent again with credentials. ae is a one-element
		/// output that says whether the connection must be closed first. The server challenge in
		/// realm takes priority, and the proxy side is used only when realm is empty. Schemes 0, 2,
		/// 6 and 7 never cause a retry here.
		/// </summary>
		private bool HandleAuthChallenge(bool[] ae) {
			bool ai = false;
			if (realm.Length != 0 || domain.Length != 0) {
				bool bd = realm.Length == 0; // are we getting ready to send a server or proxy authorization request?
				string bf = bd ? domain.ToLower(CultureInfo.InvariantCulture) : realm.ToLower(CultureInfo.InvariantCulture);
				int bh = bd ? ProxyManager.GetScheme() : authSchemeId;
				switch (bh) {
					case 0: // Basic
					case 2:
					case 6:
						break;
					case 1: // Digest
						if (bf.StartsWith("digest", System.StringComparison.Ordinal)) {
							// Digest is retried only on the first attempt, so a second Digest
							// challenge in a row gives up instead of looping.
							if (authAttempts == 0) {
								SetError(null);
								ai = true;
							}
						}
						break;
					case 4: // NTLM
					case 5: // Negotiate
						if (bf.StartsWith("ntlm", System.StringComparison.Ordinal) || bf.StartsWith("negotiate", System.StringComparison.Ordinal)) {
							if (bd) {
								// A proxy retry happens when no proxy header has been sent yet, or
								// when the proxy sent a token to answer. The close flag follows a
								// "Proxy-Connection: close" response header.
								if (ProxyManager.AuthorizationHeader.Length == 0 || credentialToken.Length != 0) {
									SetError(null);
									ai = true;
								}
								OptionPair bq = HeaderParser.FindHeader(headers, "Proxy-Connection");
								ae[0] = bq != null && StringUtil.EqualsNoCase(bq.GetValue(), "close");
							} else if (authorizationHeader.Length == 0 || credentialToken.Length != 0) {
								// No retry is made once the outgoing header is already the final
								// authenticate message of the handshake. Server-side retries
								// always keep the connection open.
								if (!NtlmAuthenticator2.IsAuthenticateMessage(authorizationHeader)) {
									SetError(null);
									ai = true;
									ae[0] = false;
								}
							}
						}
						break;
					case 7:
						break;
				}
			}
			return ai;
		} // HandleAuthChallenge

		public virtual string GetUrl() {
			// ApplyUrl stores the full URL it was given here, or "" when it was given an empty
			// URL.
			return proxyAddress;
		} // GetUrl

		public virtual void SetUrl2(string ae) {
			ApplyUrl(ae, false);
		} // SetUrl2

		/// <summary>
		/// ai true means a redirect. The current host, path, port and lastHost then serve as the
		/// base for a relative target, and a redirect to the same URL aborts with code 151 unless
		/// allowIdenticalRedirect is set. The single-element arrays act as output parameters for
		/// ResolveTarget.
		/// </summary>
		private void ApplyUrl(string ae, bool ai) {
			int[] bb = new int[1]; // port
			string[] bd = new string[]{""}; // host
			string[] bf = new string[]{""}; // path
			string[] bh = new string[]{""}; // scheme, port
			string[] bi = new string[]{""}; // username
			string[] bj = new string[]{""}; // password
			string bk = pathText;
			int bn = port;
			// An empty URL clears the target, and also the credentials exposed by GetDomain and
			// GetPathAndQuery.
			if (ae.Length == 0) {
				proxyAddress = "";
				hostName = Scheme;
				pathText = "";
				port = defaultPort;
				lastHost = "";
				acceptLanguage = "";
				acceptHeader = "";
			} else {
				bool bo;
				if (ai) {
					if (!allowIdenticalRedirect) {
						if (ae.Equals(proxyAddress)) {
							TaskHelper.WaitFor(ConnectOrDisconnectAsync(false, false));
							string bt = "Attempting to redirect to identical URL.  Aborting connection.";
							throw new CodecException(151, bt);
						}
					}
					bd[0] = hostName;
					bf[0] = pathText;
					bb[0] = port;
					bh[0] = lastHost;
				} else {
					// check for schemes
					string bx = ae.ToUpper(CultureInfo.InvariantCulture);
					if (bx.StartsWith(PlainScheme + ":", System.StringComparison.Ordinal)) {
						defaultPort = 80;
					} else if (bx.StartsWith(SecureScheme + ":", System.StringComparison.Ordinal)) {
						defaultPort = 443;
					}
					bb[0] = defaultPort;
					bd[0] = Scheme;
				}
				proxyAddress = ae;
				ResolveTarget(ae, bd, bf, bh, bi, bj, bb, ai);
				lastHost = bh[0];
				bo = false;
				// A change of host or path (compared ignoring case), or of port, disconnects the
				// current connection. For example, moving from port 80 to 8080 on the same host
				// disconnects.
				if (!(StringUtil.EqualsNoCase(hostName, bd[0]) && StringUtil.EqualsNoCase(pathText, bf[0])) || !(port == bb[0])) {
					TaskHelper.WaitFor(ConnectOrDisconnectAsync(false, false));
					bo = true;
				}
				if (!StringUtil.EqualsNoCase(bd[0], "")) {
					hostName = bd[0];
				}
				if (!StringUtil.EqualsNoCase(bf[0], "")) {
					SetPath(bf[0]);
				}
				if (bb[0] != 0) {
					port = bb[0];
				}
				// The Digest nonce state is dropped only when the connection changed or reuse is
				// off, but the proxy Digest state is reset on every call.
				if (bo || !reuseConnection) digestAuth.Reset(); // clear any Digest nonce count from previous domain
				proxyDigestAuth.Reset();
				hostName = bd[0];
				SetPath(bf[0]);
				port = bb[0];
				// Credentials are replaced when the URL carries a user or password, and also on
				// redirects when retryCount is not 1. Such a redirect without user info therefore
				// clears them. They are kept only for a direct set, or a retryCount 1 redirect,
				// with no user info.
				if (!((!ai || retryCount == 1) && StringUtil.EqualsNoCase(bi[0], "")) || !StringUtil.EqualsNoCase(bj[0], "")) {
					acceptLanguage = bi[0];
					acceptHeader = bj[0];
				}
				if (!ai) {
					if (port != bn || !StringUtil.EqualsNoCase(pathText, bk)) {
						RemoveExpiredCookies();
					}
				}
				// A port or path change forgets the stored challenges and token. authAttempts is
				// reset on every non-empty URL.
				if (port != bn || !StringUtil.EqualsNoCase(pathText, bk)) {
					domain = realm = credentialToken = "";
				}
				authAttempts = 0; // left over digest response from last transaction
			}
		} // ApplyUrl

		/// <summary>
		/// Fills host, path, the third array, user, password and port from SplitUrl. A query part
		/// is appended with '?' to the third array's value, which ApplyUrl stores as lastHost. The
		/// IPv6 flag can only switch IPv6 on here.
		/// </summary>
		private void ResolveTarget(string ae, string[] ai, string[] bb, string[] bd, string[] bf, string[] bh, int[] bi, bool bj) {
			bool[] bk = new bool[1];
			string[] bn = new string[]{""}; // query path
			StringUtil.SplitUrl(ae, ai, bb, bd, bn, bf, bh, bi, bk, bj, autoDecompress, sendChunked, allowRedirect, PlainScheme, 80, SecureScheme, 443, ((CryptoProviderBase)this).GetCharset(), proxySettings);
			if (bk[0]) {
				SetUseIPv6(true);
			}
			if (!StringUtil.EqualsNoCase(bn[0], "")) {
				bd[0] = bd[0] + "?" + bn[0];
			}
		} // ResolveTarget

		public string GetPath() {
			return pathText;
		} // GetPath

		private void SetPath(string ae) {
			// Only non-ASCII paths are converted, and only when decodeUrlPath is set. ASCII paths
			// are stored unchanged.
			if (decodeUrlPath && (!StringUtil.IsAscii(ae))) { // if we wanted to utf-8 encode and we can
				pathText = StringUtil.ToAsciiHost(ae);
			} else {
				pathText = ae;
			}
		} // SetPath

		public int GetPort() {
			return port;
		} // GetPort

		public string GetLastHost() {
			return lastHost;
		} // GetLastHost

		public ProxyAuthenticator GetProxy() {
			return ProxyManager;
		} // GetProxy

		public void SetProxy(ProxyAuthenticator ae) {
			ProxyManager = ae;
		} // SetProxy

		public byte[] GetBody() {
			return bodyBytes;
		} // GetBody

		public void SetBody(byte[] ae) {
			bodyBytes = StringUtil.Duplicate(ae);
		} // SetBody

		public void SetBodySegment(byte[] ae, int ai, int bb) {
			bodyBytes = StringUtil.SliceBytes(ae, ai, bb);
		} // SetBodySegment

		public virtual string GetRequestContentType() {
			return requestContentType;
		} // GetRequestContentType

		public virtual void SetRequestContentType(string ae) {
			requestContentType = ae ?? "";
		} // SetRequestContentType

		public string GetContentType() {
			return contentType;
		} // GetContentType

		public bool HasCookieJar() {
			return RequestHeaders != null;
		} // HasCookieJar

		/// <summary>
		/// Turning this off drops the buffer, after which GetTransferredRequest returns "" and
		/// ResetCounters skips it.
		/// </summary>
		public void EnableCookies(bool ae) {
			RequestHeaders = ae ? new ByteBuffer3() : null;
		} // EnableCookies

		public string GetTransferredRequest() {
			return RequestHeaders == null ? "" : StringUtil.FromUtf8(RequestHeaders.ToBytes());
		} // GetTransferredRequest

		public bool AcceptsGzip() {
			return acceptsGzip;
		} // AcceptsGzip

		public void SetAcceptsGzip(bool ae) {
			acceptsGzip = ae;
		} // SetAcceptsGzip

		public bool IsUseChunkedEncoding() {
			return allowAutoRedirect;
		} // IsUseChunkedEncoding

		public void SetUseChunkedEncoding(bool ae) {
			allowAutoRedirect = ae;
		} // SetUseChunkedEncoding

		public virtual string GetAuthorization() {
			return authorizationHeader;
		} // GetAuthorization

		/// <summary>
		/// Produces one 'x' per character, so "secret" becomes "xxxxxx".
		/// </summary>
		private string MaskPassword(string ae) { // Don't reveal password in logs
			TextBuilder3 bd = new TextBuilder3();
			bd.AppendRepeated(ae.Length, 'x');
			return bd.AsString();
		} // MaskPassword

		/// <summary>
		/// Does nothing unless logProxyAuth is set. Each handled scheme first clears
		/// ProxyManager.AuthorizationHeader, so a scheme without usable credentials sends no
		/// header. Scheme values without a case leave the header as it is and log nothing. ae holds
		/// the scheme name, and a non-empty value triggers the summary logging at the end.
		/// </summary>
		private void ApplyProxyAuthentication() {
			if (!logProxyAuth) {
				return;
			}
			string ae = "";
			switch (ProxyManager.GetScheme()) {
				case 0: // Basic
					ProxyManager.AuthorizationHeader = "";
					if (ProxyManager.GetUserName().Length != 0 || ProxyManager.GetPassword().Length != 0) {
						ae = ProxyManager.GetSchemeName();
						LogDetail("Proxy AuthScheme: " + ae, "Info");
						// The header is "Basic " plus the Base64 of "user:password" built from the
						// proxy credentials.
						ProxyManager.AuthorizationHeader = "Basic " + Convert.ToBase64String(StringUtil.GetBytes(ProxyManager.GetUserName() + ":" + ProxyManager.GetPassword()));
					}
					break;
				case 1: // Digest
					ProxyManager.AuthorizationHeader = "";
					// Digest needs a stored proxy challenge in domain. The digest is computed over
					// hostKey, lastHost and the current body.
					if ((ProxyManager.GetUserName().Length != 0 || ProxyManager.GetPassword().Length != 0) && domain.Length > 0) {
						ae = ProxyManager.GetSchemeName();
						LogDetail("Proxy AuthScheme: " + ae, "Info");
						proxyDigestAuth.SetCredentials(ProxyManager.GetUserName(), ProxyManager.GetPassword());
						proxyDigestAuth.SetRequest(hostKey, GetLastHost(), GetBody());
						ProxyManager.AuthorizationHeader = proxyDigestAuth.BuildAuthorizationHeader();
					}
					break;
				case 4: // NTLM
					ProxyManager.AuthorizationHeader = "";
					// NTLM starts its first leg when the proxy is enabled and no token has arrived
					// yet, or continues whenever a proxy challenge is stored.
					if ((proxyEnabled && StringUtil.EqualsNoCase(credentialToken, "")) || !StringUtil.EqualsNoCase(domain, "")) {
						ae = ProxyManager.GetSchemeName();
						LogDetail("Proxy AuthScheme: " + ae, "Info");
						ProxyManager.AuthorizationHeader = authScheme + " " + GetAuthToken(authScheme, ProxyManager.GetUserName(), ProxyManager.GetPassword(), pathText, credentialToken);
						LogDetail(base.u(), "ProxyRequest");
					}
					break;
				case 5: // Negotiate
					ProxyManager.AuthorizationHeader = "";
					if (proxyEnabled || !StringUtil.EqualsNoCase(domain, "")) {
						ae = ProxyManager.GetSchemeName();
						LogDetail("Proxy AuthScheme: " + ae, "Info");
						string bk = ProxyManager.GetChallenge();
						// Without an explicit value from the proxy settings, the service name
						// defaults to "HTTP/" plus pathText.
						if (StringUtil.IsEmpty(bk))
							bk = "HTTP/" + pathText;
						ProxyManager.AuthorizationHeader = "Negotiate " + GetAuthToken("Negotiate", ProxyManager.GetUserName(), ProxyManager.GetPassword(), bk, credentialToken);
						LogDetail(base.u(), "ProxyRequest");
					}
					break;
			}
			if (!StringUtil.IsEmpty(ae)) {
				LogDetail("Proxy Authorization: " + MaskPassword(ProxyManager.AuthorizationHeader), "Info");
				string bp = "Authenticating to Proxy: Server '" + ProxyManager.GetHost() + "' on port " + ProxyManager.GetPort().ToString() + " with AuthScheme " + ae + ". User:'" + ProxyManager.GetUserName() + "', Password:'" + MaskPassword(ProxyManager.GetPassword()) + "'";
				LogDetail(bp, "Info");
			}
		} // ApplyProxyAuthentication

		public bool GetEncodeUrl() {
			return allowRedirect;
		} // GetEncodeUrl

		public void SetEncodeUrl(bool ae) {
			allowRedirect = ae;
		} // SetEncodeUrl

		public virtual string GetDomain() {
			return acceptLanguage;
		} // GetDomain

		public virtual void SetDomain(string ae) {
			acceptLanguage = StringUtil.OrEmpty(ae);
		} // SetDomain

		public virtual string GetPathAndQuery() {
			return acceptHeader;
		} // GetPathAndQuery

		public virtual void SetPathAndQuery(string ae) {
			acceptHeader = StringUtil.OrEmpty(ae);
		} // SetPathAndQuery

		/// <summary>
		/// Setting an explicit header switches the scheme to 2 unless it is already 2 or 6.
		/// </summary>
		public virtual void SetAuthorizationHeader(string ae) {
			authorizationHeader = StringUtil.OrEmpty(ae);
			if (authSchemeId != 2 && authSchemeId != 6)
				authSchemeId = 2;
		} // SetAuthorizationHeader

		public int GetAuthScheme() {
			return authSchemeId;
		} // GetAuthScheme

		/// <summary>
		/// Changing to a different scheme clears the header and the stored credentials.
		/// followRedirects is recomputed even when the scheme is unchanged.
		/// </summary>
		public void SetAuthScheme(int ae) {
			if (authSchemeId != ae) {
				authSchemeId = ae;
				authorizationHeader = acceptHeader = acceptLanguage = "";
			}
			followRedirects = authSchemeId == 4 || authSchemeId == 5;
		} // SetAuthScheme

		public void SetUserAgent(string ae) {
			responseText = ae ?? "";
		} // SetUserAgent

		public virtual string GetAccept() {
			return accept;
		} // GetAccept

		public virtual void SetAccept(string ae) {
			accept = ae ?? "";
		} // SetAccept

		public string GetCharset() {
			return DefaultUserAgent;
		} // GetCharset

		public void SetCharset(string ae) {
			DefaultUserAgent = ae ?? "";
		} // SetCharset

		public string GetIfModifiedSince() {
			return acceptLanguage2;
		} // GetIfModifiedSince

		public void SetIfModifiedSince(string ae) {
			acceptLanguage2 = ae ?? "";
		} // SetIfModifiedSince

		public virtual string GetExtraHeaders() {
			return extraHeaderText;
		} // GetExtraHeaders

		public virtual void SetExtraHeaders(string ae) {
			extraHeaderText = HttpClientBase.NullToEmpty(ae);
		} // SetExtraHeaders

		public string GetStatusLine() {
			return UserAgent;
		} // GetStatusLine

		public bool IsUsePlatformHttpClient() {
			return isAuthenticated;
		} // IsUsePlatformHttpClient

		public void SetUsePlatformHttpClient(bool ae) {
			isAuthenticated = ae;
		} // SetUsePlatformHttpClient

		public string GetHttpVersion() {
			return httpVersion;
		} // GetHttpVersion

		public void ValidateHttpVersion(string ae) {
			// valid values are 1.0, 1.1, 2.0, 3.0
			if (StringUtil.IsEmpty(ae) || !"1.0".Equals(ae) && !"1.1".Equals(ae) && !"2.0".Equals(ae) && !"3.0".Equals(ae)) {
				throw new CodecException(202, "Invalid HTTP version. Please use a supported HTTP version (1.0, 1.1, 2.0, 3.0).");
			}
		} // ValidateHttpVersion

		public void SetHttpVersion(string ae) {
			httpVersion = ae ?? "";
			ValidateHttpVersion(ae);
			// Version 2.0 requests the h2 ALPN setting. Version 3.0 creates the HTTP/3 connection
			// once and reuses it on later calls.
			if (httpVersion.Equals("2.0")) {
				TaskHelper.AwaitResult<string>(base.GetConfigValueAsync("ALPNExtension=h2"));
			}
			if (httpVersion.Equals("3.0")) {
				if (http3Session == null)
					http3Session = new AsyncHttp3Connection(this);
			}
		} // SetHttpVersion

		public int GetFollowRedirects() {
			return retryCount;
		} // GetFollowRedirects

		public void SetFollowRedirects(int ae) {
			retryCount = ae;
		} // SetFollowRedirects

		public void SetContentOffset(long ae) {
			// Negative offsets are clamped to 0.
			contentOffset = ae >= 0 ? ae : 0;
		} // SetContentOffset

		public ObjectList2 GetCookies() {
			return cookies;
		} // GetCookies

		public Cookie2 GetCookie(int ae) {
			EnsureCookie(ae);
			return (Cookie2)cookies[ae];
		} // GetCookie

		/// <summary>
		/// An index outside 0 to Count-1 throws CodecException 156. A null slot is filled with a
		/// new Cookie2, so GetCookie does not return null for a valid index.
		/// </summary>
		internal void EnsureCookie(int ae) {
			if (ae < 0 || ae >= cookies.Count) {
				throw new CodecException(156, "Invalid cookie index.");
			}
			if (cookies[ae] == null) {
				cookies.SetAt(new Cookie2(), ae);
			}
		} // EnsureCookie

		public ObjectList2 GetHeaders() {
			return headers;
		} // GetHeaders

		public void SetRequestVerb(string ae) {
			originalUrl = StringUtil.OrEmpty(ae);
		} // SetRequestVerb

		public byte[] GetOutputBytes() {
			return bodyOut.ToBytes();
		} // GetOutputBytes

		public string GetOutputString() {
			return headersOut.Text();
		} // GetOutputString

		public long GetBytesTransferred() {
			return bytesReceived2;
		} // GetBytesTransferred

		public override int GetLogLevel() {
			return logLevel;
		} // GetLogLevel

		public override void SetLogLevel(int ae) {
			this.logLevel = ae;
			// Levels 2 and above switch Kerberos packet logging on, and any lower level switches
			// it off.
			if (logLevel >= 2)
				TaskHelper.AwaitResult<string>(kerberosListener.ApplyConfigPropertyAsync("LogKerberosPackets=true"));
			else
				TaskHelper.AwaitResult<string>(kerberosListener.ApplyConfigPropertyAsync("LogKerberosPackets=false"));
		} // SetLogLevel

		protected internal void FlushBodyOut() {
			// Chooses Discard when fT is set and Empty otherwise.
			if (fT) {
				bodyOut.Discard();
			} else {
				bodyOut.Empty();
			}
		} // FlushBodyOut
		#endregion
		#region MS SPNEGO
		/// <summary>
		/// Walks the parsed DER tree by child position. The value at 0/0/0 is read as the
		/// negotiation result, and anything but 0 throws code 202. The element at 0/2/0 is then
		/// parsed again as a nested structure, and the buffer of its third child is returned.
		/// </summary>
		private byte[] ParseNegotiateToken(byte[] ae) {
			AsnCodec bd = new AsnCodec(ae);
			bd.ParseRecursive();
			if (bd.GetChild(0).GetChild(0).GetChild(0).ReadInteger() != 0) // if the negResult is not 0(accepted_completed)
				throw new CodecException(202, "The target dosen't accept the preferred security mechanism.");
			AsnCodec bf = bd.GetChild(0).GetChild(2).GetChild(0).GetContentReader();
			bf.ParseRecursive();
			return bf.GetChild(2).GetBuffer();
		} // ParseNegotiateToken

		/// <summary>
		/// Wraps a Kerberos token in an SPNEGO initial token. The application tag 96 holds the
		/// SPNEGO OID, then context tag 160 holds a sequence. Inside it, tag 160 lists the Kerberos
		/// 5 mechanism OID and tag 162 carries the token as an octet string. Each Begin call must
		/// be matched by its End or Close call in reverse order.
		/// </summary>
		private byte[] BuildNegotiateToken(byte[] ae) {
			AsnCodec bf = new AsnCodec();
			bf.BeginContext(96);
			bf.WriteOidString("1.3.6.1.5.5.2");
			bf.BeginContext(160);
			bf.BeginSequence();
			bf.BeginContext(160);
			bf.BeginSequence();
			bf.WriteOidString("1.2.840.113554.1.2.2");
			bf.EndSequence();
			bf.CloseDefiniteElement();
			bf.BeginContext(162);
			bf.WriteOctetString(ae);
			bf.CloseDefiniteElement();
			bf.EndSequence();
			bf.CloseDefiniteElement();
			bf.CloseDefiniteElement();
			return bf.GetEncodedBytes();
		} // BuildNegotiateToken
		#endregion
		#region Logging
		public void LogInfo(string ae) {
			LogMessage(ae, "Info");
		} // LogInfo

		public virtual void LogMessage(string ae, string ai) {
			WriteLog(1, ae, ai);
		} // LogMessage

		public virtual void LogDebug(string ae, string ai) {
			WriteLog(3, ae, ai);
		} // LogDebug

		public virtual void LogDetail(string ae, string ai) {
			WriteLog(2, ae, ai);
		} // LogDetail

		/// <summary>
		/// Messages above the current logLevel are dropped. LogMessage uses level 1, LogDetail
		/// level 2 and LogDebug level 3, so at logLevel 2 debug output is suppressed.
		/// </summary>
		public virtual void WriteLog(int ae, string ai, string bb) {
			if (ae > logLevel) {
				return;
			}
			FireLog(ae, ai, bb);
		} // WriteLog

		/// <summary>
		/// The base handling runs first. Any failure while formatting or logging is swallowed, so
		/// logging can never break response processing.
		/// </summary>
		protected internal override void OnResponseReceived(byte[] ae) {
			base.OnResponseReceived(ae);
			try {
				if (logLevel >= 1) {
					LogMessage(BytesToLogString(ae), "FirewallResponse");
				}
			} catch (System.Exception) {
			}
		} // OnResponseReceived

		private string BytesToLogString(byte[] ae) {
			StringBuilder bd = new StringBuilder();
			for (int bf = 0; bf < ae.Length; bf++) {
				byte bh = ae[bf];
				// Control bytes below 32, other than CR and LF, are written as "0x" plus hex
				// digits. Every other byte is cast straight to a char, so bytes above 127 appear
				// as the matching Latin-1 characters.
				if (bh < 32 && bh != 13 && bh != 10) {
					bd.Append("0x" + StringUtil.HexDigits(bh, 1));
				} else {
					bd.Append((char)bh);
				}
			}
			return bd.ToString();
		} // BytesToLogString
		#endregion
		#region External Service Utilities
		public override void NotifyProgress(string ae, int ai, string bb, string bd) {
			// Without an eventSink the notice is dropped. Otherwise the first three arguments are
			// forwarded as a connection status event.
			if (Object.ReferenceEquals(eventSink, null)) {
				return;
			}
			eventSink.FireConnectionStatus(ae, ai, bb);
		} // NotifyProgress
		#endregion
	} // HttpSession
} // CloudStorage2

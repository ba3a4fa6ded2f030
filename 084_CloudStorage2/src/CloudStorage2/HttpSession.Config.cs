/*
 * Maps a named configuration option onto this session's state. For each name, a query returns the
 * current value as text, and a set parses the supplied value and stores it. Most options live in
 * fields and accessors of this partial class. Proxy, Kerberos, HTTP/2 window and keepalive,
 * inflate and HTTP/3 options go to ProxyManager, kerberosListener, responseCache, decompressor and
 * http3Session. The SSLNegotiated* names go to http3Session only while httpVersion is "3.0". Any
 * name not matched, and any unsupported query-or-set combination, falls to ResolveKeyAsync.
 */
using System;
using System.Net;
using System.Threading.Tasks;

namespace CloudStorage2 {
internal partial class HttpSession : HttpClientBase
{
 /// <summary>
 /// Options.AsksForValue() decides the direction: true means return the current value, false means
 /// apply Options' value. Set branches return nothing inside the chain and exit through the empty
 /// string at the end. The method is async only because some branches await kerberosListener,
 /// http3Session, ReadHeadersAsync, ReadBodyAsync or ResolveKeyAsync.
 /// </summary>
 public async Task<string> ConfigAsync(ApiRequest Options)
 { if (Options.NameEquals("UsePlatformHTTPClient"))
   { if (Options.AsksForValue())
       return IsUsePlatformHttpClient().ToString();
     // A bool query comes back from bool.ToString(), so it reads "True" or "False". How the
     // incoming text becomes a bool is left to ValueAsBool.
     SetUsePlatformHttpClient(Options.ValueAsBool());
   }
   else if (Options.NameEquals("HttpVersion"))
   { if (Options.AsksForValue())
       return GetHttpVersion();
     // The version is kept as text here. The SSLNegotiated* routing near the end compares
     // httpVersion with "3.0", so that routing depends on what SetHttpVersion stores.
     SetHttpVersion(Options.ValueString());
   }
   else if (Options.NameEquals("HTTPMethodOverride"))
   { if (Options.AsksForValue())
       return sendFullUrl.ToString();
     sendFullUrl = Options.ValueAsBool();
   }
   else if (Options.NameEquals("UseChunkedEncoding"))
   { if (Options.AsksForValue())
       return IsUseChunkedEncoding().ToString();
     SetUseChunkedEncoding(Options.ValueAsBool());
   }
   else if (Options.NameEquals("IgnoreInvalidChunkHeaders")) { }
   else if (Options.NameEquals("AllowHTTPCompression"))
   { if (Options.AsksForValue())
       return AcceptsGzip().ToString();
     // The query reads AcceptsGzip and the set writes SetAcceptsGzip, so both sides of this option
     // use the same accessor pair.
     SetAcceptsGzip(Options.ValueAsBool());
   }
   else if (Options.NameEquals("UserAgent"))
   { if (Options.AsksForValue())
       return GetCharset();
     SetCharset(Options.ValueString());
   }
   else if (Options.NameEquals("Authorization"))
   { if (Options.AsksForValue())
     { TaskHelper.WaitFor(ApplyAuthenticationAsync(false));
       // ApplyAuthenticationAsync(false) is blocked on through TaskHelper.WaitFor rather than
       // awaited, and it always finishes before GetAuthorization is read.
       return GetAuthorization();
     }
     // A set stores the given text directly and does not run the authentication step that the
     // query runs.
     SetAuthorizationHeader(Options.ValueString());
   }
   else if (Options.NameEquals("AuthorizationString"))
   { if (Options.AsksForValue())
     { TaskHelper.WaitFor(ApplyAuthenticationAsync(false));
       // This uses the same blocking ApplyAuthenticationAsync(false) step as the Authorization
       // query, then returns the string form instead of the header.
       return GetAuthorizationString();
     }
     SetAuthorizationString(Options.ValueString());
   }
   else if (Options.NameEquals("TransferredDataLimit") || Options.NameEquals("MaxTransferredData"))
   { if (Options.AsksForValue())
       return contentOffset.ToString();
     // TransferredDataLimit and MaxTransferredData are aliases for the same field. ValueAsLong
     // lets the limit exceed the int range.
     contentOffset = Options.ValueAsLong();
   }
   else if (Options.NameEquals("TransferredData") && Options.AsksForValue())
     return StringUtil.FromUtf8(GetOutputBytes());
   else if (Options.NameEquals("ResetTransferredData") && Options.AsksForValue())
     FlushBodyOut();
   else if (Options.NameEquals("TransferredHeaders") && Options.AsksForValue())
     return GetOutputString();
   else if (Options.NameEquals("StatusLine") && Options.AsksForValue())
     return GetStatusLine();
   else if (Options.NameEquals("StatusCode") && Options.AsksForValue())
   { string HostName = GetStatusLine();
     // StatusCode, like the other query-only names, joins its name test and AsksForValue in one
     // condition. A set request for such a name matches nothing and ends in ResolveKeyAsync. An
     // empty status line skips parsing and returns the trailing empty string.
     if (!StringUtil.IsEmpty(HostName))
       return ParseStatusCode(HostName);
   }
   else if (Options.NameEquals("TransferredRequest"))
   { if (Options.AsksForValue())
       return GetTransferredRequest() ?? "";
     // Only "On" turns cookies on, compared case-insensitively. "on" or "ON" enable them, while
     // "true" or "1" disable them.
     EnableCookies(StringUtil.EqualsNoCase(Options.ValueText(), "On"));
   }
   else if (Options.NameEquals("SentHeaders") && Options.AsksForValue())
     return (ResponseBody == null) ? "" : MaskSensitiveHeaders(StringUtil.FromUtf8(ResponseBody), cookieDomain);
   else if (Options.NameEquals("SecureHeaderFields"))
   { if (Options.AsksForValue())
       return cookieDomain;
     // The text stored here is what the SentHeaders query passes to MaskSensitiveHeaders. When
     // ResponseBody is null, that query returns "" without masking.
     cookieDomain = Options.ValueText();
   }
   else if (Options.NameEquals("ReturnedContentType") && Options.AsksForValue())
     return GetContentType();
   else if (Options.NameEquals("KeepAlive"))
   { if (Options.AsksForValue())
       return GetKeepAlive().ToString();
     // Keep-alive is read and written through its accessor pair rather than a field.
     SetKeepAlive(Options.ValueAsBool());
   }
   else if (Options.NameEquals("ProxyAuthScheme"))
   { if (Options.AsksForValue())
       return ProxyManager.GetScheme().ToString();
     ProxyManager.SetScheme(Options.ValueAsInt());
   }
   else if (Options.NameEquals("ProxyAuthorization"))
   { if (Options.AsksForValue())
       return ProxyManager.GetHeader();
     ProxyManager.SetProprietaryHeader(Options.ValueString());
   }
   else if (Options.NameEquals("ProxyPassword"))
   { if (Options.AsksForValue())
       return ProxyManager.GetPassword();
     ProxyManager.SetPassword(Options.ValueString());
   }
   else if (Options.NameEquals("ProxyUser"))
   { if (Options.AsksForValue())
       return ProxyManager.GetUserName();
     ProxyManager.SetUserName(Options.ValueString());
   }
   else if (Options.NameEquals("ProxyServer"))
   { if (Options.AsksForValue())
       return ProxyManager.GetHost();
     ProxyManager.SetHost(Options.ValueString());
   }
   else if (Options.NameEquals("ProxyPort"))
   { if (Options.AsksForValue())
       return ProxyManager.GetPort().ToString();
     // ProxyPort and ProxySSL are parsed with ValueAsInt and returned with int.ToString(). For
     // example, setting 8080 and then querying gives "8080".
     ProxyManager.SetPort(Options.ValueAsInt());
   }
   else if (Options.NameEquals("ProxySSL"))
   { if (Options.AsksForValue())
       return ProxyManager.GetMode().ToString();
     ProxyManager.SetMode(Options.ValueAsInt());
   }
   else if (Options.NameEquals("ProxyKerberosSPN"))
   { if (Options.AsksForValue())
       return ProxyManager.GetChallenge();
     ProxyManager.SetChallenge(Options.ValueString());
   }
   else if (Options.NameEquals("IfModifiedSince"))
   { if (Options.AsksForValue())
       return GetIfModifiedSince();
     SetIfModifiedSince(Options.ValueText());
   }
   else if (Options.NameEquals("LocalFile"))
   { if (Options.AsksForValue())
       return GetLocalFileName();
     ((HttpClientBase)this).SetLocalFileName(Options.ValueText());
   }
   else if (Options.NameEquals("MaxHTTPCookies"))
   { if (Options.AsksForValue())
       return cookieLimit.ToString();
     // cookieLimit and headerLimit are plain ints with no range check in this method, so zero or
     // negative values are stored as given.
     cookieLimit = Options.ValueAsInt();
   }
   else if (Options.NameEquals("MaxHeaders"))
   { if (Options.AsksForValue())
       return headerLimit.ToString();
     headerLimit = Options.ValueAsInt();
   }
   else if (Options.NameEquals("AcceptEncoding"))
   { if (Options.AsksForValue())
       return acceptEncoding ?? "";
     // A query returns "" when acceptEncoding is null, so callers never receive null for this
     // option.
     acceptEncoding = Options.ValueString();
   }
   else if (Options.NameEquals("EncodeURL"))
   { if (Options.AsksForValue())
       return GetEncodeUrl().ToString();
     SetEncodeUrl(Options.ValueAsBool());
   }
   else if (Options.NameEquals("EncodeQueryString"))
   { if (Options.AsksForValue())
       return autoDecompress.ToString();
     autoDecompress = Options.ValueAsBool();
   }
   else if (Options.NameEquals("EncodeRedirectLocation"))
   { if (Options.AsksForValue())
       return sendChunked.ToString();
     sendChunked = Options.ValueAsBool();
   }
   else if (Options.NameEquals("GetOn302Redirect"))
   { if (Options.AsksForValue())
       return cancelled.ToString();
     cancelled = Options.ValueAsBool();
   }
   else if (Options.NameEquals("AbsoluteURI"))
   { if (Options.AsksForValue())
       return chunkedEncoding.ToString();
     chunkedEncoding = Options.ValueAsBool();
   }
   else if (Options.NameEquals("AuthenticateAfterHeader"))
   { if (Options.AsksForValue())
       return (!keepProxyAuth).ToString();
     // The value is stored inverted, and PreAuthenticate reads and writes the same keepProxyAuth
     // field without inversion. Setting AuthenticateAfterHeader to true stores false, so
     // PreAuthenticate then reads "False".
     keepProxyAuth = !Options.ValueAsBool();
   }
   else if (Options.NameEquals("PreAuthenticate"))
   { if (Options.AsksForValue())
       return keepProxyAuth.ToString();
     keepProxyAuth = Options.ValueAsBool();
   }
   else if (Options.NameEquals("Append"))
   { if (Options.AsksForValue())
       return cacheEnabled.ToString();
     cacheEnabled = Options.ValueAsBool();
   }
   else if (Options.NameEquals("PostDataAfterNegotiate"))
   { if (Options.AsksForValue())
       return autoAuthenticate.ToString();
     autoAuthenticate = Options.ValueAsBool();
   }
   else if (Options.NameEquals("DontClearCookiesOnUrlChange"))
   { if (Options.AsksForValue())
       return cookiesDisabled.ToString();
     cookiesDisabled = Options.ValueAsBool();
   }
   else if (Options.NameEquals("FollowRedirects"))
   { if (Options.AsksForValue())
       return GetFollowRedirects().ToString();
     // Redirect following takes an int through accessors, while MaxRedirectAttempts below is a
     // separate plain field.
     SetFollowRedirects(Options.ValueAsInt());
   }
   else if (Options.NameEquals("MaxRedirectAttempts"))
   { if (Options.AsksForValue())
       return maxRedirects.ToString();
     maxRedirects = Options.ValueAsInt();
   }
   else if (Options.NameEquals("HttpCookies"))
   { if (Options.AsksForValue())
       return sessionId ?? "";
     // A query returns "" for a null sessionId, matching the AcceptEncoding and OtherHeaders
     // queries.
     sessionId = Options.ValueString();
   }
   else if (Options.NameEquals("BytesTransferred") && Options.AsksForValue())
     return bytesReceived2.ToString();
   else if (Options.NameEquals("ChunkSize"))
   { if (Options.AsksForValue())
       return maxBufferSize.ToString();
     maxBufferSize = Options.ValueAsInt();
     // The field is written first, so the frame size handed to responseCache always equals the
     // value a later ChunkSize query reports.
     responseCache.SetMaxFrameSize(maxBufferSize);
   }
   else if (Options.NameEquals("AllowIdenticalRedirectURL"))
   { if (Options.AsksForValue())
       return allowIdenticalRedirect.ToString();
     allowIdenticalRedirect = Options.ValueAsBool();
   }
   else if (Options.NameEquals("ProxyAuthenticateAfterHeader"))
   { if (Options.AsksForValue())
       return (!proxyEnabled).ToString();
     // This is inverted like AuthenticateAfterHeader: setting true stores proxyEnabled = false,
     // and the query gives "True".
     proxyEnabled = !Options.ValueAsBool();
   }
   else if (Options.NameEquals("SpnegoSecurityData"))
   { if (!Options.AsksForValue() && StringUtil.EqualsNoCase(Options.ValueString(), "kerberos"))
       return await ReadHeadersAsync();
     else
       return await ReadBodyAsync();
   }
   else if (Options.NameEquals("OtherHeaders"))
   { if (Options.AsksForValue())
       return GetExtraHeaders() ?? "";
     // Extra headers are stored as one string. A query of a null value comes back as "".
     SetExtraHeaders(Options.ValueString());
   }
   else if (Options.NameEquals("KerberosToken") && !Options.AsksForValue())
   { SetAuthScheme(2);
     // This is set-only: SetAuthScheme(2) runs above, then the header is built by prefixing
     // "Negotiate ". A value "abc" gives "Negotiate abc". A query for KerberosToken matches
     // nothing and ends in ResolveKeyAsync.
     SetAuthorizationHeader("Negotiate " + Options.ValueText());
   }
   else if (Options.NameEquals("NegotiatedHTTPVersion") && Options.AsksForValue())
     return localAddress;
   else if (Options.NameEquals("LogLevel"))
   { if (Options.AsksForValue())
       return GetLogLevel().ToString();
     // The log level goes through its int accessors, with no bounds check in this method.
     SetLogLevel(Options.ValueAsInt());
   }
   else if (Options.NameEquals("AllowNTLMFallback"))
   { if (Options.AsksForValue())
       return headersSent.ToString();
     headersSent = Options.ValueAsBool();
   }
   else if (Options.NameEquals("AllowHTTPFallback"))
   { if (Options.AsksForValue())
       return bodyAllowed.ToString();
     bodyAllowed = Options.ValueAsBool();
   }
   else if (Options.NameEquals("HTTP2HeadersWithoutIndexing"))
   { if (Options.AsksForValue())
       return responseCache.GetAuthority();
     // The value is forwarded as text to responseCache, and the query reads it back from the same
     // object.
     responseCache.SetAuthority(Options.ValueString());
   }
   else if (Options.NameEquals("UseInternalKerberos"))
   { if (Options.AsksForValue())
       return streamClosed.ToString();
     streamClosed = Options.ValueAsBool();
   }
   else if (Options.NameEquals("KerberosKeytabFile"))
     return await kerberosListener.ApplyConfigPropertyAsync(Options);
   else if (Options.NameEquals("KerberosEncryptionTypes"))
     return await kerberosListener.ApplyConfigPropertyAsync(Options);
   else if (Options.NameEquals("KerberosUseTCP"))
   { if (Options.AsksForValue())
       return kerberosListener.GetUseTcpForKdc().ToString();
     // This flag is also forced to true when KerberosIncludePAC is set.
     kerberosListener.SetUseTcpForKdc(Options.ValueAsBool());
   }
   else if (Options.NameEquals("KerberosCredentialsCacheFile"))
   { if (Options.AsksForValue())
       return kerberosListener.GetCredentialCacheFile();
     // Credential cache file and service realm are passed to kerberosListener as strings.
     // KerberosTGSRealm and KerberosServiceRealm are aliases.
     kerberosListener.SetCredentialCacheFile(Options.ValueString());
   }
   else if (Options.NameEquals(""))
   { if (Options.AsksForValue())
       return kerberosListener.GetClientRealm();
     kerberosListener.SetClientRealm(Options.ValueString());
   }
   else if (Options.NameEquals(""))
   { if (Options.AsksForValue())
       return kerberosListener.GetKdcTicketOptions().ToString();
     kerberosListener.SetKdcTicketOptions(Options.ValueAsInt());
   }
   else if (Options.NameEquals("KerberosTGSRealm") || Options.NameEquals("KerberosServiceRealm"))
   { if (Options.AsksForValue())
       return kerberosListener.GetServiceRealm();
     kerberosListener.SetServiceRealm(Options.ValueString());
   }
   else if (Options.NameEquals("KerberosKDCPort"))
   { if (Options.AsksForValue())
       return kerberosListener.GetKdcServerPort().ToString();
     kerberosListener.SetMaxAuthRetryCount(Options.ValueAsInt());
   }
   else if (Options.NameEquals("KerberosAutoRefreshToken"))
   { if (Options.AsksForValue())
       return kerberosListener.GetRefreshTokenAutomatically().ToString();
     // Token auto-refresh is forwarded as a bool and read back from kerberosListener.
     kerberosListener.SetRefreshTokenAutomatically(Options.ValueAsBool());
   }
   else if (Options.NameEquals("KerberosMaxAuthRetryCount"))
   { if (Options.AsksForValue())
       return kerberosListener.GetAuthRetryLimit().ToString();
     kerberosListener.SetAuthRetryLimit(Options.ValueAsInt());
   }
   else if (Options.NameEquals("KerberosGSSChecksum"))
   { if (Options.AsksForValue())
       return await kerberosListener.ApplyConfigPropertyAsync("GSSChecksum");
     else
       await kerberosListener.ApplyConfigPropertyAsync("GSSChecksum=" + Options.ValueString());
   }
   else if (Options.NameEquals("KerberosIncludePAC"))
   { if (Options.AsksForValue())
       return await kerberosListener.ApplyConfigPropertyAsync("IncludePAC");
     else
     { streamClosed = true;
       // The line above sets streamClosed to true, and that is the field UseInternalKerberos
       // reports. Together with this call, setting KerberosIncludePAC makes UseInternalKerberos
       // and KerberosUseTCP both read "True", whatever value was given.
       kerberosListener.SetUseTcpForKdc(true);
       // These kerberosListener options use one string protocol: a query passes the bare name, and
       // a set passes "Name=value". Here a true value becomes "IncludePAC=True".
       await kerberosListener.ApplyConfigPropertyAsync("IncludePAC=" + Options.ValueAsBool());
     }
   }
   else if (Options.NameEquals("KerberosIntermediateTGSCount"))
   { if (Options.AsksForValue())
       return await kerberosListener.ApplyConfigPropertyAsync("IntermediateTGSCount");
     else
       await kerberosListener.ApplyConfigPropertyAsync("IntermediateTGSCount=" + Options.ValueAsInt());
   }
   else if (Options.NameEquals("KerberosIntermediateTGSKDCHosts"))
   { if (Options.AsksForValue())
       return await kerberosListener.ApplyConfigPropertyAsync("IntermediateTGSKDCHosts");
     else
       await kerberosListener.ApplyConfigPropertyAsync("IntermediateTGSKDCHosts=" + Options.ValueString());
   }
   else if (Options.NameEquals("KerberosIntermediateTGSKDCPorts"))
   { if (Options.AsksForValue())
       return await kerberosListener.ApplyConfigPropertyAsync("IntermediateTGSKDCPorts");
     else
       await kerberosListener.ApplyConfigPropertyAsync("IntermediateTGSKDCPorts=" + Options.ValueAsInt());
   }
   else if (Options.NameEquals("KerberosIntermediateTGSRealms"))
   { if (Options.AsksForValue())
       return await kerberosListener.ApplyConfigPropertyAsync("IntermediateTGSRealms");
     else
       await kerberosListener.ApplyConfigPropertyAsync("IntermediateTGSRealms=" + Options.ValueString());
   }
   else if (Options.NameEquals("RetryErrorCodes"))
   { if (Options.AsksForValue())
       return errorMessage;
     errorMessage = Options.ValueText();
   }
   else if (Options.NameEquals("UseIDNs"))
   { if (Options.AsksForValue())
       return decodeUrlPath.ToString();
     decodeUrlPath = Options.ValueAsBool();
   }
   else if (Options.NameEquals("PreserveConnection"))
   { if (Options.AsksForValue())
       return keepConnection.ToString();
     keepConnection = Options.ValueAsBool();
   }
   else if (Options.NameEquals("FireTransferForProxyAuthErrors"))
   { if (Options.AsksForValue())
       return sendingBody.ToString();
     sendingBody = Options.ValueAsBool();
   }
   else if (Options.NameEquals("AlwaysFireStartTransfer"))
   { if (Options.AsksForValue())
       return isChunked.ToString();
     isChunked = Options.ValueAsBool();
   }
   else if (Options.NameEquals("UsePlatformDeflate"))
   { if (Options.AsksForValue())
       return decompressor.GetInflateMode().ToString();
     // Inflate mode and the finished flag are both stored on the decompressor object, not in
     // fields of this class.
     decompressor.SetInflateMode(Options.ValueAsBool());
   }
   else if (Options.NameEquals("CompressHTTPRequest"))
   { if (Options.AsksForValue())
       return decompressor.IsFinished().ToString();
     decompressor.SetFinished(Options.ValueAsBool());
   }
   else if (Options.NameEquals("CalculateAuthorization"))
   { if (Options.AsksForValue())
       return logProxyAuth.ToString();
     logProxyAuth = Options.ValueAsBool();
   }
   else if (Options.NameEquals("InBufferSize")) {
     // This is the only branch that both acts locally and forwards. A set first grows bodyOut to
     // the given capacity, and then, for both directions, the request continues to
     // ResolveKeyAsync, which produces the result.
     if (!Options.AsksForValue()) bodyOut.EnsureCapacity(Options.ValueAsInt());
     return await ResolveKeyAsync(Options);
   }
   else if (Options.NameEquals("HTTP2LocalWindowSize"))
   { if (Options.AsksForValue())
       return responseCache.GetInitialWindowSize().ToString();
     // The HTTP/2 window size and keepalive interval are kept on responseCache as ints.
     responseCache.SetInitialWindowSize(Options.ValueAsInt());
   }
   else if (Options.NameEquals("ReuseDigest"))
   { if (Options.AsksForValue())
       return reuseConnection.ToString();
     reuseConnection = Options.ValueAsBool();
   }
   else if (Options.NameEquals("HTTP2KeepaliveInterval"))
   { if (Options.AsksForValue())
       return responseCache.GetTimeoutSeconds().ToString();
     responseCache.SetTimeoutSeconds(Options.ValueAsInt());
   }
   else if (Options.NameEquals("FallBackToHttpProxy"))
   { if (Options.AsksForValue())
       return downgradeHttps.ToString();
     // Stored as a plain bool field and reported back unchanged.
     downgradeHttps = Options.ValueAsBool();
   }
   else if (Options.NameEquals("Http3EnableQUICLogs"))
   { if (http3Session == null)
       throw new CodecException(702, "Please set HTTPVersion to 3 before using the feature.");
     // Reached only when http3Session exists. Otherwise the check above throws CodecException 702
     // for queries and sets alike.
     if (Options.AsksForValue())
       return http3Session.ZeroRttEnabled().ToString();
     // The query reads ZeroRttEnabled and the set calls UseZeroRtt, both on http3Session.
     http3Session.UseZeroRtt(Options.ValueAsBool());
   }
   else if (Options.NameEquals("UseProxyAutoConfigURL"))
   { if (Options.AsksForValue())
       return logTransfer.ToString();
     logTransfer = Options.ValueAsBool();
   }
   else if (httpVersion.Equals("3.0") && (Options.NameEquals("SSLNegotiatedVersion") || Options.NameEquals("SSLNegotiatedCipher") || Options.NameEquals("SSLNegotiatedCipherEncAlg") || Options.NameEquals("SSLNegotiatedCipherSuite") || Options.NameEquals("SSLNegotiatedKeySize") || Options.NameEquals("SSLNegotiatedKeyExchange") || Options.NameEquals("SSLNegotiatedKeyExchangeSize")))
     return await http3Session.QuerySettingAsync(Options);
   else
     return await ResolveKeyAsync(Options);
   // This is the common exit for every completed set. It also serves the query-side branches that
   // produce no text, such as ResetTransferredData after FlushBodyOut, and StatusCode with an
   // empty status line.
   return "";
  }
}
}

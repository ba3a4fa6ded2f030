using System;
using System.Net;
using System.Threading.Tasks;

namespace CloudStorage2 {
internal partial class HttpSession : HttpClientBase
{
 public async Task<string> ConfigAsync(ApiRequest Options)
 { if (Options.n("UsePlatformHTTPClient"))
   { if (Options.t())
       return IsPersistent().ToString();
     SetPersistent(Options.R());
   }
   else if (Options.n("HttpVersion"))
   { if (Options.t())
       return GetHttpVersion();
     SetHttpVersion(Options.y());
   }
   else if (Options.n("HTTPMethodOverride"))
   { if (Options.t())
       return sendFullUrl.ToString();
     sendFullUrl = Options.R();
   }
   else if (Options.n("UseChunkedEncoding"))
   { if (Options.t())
       return IsPipelined().ToString();
     SetPipelined(Options.R());
   }
   else if (Options.n("IgnoreInvalidChunkHeaders")) { }
   else if (Options.n("AllowHTTPCompression"))
   { if (Options.t())
       return AcceptsGzip().ToString();
     SetAcceptsGzip(Options.R());
   }
   else if (Options.n("UserAgent"))
   { if (Options.t())
       return GetCharset();
     SetCharset(Options.y());
   }
   else if (Options.n("Authorization"))
   { if (Options.t())
     { TaskHelper.n(ApplyAuthenticationAsync(false));
       return GetAuthorization();
     }
     SetAuthorizationHeader(Options.y());
   }
   else if (Options.n("AuthorizationString"))
   { if (Options.t())
     { TaskHelper.n(ApplyAuthenticationAsync(false));
       return GetAuthorizationString();
     }
     SetPostData(Options.y());
   }
   else if (Options.n("TransferredDataLimit") || Options.n("MaxTransferredData"))
   { if (Options.t())
       return contentOffset.ToString();
     contentOffset = Options.M();
   }
   else if (Options.n("TransferredData") && Options.t())
     return StringUtil.fq(GetOutputBytes());
   else if (Options.n("ResetTransferredData") && Options.t())
     FlushBodyOut();
   else if (Options.n("TransferredHeaders") && Options.t())
     return GetOutputString();
   else if (Options.n("StatusLine") && Options.t())
     return GetStatusLine();
   else if (Options.n("StatusCode") && Options.t())
   { string HostName = GetStatusLine();
     if (!StringUtil.tt(HostName))
       return ParseStatusCode(HostName);
   }
   else if (Options.n("TransferredRequest"))
   { if (Options.t())
       return GetCookieHeader() ?? "";
     EnableCookies(StringUtil.op(Options.P(), "On"));
   }
   else if (Options.n("SentHeaders") && Options.t())
     return (ResponseBody == null) ? "" : MaskSensitiveHeaders(StringUtil.fq(ResponseBody), cookieDomain);
   else if (Options.n("SecureHeaderFields"))
   { if (Options.t())
       return cookieDomain;
     cookieDomain = Options.P();
   }
   else if (Options.n("ReturnedContentType") && Options.t())
     return GetContentType();
   else if (Options.n("KeepAlive"))
   { if (Options.t())
       return GetKeepAlive().ToString();
     SetKeepAlive(Options.R());
   }
   else if (Options.n("ProxyAuthScheme"))
   { if (Options.t())
       return ProxyManager.GetScheme().ToString();
     ProxyManager.SetScheme(Options.D());
   }
   else if (Options.n("ProxyAuthorization"))
   { if (Options.t())
       return ProxyManager.GetHeader();
     ProxyManager.SetProprietaryHeader(Options.y());
   }
   else if (Options.n("ProxyPassword"))
   { if (Options.t())
       return ProxyManager.GetPassword();
     ProxyManager.SetPassword(Options.y());
   }
   else if (Options.n("ProxyUser"))
   { if (Options.t())
       return ProxyManager.GetUserName();
     ProxyManager.SetUserName(Options.y());
   }
   else if (Options.n("ProxyServer"))
   { if (Options.t())
       return ProxyManager.GetHost();
     ProxyManager.SetHost(Options.y());
   }
   else if (Options.n("ProxyPort"))
   { if (Options.t())
       return ProxyManager.GetPort().ToString();
     ProxyManager.SetPort(Options.D());
   }
   else if (Options.n("ProxySSL"))
   { if (Options.t())
       return ProxyManager.GetMode().ToString();
     ProxyManager.SetMode(Options.D());
   }
   else if (Options.n("ProxyKerberosSPN"))
   { if (Options.t())
       return ProxyManager.GetChallenge();
     ProxyManager.SetChallenge(Options.y());
   }
   else if (Options.n("IfModifiedSince"))
   { if (Options.t())
       return GetAcceptLanguage();
     SetAcceptLanguage(Options.P());
   }
   else if (Options.n("LocalFile"))
   { if (Options.t())
       return S();
     ((HttpClientBase)this).t(Options.P());
   }
   else if (Options.n("MaxHTTPCookies"))
   { if (Options.t())
       return cookieLimit.ToString();
     cookieLimit = Options.D();
   }
   else if (Options.n("MaxHeaders"))
   { if (Options.t())
       return headerLimit.ToString();
     headerLimit = Options.D();
   }
   else if (Options.n("AcceptEncoding"))
   { if (Options.t())
       return acceptEncoding ?? "";
     acceptEncoding = Options.y();
   }
   else if (Options.n("EncodeURL"))
   { if (Options.t())
       return GetAllowRedirect().ToString();
     SetAllowRedirect(Options.R());
   }
   else if (Options.n("EncodeQueryString"))
   { if (Options.t())
       return autoDecompress.ToString();
     autoDecompress = Options.R();
   }
   else if (Options.n("EncodeRedirectLocation"))
   { if (Options.t())
       return sendChunked.ToString();
     sendChunked = Options.R();
   }
   else if (Options.n("GetOn302Redirect"))
   { if (Options.t())
       return cancelled.ToString();
     cancelled = Options.R();
   }
   else if (Options.n("AbsoluteURI"))
   { if (Options.t())
       return chunkedEncoding.ToString();
     chunkedEncoding = Options.R();
   }
   else if (Options.n("AuthenticateAfterHeader"))
   { if (Options.t())
       return (!keepProxyAuth).ToString();
     keepProxyAuth = !Options.R();
   }
   else if (Options.n("PreAuthenticate"))
   { if (Options.t())
       return keepProxyAuth.ToString();
     keepProxyAuth = Options.R();
   }
   else if (Options.n("Append"))
   { if (Options.t())
       return cacheEnabled.ToString();
     cacheEnabled = Options.R();
   }
   else if (Options.n("PostDataAfterNegotiate"))
   { if (Options.t())
       return autoAuthenticate.ToString();
     autoAuthenticate = Options.R();
   }
   else if (Options.n("DontClearCookiesOnUrlChange"))
   { if (Options.t())
       return cookiesDisabled.ToString();
     cookiesDisabled = Options.R();
   }
   else if (Options.n("FollowRedirects"))
   { if (Options.t())
       return GetRetryCount().ToString();
     SetRetryCount(Options.D());
   }
   else if (Options.n("MaxRedirectAttempts"))
   { if (Options.t())
       return maxRedirects.ToString();
     maxRedirects = Options.D();
   }
   else if (Options.n("HttpCookies"))
   { if (Options.t())
       return sessionId ?? "";
     sessionId = Options.y();
   }
   else if (Options.n("BytesTransferred") && Options.t())
     return bytesReceived2.ToString();
   else if (Options.n("ChunkSize"))
   { if (Options.t())
       return maxBufferSize.ToString();
     maxBufferSize = Options.D();
     responseCache.SetMaxFrameSize(maxBufferSize);
   }
   else if (Options.n("AllowIdenticalRedirectURL"))
   { if (Options.t())
       return allowIdenticalRedirect.ToString();
     allowIdenticalRedirect = Options.R();
   }
   else if (Options.n("ProxyAuthenticateAfterHeader"))
   { if (Options.t())
       return (!proxyEnabled).ToString();
     proxyEnabled = !Options.R();
   }
   else if (Options.n("SpnegoSecurityData"))
   { if (!Options.t() && StringUtil.op(Options.y(), "kerberos"))
       return await ReadHeadersAsync();
     else
       return await ReadBodyAsync();
   }
   else if (Options.n("OtherHeaders"))
   { if (Options.t())
       return GetReferrer() ?? "";
     SetReferrer(Options.y());
   }
   else if (Options.n("KerberosToken") && !Options.t())
   { SetAuthScheme(2);
     SetAuthorizationHeader("Negotiate " + Options.P());
   }
   else if (Options.n("NegotiatedHTTPVersion") && Options.t())
     return localAddress;
   else if (Options.n("LogLevel"))
   { if (Options.t())
       return GetLogLevel().ToString();
     SetLogLevel(Options.D());
   }
   else if (Options.n("AllowNTLMFallback"))
   { if (Options.t())
       return headersSent.ToString();
     headersSent = Options.R();
   }
   else if (Options.n("AllowHTTPFallback"))
   { if (Options.t())
       return bodyAllowed.ToString();
     bodyAllowed = Options.R();
   }
   else if (Options.n("HTTP2HeadersWithoutIndexing"))
   { if (Options.t())
       return responseCache.GetAuthority();
     responseCache.SetAuthority(Options.y());
   }
   else if (Options.n("UseInternalKerberos"))
   { if (Options.t())
       return streamClosed.ToString();
     streamClosed = Options.R();
   }
   else if (Options.n("KerberosKeytabFile"))
     return await gap.k(Options);
   else if (Options.n("KerberosEncryptionTypes"))
     return await gap.k(Options);
   else if (Options.n("KerberosUseTCP"))
   { if (Options.t())
       return gap.v().ToString();
     gap.W(Options.R());
   }
   else if (Options.n("KerberosCredentialsCacheFile"))
   { if (Options.t())
       return gap.R();
     gap.X(Options.y());
   }
   else if (Options.n(""))
   { if (Options.t())
       return gap.y();
     gap.Q(Options.y());
   }
   else if (Options.n(""))
   { if (Options.t())
       return gap.W().ToString();
     gap.i(Options.D());
   }
   else if (Options.n("KerberosTGSRealm") || Options.n("KerberosServiceRealm"))
   { if (Options.t())
       return gap.Z();
     gap.tS(Options.y());
   }
   else if (Options.n("KerberosKDCPort"))
   { if (Options.t())
       return gap.J().ToString();
     gap.E(Options.D());
   }
   else if (Options.n("KerberosAutoRefreshToken"))
   { if (Options.t())
       return gap.gK().ToString();
     gap.tt(Options.R());
   }
   else if (Options.n("KerberosMaxAuthRetryCount"))
   { if (Options.t())
       return gap.gJ().ToString();
     gap.tE(Options.D());
   }
   else if (Options.n("KerberosGSSChecksum"))
   { if (Options.t())
       return await gap.k("GSSChecksum");
     else
       await gap.k("GSSChecksum=" + Options.y());
   }
   else if (Options.n("KerberosIncludePAC"))
   { if (Options.t())
       return await gap.k("IncludePAC");
     else
     { streamClosed = true;
       gap.W(true);
       await gap.k("IncludePAC=" + Options.R());
     }
   }
   else if (Options.n("KerberosIntermediateTGSCount"))
   { if (Options.t())
       return await gap.k("IntermediateTGSCount");
     else
       await gap.k("IntermediateTGSCount=" + Options.D());
   }
   else if (Options.n("KerberosIntermediateTGSKDCHosts"))
   { if (Options.t())
       return await gap.k("IntermediateTGSKDCHosts");
     else
       await gap.k("IntermediateTGSKDCHosts=" + Options.y());
   }
   else if (Options.n("KerberosIntermediateTGSKDCPorts"))
   { if (Options.t())
       return await gap.k("IntermediateTGSKDCPorts");
     else
       await gap.k("IntermediateTGSKDCPorts=" + Options.D());
   }
   else if (Options.n("KerberosIntermediateTGSRealms"))
   { if (Options.t())
       return await gap.k("IntermediateTGSRealms");
     else
       await gap.k("IntermediateTGSRealms=" + Options.y());
   }
   else if (Options.n("RetryErrorCodes"))
   { if (Options.t())
       return errorMessage;
     errorMessage = Options.P();
   }
   else if (Options.n("UseIDNs"))
   { if (Options.t())
       return decodeUrlPath.ToString();
     decodeUrlPath = Options.R();
   }
   else if (Options.n("PreserveConnection"))
   { if (Options.t())
       return keepConnection.ToString();
     keepConnection = Options.R();
   }
   else if (Options.n("FireTransferForProxyAuthErrors"))
   { if (Options.t())
       return sendingBody.ToString();
     sendingBody = Options.R();
   }
   else if (Options.n("AlwaysFireStartTransfer"))
   { if (Options.t())
       return isChunked.ToString();
     isChunked = Options.R();
   }
   else if (Options.n("UsePlatformDeflate"))
   { if (Options.t())
       return decompressor.GetInflateMode().ToString();
     decompressor.SetInflateMode(Options.R());
   }
   else if (Options.n("CompressHTTPRequest"))
   { if (Options.t())
       return decompressor.IsFinished().ToString();
     decompressor.SetFinished(Options.R());
   }
   else if (Options.n("CalculateAuthorization"))
   { if (Options.t())
       return logProxyAuth.ToString();
     logProxyAuth = Options.R();
   }
   else if (Options.n("InBufferSize")) {
     if (!Options.t()) bodyOut.y(Options.D());
     return await ResolveKeyAsync(Options);
   }
   else if (Options.n("HTTP2LocalWindowSize"))
   { if (Options.t())
       return responseCache.GetInitialWindowSize().ToString();
     responseCache.SetInitialWindowSize(Options.D());
   }
   else if (Options.n("ReuseDigest"))
   { if (Options.t())
       return reuseConnection.ToString();
     reuseConnection = Options.R();
   }
   else if (Options.n("HTTP2KeepaliveInterval"))
   { if (Options.t())
       return responseCache.GetTimeoutSeconds().ToString();
     responseCache.SetTimeoutSeconds(Options.D());
   }
   else if (Options.n("FallBackToHttpProxy"))
   { if (Options.t())
       return downgradeHttps.ToString();
     downgradeHttps = Options.R();
   }
   else if (Options.n("Http3EnableQUICLogs"))
   { if (http3Session == null)
       throw new CodecException(702, "Please set HTTPVersion to 3 before using the feature.");
     if (Options.t())
       return http3Session.y().ToString();
     http3Session.n(Options.R());
   }
   else if (Options.n("UseProxyAutoConfigURL"))
   { if (Options.t())
       return logTransfer.ToString();
     logTransfer = Options.R();
   }
   else if (httpVersion.Equals("3.0") && (Options.n("SSLNegotiatedVersion") || Options.n("SSLNegotiatedCipher") || Options.n("SSLNegotiatedCipherEncAlg") || Options.n("SSLNegotiatedCipherSuite") || Options.n("SSLNegotiatedKeySize") || Options.n("SSLNegotiatedKeyExchange") || Options.n("SSLNegotiatedKeyExchangeSize")))
     return await http3Session.o(Options);
   else
     return await ResolveKeyAsync(Options);
   return "";
  }
}
}

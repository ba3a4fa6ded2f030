using System;
using System.Threading;
using System.Threading.Tasks;

namespace CloudStorage2 {
  partial class HttpSession {
        /// <summary>
        /// Sends a request over HTTP/2, falling back to HTTP/1.1 when the server does not offer h2.
        /// </summary>
        /// <param name="url">The URL to request.</param>
        /// <param name="sendBody">Whether to include the request body.</param>
		internal async Task SendHeadersAsync(string url, bool sendBody) {
			headers.Clear();
			headersOut.D();
			if (!IsConnected()) {
				PrepareRequest(url);
			} else {
				LogInfo("Already Connected. Sending Request: " + url + " (HTTP " + httpVersion + ") to " + GetUrl());
			}

			if (originalUrl.Length > 0) {
				url = originalUrl;
			}

			if (!IsConnected()) {
				// Flag 4 is set only for the duration of the connect and is cleared in the finally
				// even when connecting throws.
				if (!ConnectionState.e && ii() != 1) {
					statusFlags = statusFlags | 4;
				}
				try {
					await base.E();
					LogDebug("Remote Host IP: " + iD(), "Info");
					if (isConnected) responseCache.tA();
				} finally {
					statusFlags = statusFlags & ~4;
				}
			}

			bool useHttp2 = false;
			// HTTP/2 is chosen only if "h2" appears in the comma-separated ALPN list; without ALPN
			// it is assumed only through a proxy when Gw() is false.
			if (i().Length > 0) {
				LogDetail("Received ALPN: " + i(), "Info");
				string[] protocols = StringUtil.H(i(), ",");
				for (int index = 0; index < protocols.Length; index++) {
					if (protocols[index].Equals("h2")) {
						useHttp2 = true;
						break;
					}
				}
			} else if (isProxyConnected && !Gw()) {
				useHttp2 = true;
			}

			// Fallback needs bodyAllowed, and plaintext connections cannot fall back, so they fail
			// with error 161.
			if (!useHttp2) {
				if (!bodyAllowed) throw new CodecException(161, "Server does not support HTTP/2 and AllowHTTPFallback is False.");
				if (Gw()) {
					FireSSLStatus("Server does not support ALPN protocol h2. Falling back to HTTP/1.1");
				} else {
					throw new CodecException(161, "Plaintext URLs are not supported over HTTP/2.");
				}
				localAddress = "1.1";
				await ReceiveResponseAsync(url, sendBody);
				return;
			}

			fj(false);
			tU(CryptoProviderBase.emptyBytes);
			bool hasUpload = false;
			try {
				if (!responseCache.i()) {
					await responseCache.tE();
				}
				if (allowAutoRedirect) td(true);

				long contentLength = 0L;
				if (sendBody && NeedsAuthentication()) {
					contentLength = base.b() + bodyBytes.Length;
				}

				ObjectList2 requestHead = await ParseCookiesAsync(url);
				// The second argument is true when there is no body, so the header frame can end
				// the stream.
				await responseCache.o(requestHead, contentLength == 0L);

				hasUpload = contentLength > 0L || (allowAutoRedirect && base.N != null);
				if (hasUpload) {
					LogDetail("Upload Size: " + contentLength.ToString(), "Info");
					goh[0].X = contentLength;
					base.A = 0L;
					if (redirectLocation.Length == 0 || isChunked) {
						FireStartTransfer(0);
					}
					if (bodyBytes.Length != 0) {
						LogDetail("Preparing PostData", "Info");
						await SendChunkedAsync(new ByteArrayStream3(bodyBytes), "PostData", true);
					}
					if (base.N != null) {
						await SendChunkedAsync(base.N, "UploadStream", bvt);
						if (bvt) {
							base.N = null;
						}
					} else if (goe != null && goe.Length > 0) {
						try {
							await SendChunkedAsync((ContentStream)(Stream)new StreamAdapter3(new FileChunkReader(goe)), "AttachedFile", true);
						} catch (IOException ioError) {
							throw new CodecException(ioError, 151, "Cannot open AttachedFile: " + CodecException.FormatMessage(ioError));
						}
					}
					// An empty final write ends the HTTP/2 stream after all body parts.
					await responseCache.H(null, 0, 0, true);
				} else if (isChunked) {
					FireStartTransfer(0);
				}

				LogDetail("Request Sent", "Info");
				await th(true);
				// Waits until ChunkSize reaches 4 before reading the response.
				while (IsConnected() && ChunkSize != 4) {
					await CloseAsync2();
				}
			} catch (Exception ex) {
				responseCache.tt();
				throw new CodecException(ex);
			}

			try {
				await responseCache.tk();
				if (!isConnected) responseCache.tA();
				ValidateResponseStatus();
			} finally {
				// End-of-transfer is reported even when reading or validating the response throws.
				if ((hasUpload && redirectLocation.Length == 0) || isChunked) {
					FireEndTransfer(0);
				}
			}
		}

  }
}

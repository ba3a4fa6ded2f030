/*
 * Sends one HTTP request on this session, either over HTTP/1.x (ReceiveResponseAsync) or over
 * HTTP/2 (SendBodyAsync), which falls back to the HTTP/1.x path when the server's ALPN list lacks
 * "h2". Both paths clear header state, prepare the request when not connected, let originalUrl
 * replace the passed URL, then send headers followed by a body. The body is taken from bodyBytes
 * and then either uploadSource or uploadFile, with start and end transfer events around it. They
 * share upload fields, allowAutoRedirect as the chunked-upload switch, and the redirectLocation
 * and isChunked checks that gate the events. ResetConnectionAsync routes to the HTTP/3 session or
 * ReconnectAsync by httpVersion.
 */
using System;
using System.IO;
using System.Threading.Tasks;

namespace CloudStorage2 {
	internal partial class HttpSession : HttpClientBase {

        #region Async methods

        /// <summary>
        /// Sends a request over an HTTP/1.x connection, connecting first if needed.
        /// </summary>
        /// <param name="url">The URL to request.</param>
        /// <param name="sendBody">Whether to include the request body.</param>
		internal async Task ReceiveResponseAsync(string url, bool sendBody) {
			// Only the second progress entry is zeroed here; the first receives the upload size
			// further down.
			transferProgress[1].X = 0L;
			UserAgent = "";
			realm = "";
			domain = "";
			headers.Clear();
			headersOut.Discard();
			if (!IsConnected()) {
				PrepareRequest(url);
			} else {
				LogInfo("Already Connected. Sending Request: " + url + " (HTTP " + httpVersion + ") to " + GetUrl());
			}

			// originalUrl is applied after PrepareRequest, so the connection is prepared from the
			// passed URL while the request uses the original one.
			if (originalUrl.Length > 0) {
				url = originalUrl;
			}

			// An authenticated session skips connecting and header logging and returns straight
			// after SendHeadersAsync; clearing abortRequested keeps an earlier abort from stopping
			// this send.
			if (isAuthenticated) {
				abortRequested = false;
				await SendHeadersAsync(url, sendBody);
				return;
			}

			if (!IsConnected()) {
				// CloseAsync2 is awaited repeatedly until the pending disconnect finishes, so
				// EnsureConnectedAsync never starts on a half-closed connection.
				while (IsDisconnecting()) {
					LogDebug("Waiting for disconnect operation to complete", "Info");
					await CloseAsync2();
				}
				await base.EnsureConnectedAsync();
				LogDebug("Remote Host IP: " + RemoteAddress(), "Info");
			}

			// ResponseBody is derived before masking, so the log level cannot change what is sent;
			// the chunked-header check below reads the possibly masked text.
			string requestHeaders = await DownloadStringAsync(url);
			ResponseBody = settings.M(requestHeaders);
			LogDebug("Sending Headers", "Info");
			if (logLevel >= 3) {
				requestHeaders = MaskCredentials(requestHeaders);
				LogDebug(requestHeaders, "RequestHeaders");
			}

			// The exception is held rather than thrown so FailAsync and the chunked-mode reset
			// always run first; FailAsync gets null on success.
			Exception error = null;
			try {
				try {
					await SendInChunksAsync(ResponseBody, 1);
					if (allowAutoRedirect) SetChunkedUpload(true);

					// With a finished decompressor the size comes from ReadLineAsync, or stays 0
					// under chunked upload; otherwise it is source length plus bodyBytes, e.g.
					// 1000 + 24 = 1024.
					long uploadSize = 0L;
					if (sendBody && NeedsAuthentication()) {
						if (decompressor.IsFinished()) {
							if (!allowAutoRedirect) {
								uploadSize = await ReadLineAsync();
							}
						} else {
							uploadSize = base.UploadSourceLength() + bodyBytes.Length;
						}
					}

					// A zero size still transfers when chunked upload is on and the headers
					// declare chunked encoding; with nothing to send but isChunked set, start and
					// end events fire back to back.
					if (uploadSize > 0L || (allowAutoRedirect && requestHeaders.Contains("Transfer-Encoding: chunked"))) {
						LogDetail("Upload Size: " + uploadSize.ToString(), "Info");
						transferProgress[0].X = uploadSize;
						base.platformBytesReceived = 0L;
						if (redirectLocation.Length == 0 || isChunked) {
							FireStartTransfer(0);
						}

						// A finished decompressor replaces bodyBytes and the upload source with
						// the stream from ReadResponseAsync.
						if (decompressor.IsFinished()) {
							ContentStream compressed = await ReadResponseAsync();
							// The upload stream is closed and released only when it is absent or
							// closeStreamAfterTransfer is set, so a caller-owned stream stays open for reuse.
							bool closeSource = base.uploadSource == null || closeStreamAfterTransfer;
							await SendRequestDataAsync(compressed, "DeflateStream", closeSource);
							if (closeSource) base.uploadSource = null;
						} else {
							// bodyBytes goes first; then uploadSource wins over uploadFile, so at
							// most one of those two is sent.
							if (bodyBytes.Length != 0) {
								LogDetail("Preparing PostData", "Info");
								await SendRequestDataAsync(new ByteArrayStream3(bodyBytes), "PostData", true);
							}
							if (base.uploadSource != null) {
								await SendRequestDataAsync(base.uploadSource, "UploadStream", closeStreamAfterTransfer);
								if (closeStreamAfterTransfer) {
									base.uploadSource = null;
								}
							} else if (uploadFile != null && uploadFile.Length > 0) {
								try {
									await SendRequestDataAsync((ContentStream)(Stream)new ContentStreamAdapter(new FileChunkReader(uploadFile)), "AttachedFile", true);
								} catch (IOException ioError) {
									// Failing to open the attached file surfaces as code 151 with
									// the IO message.
									throw new CodecException(ioError, 151, "Cannot open AttachedFile: " + CodecException.FormatMessage(ioError));
								}
							}
						}

						if (allowAutoRedirect) {
							// The zero-length chunk ends the chunked body.
							await base.SendInChunksAsync("0\r\n\r\n", 1);
							LogDetail("Sending Chunk: 0\r\n\r\n", "Info");
						}
						if (redirectLocation.Length == 0 || isChunked) {
							FireEndTransfer(0);
						}
					} else if (isChunked) {
						FireStartTransfer(0);
						FireEndTransfer(0);
					}
					LogDetail("Request Sent", "Info");
				} catch (Exception ex) {
					error = ex;
				}
			} finally {
				await FailAsync(error);
				SetChunkedUpload(false);
			}

			if (error != null) {
				throw new CodecException(error);
			}
		}



        /// <summary>
        /// Resets the connection through the HTTP/3 session or the regular connection.
        /// </summary>
        /// <param name="force">Passed on to the underlying connection.</param>
		internal async Task ResetConnectionAsync(bool force) {
			// The version is compared as an exact string, so only "3.0" uses the HTTP/3 session.
			if (httpVersion.Equals("3.0")) {
				await http3Session.StartConnectionAsync(force);
			} else {
				await ReconnectAsync(force);
			}
		}

        /// <summary>
        /// Sends a request over HTTP/2, falling back to HTTP/1.1 when the server does not offer h2.
        /// </summary>
        /// <param name="url">The URL to request.</param>
        /// <param name="sendBody">Whether to include the request body.</param>
		internal async Task SendBodyAsync(string url, bool sendBody) {
			headers.Clear();
			headersOut.Discard();
			if (!IsConnected()) {
				PrepareRequest(url);
			} else {
				LogInfo("Already Connected. Sending Request: " + url + " (HTTP " + httpVersion + ") to " + GetUrl());
			}

			if (originalUrl.Length > 0) {
				url = originalUrl;
			}

			if (!IsConnected()) {
				// Bit 4 is set only for this connect when ALPN is unsupported and the provider is
				// not 1; the finally clears it even if connecting throws.
				if (!SslConnection.SupportsAlpn && GetSslProvider() != 1) {
					statusFlags = statusFlags | 4;
				}
				try {
					await base.EnsureConnectedAsync();
					LogDebug("Remote Host IP: " + RemoteAddress(), "Info");
					if (isConnected) responseCache.Reset();
				} finally {
					statusFlags = statusFlags & ~4;
				}
			}

			bool useHttp2 = false;
			// The value is a comma-separated list, e.g. "h2,http/1.1" selects HTTP/2; with no
			// list, a proxy connection without security mode also uses HTTP/2.
			if (GetClientId().Length > 0) {
				LogDetail("Received ALPN: " + GetClientId(), "Info");
				string[] protocols = StringUtil.SplitText(GetClientId(), ",");
				for (int index = 0; index < protocols.Length; index++) {
					if (protocols[index].Equals("h2")) {
						useHttp2 = true;
						break;
					}
				}
			} else if (isProxyConnected && !IsSecurityModeSet()) {
				useHttp2 = true;
			}

			// Falling back needs bodyAllowed and a secured connection; then the version becomes
			// "1.1" and the HTTP/1.x path does the whole send.
			if (!useHttp2) {
				if (!bodyAllowed) throw new CodecException(161, "Server does not support HTTP/2 and AllowHTTPFallback is False.");
				if (IsSecurityModeSet()) {
					FireSSLStatus("Server does not support ALPN protocol h2. Falling back to HTTP/1.1");
				} else {
					throw new CodecException(161, "Plaintext URLs are not supported over HTTP/2.");
				}
				localAddress = "1.1";
				await ReceiveResponseAsync(url, sendBody);
				return;
			}

			// Line mode and the terminator are turned off before framed binary traffic.
			SetLineMode(false);
			SetLineTerminator(CryptoProviderBase.emptyBytes);
			bool hasUpload = false;
			try {
				if (!responseCache.IsConnected()) {
					await responseCache.HandshakeAsync();
				}
				if (allowAutoRedirect) SetChunkedUpload(true);

				long contentLength = 0L;
				if (sendBody && NeedsAuthentication()) {
					contentLength = base.UploadSourceLength() + bodyBytes.Length;
				}

				ObjectList2 requestHead = await BuildHeaderListAsync(url);
				// The second argument is true when no body follows, so the stream opens already
				// complete.
				await responseCache.OpenStreamAsync(requestHead, contentLength == 0L);

				// An upload source under chunked upload counts as an upload even when its length
				// adds up to zero.
				hasUpload = contentLength > 0L || (allowAutoRedirect && base.uploadSource != null);
				if (hasUpload) {
					LogDetail("Upload Size: " + contentLength.ToString(), "Info");
					transferProgress[0].X = contentLength;
					base.platformBytesReceived = 0L;
					if (redirectLocation.Length == 0 || isChunked) {
						FireStartTransfer(0);
					}
					if (bodyBytes.Length != 0) {
						LogDetail("Preparing PostData", "Info");
						await SendChunkedAsync(new ByteArrayStream3(bodyBytes), "PostData", true);
					}
					if (base.uploadSource != null) {
						await SendChunkedAsync(base.uploadSource, "UploadStream", closeStreamAfterTransfer);
						if (closeStreamAfterTransfer) {
							base.uploadSource = null;
						}
					} else if (uploadFile != null && uploadFile.Length > 0) {
						try {
							await SendChunkedAsync((ContentStream)(Stream)new ContentStreamAdapter(new FileChunkReader(uploadFile)), "AttachedFile", true);
						} catch (IOException ioError) {
							throw new CodecException(ioError, 151, "Cannot open AttachedFile: " + CodecException.FormatMessage(ioError));
						}
					}
					// The empty data call with the end flag closes the request body.
					await responseCache.SendDataAsync(null, 0, 0, true);
				} else if (isChunked) {
					FireStartTransfer(0);
				}

				LogDetail("Request Sent", "Info");
				await SetReceivingAsync(true);
				// CloseAsync2 is awaited until ChunkSize reaches 4 or the connection drops.
				while (IsConnected() && ChunkSize != 4) {
					await CloseAsync2();
				}
			} catch (Exception ex) {
				// Stream state is reset before wrapping the failure.
				responseCache.ResetState();
				throw new CodecException(ex);
			}

			try {
				await responseCache.FlushPendingAsync();
				if (!isConnected) responseCache.Reset();
				ValidateResponseStatus();
			} finally {
				// End-transfer fires here even when validation throws, if a body was sent without
				// redirect or isChunked is set.
				if ((hasUpload && redirectLocation.Length == 0) || isChunked) {
					FireEndTransfer(0);
				}
			}
		}

        #endregion
	}
}

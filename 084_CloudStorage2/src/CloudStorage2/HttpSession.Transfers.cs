using System;
using System.Globalization;
using System.Threading.Tasks;

namespace CloudStorage2 {
	internal partial class HttpSession : HttpClientBase {
		/// <summary>
		/// A null or empty buffer, or a count of zero, ends the upload; any other call queues the
		/// bytes, first opening the request if there is no connection yet.
		/// </summary>
		internal async Task WriteBytesAsync(byte[] buffer, int offset, int count) {
			if (buffer == null || buffer.Length == 0 || count == 0) {
				try {
					// The terminating chunk must not go out while bytes are still queued, so
					// CloseAsync2 is awaited repeatedly until the queue reports zero length or the
					// connection is gone.
					while (IsConnected() && ((QueuedWriteStream)uploadSource).GetQueuedLength() > 0) {
						await CloseAsync2();
					}
					// "0\r\n\r\n" is the zero-length chunk and empty trailer that closes an HTTP
					// chunked body.
					await SendInChunksAsync("0\r\n\r\n", 1);
					await tcpConnection.FlushAsync();
					await FailAsync(null);
					SetChunkedUpload(false);
					await ConnectOrDisconnectAsync(false, false);
				}
				finally {
					// Errors from closing are swallowed so uploadSource is always cleared; the
					// next non-empty write then starts from a fresh queue.
					try {
						uploadSource.CloseContent();
					}
					catch (Exception) {
					}
					uploadSource = null;
				}
				return;
			}
			// Setting isConnected before the header is built makes ExecuteAsync emit "Connection:
			// Keep-Alive" for HTTP 1.0 and skip "Connection: close" for 1.1 or 2.0.
			if (!IsConnected()) {
				string method = originalUrl;
				// Both 5 and 2 count as carrying a body in ExecuteAsync, and allowAutoRedirect
				// then selects "Transfer-Encoding: chunked" over a Content-Length header.
				redirectCount = method.Equals("PUT") ? (byte) 5 : (byte) 2;
				allowAutoRedirect = true;
				isConnected = true;
				await ReadTextAsync(method);
				await EnsureConnectedAsync();
				ResponseBody = await DownloadBytesAsync(method);
				await SendInChunksAsync(ResponseBody, 1);
				if (uploadSource == null) uploadSource = new QueuedWriteStream(syncLock, tcpConnection);
				SetChunkedUpload(true);
			}
			((QueuedWriteStream)uploadSource).Write(buffer, offset, count);
		}

		internal async Task<int> ReadBytesAsync(byte[] buffer, int offset, int count) {
			// A null or empty buffer, or a count of zero, ends the download: receiving is switched
			// off, data is unsuspended, the stream is closed and cleared even if closing throws,
			// and 0 is returned.
			if (buffer == null || buffer.Length == 0 || count == 0) {
				try {
					await SetReceivingAsync(false);
					tcpConnection.SetDataSuspended(false);
					await ConnectOrDisconnectAsync(false, false);
				}
				finally {
					try {
						readStream.CloseContent();
					}
					catch (Exception) {
					}
					readStream = null;
				}
				return 0;
			}
			// Setup runs only when there is neither a connection nor a read stream, so later calls
			// go straight to the blocking read.
			if (!IsConnected() && readStream == null) {
				string method = "GET";
				// With redirectCount 1, ExecuteAsync never adds Content-Length, Content-Type or
				// Transfer-Encoding headers.
				redirectCount = 1;
				await ReadTextAsync(method);
				await EnsureConnectedAsync();
				ResponseBody = await DownloadBytesAsync(method);
				await SendInChunksAsync(ResponseBody, 1);
				if (readStream == null) {
					((ITimeoutSettings)this).StopWaitClock();
					readStream = new BlockingReadStream(syncLock, tcpConnection);
				}
				await SendBodyAsync(true, 0L);
				// ChunkSize is set to 1 inside the loop, so the loop stops after one pass unless
				// ChunkSize is reset before the check.
				while (IsConnected() && ChunkSize == 0) {
					UserAgent = await ReadResponseLineAsync(0, GetStatusLineCharset());
					ChunkSize = 1;
					await SetReceivingAsync(true);
				}
			}
			return ((BlockingReadStream)readStream).Read(buffer, offset, count);
		}

		/// <summary>
		/// The argument is passed to ExecuteAsync as its method, with the request line included.
		/// </summary>
		internal async Task<string> DownloadStringAsync(string path) {
			return await ExecuteAsync(path, true);
		}

		internal async Task<string> ExecuteAsync(string method, bool includeRequestLine) {
			hostKey = method;
			bool isDefaultPort = port == 80;
			// The default port is 80 only when SecurityMode() returns 3; otherwise 443.
			if (SecurityMode() != 3) isDefaultPort = port == 443;
			TextBuilder2 headerWriter = new TextBuilder2();
			if (includeRequestLine) {
				// When UsesHttp1() holds, the request line always says POST and the real method
				// travels in X-HTTP-Method-Override further down.
				headerWriter.Add((UsesHttp1() ? "POST" : method) + " ");
				// proxied holds the bypass-list match, so the absolute form (hostName in the
				// scheme position) is written only when it is false, a proxy host is set and the
				// proxy mode is not 3.
				bool proxied = ProxyAuthenticator.MatchesBypassList(GetProxyExceptionsList(), pathText, port, hostName);
				if (ProxyManager.GetHost().Length > 0 && ProxyManager.GetModeOrDefault(StringUtil.EqualsNoCase(hostName, SecureScheme)) != 3 && !proxied) {
					headerWriter.Add(hostName + "://" + pathText);
					if (!isDefaultPort) headerWriter.Add(":" + port.ToString());
				}
				if (chunkedEncoding) headerWriter.Add(proxyAddress);
				else headerWriter.Add(lastHost);
				headerWriter.Add(" HTTP/" + (StringUtil.IsEmpty(localAddress) ? httpVersion : localAddress) + "\r\n");
			}
			// Only the first five characters are compared, which needs a length of at least five;
			// for example, an extraHeaderText of "HOST: a\r\n" suppresses the generated Host
			// header.
			string prefix = extraHeaderText.Length > 4 ? StringUtil.Slice(extraHeaderText, 0, 5) : "";
			bool hasHostHeader = StringUtil.EqualsNoCase(prefix, "host:");
			if (!hasHostHeader && !chunkedEncoding) {
				headerWriter.Add("Host: " + pathText);
				if (!isDefaultPort) headerWriter.Add(":" + port.ToString());
				headerWriter.Add("\r\n");
			}
			if (authorizationHeader.Length > 0) headerWriter.Add("Authorization: " + authorizationHeader + "\r\n");
			if (ProxyManager.GetHeader().Length > 0) headerWriter.Add("Proxy-Authorization: " + ProxyManager.GetHeader() + "\r\n");
			if (responseText.Length > 0) headerWriter.Add("Accept: " + responseText + "\r\n");
			if (acceptsGzip && acceptEncoding.Length > 0) headerWriter.Add("Accept-Encoding: " + acceptEncoding + "\r\n");
			if (accept.Length > 0) headerWriter.Add("From: " + accept + "\r\n");
			if (DefaultUserAgent.Length > 0) headerWriter.Add("User-Agent: " + DefaultUserAgent + "\r\n");
			if (acceptLanguage2.Length > 0) headerWriter.Add("If-Modified-Since: " + acceptLanguage2 + "\r\n");
			if (acceptEncoding2.Length > 0) headerWriter.Add("Referer: " + acceptEncoding2 + "\r\n");
			if (proxyAuthorization.Length > 0) headerWriter.Add("Pragma: " + proxyAuthorization + "\r\n");
			// Versions other than 1.0, 1.1 and 2.0 get neither a Range nor a Connection header.
			if (httpVersion.Equals("1.1") || httpVersion.Equals("2.0")) {
				if (hostName2.Length > 0) headerWriter.Add("Range: bytes=" + hostName2 + "\r\n");
				if (!isConnected && !followRedirects && ProxyManager.GetHost().Length == 0) {
					headerWriter.Add("Connection: close\r\n");
				}
			}
			else if (httpVersion.Equals("1.0")) {
				if (isConnected) headerWriter.Add("Connection: Keep-Alive\r\n");
			}
			// sessionId is a one-shot cookie: when it is set it replaces the cookie list and is
			// then cleared.
			if (sessionId.Length > 0) {
				headerWriter.Add("Cookie: ").Add(sessionId).Add("\r\n");
				sessionId = "";
			}
			else if (cookies.Count > 0) {
				// All cookies share one Cookie line, joined with "; ".
				headerWriter.Add("Cookie: ").Add(GetCookie(0).ToString());
				int cookieCount = cookies.Count;
				for (int cookieIndex = 1; cookieIndex < cookieCount; cookieIndex++) {
					headerWriter.Add("; ").Add(GetCookie(cookieIndex).ToString());
				}
				headerWriter.Add("\r\n");
			}
			if (UsesHttp1()) headerWriter.Add("X-HTTP-Method-Override: " + method + "\r\n");
			// OnHeaders sees the writer after the standard headers and before any body headers.
			OnHeaders(headerWriter);
			bool hasBody;
			// With no buffered body, no open upload stream and no pending uploadFile data, only
			// redirectCount values 2, 5 and 7 still count as carrying a body, so an empty PUT or
			// POST still sends a length header.
			if ((bodyBytes == null || bodyBytes.Length == 0) && uploadSource == null && (uploadFile == null || uploadFile.Length <= 0)) {
				hasBody = redirectCount == 2 || redirectCount == 5 || redirectCount == 7;
			}
			else {
				hasBody = true;
			}
			// redirectCount values 1, 3 and 6 never get body headers, even when a body is
			// buffered.
			if (hasBody && redirectCount != 1 && redirectCount != 3 && redirectCount != 6) {
				if (!NeedsAuthentication()) {
					headerWriter.Add("Content-Length: 0\r\n");
				}
				else {
					if (this.requestContentType.Length > 0) headerWriter.Add("Content-Type: " + this.requestContentType + "\r\n");
					if (allowAutoRedirect) {
						if (decompressor.IsFinished()) headerWriter.Add("Content-encoding: gzip\r\n");
						headerWriter.Add("Transfer-Encoding: chunked\r\n");
					}
					else if (decompressor.IsFinished()) {
						headerWriter.Add("Content-encoding: gzip\r\n");
						headerWriter.Add("Content-Length: " + (await ReadLineAsync()).ToString() + "\r\n");
					}
					else {
						// Length here is the buffered body plus whatever UploadSourceLength() adds, so the two must
						// stay in step with what is actually written.
						headerWriter.Add("Content-Length: " + (bodyBytes.Length + UploadSourceLength()).ToString() + "\r\n");
					}
				}
			}
			// extraHeaderText is appended verbatim after every generated header, and the blank
			// line that follows ends the header block.
			if (extraHeaderText.Length > 0) headerWriter.Add(extraHeaderText);
			headerWriter.Add("\r\n");
			return headerWriter.AsString();
		}

		internal async Task<ObjectList2> BuildHeaderListAsync(string method) {
			// The list alternates names and values, and the pseudo-headers come first.
			ObjectList2 headers = new ObjectList2();
			headers.Add(":method");
			headers.Add(method.ToUpper(CultureInfo.InvariantCulture));
			headers.Add(":scheme");
			headers.Add(hostName);
			headers.Add(":path");
			if (chunkedEncoding) headers.Add(proxyAddress);
			else headers.Add(lastHost);
			headers.Add(":authority");
			if (port == 80) headers.Add(pathText);
			else headers.Add(pathText + ":" + port.ToString());
			// The DownloadBytesAsync call clears sessionId through ExecuteAsync, so it is restored
			// here for the second ExecuteAsync call to use.
			string oneShotCookie = sessionId;
			ResponseBody = await DownloadBytesAsync(method);
			sessionId = oneShotCookie;
			string requestHeaders = await ExecuteAsync(method, false);
			string[] lines = StringUtil.SplitText(requestHeaders, "\r\n");
			for (int index = 0; index < lines.Length; index++) {
				string line = lines[index];
				// Lines are split at the first colon and lines with no colon, such as the blank
				// terminator, are dropped; Host is skipped because :authority already carries it.
				int colon = line.IndexOf(":", StringComparison.Ordinal);
				if (colon >= 0) {
					string name = StringUtil.Slice(line, 0, colon).Trim();
					string value = StringUtil.TextFrom(line, colon + 1).Trim();
					if (!StringUtil.EqualsNoCase(name, "Host")) {
						headers.Add(name);
						headers.Add(value);
					}
				}
			}
			string headerText = "";
			// Pairs are read at i and i+1, which relies on every Add above being paired.
			for (int headerIndex = 0; headerIndex < headers.Count; headerIndex += 2) {
				headerText = headerText + (string)headers[headerIndex] + ": " + (string)headers[headerIndex + 1] + "\r\n";
			}
			ResponseBody = headerCodec.EncodeBytes(headerText);
			return headers;
		}

		internal async Task<byte[]> DownloadBytesAsync(string url) {
			// The codec is captured before the await, so the text is encoded with the codec that
			// was set when the call began.
			MailHeaderCodec codec = headerCodec;
			string text = await DownloadStringAsync(url);
			return codec.EncodeBytes(text);
		}
	}
}

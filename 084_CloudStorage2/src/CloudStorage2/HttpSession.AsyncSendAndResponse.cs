/*
 * Sends an HTTP/3 request and reads its response, driving a state value held in ChunkSize that
 * other methods advance while CloseAsync2 is called repeatedly. SendTextAsync connects if needed,
 * opens a stream, sends the header block and any body, then waits for ChunkSize to reach 4.
 * SendRequestDataAsync and SendChunkedAsync copy a ContentStream out in buffer-sized pieces; the
 * first can add length lines and CRLF around each piece. ReadResponseAsync reads status lines into
 * UserAgent, handles headers and body through the same state loop, and checks for truncated data.
 * redirectLocation decides whether transfer start and end events fire.
 */
using CloudStorage2;
using System;
using System.IO;
using System.Threading.Tasks;
using System.Runtime.ExceptionServices;
using System.Text;

namespace CloudStorage2
{
    partial class HttpSession : HttpClientBase
    {
        /// <summary>
        /// The header collections are cleared first, so headers from an earlier exchange do not
        /// carry into this request. Any failure after the session is connected aborts the session
        /// and is rethrown wrapped in a CodecException.
        /// </summary>
        public async Task SendTextAsync(string url, bool hasUpload)
        {
            headers.Clear();
            headersOut.Reset();
            if (!IsConnected())
            {
                PrepareRequest(url);
            }
            else
            {
                LogInfo("Already Connected. Sending Request: " + url + " (HTTP " + httpVersion + ") to " + GetUrl());
            }

            // A non-empty originalUrl replaces the url argument for the rest of the method.
            if ((originalUrl.Length > 0))
            {
                url = originalUrl;
            }

            // Only secure URLs can go over the HTTP/3 session; any other URL stops here with code
            // 166 before a connection attempt.
            if (!IsSecureUrl())
            {
                throw new CodecException(166, "Plaintext URLs are not supported over HTTP/3.");
            }

            if (!IsConnected())
            {
                await http3Session.ConnectAsync();
                LogDebug("Remote Host IP: " + http3Session.GetRemoteAddress(), "Info");
            }

            bool sendsBody = false;
            Int64 streamId = -1;

            try
            {
                Int64 uploadSize = 0;
                // An upload size is counted only when hasUpload is set and NeedsAuthentication
                // returns true. For example, an upload length of 1000 plus a 24-byte bodyBytes
                // gives 1024.
                if (((hasUpload && NeedsAuthentication())))
                {
                    uploadSize = (GetUploadLength() + bodyBytes.Length);
                }

                // The third argument is proxyAddress when chunkedEncoding is set, otherwise
                // lastHost.
                ObjectList2 requestHeaders = await http3Session.BuildRequestHeadersAsync(hostName, url, (chunkedEncoding ? proxyAddress : lastHost));
                streamId = http3Session.CreateStream();
                byte[] requestBytes = await DownloadBytesAsync(url);
                ResponseBody = requestBytes;
                string headerText = "";
                int index = 0;
                // requestHeaders holds names and values in alternating slots, so the index steps
                // by two and each pair becomes a "Name: value" line ending in CRLF.
                for (; (index < requestHeaders.Count); index = (index + 2))
                {
                    headerText = (headerText + ((string)(requestHeaders[index]) + (": " + ((string)(requestHeaders[(index + 1)])) + "\r\n")));
                }

                // ResponseBody is overwritten here with the encoded header text, replacing the
                // bytes stored a few lines above.
                ResponseBody = settings.EncodeBytes(headerText);
                LogDebug("Sending Headers", "Info");
                // Credentials are masked before the header text is logged, and only at log level 3
                // or higher.
                if ((logLevel >= 3))
                {
                    headerText = MaskCredentials(headerText);
                    LogDebug(headerText, "RequestHeaders");
                }

                // A body follows when the counted upload size is positive or when
                // allowAutoRedirect is set and an uploadStream exists. The last argument to
                // SendHeadersAsync is true exactly when no body follows.
                sendsBody = ((uploadSize > 0) || (allowAutoRedirect && null != uploadStream));
                await http3Session.SendHeadersAsync(streamId, requestHeaders, !sendsBody);
                if (sendsBody)
                {
                    LogDetail(("Upload Size: " + uploadSize.ToString()), "Info");
                    transferProgress[0].Total = uploadSize;
                    bytesTransferred = 0;
                    // The start event fires when there is no redirect location or when the
                    // transfer is chunked. The finally block at the end uses a matching test to
                    // fire the end event.
                    if (((redirectLocation.Length == 0) || isChunked))
                        FireStartTransfer(0);
                    // Data goes out in a fixed order: bodyBytes first, then either uploadStream or
                    // the attached file. The file is used only when there is no uploadStream.
                    if ((bodyBytes.Length != 0))
                    {
                        LogDetail("Preparing PostData", "Info");
                        await http3Session.SendStreamAsync(streamId, new ByteArrayStream3(bodyBytes), true);
                    }

                    if ((null != uploadStream))
                    {
                        await http3Session.SendStreamAsync(streamId, uploadStream, autoCloseStream);
                        // When autoCloseStream is set, the stream was passed with a close flag, so
                        // the field is cleared and not reused.
                        if ((autoCloseStream))
                        {
                            uploadStream = null;
                        }
                    }
                    else if (((null != attachedFile) && (attachedFile.Length > 0)))
                    {
                        // An IOException from reading the attached file is rethrown as error 151
                        // and names the file problem.
                        try
                        {
                            await http3Session.SendStreamAsync(streamId, new FileChunkReader(attachedFile), true);
                        }
                        catch (IOException fileError)
                        {
                            throw new CodecException(fileError, 151, ("Cannot open AttachedFile: " + CodecException.FormatMessage(fileError)));
                        }
                    }
                }
                else
                {
                    if (isChunked)
                        FireStartTransfer(0);
                }

                LogDetail("Request Sent", "Info");
                // After pending work is processed, CloseAsync2 is called repeatedly until
                // ChunkSize reaches 4 or the connection drops.
                await ProcessPendingAsync(true);
                while ((IsConnected() && !((ChunkSize == 4))))
                {
                    await CloseAsync2();
                }

                requestHeaders = null;
                headerText = null;
            }
            catch (Exception ex)
            {
                http3Session.Abort();
                throw new CodecException(ex);
            }

            try
            {
                // streamId starts at -1, and only a created stream is closed.
                if ((streamId >= 0))
                {
                    await http3Session.CloseStreamAsync(streamId);
                }

                // The session is closed as well when the isConnected field is false.
                if (!isConnected)
                {
                    await http3Session.CloseAsync();
                }

                ValidateResponseStatus();
            }
            finally
            {
                // The end event fires even if status validation throws.
                if (((sendsBody && (redirectLocation.Length == 0)) || isChunked))
                    FireEndTransfer(0);
            }
        }

        /// <summary>
        /// Copies source to the connection until ReadChunkAsync returns zero or less. The buffer
        /// uses maxBufferSize only when allowAutoRedirect is set and maxBufferSize is positive;
        /// otherwise it holds 8192 bytes. With allowAutoRedirect, each piece is preceded by a line
        /// holding StringUtil.ToHexString of its byte count and followed by CRLF. Read or write
        /// failures become error 151 naming the upload. When closeSource is set, the source is
        /// closed afterwards, and an IOException from that close is ignored.
        /// </summary>
        public async Task SendRequestDataAsync(ContentStream source, string name, bool closeSource)
        {
            int count = 0;
            byte[] buffer = null;
            try
            {
                if (((allowAutoRedirect) && (maxBufferSize > 0)))
                {
                    buffer = new byte[maxBufferSize];
                }
                else
                {
                    buffer = new byte[8192];
                }

                LogDetail("Sending Body", "Info");
                while ((count = await source.ReadChunkAsync(buffer, 0, buffer.Length)) > 0)
                {
                    if (allowAutoRedirect)
                    {
                        if ((logLevel >= 3))
                        {
                            LogDebug((StringUtil.ToHexString(count) + "\r\n"), "RequestBody");
                        }
                        await WriteStringAsync((StringUtil.ToHexString(count) + "\r\n"), 1);
                    }

                    if ((logLevel >= 3))
                    {
                        LogDebug(StringUtil.GetString(buffer, 0, count), "RequestBody");
                    }
                    await WriteBufferAsync(buffer, 0, count, 2);
                    if (allowAutoRedirect)
                    {
                        if ((logLevel >= 3))
                        {
                            LogDebug("\r\n", "RequestBody");
                        }
                        await WriteRawAsync(CryptoProviderBase.crLfBytes, 1);
                    }
                }

                buffer = null;
            }
            catch (Exception ex)
            {
                throw new CodecException(ex, 151, ("Cannot upload " + name + ": " + CodecException.FormatMessage(ex)));
            }
            finally
            {
                if (closeSource)
                {
                    try
                    {
                        source.CloseStream();
                    }
                    catch (IOException) { }
                }
            }
        }

        /// <summary>
        /// Sends source through responseCache in pieces no larger than its maximum frame size, so
        /// each read fills at most one buffer. Each SendDataAsync call passes false as its last
        /// argument. Errors and source closing are handled the same way as in SendRequestDataAsync.
        /// </summary>
        public async Task SendChunkedAsync(ContentStream source, string name, bool closeSource)
        {
            int count = 0;
            byte[] buffer = null;
            try
            {
                LogDetail("Sending Body", "Info");
                buffer = new byte[responseCache.GetMaxFrameSize()];
                while ((count = await source.ReadChunkAsync(buffer, 0, buffer.Length)) > 0)
                {
                    if ((logLevel >= 3))
                    {
                        LogDebug(StringUtil.FormatLogText(StringUtil.EncodeBytes(8, buffer, 0, count, true)), "RequestBody");
                    }
                    await responseCache.SendDataAsync(buffer, 0, count, false);
                }

                buffer = null;
            }
            catch (Exception ex)
            {
                throw new CodecException(ex, 151, ("Cannot upload " + name + ": " + CodecException.FormatMessage(ex)));
            }
            finally
            {
                if (closeSource)
                {
                    try
                    {
                        source.CloseStream();
                    }
                    catch (IOException) { }
                }
            }
        }

        /// <summary>
        /// Starts the wait clock, sets ChunkSize to 0, and calls SendBodyAsync. It then reads
        /// status lines for as long as ChunkSize stays 0. The finally block always stops the clock,
        /// even when an exception escapes.
        /// </summary>
        public async Task ReadResponseAsync(Exception error)
        {
            try
            {
                ((ITimeoutSettings)this).StartWaitClock();
                ChunkSize = 0;
                await SendBodyAsync(true, 0);
                while (IsConnected() && ((ChunkSize == 0)))
                {
                    LogDetail("Response Received", "Info");
                    // The status line is stored in UserAgent, which later code parses again for
                    // the response code.
                    UserAgent = await ReadLineAsync(0, GetCodePage());
                    int? parseResult = 0;
                    try
                    {
                        string statusCode = ParseStatusCode(UserAgent);
                        string statusText = ReadStatusText(UserAgent);
                        FireStatus(GetHttpVersion(), int.Parse(statusCode.Trim()), statusText);
                        LogDetail(("Status Line: " + UserAgent), "Info");
                        statusCode = null;
                        statusText = null;
                    }
                    catch (Exception)
                    {
                        parseResult = 1;
                    }
                    // For an unparsable status line, the state moves to 2 and the line is fed back
                    // as body data before error 163 is thrown. Header mode is switched off first
                    // so the line is not treated as a header.
                    if (parseResult == 1)
                    {
                        ChunkSize = 2;
                        BufferOffset = 1;
                        SetHeaderMode(false);
                        await WriteBodyAsync(StringUtil.GetBytes((UserAgent + "\r\n"), GetCodePage()), false);
                        SetPendingBytes(CryptoProviderBase.emptyBytes);
                        await ProcessPendingAsync(true);
                        while ((IsConnected() && ((ChunkSize == 2))))
                        {
                            await CloseAsync2();
                        }

                        throw new CodecException(163, ("HTTP protocol error. Cannot parse response code in \"" + currentLine + "\"."));
                    }
                    else
                    {
                        // For a parsed status line, the header state is cleared and ChunkSize
                        // moves to 1. If header handling sets it back to 0, the outer loop reads
                        // another status line.
                        UserAgent = currentLine;
                        headersOut.Reset();
                        headers.Clear();
                        ChunkSize = 1;
                        await ProcessPendingAsync(true);
                        while ((IsConnected() && ((ChunkSize == 1))))
                        {
                            await CloseAsync2();
                        }
                    }
                }

                // A stored lastError is rethrown only when the caller passed no error of its own.
                if ((null == error && null != lastError))
                    throw lastError;
                // Waiting ends at state 3, or at state 2 once redirectCount is 3, or when the
                // connection drops.
                while ((IsConnected() && (!((ChunkSize == 3)) && (!(((redirectCount == 3) && (ChunkSize == 2)))))))
                {
                    await CloseAsync2();
                }

                // Reaching this block means the connection dropped before either end state.
                // bodyMode 2 or 3 reports incomplete chunked data with code 164. bodyMode 1
                // reports incomplete data with code 165, but only if bytesSent is positive.
                if (!((ChunkSize == 3)) && !(((redirectCount == 3) && (ChunkSize == 2))))
                {
                    if ((((bodyMode == 3)
                                || (bodyMode == 2))))
                    {
                        throw new CodecException(164, "Connection was closed before all chunked data was received. Chunked data is incomplete.");
                    }

                    if (((bodyMode == 1) && (bytesSent > 0)))
                    {
                        throw new CodecException(165, "Connection was closed before all data was received. Http response data is incomplete.");
                    }
                }

                LogDetail("Transfer Complete", "Info");
                LogInfo((("Response: " + UserAgent + ", ") + bytesReceived2.ToString() + " Bytes Transferred"));
                // A caller-supplied error is rethrown only when no status line was read.
                if ((error != null && StringUtil.IsNullOrEmpty(UserAgent)))
                {
                    throw new CodecException(error);
                }

                ValidateResponseStatus();
            }
            finally
            {
                await ProcessPendingAsync(false);
                ((ITimeoutSettings)this).StopWaitClock();
                // If the status line cannot be parsed, responseCode stays -1, so no 401 or 407 end
                // event fires.
                int responseCode = -1;
                try
                {
                    responseCode = int.Parse(ParseStatusCode(UserAgent).Trim());
                }
                catch (Exception) { }
                if ((((responseCode == 401) || (responseCode == 407)) && (redirectLocation.Length == 0)))
                {
                    FireEndTransfer(1);
                }
            }

            // This point is reached only when no exception escaped the block above. The end event
            // fires when no redirect location is set.
            if ((redirectLocation.Length == 0))
            {
                FireEndTransfer(1);
            }
        }

    }
}

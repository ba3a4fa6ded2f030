using System;
using System.Threading.Tasks;

namespace CloudStorage2
{
    /// <summary>
    /// The request stream of an Http2Session. It sends the request's HEADERS and DATA frames within
    /// the peer's flow-control windows, and reads the frames the connection delivers, handing the
    /// response to the session as 0 (one header), 1 (end of the headers), 2 (body data) and
    /// 3 (end of the stream).
    /// </summary>
    internal sealed class MessageResolver
    {
        private Http2Session session = null;
        private int streamId = 0;
        private ObjectList2 headers = new ObjectList2();
        private int sendWindow = 65535;
        private int receiveWindow = 65535;
        private bool localClosed = false;
        private bool remoteClosed = false;
        private bool headersDone = false;
        private bool informational = false;
        private bool pendingEndStream = false;

        internal MessageResolver(Http2Session a)
        {
            this.session = a;
            this.sendWindow = a.GetRemoteSettings().InitialWindowSize;
            this.receiveWindow = a.GetInitialWindowSize();
        }

        public ObjectList2 Headers
        {
            get { return this.headers; }
        }

        public Http2Session GetSession()
        {
            return this.session;
        }

        /// <summary>
        /// The session. It stays set after the stream has ended, because frames of the connection
        /// (SETTINGS, PING, the rest of a cut frame) still arrive through the last stream.
        /// </summary>
        public Http2Session D()
        {
            return this.session;
        }

        public void SetStreamId(int a)
        {
            this.streamId = a;
        }

        /// <summary>
        /// Sends the request headers, given as alternating names and values.
        /// </summary>
        public async Task SendHeadersAsync(ObjectList2 a, bool c)
        {
            this.headers = new ObjectList2();
            for (int i = 0; i + 1 < a.Count; i += 2)
            {
                string name = (string)a[i];
                string value = (string)a[i + 1];
                if (!HeadersFrame.IsForbiddenHeader(name, value))
                {
                    this.headers.Add(new HeaderField(name, value));
                }
            }
            HeadersFrame frame = new HeadersFrame(this);
            frame.SetStreamId(this.streamId);
            frame.SetEndHeaders();
            if (c) frame.SetEndStream();
            await this.session.SendBufferAsync(frame.Serialize());
            this.session.LogFrame("Send HTTP/2 Frame type is HeadersFrame(" + ((Http2Frame)frame).GetFrameType().ToString() + ").", "HTTP2");
            if (c) this.localClosed = true;
        }

        /// <summary>
        /// Sends body data in DATA frames no larger than the peer allows; while a window is used up,
        /// the connection is read until a WINDOW_UPDATE opens it again.
        /// </summary>
        public async Task SendBodyAsync(byte[] a, int c, int d, bool g)
        {
            if (this.localClosed) return;
            if (a == null)
            {
                a = CryptoProviderBase.emptyBytes;
                c = 0;
                d = 0;
            }
            do
            {
                int count = Math.Min(d, this.session.GetRemoteSettings().MaxFrameSize);
                while (count > 0 && Math.Min(this.sendWindow, this.session.SendWindow) <= 0)
                {
                    if (this.remoteClosed) return;
                    if (!this.session.IsOwnerConnected()) throw new CodecException(1, "HTTP/2 connection closed while waiting for a window update.");
                    await this.session.CloseTransportAsync();
                }
                count = Math.Min(count, Math.Min(this.sendWindow, this.session.SendWindow));
                bool last = g && count == d;
                DataFrame frame = new DataFrame();
                frame.SetStreamId(this.streamId);
                frame.SetData(a, c, count);
                if (last) frame.SetEndStream();
                await this.session.SendBufferAsync(frame.Serialize());
                this.sendWindow -= count;
                this.session.SendWindow -= count;
                c += count;
                d -= count;
                if (last) this.localClosed = true;
            }
            while (d > 0);
        }

        /// <summary>
        /// Takes the bytes the connection delivered and handles every complete frame among them.
        /// </summary>
        public async Task ProcessFramesAsync(byte[] a, int c, bool d)
        {
            Http2Session s = this.session;
            if (s.ReceiveCount + c > s.ReceiveBuffer.Length)
            {
                byte[] larger = new byte[Math.Max(s.ReceiveBuffer.Length * 2, s.ReceiveCount + c)];
                Array.Copy(s.ReceiveBuffer, 0, larger, 0, s.ReceiveCount);
                s.ReceiveBuffer = larger;
            }
            Array.Copy(a, 0, s.ReceiveBuffer, s.ReceiveCount, c);
            s.ReceiveCount += c;
            while (s.ReceiveCount >= 9)
            {
                byte[] received = s.ReceiveBuffer;
                int length = ((received[0] & 255) << 16) | ((received[1] & 255) << 8) | (received[2] & 255);
                if (s.ReceiveCount < 9 + length) break;
                byte[] frame = new byte[9 + length];
                Array.Copy(received, 0, frame, 0, frame.Length);
                s.ReceiveCount -= frame.Length;
                Array.Copy(received, frame.Length, received, 0, s.ReceiveCount);
                await this.DispatchAsync(frame);
            }
        }

        /// <summary>
        /// Called when the idle timeout has passed: the stream is cancelled.
        /// </summary>
        public async Task OnIdleTimeoutAsync()
        {
            if (this.localClosed && this.remoteClosed) return;
            await this.ResetAsync();
            throw new CodecException(201, "Timeout.");
        }

        /// <summary>
        /// Ends a stream whose response did not complete, by resetting it with CANCEL.
        /// </summary>
        public async Task CancelAsync()
        {
            await this.ResetAsync();
        }

        private async Task ResetAsync()
        {
            if (this.localClosed && this.remoteClosed) return;
            ResetStreamFrame frame = new ResetStreamFrame();
            frame.SetFrameType(8);
            ((Http2Frame)frame).SetStreamId(this.streamId);
            this.localClosed = true;
            this.remoteClosed = true;
            await this.session.SendBufferAsync(frame.Serialize());
            this.session.LogFrame("Send HTTP/2 Frame type is RstStreamFrame(3).", "HTTP2");
        }

        private async Task DispatchAsync(byte[] data)
        {
            int type = data[3] & 255;
            int flags = data[4] & 255;
            int id = (((data[5] & 127) << 24) | ((data[6] & 255) << 16) | ((data[7] & 255) << 8) | (data[8] & 255));
            this.session.LogFrame("Received HTTP/2 Frame type is " + FrameName(type) + "(" + type.ToString() + ") on stream " + id.ToString() + ".", "HTTP2");
            switch (type)
            {
                case 0:
                {
                    DataFrame frame = new DataFrame();
                    frame.Deserialize(data);
                    await this.ConsumeWindowAsync(id, data.Length - 9);
                    if (id != this.streamId) break;
                    if (frame.GetData().Length > 0) await this.session.SendControlAsync(2, frame.GetData());
                    if (frame.IsEndStream()) await this.EndStreamAsync();
                    break;
                }
                case 1:
                {
                    HeadersFrame frame = new HeadersFrame(this);
                    frame.Deserialize(data);
                    if (id != this.streamId) break;
                    await this.DeliverHeadersAsync(frame.GetHeaders());
                    if (frame.IsEndHeaders()) await this.EndHeadersAsync(frame.IsEndStream());
                    else this.pendingEndStream = frame.IsEndStream();
                    break;
                }
                case 9:
                {
                    ContainerMessage frame = new ContainerMessage(this);
                    frame.Deserialize(data);
                    if (id != this.streamId) break;
                    await this.DeliverHeadersAsync(frame.GetItems());
                    if (frame.HasChildFlag()) await this.EndHeadersAsync(this.pendingEndStream);
                    break;
                }
                case 3:
                {
                    ResetStreamFrame frame = new ResetStreamFrame();
                    frame.Deserialize(data);
                    if (id != this.streamId) break;
                    bool complete = this.remoteClosed;
                    this.localClosed = true;
                    this.remoteClosed = true;
                    // NO_ERROR after the whole response only stops the rest of the upload.
                    if (!complete || frame.GetErrorCode() != 0)
                    {
                        throw new CodecException(1, "HTTP/2 stream " + id.ToString() + " reset by the server (error code " + frame.GetErrorCode().ToString() + ").");
                    }
                    break;
                }
                case 4:
                {
                    StatusMessage frame = new StatusMessage();
                    frame.Deserialize(data);
                    if (frame.IsFlagOneSet()) break;
                    Http2Settings remote = this.session.GetRemoteSettings();
                    if (frame.GetPayloadLength() != -1) remote.HeaderTableSize = frame.GetPayloadLength();
                    if (frame.GetFrameType() != -1) remote.EnablePush = frame.GetFrameType() != 0;
                    if (frame.GetFlags() != -1) remote.MaxConcurrentStreams = frame.GetFlags();
                    if (frame.GetStreamId() != -1)
                    {
                        // A new initial window moves the open stream's window by the difference.
                        this.sendWindow += frame.GetStreamId() - remote.InitialWindowSize;
                        remote.InitialWindowSize = frame.GetStreamId();
                    }
                    if (frame.GetPayload() != -1) remote.MaxFrameSize = frame.GetPayload();
                    if (frame.GetSixthValue() != -1) remote.MaxHeaderListSize = frame.GetSixthValue();
                    StatusMessage ack = new StatusMessage();
                    ack.SetFlagOne();
                    await this.session.SendBufferAsync(ack.Serialize());
                    this.session.LogFrame("Send HTTP/2 Frame type is SettingsFrame(4) with ACK.", "HTTP2");
                    break;
                }
                case 5:
                {
                    // Push is not taken; the block is still decoded so that the header table stays
                    // in step with the server's.
                    PayloadMessage frame = new PayloadMessage(this);
                    frame.Deserialize(data);
                    break;
                }
                case 6:
                {
                    BlobMessage frame = new BlobMessage();
                    frame.Deserialize(data);
                    if (frame.IsFlagOneSet()) break;
                    BlobMessage answer = new BlobMessage();
                    answer.SetBlob(frame.GetBlob());
                    answer.SetFlagOne();
                    await this.session.SendBufferAsync(answer.Serialize());
                    this.session.LogFrame("Send HTTP/2 Frame type is PingFrame(6) with ACK.", "HTTP2");
                    break;
                }
                case 7:
                {
                    SummaryMessage frame = new SummaryMessage();
                    frame.Deserialize(data);
                    this.session.LogEvent("HTTP/2 GoAway received: last stream " + frame.GetCode().ToString() + ", error code " + frame.GetSize().ToString() + ".", "Info");
                    if (this.streamId > frame.GetCode() || (frame.GetSize() != 0 && !this.remoteClosed))
                    {
                        this.localClosed = true;
                        this.remoteClosed = true;
                        throw new CodecException(1, "HTTP/2 connection closed by the server (GOAWAY, error code " + frame.GetSize().ToString() + ").");
                    }
                    break;
                }
                case 8:
                {
                    CodeMessage frame = new CodeMessage();
                    frame.Deserialize(data);
                    int increment = frame.GetValue() & 0x7fffffff;
                    if (id == 0) this.session.SendWindow += increment;
                    else if (id == this.streamId) this.sendWindow += increment;
                    break;
                }
                default:
                    break;
            }
        }

        /// <summary>
        /// Counts received DATA against the connection's and the stream's receive windows and
        /// opens each again with a WINDOW_UPDATE once half of it is used.
        /// </summary>
        private async Task ConsumeWindowAsync(int id, int length)
        {
            if (length <= 0) return;
            int connectionSize = 65535 + this.session.GetInitialWindowSize();
            this.session.SessionWindow -= length;
            if (this.session.SessionWindow < connectionSize / 2)
            {
                await this.SendWindowUpdateAsync(0, connectionSize - this.session.SessionWindow);
                this.session.SessionWindow = connectionSize;
            }
            if (id != this.streamId || this.remoteClosed) return;
            this.receiveWindow -= length;
            if (this.receiveWindow < this.session.GetInitialWindowSize() / 2)
            {
                await this.SendWindowUpdateAsync(this.streamId, this.session.GetInitialWindowSize() - this.receiveWindow);
                this.receiveWindow = this.session.GetInitialWindowSize();
            }
        }

        private async Task SendWindowUpdateAsync(int id, int increment)
        {
            CodeMessage frame = new CodeMessage();
            frame.SetStreamId(id);
            frame.SetValue(increment);
            await this.session.SendBufferAsync(frame.Serialize());
        }

        private async Task DeliverHeadersAsync(ObjectList2 fields)
        {
            if (!this.headersDone)
            {
                // An interim 1xx response is passed over; the final headers follow it.
                for (int i = 0; i < fields.Count; i++)
                {
                    HeaderField field = (HeaderField)fields[i];
                    if (field.Name().Equals(":status")) this.informational = field.Value().StartsWith("1", StringComparison.Ordinal);
                }
                if (this.informational) return;
            }
            for (int i = 0; i < fields.Count; i++)
            {
                HeaderField field = (HeaderField)fields[i];
                ObjectList2 header = new ObjectList2();
                header.Add(field.Name());
                header.Add(field.Value());
                await this.session.SendControlAsync(0, header);
            }
        }

        private async Task EndHeadersAsync(bool endStream)
        {
            if (this.informational)
            {
                this.informational = false;
                return;
            }
            if (!this.headersDone)
            {
                this.headersDone = true;
                await this.session.SendControlAsync(1, "");
            }
            if (endStream) await this.EndStreamAsync();
        }

        private async Task EndStreamAsync()
        {
            this.remoteClosed = true;
            await this.session.SendControlAsync(3, "");
        }

        private static string FrameName(int type)
        {
            switch (type)
            {
                case 0: return "DataFrame";
                case 1: return "HeadersFrame";
                case 2: return "PriorityFrame";
                case 3: return "RstStreamFrame";
                case 4: return "SettingsFrame";
                case 5: return "PushPromiseFrame";
                case 6: return "PingFrame";
                case 7: return "GoAwayFrame";
                case 8: return "WindowUpdateFrame";
                case 9: return "ContinuationFrame";
                default: return "UnknownFrame";
            }
        }

        /// <summary>
        /// The reason phrase of a status code, for the status line built from ":status".
        /// </summary>
        public static string GetReasonPhrase(int a)
        {
            switch (a)
            {
                case 100: return "Continue";
                case 101: return "Switching Protocols";
                case 200: return "OK";
                case 201: return "Created";
                case 202: return "Accepted";
                case 203: return "Non-Authoritative Information";
                case 204: return "No Content";
                case 205: return "Reset Content";
                case 206: return "Partial Content";
                case 300: return "Multiple Choices";
                case 301: return "Moved Permanently";
                case 302: return "Found";
                case 303: return "See Other";
                case 304: return "Not Modified";
                case 305: return "Use Proxy";
                case 307: return "Temporary Redirect";
                case 308: return "Permanent Redirect";
                case 400: return "Bad Request";
                case 401: return "Unauthorized";
                case 402: return "Payment Required";
                case 403: return "Forbidden";
                case 404: return "Not Found";
                case 405: return "Method Not Allowed";
                case 406: return "Not Acceptable";
                case 407: return "Proxy Authentication Required";
                case 408: return "Request Timeout";
                case 409: return "Conflict";
                case 410: return "Gone";
                case 411: return "Length Required";
                case 412: return "Precondition Failed";
                case 413: return "Content Too Large";
                case 414: return "URI Too Long";
                case 415: return "Unsupported Media Type";
                case 416: return "Range Not Satisfiable";
                case 417: return "Expectation Failed";
                case 421: return "Misdirected Request";
                case 422: return "Unprocessable Content";
                case 426: return "Upgrade Required";
                case 428: return "Precondition Required";
                case 429: return "Too Many Requests";
                case 431: return "Request Header Fields Too Large";
                case 500: return "Internal Server Error";
                case 501: return "Not Implemented";
                case 502: return "Bad Gateway";
                case 503: return "Service Unavailable";
                case 504: return "Gateway Timeout";
                case 505: return "HTTP Version Not Supported";
                default: return "";
            }
        }
    }
}

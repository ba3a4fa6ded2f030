using System;

namespace CloudStorage2
{
    /// <summary>
    /// The request stream of an Http2Connection (the blocking client's HTTP/2): sends the request's
    /// HEADERS and DATA frames within the peer's flow-control windows, and reads the frames the
    /// connection delivers, handing the response on as 0 (one header), 1 (end of the headers),
    /// 2 (body data) and 3 (end of the stream).
    /// </summary>
    internal sealed class Http2Stream
    {
        private Http2Connection connection = null;
        private int streamId = 0;
        public ObjectList RequestHeaders = new ObjectList();
        private int sendWindow = 65535;
        private int receiveWindow = 65535;
        private int peerMaxFrameSize = 16384;
        private bool localClosed = false;
        private bool remoteClosed = false;
        private bool headersDone = false;
        private bool informational = false;
        private bool pendingEndStream = false;
        // Received bytes not yet forming a whole frame.
        private byte[] received = new byte[16393];
        private int receivedCount = 0;

        internal Http2Stream(Http2Connection owner)
        {
            this.connection = owner;
            // The peer's initial window is kept by the connection (reset to 65535 with it).
            this.sendWindow = owner.GetLocalWindow();
            this.receiveWindow = owner.GetInitialWindowSize();
        }

        public Http2Connection OwnerConnection()
        {
            return this.connection;
        }

        public void SetStreamId(int id)
        {
            this.streamId = id;
        }

        /// <summary>The reason phrase of a status code.</summary>
        public static string ReasonPhrase(int status)
        {
            return MessageResolver.GetReasonPhrase(status);
        }

        /// <summary>Sends the request headers, given as alternating names and values.</summary>
        public void SendHeaders(ObjectList headers, bool endStream)
        {
            this.RequestHeaders = new ObjectList();
            for (int i = 0; i + 1 < headers.Count; i += 2)
            {
                string name = (string)headers[i];
                string value = (string)headers[i + 1];
                if (!Http2HeadersFrame.IsConnectionHeader(name, value))
                {
                    this.RequestHeaders.Add(new HeaderField(name, value));
                }
            }
            Http2HeadersFrame frame = new Http2HeadersFrame(this);
            frame.SetStreamId(this.streamId);
            frame.MarkEndHeaders();
            if (endStream) frame.MarkEndStream();
            this.connection.SendBytes(frame.Serialize());
            this.connection.LogInfo("Send HTTP/2 Frame type is HeadersFrame(1).", "HTTP2");
            if (endStream) this.localClosed = true;
        }

        /// <summary>
        /// Sends body data in DATA frames no larger than the peer allows; while a window is used up,
        /// the connection is read until a WINDOW_UPDATE opens it again.
        /// </summary>
        public void SendData(byte[] buffer, int offset, int count, bool endStream)
        {
            if (this.localClosed) return;
            if (buffer == null)
            {
                buffer = CryptoBase.EmptyBytes;
                offset = 0;
                count = 0;
            }
            do
            {
                int chunk = Math.Min(count, this.peerMaxFrameSize);
                while (chunk > 0 && Math.Min(this.sendWindow, this.connection.peerWindowSize) <= 0)
                {
                    if (this.remoteClosed) return;
                    this.connection.Close();
                }
                chunk = Math.Min(chunk, Math.Min(this.sendWindow, this.connection.peerWindowSize));
                bool last = endStream && chunk == count;
                Http2DataFrame frame = new Http2DataFrame();
                frame.SetStreamId(this.streamId);
                frame.SetData(StringUtil.SubArray(buffer, offset, chunk), 0, chunk);
                if (last) frame.SetEndStream();
                this.connection.SendBytes(frame.Serialize());
                this.sendWindow -= chunk;
                this.connection.peerWindowSize -= chunk;
                offset += chunk;
                count -= chunk;
                if (last) this.localClosed = true;
            }
            while (count > 0);
        }

        /// <summary>Takes the bytes the connection delivered and handles every complete frame among them.</summary>
        public void HandleReceived(byte[] data, int count, bool lineEnd)
        {
            if (this.receivedCount + count > this.received.Length)
            {
                byte[] larger = new byte[Math.Max(this.received.Length * 2, this.receivedCount + count)];
                Array.Copy(this.received, 0, larger, 0, this.receivedCount);
                this.received = larger;
            }
            Array.Copy(data, 0, this.received, this.receivedCount, count);
            this.receivedCount += count;
            while (this.receivedCount >= 9)
            {
                int length = ((this.received[0] & 255) << 16) | ((this.received[1] & 255) << 8) | (this.received[2] & 255);
                if (this.receivedCount < 9 + length) break;
                byte[] frame = new byte[9 + length];
                Array.Copy(this.received, 0, frame, 0, frame.Length);
                this.receivedCount -= frame.Length;
                Array.Copy(this.received, frame.Length, this.received, 0, this.receivedCount);
                this.Dispatch(frame);
            }
        }

        /// <summary>Called when the idle timeout has passed: the open stream is cancelled.</summary>
        public void OnIdleTimeout()
        {
            if (this.localClosed && this.remoteClosed) return;
            this.Reset();
            throw new CryptoException(201, "Timeout.");
        }

        /// <summary>Ends a stream whose response did not complete, by resetting it with CANCEL.</summary>
        public void Cancel()
        {
            this.Reset();
        }

        private void Reset()
        {
            if (this.localClosed && this.remoteClosed) return;
            RstStreamFrame frame = new RstStreamFrame();
            frame.SetErrorCode(8);
            frame.SetStreamId(this.streamId);
            this.localClosed = true;
            this.remoteClosed = true;
            this.connection.SendBytes(frame.Serialize());
            this.connection.LogInfo("Send HTTP/2 Frame type is RstStreamFrame(3).", "HTTP2");
        }

        private void Dispatch(byte[] data)
        {
            int type = data[3] & 255;
            int id = ((data[5] & 127) << 24) | ((data[6] & 255) << 16) | ((data[7] & 255) << 8) | (data[8] & 255);
            this.connection.LogInfo("Received HTTP/2 Frame type is " + type.ToString() + " on stream " + id.ToString() + ".", "HTTP2");
            switch (type)
            {
                case 0:
                {
                    Http2DataFrame frame = new Http2DataFrame();
                    frame.Parse(data);
                    this.ConsumeWindow(id, data.Length - 9);
                    if (id != this.streamId) break;
                    if (frame.GetData().Length > 0) this.connection.Notify(2, frame.GetData());
                    if (frame.IsEndStream()) this.EndStream();
                    break;
                }
                case 1:
                {
                    Http2HeadersFrame frame = new Http2HeadersFrame(this);
                    frame.Parse(data);
                    if (id != this.streamId) break;
                    this.DeliverHeaders(frame.GetHeaders());
                    if (frame.IsEndHeaders()) this.EndHeaders(frame.IsEndStream());
                    else this.pendingEndStream = frame.IsEndStream();
                    break;
                }
                case 9:
                {
                    ContinuationFrame frame = new ContinuationFrame(this);
                    frame.Parse(data);
                    if (id != this.streamId) break;
                    this.DeliverHeaders(frame.GetFrameType());
                    if (frame.IsEndHeaders()) this.EndHeaders(this.pendingEndStream);
                    break;
                }
                case 3:
                {
                    RstStreamFrame frame = new RstStreamFrame();
                    frame.Parse(data);
                    if (id != this.streamId) break;
                    bool complete = this.remoteClosed;
                    this.localClosed = true;
                    this.remoteClosed = true;
                    // NO_ERROR after the whole response only stops the rest of the upload.
                    if (!complete || frame.GetErrorCode() != 0)
                    {
                        throw new CryptoException(1, "HTTP/2 stream " + id.ToString() + " reset by the server (error code " + frame.GetErrorCode().ToString() + ").");
                    }
                    break;
                }
                case 4:
                {
                    Http2SettingsFrame frame = new Http2SettingsFrame();
                    frame.Parse(data);
                    if (frame.IsAck()) break;
                    if (frame.GetEnablePush() != -1) this.connection.SetEnablePush(frame.GetEnablePush());
                    if (frame.GetMaxConcurrentStreams() != -1) this.connection.SetMaxConcurrentStreams(frame.GetMaxConcurrentStreams());
                    if (frame.GetPayloadLength() != -1)
                    {
                        // A new initial window moves the open stream's window by the difference.
                        this.sendWindow += frame.GetPayloadLength() - this.connection.GetLocalWindow();
                        this.connection.SetLocalWindow(frame.GetPayloadLength());
                    }
                    if (frame.GetMaxFrameSize() != -1) this.peerMaxFrameSize = frame.GetMaxFrameSize();
                    if (frame.GetMaxHeaderListSize() != -1) this.connection.SetHeaderListLimit(frame.GetMaxHeaderListSize());
                    Http2SettingsFrame ack = new Http2SettingsFrame();
                    ack.SetAck();
                    this.connection.SendBytes(ack.Serialize());
                    this.connection.LogInfo("Send HTTP/2 Frame type is SettingsFrame(4) with ACK.", "HTTP2");
                    break;
                }
                case 5:
                {
                    // Push is not taken; the block is still decoded so that the header table stays
                    // in step with the server's.
                    Http2PushPromiseFrame frame = new Http2PushPromiseFrame(this);
                    frame.Parse(data);
                    break;
                }
                case 6:
                {
                    Http2PingFrame frame = new Http2PingFrame();
                    frame.Parse(data);
                    if (frame.IsAck()) break;
                    Http2PingFrame answer = new Http2PingFrame();
                    answer.SetOpaqueData(frame.GetOpaqueData());
                    answer.SetAck();
                    this.connection.SendBytes(answer.Serialize());
                    break;
                }
                case 7:
                {
                    Http2GoAwayFrame frame = new Http2GoAwayFrame();
                    frame.Parse(data);
                    this.connection.LogDebug("HTTP/2 GoAway received: last stream " + frame.GetLastStreamId().ToString() + ", error code " + frame.GetErrorCode().ToString() + ".", "Info");
                    if (this.streamId > frame.GetLastStreamId() || (frame.GetErrorCode() != 0 && !this.remoteClosed))
                    {
                        this.localClosed = true;
                        this.remoteClosed = true;
                        throw new CryptoException(1, "HTTP/2 connection closed by the server (GOAWAY, error code " + frame.GetErrorCode().ToString() + ").");
                    }
                    break;
                }
                case 8:
                {
                    WindowUpdateFrame frame = new WindowUpdateFrame();
                    frame.Parse(data);
                    int increment = frame.GetWindowSizeIncrement() & 0x7fffffff;
                    if (id == 0) this.connection.peerWindowSize += increment;
                    else if (id == this.streamId) this.sendWindow += increment;
                    break;
                }
                default:
                    break;
            }
        }

        /// <summary>
        /// Counts received DATA against the connection's and the stream's receive windows and opens
        /// each again with a WINDOW_UPDATE once half of it is used.
        /// </summary>
        private void ConsumeWindow(int id, int length)
        {
            if (length <= 0) return;
            int connectionSize = 65535 + this.connection.GetInitialWindowSize();
            this.connection.connectionWindow -= length;
            if (this.connection.connectionWindow < connectionSize / 2)
            {
                this.SendWindowUpdate(0, connectionSize - this.connection.connectionWindow);
                this.connection.connectionWindow = connectionSize;
            }
            if (id != this.streamId || this.remoteClosed) return;
            this.receiveWindow -= length;
            if (this.receiveWindow < this.connection.GetInitialWindowSize() / 2)
            {
                this.SendWindowUpdate(this.streamId, this.connection.GetInitialWindowSize() - this.receiveWindow);
                this.receiveWindow = this.connection.GetInitialWindowSize();
            }
        }

        private void SendWindowUpdate(int id, int increment)
        {
            WindowUpdateFrame frame = new WindowUpdateFrame();
            frame.SetStreamId(id);
            frame.SetWindowSizeIncrement(increment);
            this.connection.SendBytes(frame.Serialize());
        }

        private void DeliverHeaders(ObjectList fields)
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
                ObjectList header = new ObjectList();
                header.Add(field.Name());
                header.Add(field.Value());
                this.connection.Notify(0, header);
            }
        }

        private void EndHeaders(bool endStream)
        {
            if (this.informational)
            {
                this.informational = false;
                return;
            }
            if (!this.headersDone)
            {
                this.headersDone = true;
                this.connection.Notify(1, "");
            }
            if (endStream) this.EndStream();
        }

        private void EndStream()
        {
            this.remoteClosed = true;
            this.connection.Notify(3, "");
        }
    }
}

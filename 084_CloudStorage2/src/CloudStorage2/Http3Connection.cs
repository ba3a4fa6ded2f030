/*
 * Runs HTTP/3 requests for an owning HttpClientImpl over an Http3QuicConnection, together with the
 * frame classes and the QPACK header codec they need. OpenConnection resets per-connection state,
 * connects, and opens three local streams: control (type byte 0, carrying SETTINGS and
 * MAX_PUSH_ID), QPACK encoder (2) and QPACK decoder (3). A request goes through
 * BuildRequestHeaders, OpenRequestStream, SendHeadersFrame and, when there is a body, SendBody,
 * with QpackCodec.EncodeHeaders turning the flat name/value list into a field section. Incoming
 * bytes arrive in ReceiveStreamData, which identifies peer streams by their first byte and buffers
 * partial data per stream. It then feeds QPACK instructions to QpackCodec or parses frames with
 * Http3Frame.ReadFrame for HandleFrame, which reports headers, data and completion to the client
 * as numbered events.
 */
using CloudStorage2;
using nsoftware.CloudStorage;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace CloudStorage2
{
    /// <summary>
    /// Implements IOffsetEvents and ISslEventSink because InitializeTransport hands this object to
    /// Http3QuicConnection as its event sink; all stream ids, maps and the codec are per connection
    /// and rebuilt by ResetState.
    /// </summary>
    internal sealed class Http3Connection : IOffsetEvents, ISslEventSink
    {
        private HttpClientImpl client;
        private Http3QuicConnection quic;
        private QpackCodec qpack;
        /// <summary>
        /// Each of the six stream ids holds -1 until its stream is opened or announced, and
        /// ResetState puts them back to -1; QUIC stream ids are never negative, so an unopened slot
        /// never matches a real id.
        /// </summary>
        private long ourControlStreamId;  // Our Control Stream Id
        private long peerControlStreamId;  // Peer's Control Stream Id
        private long ourEncoderStreamId;  // Our Encoder Stream Id
        private long peerEncoderStreamId;  // Peers Encoder Stream Id
        private long ourDecoderStreamId;  // Our Decoder Stream Id
        private long peerDecoderStreamId;  // Peer's Decoder Stream Id
        /// <summary>
        /// Maps a peer push stream id to the push id read from that stream's header.
        /// </summary>
        private Hashtable pushStreams;
        /// <summary>
        /// Returned by GetMaxFieldSectionSize, so OpenConnection sends a MAX_PUSH_ID frame carrying
        /// this value whenever it is positive (0x7fffffff by default).
        /// </summary>
        private long maxPushId = 0x7fffffff;
        /// <summary>
        /// Advertised in our SETTINGS as the QPACK max table capacity (1048576 bytes) and set as
        /// QpackCodec's local limit, which caps the peer's Set Dynamic Table Capacity and sizes
        /// Required Insert Count decoding.
        /// </summary>
        private long qpackMaxTableCapacity = 1048576;
        /// <summary>
        /// Blocked-streams value advertised in our SETTINGS and passed to QpackCodec as the local
        /// limit.
        /// </summary>
        private long qpackBlockedStreams = 10;
        /// <summary>
        /// Taken from the peer's SETTINGS frame; stays -1 until one arrives, and a SETTINGS frame
        /// without that identifier also yields -1.
        /// </summary>
        private long peerMaxFieldSectionSize = -1;
        /// <summary>
        /// Decoded name/value pairs of the most recent PUSH_PROMISE frame; cleared before each
        /// decode.
        /// </summary>
        private ObjectList pushPromiseHeaders = new ObjectList();
        /// <summary>
        /// Per stream id, a VarIntBuffer of received bytes not yet consumed, so a frame or
        /// instruction split across chunks is completed by later data.
        /// </summary>
        private Hashtable streamBuffers = new Hashtable();
        /// <summary>
        /// Ids of request streams opened by this side, each mapped to itself; membership decides
        /// that incoming data on a stream is parsed as frames.
        /// </summary>
        private Hashtable requestStreams = new Hashtable();
        /// <summary>
        /// Value of the last content-length header seen on any stream, -1 when none;
        /// IsResponseComplete uses it while the stream has no FIN yet.
        /// </summary>
        private long contentLength = -1;
        /// <summary>
        /// Apart from its accessors, only ResetState reads this, to pick the transport's log level.
        /// </summary>
        private bool dynamicTableEnabled;

        /// <summary>
        /// Fields are set to defaults and the owner stored before InitializeTransport, because
        /// ResetState, called from there, may read the client's log level.
        /// </summary>
        public Http3Connection(HttpClientImpl owner)
        {
            client = null;
            quic = null;
            qpack = null;
            ourControlStreamId = -1;
            peerControlStreamId = -1;
            ourEncoderStreamId = -1;
            peerEncoderStreamId = -1;
            ourDecoderStreamId = -1;
            peerDecoderStreamId = -1;
            pushStreams = new Hashtable();
            client = owner;
            InitializeTransport();
        }

        public long GetMaxFieldSectionSize()
        {
            return maxPushId;
        }

        public bool IsDynamicTableEnabled()
        {
            return dynamicTableEnabled;
        }

        public void SetDynamicTableEnabled(bool enabled)
        {
            dynamicTableEnabled = enabled;
        }

        public string GetTransportStatus()
        {
            return quic.PeerAddress();
        }

        public bool IsConnected()
        {
            return quic.b();
        }

        /// <summary>
        /// True runs OpenConnection and false CloseConnection; the current state is not checked, so
        /// calling it with true again repeats the whole open sequence, starting with ResetState.
        /// </summary>
        public void SetConnectionState(bool connected)
        {
            if (connected)
            {
                this.OpenConnection();
            }
            else
            {
                this.CloseConnection();
            }
        }

        public void OpenConnection()
        {
            // ResetState comes first so a new QPACK codec and empty stream maps are in place
            // before any stream id is assigned.
            ResetState();
            // The client is cast to SecureSocketClient here; the cast throws InvalidCastException
            // if the owner is not one.
            quic.ApplyConfigProperty("ConnectionTimeout=" + ((SecureSocketClient)client).HasStatus().ToString());
            quic.TimeoutSeconds = client.GetTimeoutSeconds();
            quic.ConnectTo(client.GetRemoteHost(), client.GetRemotePort());
            // The control stream's id comes from TimeoutInSeconds(); the encoder and decoder
            // stream ids below are obtained the same way, one call per stream.
            ourControlStreamId = quic.TimeoutInSeconds();
            ObjectList frames = new ObjectList();
            SettingsFrame settings = new SettingsFrame();
            settings.SetQpackMaxTableCapacity(qpackMaxTableCapacity);
            settings.SetQpackMaxBlockedStreams(qpackBlockedStreams);
            frames.Add(settings);
            // With maxPushId at its default this holds, so SETTINGS and MAX_PUSH_ID leave together
            // in one chunk.
            if (GetMaxFieldSectionSize() > 0)
            {
                MaxPushIdFrame maxPushIdFrame = new MaxPushIdFrame();
                maxPushIdFrame.SetPushId(GetMaxFieldSectionSize());
                frames.Add(maxPushIdFrame);
            }
            // streamType 0 makes SendFrames write the control stream type byte 0x00 before the
            // frames; endStream is false because HTTP/3 keeps the control stream open for the
            // whole connection.
            SendFrames(ourControlStreamId, frames, 0, false);
            ourEncoderStreamId = quic.TimeoutInSeconds();
            // The single byte 0x02 declares the QPACK encoder stream; encoder instructions from
            // SendHeadersFrame are later sent on it with no further prefix.
            quic.SendOnStream(ourEncoderStreamId, new byte[1] { 2 }, 0, 1);
            ourDecoderStreamId = quic.TimeoutInSeconds();
            // Byte 0x03 declares the QPACK decoder stream, later used for Section Acknowledgement
            // and Insert Count Increment instructions.
            quic.SendOnStream(ourDecoderStreamId, new byte[1] { 3 }, 0, 1);
            Log(3, "Open Our Encoder Stream(id=" + ourEncoderStreamId.ToString() + ")", "Info");
            Log(3, "Open Our Decoder Stream(id=" + ourDecoderStreamId.ToString() + ")", "Info");
            // Applied after the new codec exists; with these limits QpackCodec checks the peer's
            // capacity instructions and decodes Required Insert Count against 1048576 / 32 = 32768
            // entries.
            qpack.SetTableLimits(true, qpackMaxTableCapacity, qpackBlockedStreams);
        }

        public void CloseConnection()
        {
            quic.i();
        }

        public void Flush()
        {
            quic.WaitRemaining();
        }

        public string SendConfig(ConfigEntry entry)
        {
            return quic.ApplyConfigProperty(entry);
        }

        /// <summary>
        /// Returns a flat list alternating names and values, pseudo-headers first as HTTP/3
        /// requires. Example: scheme "https", method "get", path "/a", host "h", port 8443 gives
        /// :method GET, :scheme https, :path /a, :authority h:8443; with port 443 the authority is
        /// just h.
        /// </summary>
        public ObjectList BuildRequestHeaders(string scheme, string method, string path)
        {
            // https://www.rfc-editor.org/rfc/rfc9110.html
            // clients SHOULD omit default port http 80, https 443
            ObjectList headers = new ObjectList();
            headers.Add(":method");
            headers.Add(method.ToUpper(CultureInfo.InvariantCulture));
            headers.Add(":scheme");
            headers.Add(scheme);
            headers.Add(":path");
            headers.Add(path);
            headers.Add(":authority");
            // The scheme match ignores case, and any scheme other than https uses 80 as its
            // default port.
            int defaultPort = (scheme.ToLower(System.Globalization.CultureInfo.InvariantCulture).Equals("https") ? 443 : 80);
            headers.Add(client.GetHost() + (client.GetPort() == defaultPort ? "" : (":" + client.GetPort().ToString())));
            // Remaining headers come from the client's HTTP/1-style header text split on CRLF; a
            // line without a colon is dropped, and each other line is split at its first colon and
            // trimmed, so "Accept: a:b" yields Accept and a:b.
            string[] lines = ByteArrayHelper.SplitAt(client.BuildHeaderText(method, false), "\r\n");
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i];
                int colon = line.IndexOf(":", StringComparison.Ordinal);
                if (colon >= 0)
                {
                    string name = ByteArrayHelper.SubstringBetween(line, 0, colon).Trim();
                    string value = ByteArrayHelper.SubstringStartingAt(line, colon + 1).Trim();
                    // Host is already carried by :authority and Connection is a
                    // connection-specific header not allowed in HTTP/3, so both are skipped; names
                    // keep their case here and are lowercased later by QpackCodec.EncodeHeaders.
                    if (!ByteArrayHelper.SameIgnoringCase(name, "Host") && !ByteArrayHelper.SameIgnoringCase(name, "Connection"))
                    {
                        headers.Add(name);
                        headers.Add(value);
                    }
                }
            }
            return headers;
        }

        /// <summary>
        /// Registers the new id in requestStreams so ReceiveStreamData parses its incoming bytes as
        /// frames and GetStreamName labels it.
        /// </summary>
        public long OpenRequestStream()
        {
            long streamId = quic.y();
            ThreadWaiter.Store(requestStreams, streamId, streamId);
            return streamId;
        }

        /// <summary>
        /// Encoding fills two buffers: instructions for our encoder stream and the field section
        /// that becomes the HEADERS frame payload.
        /// </summary>
        public void SendHeadersFrame(long streamId, ObjectList headers, bool endStream)
        {
            ByteReader fieldSection = new ByteReader();
            ByteReader encoderInstructions = new ByteReader();
            qpack.EncodeHeaders(headers, encoderInstructions, fieldSection);
            // Any instructions go out on our encoder stream before the HEADERS frame, so
            // dynamic-table entries the field section refers to are sent first.
            if (encoderInstructions.GetLength() > 0)
            {
                quic.SendOnStream(ourEncoderStreamId, encoderInstructions.ToArray(), 0, encoderInstructions.GetLength());
            }
            HeadersFrame2 headersFrame = new HeadersFrame2();
            headersFrame.SetFieldSection(fieldSection.ToArray());
            Log(3, "==> stream id: " + streamId.ToString() + ", frame: " + headersFrame.ToString(), "Frame");
            VarIntBuffer frameBuffer = new VarIntBuffer();
            headersFrame.WriteTo(frameBuffer);
            // endStream true puts FIN on the headers, for a request that has no body.
            quic.SendStreamChunk(streamId, frameBuffer.ToArray(), 0, frameBuffer.GetLength(), endStream);
        }

        /// <summary>
        /// Sends the body as DATA frames on the request stream, then ends the stream with an empty
        /// DATA frame. Any exception is rethrown as CryptoException 151 with the original as inner
        /// exception, and in finally the source is closed when closeBody is set, even after a
        /// failure.
        /// </summary>
        public void SendBody(long streamId, StreamAdapter body, bool closeBody)
        {
            try
            {
                client.LogVerbose("Sending Body", "Info");
                int count = 0;
                byte[] buffer = null;
                // One 5242880-byte (5 MiB) buffer is reused, so each loop turn sends at most that
                // many bytes in one DATA frame.
                buffer = new byte[5242880];
                // The loop ends once the call on body returns 0 or less.
                while ((count = body.Lc(buffer, 0, buffer.Length)) > 0)
                {
                    // Body text is logged only at log level 3 or higher.
                    if (client.GetLogLevel() >= 3)
                    {
                        client.LogDetail(ByteArrayHelper.Utf8Text(ByteArrayHelper.Transcode(8, buffer, 0, count, true)), "RequestBody");
                    }
                    DataFrame2 dataFrame = new DataFrame2();
                    // A full buffer is passed as is; a partial read is copied down to count bytes
                    // so the frame length matches what was read.
                    dataFrame.SetData(count == buffer.Length ? buffer : ByteArrayHelper.CopyBytes(buffer, 0, count));
                    // DATA frames are sent without FIN; the stream is ended once the source is
                    // exhausted.
                    SendFrame(streamId, dataFrame, -1, false);
                }
                // This zero-length DATA frame carries FIN after the last chunk, and is also the
                // only frame sent when the body is empty.
                SendFrame(streamId, new DataFrame2(), -1, true);
            }
            catch (Exception ex)
            {
                String text = "Failed to send body: " + CryptoException.ExceptionMessage(ex);
                throw new CryptoException(ex, 151, text);
            }
            finally
            {
                if (closeBody)
                {
                    // An IOException from closing is swallowed so it cannot replace a failure from
                    // the send loop, and the finishing log line is still written.
                    try
                    {
                        body.VF();
                    }
                    catch (IOException)
                    {
                    }
                }
                client.LogVerbose("Finished sending body", "Info");
            }
        }

        /// <summary>
        /// Ends the stream on the transport with code 256, the same code ReportFailure does not
        /// turn into a client error, and drops it from requestStreams; its streamBuffers entry
        /// stays until OnStreamClosed removes it.
        /// </summary>
        public void ResetStream(long streamId)
        {
            quic.EndStream(streamId, 256);
            requestStreams.Remove(streamId);
        }

        /// <summary>
        /// Creates the transport with this object as its event sink and the client's sync root,
        /// applies KeepAlive=true, passes "h3" to n(), applies MaxCloseDelay=0, and then resets
        /// per-connection state.
        /// </summary>
        public void InitializeTransport()
        {
            quic = new Http3QuicConnection(this, ((CryptoBase)client).GetSyncRoot());
            quic.ApplyConfigProperty("KeepAlive=true");
            quic.n("h3");
            quic.ApplyConfigProperty("MaxCloseDelay=0");
            ResetState();
        }

        public void Detach()
        {
            client = null;
        }

        /// <summary>
        /// Gives each connection attempt a new QpackCodec with fresh dynamic tables and clears
        /// every stream id and map; contentLength goes back to -1. The transport logs at the
        /// client's level only when dynamicTableEnabled is set, otherwise at 0.
        /// </summary>
        private void ResetState()
        {
            qpack = new QpackCodec(this);
            quic.SetLogLevel(dynamicTableEnabled ? client.GetLogLevel() : 0);
            ourControlStreamId = -1;
            peerControlStreamId = -1;
            ourEncoderStreamId = -1;
            peerEncoderStreamId = -1;
            ourDecoderStreamId = -1;
            peerDecoderStreamId = -1;
            pushStreams.Clear();
            streamBuffers.Clear();
            requestStreams.Clear();
            contentLength = -1;
        }

        /// <summary>
        /// Packs an optional stream type byte and all frames into one buffer and sends it as a
        /// single chunk, so the type byte and the first frame never go out separately; a negative
        /// streamType writes no type byte, and the log text is written after the send.
        /// </summary>
        private void SendFrames(long streamId, ObjectList frames, int streamType, bool endStream)
        {
            VarIntBuffer buffer = new VarIntBuffer();
            if (streamType >= 0)
                buffer.WriteUInt8(streamType);
            StringBuilder stringBuilder = new StringBuilder();
            for (int i = 0; i < frames.Count; i++)
            {
                Http3Frame frame = (Http3Frame)frames[i];
                frame.WriteTo(buffer);
                if (i > 0)
                    stringBuilder.Append("\r\n");
                stringBuilder.Append("Sending (StreamId:" + streamId.ToString() + ", StreamName:" + GetStreamName(streamId) + ")\r\n==> " + frame.ToString());
            }
            quic.SendStreamChunk(streamId, buffer.ToArray(), 0, buffer.GetLength(), endStream);
            Log(3, stringBuilder.ToString(), "Info");
        }

        /// <summary>
        /// Single-frame form of SendFrames; callers on request streams pass streamType -1 so no
        /// type byte is written.
        /// </summary>
        private void SendFrame(long streamId, Http3Frame frame, int streamType, bool endStream)
        {
            VarIntBuffer buffer = new VarIntBuffer();
            if (streamType >= 0)
                buffer.WriteUInt8(streamType);
            frame.WriteTo(buffer);
            quic.SendStreamChunk(streamId, buffer.ToArray(), 0, buffer.GetLength(), endStream);
            Log(3, "Sending (StreamId:" + streamId.ToString() + ", StreamName:" + GetStreamName(streamId) + ")", "Info");
            Log(3, "==> " + frame.ToString(), "Frame");
        }

        /// <summary>
        /// Dispatches a parsed frame by type number and turns results into client events: 0 once
        /// per header pair, 1 after the last header, 2 with each DATA payload, 3 when
        /// IsResponseComplete reports the stream finished. Types 3, 7, 13, 2 and 6 are accepted
        /// with no action.
        /// </summary>
        private void HandleFrame(long streamId, Http3Frame frame)
        {
            Log(3, "Receiving (StreamId:" + streamId.ToString() + ", StreamName:" + GetStreamName(streamId) + ")", "Info");
            Log(3, "<== " + frame.ToString(), "Frame");
            switch ((int)frame.GetFrameType())
            {
                case 0:
                    // Completion is checked after each DATA frame, so event 3 follows the frame
                    // that finishes the response.
                    client.OnHttp2Event(2, ((DataFrame2)frame).GetData());
                    if (IsResponseComplete(streamId))
                        client.OnHttp2Event(3, "");
                    break;
                case 1:
                    {
                        ObjectList headers = new ObjectList();
                        VarIntBuffer decoderInstructions = new VarIntBuffer();
                        // Decoding may produce a Section Acknowledgement, which is queued on our
                        // decoder stream rather than sent at once.
                        qpack.DecodeHeaders(((HeadersFrame2)frame).GetEncodedFieldSection(), headers, streamId, decoderInstructions);
                        if (decoderInstructions.GetLength() > 0)
                        {
                            quic.QueueData(ourDecoderStreamId, decoderInstructions.ToArray(), 0, decoderInstructions.GetLength(), false);
                        }
                        // :status is moved to the front so event 0 reports it before any other
                        // header.
                        this.MoveStatusFirst(headers);
                        // One list instance is cleared and refilled for each pair, so a handler
                        // for event 0 must copy what it needs before returning.
                        ObjectList header = new ObjectList();
                        for (int i = 0; i < headers.Count; i += 2)
                        {
                            header.Clear();
                            header.Add(headers[i]);
                            header.Add(headers[i + 1]);
                            client.OnHttp2Event(0, header);
                        }
                        // content-length is read before event 1 and the completion check, so a
                        // response whose body is already fully counted can finish here.
                        ReadContentLength(headers);
                        client.OnHttp2Event(1, "");
                        if (IsResponseComplete(streamId))
                            client.OnHttp2Event(3, "");
                        break;
                    }
                case 3:
                    break;
                case 4:
                    {
                        SettingsFrame settings = (SettingsFrame)frame;
                        // The peer's max field section size is kept, and its table capacity and
                        // blocked-streams values become QpackCodec's peer limits, which
                        // EncodeHeaders uses.
                        peerMaxFieldSectionSize = settings.GetMaxFieldSectionSize();
                        qpack.SetTableLimits(false, settings.GetQpackMaxTableCapacity(), settings.GetQpackMaxBlockedStreams());
                        break;
                    }
                case 5:
                    {
                        // Headers of the latest PUSH_PROMISE replace earlier ones; no client event
                        // is raised for them.
                        pushPromiseHeaders.Clear();
                        VarIntBuffer decoderInstructions = new VarIntBuffer();
                        qpack.DecodeHeaders(((PushPromiseFrame)frame).GetEncodedFieldSection(), pushPromiseHeaders, streamId, decoderInstructions);
                        if (decoderInstructions.GetLength() > 0)
                        {
                            quic.QueueData(ourDecoderStreamId, decoderInstructions.ToArray(), 0, decoderInstructions.GetLength(), false);
                        }
                        break;
                    }
                case 7:
                    break;
                case 13:
                    break;
                case 2:
                case 6:
                    break;
            }
        }

        /// <summary>
        /// Linear scan of the stream list obtained from the transport, casting each entry to
        /// QuicStream; returns null when no entry has the id.
        /// </summary>
        private QuicStream FindStream(long streamId)
        {
            ObjectList streams = quic.o();
            for (int i = 0; i < streams.Count; i++)
            {
                QuicStream stream = (QuicStream)streams[i];
                if (stream.GetStreamId() == streamId)
                {
                    return stream;
                }
            }
            return null;
        }

        /// <summary>
        /// Used only for log text; the six fixed ids are compared first, then the request and push
        /// maps, and anything else is reported as unknown.
        /// </summary>
        private string GetStreamName(long streamId)
        {
            if (streamId == ourControlStreamId)
            {
                return "Our Control Stream";
            }
            if (streamId == peerControlStreamId)
            {
                return "Peer Control Stream";
            }
            if (streamId == ourEncoderStreamId)
            {
                return "Our Encoder Stream";
            }
            if (streamId == peerEncoderStreamId)
            {
                return "Peer Encoder Stream";
            }
            if (streamId == ourDecoderStreamId)
            {
                return "Our Decoder Stream";
            }
            if (streamId == peerDecoderStreamId)
            {
                return "Peer Decoder Stream";
            }
            if (requestStreams.ContainsKey(streamId))
            {
                return "Request/Response Stream";
            }
            if (pushStreams.ContainsKey(streamId))
            {
                return "Push Stream";
            }
            return "Unknown stream";
        }

        /// <summary>
        /// Works on the flat name/value list: when ":status" is found past index 0, its pair is
        /// removed and reinserted at positions 0 and 1, so [date, d, :status, 200] becomes
        /// [:status, 200, date, d]. When it is absent or already first, nothing changes.
        /// </summary>
        private void MoveStatusFirst(ObjectList headers)
        {
            int index = headers.IndexOf(":status");
            if (index > 0)
            {
                String status = (string)headers[index + 1];
                headers.RemoveAt(index + 1);
                headers.RemoveAt(index);
                headers.InsertAt(":status", 0);
                headers.InsertAt(status, 1);
            }
        }

        /// <summary>
        /// Checks every pair case-insensitively, so when several content-length headers appear the
        /// last one wins.
        /// </summary>
        private void ReadContentLength(ObjectList headers)
        {
            for (int i = 0; i < headers.Count; i += 2)
            {
                String name = (string)headers[i];
                if (ByteArrayHelper.SameIgnoringCase(name, "content-length"))
                {
                    contentLength = ByteArrayHelper.ParseLong((string)headers[i + 1]);
                }
            }
        }

        /// <summary>
        /// Decides whether event 3 fires: an unknown stream counts as complete; unconsumed buffered
        /// bytes mean more frames follow, so not complete; a received FIN means complete; otherwise
        /// content-length decides. Example: content-length 1000 with GetBytesTransferred() at 1000
        /// returns true before FIN.
        /// </summary>
        private bool IsResponseComplete(long streamId)
        {
            QuicStream stream = FindStream(streamId);
            if (stream == null)
            {
                return true;
            }
            VarIntBuffer pending = (VarIntBuffer)ThreadWaiter.Lookup(streamBuffers, streamId);
            if (pending != null && pending.GetLength() > 0)
            {
                return false;
            }
            if (stream.ReceivedFinal())
            {
                return true;
            }
            // https://www.rfc-editor.org/rfc/rfc9114#section-4.1.2-7 - no content length
            if (contentLength > 0 && client.GetBytesTransferred() >= contentLength)
            {
                return true;
            }
            return false;
        }

        public void Log(int level, string message, string type)
        {
            client.FireLog(level, message, type);
        }

        public void OnStreamAbort(long streamId)
        {
        }

        /// <summary>
        /// Entry point for every chunk the transport delivers. The first chunk of a stream of type
        /// 3 (server-initiated unidirectional, per the error text) is checked for its stream type
        /// byte; then the data is appended to the stream's buffer and handed to the
        /// encoder-instruction processor, the decoder-instruction processor or the frame loop.
        /// Exceptions are logged at level 1 and passed to client.SetError instead of being thrown
        /// back to the transport.
        /// </summary>
        public void ReceiveStreamData(long streamId, byte[] data, int offset, int length)
        {
            try
            {
                VarIntBuffer buffer = (VarIntBuffer)ThreadWaiter.Lookup(streamBuffers, streamId);
                // No buffer yet means this is the first data on the stream, so stream-type
                // detection runs once per stream.
                if (buffer == null)
                {
                    QuicStream stream = FindStream(streamId);
                    if (stream.GetStreamType() == 3)
                    {
                        // The first byte is the HTTP/3 stream type: 0 control, 1 push, 2 QPACK
                        // encoder, 3 QPACK decoder.
                        byte streamType = data[0];
                        if (streamType == 0)
                        {
                            Log(3, "Peer Control Stream opened(id=" + streamId.ToString() + ")", "Info");
                            peerControlStreamId = streamId;
                        }
                        else if (streamType == 1)
                        {
                            // A push stream's type byte is followed by a variable-length push id;
                            // its encoded size is added to offset here and the type byte is
                            // skipped below, so for data [0x01, 0x05, ...] push id 5 takes one
                            // byte and offset grows by 2 in all.
                            VarIntBuffer pushHeader = new VarIntBuffer(ByteArrayHelper.CopyBytes(data, 1, data.Length - 1));
                            long pushId = pushHeader.ReadVarInt();
                            ThreadWaiter.Store(pushStreams, streamId, pushId);
                            Log(3, "Peer Push Stream opened(id=" + streamId.ToString() + ", push id=" + pushId.ToString() + ")", "Info");
                            offset += pushHeader.GetPosition();
                            length -= pushHeader.GetPosition();
                        }
                        else if (streamType == 2)
                        {
                            Log(3, "Peer Encoder Stream opened(id=" + streamId.ToString() + ")", "Info");
                            peerEncoderStreamId = streamId;
                        }
                        else if (streamType == 3)
                        {
                            Log(3, "Peer Decoder Stream opened(id=" + streamId.ToString() + ")", "Info");
                            peerDecoderStreamId = streamId;
                        }
                        else
                        {
                            // Returning before a buffer is created drops the data, and the same
                            // type check runs again on the stream's next chunk.
                            ReportError(202, "Unknown Server Initiated Unidirectional Stream: " + streamId.ToString() + ", ignore the data: " + ByteArrayHelper.DecodeText(data));
                            return;
                        }
                        offset++;
                        length--;
                    }
                    buffer = new VarIntBuffer();
                    ThreadWaiter.Store(streamBuffers, streamId, buffer);
                }
                // Appends after any leftover bytes from earlier chunks, then rewinds so parsing
                // starts at the oldest unconsumed byte.
                buffer.SetPosition(buffer.GetLength());
                buffer.WriteBytes(data, offset, length);
                // A chunk that held only the stream type byte leaves nothing to parse.
                if (buffer.GetLength() == 0)
                {
                    return;
                }
                buffer.Rewind();
                if (streamId == peerEncoderStreamId)
                {
                    VarIntBuffer decoderInstructions = new VarIntBuffer();
                    // Encoder instructions update the decoder table; an Insert Count Increment,
                    // when one is produced, is queued on our decoder stream.
                    qpack.ProcessEncoderInstructions(buffer, decoderInstructions);
                    if (decoderInstructions.GetLength() > 0)
                    {
                        quic.QueueData(ourDecoderStreamId, decoderInstructions.ToArray(), 0, decoderInstructions.GetLength(), false);
                    }
                }
                else if (streamId == peerDecoderStreamId)
                {
                    qpack.ProcessDecoderInstructions(buffer);
                }
                else if (streamId == peerControlStreamId || pushStreams.ContainsKey(streamId) || requestStreams.ContainsKey(streamId))
                {
                    // ReadFrame removes each parsed frame's bytes from the buffer and returns null
                    // on an incomplete frame, leaving those bytes for the next chunk.
                    while (buffer.Remaining() > 0)
                    {
                        Http3Frame frame = Http3Frame.ReadFrame(buffer);
                        if (frame == null)
                        {
                            break;
                        }
                        HandleFrame(streamId, frame);
                    }
                }
                else
                {
                    Log(3, "Unknown stream(id=" + streamId.ToString() + "), ignore the data", "Info");
                }
            }
            catch (Exception ex)
            {
                Log(1, "Error: " + CryptoException.ExceptionMessage(ex), "Info");
                client.SetError(ex);
            }
        }

        /// <summary>
        /// Removes the id from all three stream maps; the fixed control and QPACK ids are left
        /// unchanged.
        /// </summary>
        public void OnStreamClosed(long streamId)
        {
            Log(3, GetStreamName(streamId) + " is close(id=" + streamId.ToString() + ")", "Info");
            if (requestStreams.ContainsKey(streamId))
            {
                requestStreams.Remove(streamId);
            }
            if (streamBuffers.ContainsKey(streamId))
            {
                streamBuffers.Remove(streamId);
            }
            if (pushStreams.ContainsKey(streamId))
            {
                pushStreams.Remove(streamId);
            }
        }
        /// <summary>
        /// TLS status and server certificate callbacks pass straight through to the client.
        /// </summary>
        public void FireSSLStatus(string message)
        {
            client.RaiseSslStatus2(message);
        }

        public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept)
        {
            client.RaiseSslAuthentication(certEncoded, certSubject, certIssuer, status, accept);
        }

        public void ReportErrorLog(int code, string description)
        {
            client.FireConnectedEvent(code, description);
        }

        public void ReportAlert(string message, int level, string type)
        {
            client.FireLogEvent(message, level, type, "");
        }

        /// <summary>
        /// Only a positive code other than 256 is stored as the client's error; the disconnect
        /// event fires for every code, including 0 and 256.
        /// </summary>
        public void ReportFailure(int code, string description)
        {
            if (code > 0 && code != 256)
            {
                client.SetError(new CryptoException(code, description));
            }
            client.FireDisconnectEvent(code, description);
        }

        public void ReportError(int code, string description)
        {
            client.FireError(code, description);
        }

        /// <summary>
        /// Prefixes transport log messages with "[QUIC]" so they can be told apart from HTTP/3
        /// messages.
        /// </summary>
        public void ReportQuicLog(int level, string message, string type)
        {
            client.FireLog(level, "[QUIC]" + message, type);
        }
        public void OnStreamPeerClosed(long streamId)
        {
        }
    }
    /// <summary>
    /// Base for HTTP/3 frames, holding FrameType and the raw payload. Subclasses with structured
    /// payloads rebuild Payload2 in SerializePayload and parse it in DeserializePayload, while DATA
    /// and HEADERS keep their bytes directly in Payload2.
    /// </summary>
    internal class Http3Frame
    {
        protected internal long FrameType = 0;
        protected internal byte[] Payload2 = CryptoBase.EmptyBytes;

        public long GetFrameType()
        {
            return FrameType;
        }

        /// <summary>
        /// SerializePayload runs first so the written payload reflects current fields; then come
        /// the type as a variable-length integer and the payload with its length.
        /// </summary>
        public void WriteTo(VarIntBuffer buffer)
        {
            SerializePayload();
            buffer.WriteVarInt(FrameType);
            buffer.WriteBytesWithLength(Payload2);
        }

        /// <summary>
        /// An empty payload skips DeserializePayload, so fields keep their defaults, for example a
        /// pushId of -1.
        /// </summary>
        public void ParsePayload(byte[] payload)
        {
            Payload2 = ByteArrayHelper.CloneBytes(payload);
            if (Payload2.Length != 0)
            {
                DeserializePayload();
            }
        }

        protected internal virtual void SerializePayload()
        {
        }

        protected internal virtual void DeserializePayload()
        {
        }

        protected internal void SetPayload(byte[] payload)
        {
            if (payload == null)
                Payload2 = CryptoBase.EmptyBytes;
            Payload2 = ByteArrayHelper.CloneBytes(payload);
        }

        /// <summary>
        /// Parses one frame from the start of the buffer. Returns null, with the position restored,
        /// while the type, the length or the payload is not all present. After a frame is parsed or
        /// an unknown one skipped, consumed bytes are removed and the buffer rewound, so it always
        /// starts at the next frame.
        /// </summary>
        public static Http3Frame ReadFrame(VarIntBuffer buffer)
        {
            // Fewer than two bytes cannot hold both a type and a length.
            if (buffer.GetLength() < 2)
            {
                return null;
            }
            int type = -1;
            int length = -1;
            int position = buffer.GetPosition();
            Http3Frame result = null;
            long frameType;
            long frameLength;
            try
            {
                frameType = buffer.ReadVarInt();
                frameLength = buffer.ReadVarInt();
            }
            catch (Exception)
            {
                // Any exception while reading type or length is treated as incomplete input, not
                // as an error.
                buffer.SetPosition(position);
                return null;
            }
            // A negative length or one beyond int range cannot be buffered and raises error 512
            // instead of waiting for more data.
            if (frameLength < 0 || frameLength > int.MaxValue)
            {
                throw new CryptoException(512, "Invalid frame length: " + frameLength.ToString());
            }
            // Types beyond int range become -1 and fall into the default branch.
            type = (frameType >= 0 && frameType <= int.MaxValue) ? (int)frameType : -1;
            length = (int)frameLength;
            // Example: type 0 and length 10 with only 6 payload bytes present restores the
            // position to where the type started and returns null.
            if (buffer.Remaining() < length)
            {
                buffer.SetPosition(position);
                return null;
            }
            switch (type)
            {
                case 0:
                    result = new DataFrame2();
                    break;
                case 1:
                    result = new HeadersFrame2();
                    break;
                case 3:
                    result = new CancelPushFrame();
                    break;
                case 4:
                    result = new SettingsFrame();
                    break;
                case 5:
                    result = new PushPromiseFrame();
                    break;
                case 7:
                    result = new GoAwayFrame();
                    break;
                case 13:
                    result = new MaxPushIdFrame();
                    break;
                default:
                    // Unknown types, including 2 and 6, are skipped: their payload is read and
                    // discarded, the bytes removed, and parsing continues with the next frame by
                    // recursion.
                    if (length > 0)
                        buffer.ReadBytes(length);
                    buffer.RemoveRange(0, buffer.GetPosition());
                    buffer.Rewind();
                    return ReadFrame(buffer);
            }
            result.ParsePayload(buffer.ReadBytes(length));
            buffer.RemoveRange(0, buffer.GetPosition());
            buffer.Rewind();
            return result;
        }
    }

    /// <summary>
    /// DATA payload is the body bytes set through SetData; SerializePayload is not overridden, so
    /// WriteTo writes them unchanged.
    /// </summary>
    internal sealed class DataFrame2 : Http3Frame
    {
        public DataFrame2()
        {
            FrameType = 0;
        }
        public byte[] GetData()
        {
            return Payload2;
        }

        public void SetData(byte[] data)
        {
            SetPayload(data);
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("[Http3.Data] Length(" + Payload2.Length.ToString() + "), Payload(" + ByteArrayHelper.DecodeText(Payload2) + ")");
            return builder.ToString();
        }
    }

    /// <summary>
    /// HEADERS payload is the QPACK-encoded field section, set by SendHeadersFrame and decoded in
    /// HandleFrame.
    /// </summary>
    internal sealed class HeadersFrame2 : Http3Frame
    {

        public HeadersFrame2()
        {
            FrameType = 1;
        }

        public byte[] GetEncodedFieldSection()
        {
            return Payload2;
        }

        public void SetFieldSection(byte[] fieldSection)
        {
            SetPayload(fieldSection);
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("[Http3.Headers] Length(" + Payload2.Length.ToString() + "), EncodedFieldSection(" + ByteArrayHelper.DecodeText(Payload2) + ")");
            return builder.ToString();
        }
    }

    /// <summary>
    /// Its payload is a single push id; HandleFrame takes no action on it.
    /// </summary>
    internal sealed class CancelPushFrame : Http3Frame
    {
        private long pushId = -1;

        public CancelPushFrame()
        {
            FrameType = 3;
        }

        protected internal override void SerializePayload()
        {
            VarIntBuffer buffer = new VarIntBuffer();
            buffer.WriteVarInt(pushId);
            SetPayload(buffer.ToArray());
        }

        protected internal override void DeserializePayload()
        {
            VarIntBuffer buffer = new VarIntBuffer(Payload2);
            pushId = buffer.ReadVarInt();
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("[Http3.CancelPush] Length(" + Payload2.Length.ToString() + "), PushId(" + pushId.ToString() + ")");
            return builder.ToString();
        }
    }

    internal sealed class SettingsFrame : Http3Frame
    {
        // SETTINGS_MAX_FIELD_SECTION_SIZE = 0x06
        // SETTINGS_QPACK_MAX_TABLE_CAPACITY = 0x01
        // SETTINGS_QPACK_BLOCKED_STREAMS = 0x07

        private long maxFieldSectionSize = -1;
        /// <summary>
        /// Defaults apply when a received SETTINGS frame does not set a value: capacity 0 and
        /// blocked streams 10, both handed to QpackCodec as the peer's limits.
        /// </summary>
        private long qpackMaxTableCapacity = 0;
        private long qpackBlockedStreams = 10;

        public SettingsFrame()
        {
            FrameType = 4;
        }

        public long GetMaxFieldSectionSize()
        {
            return maxFieldSectionSize;
        }

        public long GetQpackMaxTableCapacity()
        {
            return qpackMaxTableCapacity;
        }

        public void SetQpackMaxTableCapacity(long capacity)
        {
            qpackMaxTableCapacity = capacity;
        }

        public long GetQpackMaxBlockedStreams()
        {
            return qpackBlockedStreams;
        }

        public void SetQpackMaxBlockedStreams(long blockedStreams)
        {
            qpackBlockedStreams = blockedStreams;
        }

        /// <summary>
        /// Writes only settings with meaningful values: identifier 6 when maxFieldSectionSize is 0
        /// or more, 1 and 7 when positive. The frame OpenConnection builds leaves
        /// maxFieldSectionSize at -1, so its payload is 1 → 1048576 and 7 → 10.
        /// </summary>
        protected internal override void SerializePayload()
        {
            VarIntBuffer buffer = new VarIntBuffer();
            if (maxFieldSectionSize >= 0)
            {
                buffer.WriteVarInt(6);
                buffer.WriteVarInt(maxFieldSectionSize);
            }
            if (qpackMaxTableCapacity > 0)
            {
                buffer.WriteVarInt(1);
                buffer.WriteVarInt(qpackMaxTableCapacity);
            }
            if (qpackBlockedStreams > 0)
            {
                buffer.WriteVarInt(7);
                buffer.WriteVarInt(qpackBlockedStreams);
            }
            SetPayload(buffer.ToArray());
        }

        /// <summary>
        /// Reads the identifier at the start of the payload; 6, 1 and 7 set the matching field from
        /// the value that follows, and any other identifier sets nothing.
        /// </summary>
        protected internal override void DeserializePayload()
        {
            VarIntBuffer buffer = new VarIntBuffer(Payload2);
            switch (buffer.ReadVarInt())
            {
                case 6:
                    maxFieldSectionSize = buffer.ReadVarInt();
                    break;
                case 1:
                    qpackMaxTableCapacity = buffer.ReadVarInt();
                    break;
                case 7:
                    qpackBlockedStreams = buffer.ReadVarInt();
                    break;
                default:
                    break;
            }
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("[Http3.Settings] Length(" + Payload2.Length.ToString() + "), MaxFieldSectionSize(" + maxFieldSectionSize.ToString() + "), ");
            builder.Append("QPackMaxTableCapacity(" + qpackMaxTableCapacity.ToString() + "), QPackMaxBlockedStreams(" + qpackBlockedStreams.ToString() + ")");
            return builder.ToString();
        }
    }

    internal sealed class PushPromiseFrame : Http3Frame
    {
        private long pushId = -1;
        private byte[] encodedFieldSection = CryptoBase.EmptyBytes;

        public PushPromiseFrame()
        {
            FrameType = 5;
        }

        public byte[] GetEncodedFieldSection()
        {
            return encodedFieldSection;
        }

        protected internal override void SerializePayload()
        {
            VarIntBuffer buffer = new VarIntBuffer();
            buffer.WriteVarInt(pushId);
            buffer.WriteBytesWithLength(encodedFieldSection);
            SetPayload(buffer.ToArray());
        }

        /// <summary>
        /// The payload is the push id followed by the rest of the bytes as the encoded field
        /// section, which HandleFrame passes to QpackCodec.
        /// </summary>
        protected internal override void DeserializePayload()
        {
            VarIntBuffer buffer = new VarIntBuffer(Payload2);
            pushId = buffer.ReadVarInt();
            encodedFieldSection = buffer.ReadBytes(buffer.Remaining());
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("[Http3.PushPromiseFrame] Length(" + Payload2.Length.ToString() + "), PushId(" + pushId.ToString() + "), EncodedFieldSection(" + ByteArrayHelper.DecodeText(encodedFieldSection) + ")");
            return builder.ToString();
        }
    }

    internal sealed class GoAwayFrame : Http3Frame
    {
        /// <summary>
        /// Holds the stream or push id of a received GOAWAY; HandleFrame takes no action on it.
        /// </summary>
        private long id = -1;

        public GoAwayFrame()
        {
            FrameType = 7;
        }

        protected internal override void SerializePayload()
        {
            VarIntBuffer buffer = new VarIntBuffer();
            buffer.WriteVarInt(id);
            SetPayload(buffer.ToArray());
        }

        protected internal override void DeserializePayload()
        {
            VarIntBuffer buffer = new VarIntBuffer(Payload2);
            id = buffer.ReadVarInt();
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("[Http3.Goaway] Length(" + Payload2.Length.ToString() + "), PushId/StreamId(" + id.ToString() + ")");
            return builder.ToString();
        }
    }

    /// <summary>
    /// Sent by OpenConnection on the control stream with the value from GetMaxFieldSectionSize.
    /// </summary>
    internal sealed class MaxPushIdFrame : Http3Frame
    {
        private long pushId = -1;

        public MaxPushIdFrame()
        {
            FrameType = 13;
        }

        public void SetPushId(long id)
        {
            pushId = id;
        }

        protected internal override void SerializePayload()
        {
            VarIntBuffer buffer = new VarIntBuffer();
            buffer.WriteVarInt(pushId);
            SetPayload(buffer.ToArray());
        }

        protected internal override void DeserializePayload()
        {
            VarIntBuffer buffer = new VarIntBuffer(Payload2);
            pushId = buffer.ReadVarInt();
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("[Http3.MaxPushId] Length(" + Payload2.Length.ToString() + "), PushId(" + pushId.ToString() + ")");
            return builder.ToString();
        }
    }

    /// <summary>
    /// QPACK header compression for one connection: EncodeHeaders builds request field sections and
    /// encoder instructions, DecodeHeaders expands received field sections, and
    /// ProcessEncoderInstructions applies the peer's table updates. It keeps the static table,
    /// encoderTable for entries this side inserted and decoderTable for entries the peer inserted.
    /// Integers and strings use the prefixed forms in WriteInteger/ReadInteger and
    /// EncodeString/ReadString.
    /// </summary>
    internal sealed class QpackCodec
    {
        private Http3Connection connection = null;
        /// <summary>
        /// Nothing in this class changes this from false, so every literal is written without
        /// Huffman coding.
        /// </summary>
        private bool useHuffman = false;
        private HeaderTable staticTable = new HeaderTable(false);
        private HeaderTable encoderTable = new HeaderTable(true);
        private HeaderTable decoderTable = new HeaderTable(true);
        // Max Table Capacity
        private long maxTableCapacity = 0;
        // Blocked Streams
        private long blockedStreams = 0;
        // Peer Max Table Capacity
        private long peerMaxTableCapacity = 0;
        // Peer Blocked Streams
        private long peerBlockedStreams = 0;

        public QpackCodec(Http3Connection owner)
        {
            connection = owner;
        }

        public void EncodeHeaders(ObjectList headers, ByteReader encoderStream, ByteReader fieldSection)
        {
            //encoder:
            //  compress request headers.
            //
            //  If a reference is both required and available, the entry is compressed
            //  as an indexed field line with a dynamic table reference.  An available
            //  reference can be avoided with a literal representation, but that
            //  should only be done if the size of the reference (around two bytes in
            //  the majority of cases) is larger than the string literal.
            //
            //  If the field line does not exist in the dynamic table, the encoder
            //  chooses between a string literal and inserting the field line into
            //  the dynamic table.

            ByteReader encoderInstructions = new ByteReader();
            // Field lines and prefix are built separately because the prefix depends on the
            // references found while encoding the lines.
            ByteReader fieldLines = new ByteReader();
            ByteReader prefix = new ByteReader();
            // Required Insert Count
            long requiredInsertCount = encoderTable.GetInsertCount();
            // Base, only used when indexing references relative to base
            long baseIndex = 0;
            for (int i = 0; i < headers.Count; i += 2)
            {
                // Names are lowercased with the invariant culture, as HTTP/3 field names must be
                // lowercase; values keep their case.
                String name = ((string)headers[i]).ToLower(System.Globalization.CultureInfo.InvariantCulture);
                String value = (string)headers[i + 1];
                int staticIndex = -1;
                int staticNameIndex = -1;
                int dynamicIndex = -1;
                int dynamicNameIndex = -1;
                // An exact static match of name and value wins outright; for example, static index
                // 17 becomes the single byte 0xC0 | 17 = 0xD1.
                if ((staticIndex = staticTable.FindExact(name, value)) >= 0)
                {
                    WriteIndexedFieldLine(fieldLines, true, staticIndex, -1);
                    continue;
                }
                // Without a full dynamic match, a name-only match is looked up, static table
                // first; the dynamic name lookup runs only when the static table lacks the name.
                if ((dynamicIndex = encoderTable.FindExact(name, value)) < 0)
                {
                    if ((staticNameIndex = staticTable.FindByName(name)) < 0)
                    {
                        dynamicNameIndex = encoderTable.FindByName(name);
                    }
                    if (ShouldIndex(name, value) && encoderTable.IsFull(name, value))
                    {
                        WriteInsert(encoderInstructions, staticNameIndex, dynamicNameIndex, name, value, useHuffman);
                        dynamicIndex = encoderTable.AddEntry(name, value);
                    }
                }
                // With no dynamic entry, a literal line is written, preferring a dynamic name
                // reference, then a static one, then a literal name.
                if (dynamicIndex < 0)
                {
                    if (dynamicNameIndex >= 0)
                    {
                        WriteLiteralWithNameReference(fieldLines, false, dynamicNameIndex, requiredInsertCount, value, useHuffman);
                        if (dynamicNameIndex > baseIndex)
                        {
                            baseIndex = dynamicNameIndex;
                        }
                        continue;
                    }
                    if (staticNameIndex >= 0)
                    {
                        WriteLiteralWithNameReference(fieldLines, true, staticNameIndex, -1, value, useHuffman);
                        continue;
                    }
                    WriteLiteralWithLiteralName(fieldLines, name, value, useHuffman);
                    continue;
                }
                if (dynamicIndex > baseIndex)
                {
                    baseIndex = dynamicIndex;
                }
                WriteIndexedFieldLine(fieldLines, false, dynamicIndex, requiredInsertCount);
            }
            // baseIndex stays 0 unless a dynamic entry was referenced; the prefix is then two zero
            // bytes, meaning Required Insert Count 0 and Delta Base 0, so the peer needs no
            // dynamic table state to decode.
            if (baseIndex == 0)
            {
                WriteInteger(prefix, 0, 0, 8);
                WriteInteger(prefix, 0, 0, 7);
            }
            else
            {
                long encodedInsertCount = baseIndex / (2 * (peerMaxTableCapacity / 32)) + 1;
                WriteInteger(prefix, 0, encodedInsertCount, 8);
                if (requiredInsertCount >= baseIndex)
                {
                    WriteInteger(prefix, 0, requiredInsertCount - baseIndex, 7);
                }
                else
                {
                    WriteInteger(prefix, 128, baseIndex - requiredInsertCount - 1, 7);
                }
            }
            // Encoder instructions go to the caller's encoder-stream buffer, and the field section
            // is the prefix followed by the field lines.
            encoderStream.WriteBytes(encoderInstructions.ToArray());
            fieldSection.WriteBytes(prefix.ToArray());
            fieldSection.WriteBytes(fieldLines.ToArray());
        }

        public void DecodeHeaders(byte[] fieldSection, ObjectList headers, long streamId, ByteReader decoderStream)
        {
            // #4.5.1.1. Required Insert Count

            //Required Insert Count:  An unsigned integer that is encoded using the
            //  prefixed integer encoding (see Section 4.1.1) with an 8-bit prefix.
            //  See Section 4.5.1.1 for details.

            //L  A 1-bit value indicating the sign of Delta Base.  A value of 0
            //  indicates that Delta Base is positive or zero; a value of 1
            //  indicates that Delta Base is negative.

            //Delta Base A prefixed integer (see Section 4.1.1) with a 7-bit prefix
            //  that encodes the absolute value of Delta Base.

            ByteReader reader = new ByteReader(fieldSection);
            long encodedInsertCount;
            long deltaBase;
            // The prefix holds Required Insert Count with an 8-bit prefix, then the sign bit, read
            // from the top of the next byte before ReadInteger consumes that byte with a 7-bit
            // prefix.
            encodedInsertCount = ReadInteger(reader, 8);
            byte sign = (byte)((reader.ByteAt(reader.GetPosition()) & 0x80) >> 7);
            deltaBase = ReadInteger(reader, 7);
            // maxEntries and fullRange come from the local capacity advertised in our SETTINGS:
            // 1048576 / 32 = 32768 entries, fullRange 65536.
            long maxEntries = maxTableCapacity / 32;
            long fullRange = 2 * maxEntries;

            long requiredInsertCount;
            if (encodedInsertCount == 0)
            {
                requiredInsertCount = 0;
            }
            else
            {
                if (encodedInsertCount > fullRange)
                    throw new CryptoException(512, "Failed to parse RequiredInsertCount");
                // Rebuilds the full count from its wrapped encoding, with decoderTable.PendingSize
                // as the number of inserts received. Example: PendingSize 10 and encoded 11 give
                // maxValue 32778, maxWrapped 0 and a result of 10, which is within maxValue and
                // kept.
                long maxValue = decoderTable.PendingSize + maxEntries;
                long maxWrapped = (maxValue / fullRange) * fullRange;
                requiredInsertCount = maxWrapped + encodedInsertCount - 1;
                if (requiredInsertCount > maxValue)
                {
                    // A result above maxValue that cannot be moved back by fullRange is an error
                    // (512).
                    if (requiredInsertCount <= fullRange)
                        throw new CryptoException(512, "Failed to parse RequiredInsertCount");
                    requiredInsertCount -= fullRange;
                }
                if (requiredInsertCount == 0)
                    throw new CryptoException(512, "Failed to parse RequiredInsertCount");
            }
            long baseIndex;
            // Base is Required Insert Count plus Delta Base when the sign bit is 0, and minus
            // Delta Base minus 1 when it is 1; count 10, sign 1, delta 2 gives base 7.
            if (sign == 0)
            {
                baseIndex = requiredInsertCount + deltaBase;
            }
            else
            {
                baseIndex = requiredInsertCount - deltaBase - 1;
            }

            while (reader.Remaining() > 0)
            {
                String name = "";
                String value = "";
                byte first;
                // Line forms are told apart by the high bits of the first byte, tested in this
                // order: 1T indexed, 0001 post-base indexed, 01 literal with name reference, 0000
                // literal with post-base name reference, 001 literal with literal name.
                if (((first = reader.ByteAt(reader.GetPosition())) & 0x80) == 0x80)
                {
                    bool isStatic;
                    // Bit 0x40 selects the static table, otherwise decoderTable, with the 6-bit
                    // index used as read.
                    if ((isStatic = ((first & 0x40) == 0x40)))
                    {
                        long index = ReadInteger(reader, 6);
                        HeaderField field = staticTable.GetEntry(ToIndex(index));
                        name = field.Name();
                        value = field.Value();
                    }
                    else
                    {
                        long index = ReadInteger(reader, 6);
                        HeaderField field = decoderTable.GetEntry(ToIndex(index));
                        name = field.Name();
                        value = field.Value();
                    }
                }
                else if ((first & 0xF0) == 16)
                {
                    // Post-base forms add the index read here to baseIndex from the prefix.
                    long index = baseIndex + ReadInteger(reader, 4);
                    HeaderField field = decoderTable.GetEntry(ToIndex(index));
                    name = field.Name();
                    value = field.Value();
                }
                else if ((first & 0xC0) == 64)
                {
                    bool isStatic;
                    // Here bit 0x10 selects the static table for the name; the value follows with
                    // a 7-bit length prefix.
                    if ((isStatic = ((first & 0x10) == 0x10)))
                    {
                        long index = ReadInteger(reader, 4);
                        name = staticTable.GetEntry(ToIndex(index)).Name();
                        value = ReadString(reader, 7);
                    }
                    else
                    {
                        long index = ReadInteger(reader, 4);
                        name = decoderTable.GetEntry(ToIndex(index)).Name();
                        value = ReadString(reader, 7);
                    }
                }
                else if ((first & 0xF0) == 0)
                {
                    long index = baseIndex + ReadInteger(reader, 3);
                    name = decoderTable.GetEntry(ToIndex(index)).Name();
                    value = ReadString(reader, 7);
                }
                else
                {
                    if ((first & 0xE0) != 0x20)
                    {
                        throw new CryptoException(514, "Invalid field line representation: " + first.ToString());
                    }
                    // The name length uses a 3-bit prefix whose Huffman flag is bit 0x08; the
                    // value follows with a 7-bit prefix.
                    name = ReadString(reader, 3);
                    value = ReadString(reader, 7);
                }
                headers.Add(name);
                headers.Add(value);
            }
            // #4.4.1.  Section Acknowledgement

            if (requiredInsertCount > 0)
            {
                // A section that used the dynamic table is acknowledged with 0x80 ORed over the
                // stream id in a 7-bit prefix, so stream 4 gives the byte 0x84; the caller queues
                // it on our decoder stream.
                WriteInteger(decoderStream, 128, streamId, 7);
                connection.Log(3, "[Decoder Instruction]: Section Acknowledgement", "Info");
            }
        }

        /// <summary>
        /// local true stores what we advertised, used when decoding; false stores the peer's
        /// SETTINGS values, used when encoding.
        /// </summary>
        public void SetTableLimits(bool local, long tableCapacity, long streams)
        {
            if (local)
            {
                // local Max Table Capacity and Blocked Streams
                maxTableCapacity = tableCapacity;
                blockedStreams = streams;
            }
            else
            {
                // peer's Max Table Capacity and Blocked Streams
                peerMaxTableCapacity = tableCapacity;
                peerBlockedStreams = streams;
            }
        }
        /// <summary>
        /// Applies each instruction in the buffer to decoderTable, then drops the consumed bytes
        /// and writes into decoderStream an Insert Count Increment for the entries added during
        /// this call.
        /// </summary>
        public void ProcessEncoderInstructions(VarIntBuffer instructions, ByteReader decoderStream)
        {
            // decoder
            // received encoder instructions
            long insertCount = decoderTable.GetInsertCount();
            while (instructions.Remaining() > 0)
            {
                // Patterns: 001 Set Dynamic Table Capacity (5-bit), 1T Insert With Name Reference
                // (6-bit index), 01 Insert With Literal Name (5-bit name length), 000 Duplicate
                // (5-bit index); anything else raises 513.
                byte first = instructions.ByteAt(instructions.GetPosition());
                if ((first & 0xE0) == 0x20)
                {
                    long capacity = ReadInteger(instructions, 5);
                    // A capacity above our advertised limit is rejected with 513; a limit of 0
                    // disables the check.
                    if (capacity > maxTableCapacity && (maxTableCapacity > 0))
                    {
                        throw new CryptoException(513, "Dynamic Table Capacity(" + capacity.ToString() + ") exceeds the Max Table Capacity(" + maxTableCapacity.ToString() + ")");
                    }

                    connection.Log(3, "[Encoder Instruction]: Set Dynamic Table Capacity: " + decoderTable.Capacity().ToString() + " -> " + capacity.ToString(), "Info");
                    decoderTable.Capacity(capacity);
                }
                else if ((first & 0x80) == 0x80)
                {
                    // Bit 0x40 picks the static table for the referenced name, otherwise
                    // decoderTable.
                    bool isStatic = (first & 0x40) == 0x40;
                    int index = ToIndex(ReadInteger(instructions, 6));
                    String name = (isStatic ? staticTable.GetEntry(index).Name() : decoderTable.GetEntry(index).Name());
                    String value = ReadString(instructions, 7);
                    decoderTable.AddEntry(name, value);
                    connection.Log(3, "[Encoder Instruction]: Insert With Name Reference: " + name + ":" + value, "Info");

                }
                else if ((first & 0xC0) == 0x40)
                {
                    String name = ReadString(instructions, 5);
                    String value = ReadString(instructions, 7);
                    decoderTable.AddEntry(name, value);
                    connection.Log(3, "[Encoder Instruction]: Insert With Literal Name: " + name + ":" + value, "Info");
                }
                else if ((first & 0xE0) == 0)
                {
                    int index = ToIndex(ReadInteger(instructions, 5));
                    HeaderField field = decoderTable.GetEntry(index);
                    decoderTable.AddEntry(field.Name(), field.Value());
                    connection.Log(3, "[Encoder Instruction]: Duplicate: " + field.Name() + ":" + field.Value(), "Info");
                }
                else
                {
                    throw new CryptoException(513, "Unknown Encoder instruction: " + first.ToString());
                }
            }
            // Consumed bytes are removed and the buffer rewound, so the stream buffer in
            // ReceiveStreamData keeps nothing already applied.
            instructions.RemoveRange(0, instructions.GetPosition());
            instructions.Rewind();
            decoderStream.Clear();
            // Example: three inserts in this call give increment 3, written with flag 0 and a
            // 6-bit prefix as the single byte 0x03.
            if (decoderTable.GetInsertCount() > insertCount)
            {
                long increment = (decoderTable.GetInsertCount() - insertCount);
                WriteInteger(decoderStream, 0, increment, 6);
                connection.Log(3, "[Decoder Instruction]: Insert Count Increment: " + increment.ToString(), "Info");
            }
        }

        public void ProcessDecoderInstructions(VarIntBuffer instructions)
        {
        }

        private bool ShouldIndex(String name, String value)
        {
            return false;
        }

        /// <summary>
        /// Builds an encoder-stream insert in the form ProcessEncoderInstructions reads: with a
        /// name reference, 0x80 plus 0x40 for static and a 6-bit index, then the value; otherwise
        /// 0x40 ORed into the first byte of the name string with a 5-bit length prefix, then the
        /// value.
        /// </summary>
        private void WriteInsert(ByteReader output, int staticNameIndex, int dynamicNameIndex, String name, String value, bool huffman)
        {
            if (staticNameIndex >= 0 || dynamicNameIndex >= 0)
            {
                // Insert With Name Reference
                byte prefix = 128;
                if (staticNameIndex >= 0)
                    prefix |= 0x40;
                WriteInteger(output, prefix, (staticNameIndex >= 0 ? staticNameIndex : dynamicNameIndex), 6);
                output.WriteBytes(EncodeString(value, 7, huffman));
            }
            else
            {
                // Insert With Literal Name
                byte prefix = 64;
                byte[] encodedName = EncodeString(name, 5, huffman);
                encodedName[0] |= prefix;
                output.WriteBytes(encodedName);
                byte[] encodedValue = EncodeString(value, 7, huffman);
                output.WriteBytes(encodedValue);
            }
        }

        /// <summary>
        /// Dynamic entries at or after baseIndex use the post-base form 0001 with index minus
        /// baseIndex in 4 bits; others use 1T, with 0x40 marking static and a 6-bit index.
        /// EncodeHeaders passes -1 as baseIndex for static entries, which the isStatic test makes
        /// irrelevant.
        /// </summary>
        private void WriteIndexedFieldLine(ByteReader output, bool isStatic, int index, long baseIndex)
        {
            // #4.5.2.  Indexed Field Line
            if (!isStatic && index >= baseIndex)
            {
                /* Refer to an Entry in the Dynamic Table */
                byte prefix = 16;
                WriteInteger(output, prefix, (index - baseIndex), 4);
            }
            else
            {
                byte prefix = 128;
                if (isStatic)
                    prefix |= 0x40;
                WriteInteger(output, prefix, index, 6);
            }
        }

        /// <summary>
        /// A name reference splits the same way: the post-base form sets flag 0x08 with a 3-bit
        /// offset, otherwise 0x40, plus 0x10 for static, with a 4-bit index; the value always
        /// follows with a 7-bit length prefix, matching the masks DecodeHeaders tests.
        /// </summary>
        private void WriteLiteralWithNameReference(ByteReader output, bool isStatic, int index, long baseIndex, String value, bool huffman)
        {
            /* Refer to an Entry in the Dynamic Table with a Name Reference */
            if (!isStatic && (index >= baseIndex))
            {
                byte prefix = 0x08;
                WriteInteger(output, prefix, (index - baseIndex), 3);
            }
            else
            {
                byte prefix = 64;
                if (isStatic)
                    prefix |= 0x10;
                WriteInteger(output, prefix, index, 4);
            }
            byte[] encodedValue = EncodeString(value, 7, huffman);
            output.WriteBytes(encodedValue);
        }

        /// <summary>
        /// Literal name form: 0x20 ORed into the first byte of the name encoded with a 3-bit length
        /// prefix, then the value with a 7-bit one.
        /// </summary>
        private void WriteLiteralWithLiteralName(ByteReader output, String name, String value, bool huffman)
        {
            /* Emit a Literal */
            byte[] encodedName = EncodeString(name, 3, huffman);
            encodedName[0] |= 0x20;
            output.WriteBytes(encodedName);
            byte[] encodedValue = EncodeString(value, 7, huffman);
            output.WriteBytes(encodedValue);
        }

        /// <summary>
        /// The length goes in a prefixBits-bit integer, and the Huffman flag, when used, is the bit
        /// just above it (1 &lt;&lt; prefixBits), so prefixBits 7 puts the flag at 0x80.
        /// </summary>
        private byte[] EncodeString(String text, int prefixBits, bool huffman)
        {
            ByteReader output = new ByteReader();
            if (huffman)
            {
                byte[] encoded = HuffmanCodec.Encode(text);
                WriteInteger(output, (byte)(1 << prefixBits), encoded.Length, prefixBits);
                output.WriteBytes(encoded, 0, encoded.Length);
            }
            else
            {
                WriteInteger(output, 0, text.Length, prefixBits);
                output.WriteBytes(ByteArrayHelper.ToUtf8Bytes(text));
            }
            return output.ToArray();
        }

        /// <summary>
        /// The flag at 1 &lt;&lt; prefixBits is read from the first byte before ReadInteger
        /// consumes it; a length larger than the bytes left is rejected with 512 instead of reading
        /// past the end.
        /// </summary>
        private string ReadString(ByteReader input, int prefixBits)
        {
            byte first = input.ByteAt(input.GetPosition());
            bool huffman = (first & (byte)(1 << prefixBits)) != 0;
            long length = ReadInteger(input, prefixBits);
            if (length < 0 || length > input.Remaining())
            {
                throw new CryptoException(512, "Invalid string length: " + length.ToString());
            }
            byte[] data = input.ReadBytes((int)length);
            return (huffman ? HuffmanCodec.Decode(data) : ByteArrayHelper.Utf8Text(data));
        }

        /// <summary>
        /// Prefixed integer encoding: values below 2^prefixBits - 1 fit in the first byte, and
        /// larger ones fill the prefix with ones and continue in 7-bit groups, low group first,
        /// with the high bit set on all but the last. With 5 bits, 10 is 0x0A, and 1337 becomes
        /// 0x1F, then 1306 % 128 + 128 = 0x9A, then 1306 / 128 = 10 = 0x0A.
        /// </summary>
        private static void WriteInteger(ByteReader output, int prefix, long value, int prefixBits)
        {
            int position = output.GetPosition();
            int maxPrefix = (1 << prefixBits) - 1;
            if (value < (long)maxPrefix)
            {
                output.AppendByte((byte)(value & 0xFF));
            }
            else
            {
                output.AppendByte((byte)(maxPrefix & 0xFF));
                value -= (long)maxPrefix;
                while (value >= 128)
                {
                    output.AppendByte((byte)((value % 128 + 128) & 0xFF));
                    value /= 128;
                }
                output.AppendByte((byte)(value & 0xFF));
            }
            // The caller's flag bits are ORed into the first byte, so they must lie above the
            // prefixBits range or they would corrupt the integer.
            output.SetByteAt(position, (byte)(output.ByteAt(position) | prefix));
        }

        /// <summary>
        /// Inverse of WriteInteger: flag bits above prefixBits are masked off, so 0x1F 0x9A 0x0A
        /// with 5 bits gives 31 + 26 + (10 &lt;&lt; 7) = 1337.
        /// </summary>
        private static long ReadInteger(ByteReader input, int prefixBits)
        {
            int maxPrefix = (1 << prefixBits) - 1;
            long value = input.ReadByte() & 0xFF & maxPrefix;
            if (value < (long)maxPrefix)
            {
                return value;
            }
            int shift = 0;
            int next;
            do
            {
                // Shifts 0 through 49 are allowed, so at most eight continuation bytes are read
                // before error 512 stops an overlong value.
                if (shift > 49)
                {
                    throw new CryptoException(512, "Integer value too large");
                }
                next = (input.ReadByte() & 0xFF);
                value += ((long)(next & 0x7F)) << shift;
                shift += 7;
            }
            while ((next & 0x80) == 0x80);
            return value;
        }

        /// <summary>
        /// Table indexes must fit an int; a negative or larger value raises 512 before any table
        /// lookup.
        /// </summary>
        private static int ToIndex(long index)
        {
            if (index < 0 || index > int.MaxValue)
            {
                throw new CryptoException(512, "Invalid table index: " + index.ToString());
            }
            return (int)index;
        }

    }
}

/*
 * Runs HTTP/3 request exchanges over a QUIC transport (QuicEventRelay) for an HttpSession, which
 * supplies the settings and receives every parsed result as an event. OpenConnectionAsync connects
 * and opens three local unidirectional streams: control, carrying SETTINGS, then the QPACK encoder
 * and decoder streams. Callers then open a bidirectional stream and send QPACK-encoded HEADERS and
 * DATA frames, while the transport calls ReceiveDataAsync as bytes arrive. Incoming bytes are
 * buffered per stream, sorted by the stream-type byte on peer unidirectional streams, and parsed
 * as frames or QPACK instructions that DispatchFrameAsync forwards to the session. Reset clears
 * the shared stream ids, buffers and QPACK coder, and InitializeTransport and OpenConnectionAsync
 * both call it.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading.Tasks;
namespace CloudStorage2 {
  internal sealed partial class AsyncHttp3Connection: IAsyncEvents, ISslEvents {
    /// <summary>
    /// Owning session: the source of host, port, timeouts and log level, and the target of every
    /// message, log and error raised here; ReleaseOwner sets it to null.
    /// </summary>
    private HttpSession session;
    /// <summary>
    /// QPACK state for both directions; Reset replaces it, so dynamic-table entries never carry
    /// over into a new connection.
    /// </summary>
    private QpackCoder qpack;
    private QuicEventRelay transport;
    /// <summary>
    /// Each stream id stays -1 until the matching stream is opened, locally in OpenConnectionAsync
    /// or by the peer in ReceiveDataAsync; GetStreamName compares incoming ids against these
    /// fields.
    /// </summary>
    private long localControlStreamId;
    private long peerControlStreamId;
    private long localEncoderStreamId;
    private long peerEncoderStreamId;
    private long localDecoderStreamId;
    private long peerDecoderStreamId;
    /// <summary>
    /// Peer push stream id mapped to the push id read after its type byte.
    /// </summary>
    private Hashtable pushStreams;
    /// <summary>
    /// Default is 2147483647, so OpenConnectionAsync sends a MAX_PUSH_ID frame unless the value is
    /// at or below zero.
    /// </summary>
    private long maxPushId;
    private long qpackMaxTableCapacity;
    private long qpackBlockedStreams;
    /// <summary>
    /// Taken from the peer's SETTINGS frame; -1 until one arrives.
    /// </summary>
    private long peerMaxFieldSectionSize;
    /// <summary>
    /// Decoded name/value list from the most recent PUSH_PROMISE frame; each new promise clears it
    /// first.
    /// </summary>
    private ObjectList2 pushHeaders;
    /// <summary>
    /// Stream id mapped to a PacketBuffer2 that collects received bytes; an entry exists from the
    /// first data on that stream until CloseStream or Reset.
    /// </summary>
    private Hashtable streamBuffers;
    /// <summary>
    /// Used as a set of locally opened request stream ids (key and value are the same id), so
    /// incoming data on them is parsed as frames.
    /// </summary>
    private Hashtable requestStreams;
    /// <summary>
    /// Content-length of the current response, or -1 when none was seen; IsStreamComplete only uses
    /// it when it is positive.
    /// </summary>
    private long contentLength;
    private bool zeroRttEnabled;
    /// <summary>
    /// The fields are given defaults before session is assigned, and InitializeTransport runs last
    /// because it needs session.SyncObject() and the log level.
    /// </summary>
    public AsyncHttp3Connection(HttpSession owner) {
      session = null;
      transport = null;
      qpack = null;
      localControlStreamId = -1;
      peerControlStreamId = -1;
      localEncoderStreamId = -1;
      peerEncoderStreamId = -1;
      localDecoderStreamId = -1;
      peerDecoderStreamId = -1;
      pushStreams = new Hashtable();
      maxPushId = 2147483647;
      qpackMaxTableCapacity = 1048576;
      qpackBlockedStreams = 10;
      peerMaxFieldSectionSize = -1;
      pushHeaders = new ObjectList2();
      streamBuffers = new Hashtable();
      requestStreams = new Hashtable();
      contentLength = -1;
      zeroRttEnabled = false;
      session = owner;
      InitializeTransport();
    }
    public long GetMaxPushId() {
      return maxPushId;
    }
    public bool IsZeroRttEnabled() {
      return zeroRttEnabled;
    }
    public void SetZeroRttEnabled(bool value) {
      zeroRttEnabled = value;
    }
    public string GetTransportInfo() {
      return transport.RemoteHost();
    }
    public bool IsConnected() {
      return transport.IsConnected();
    }
    public Task ConnectAsync() { return OpenConnectionAsync(); }
    public string GetRemoteAddress() { return GetTransportInfo(); }
    public long CreateStream() { return OpenRequestStream(); }
    public Task SendStreamAsync(long streamId, ContentStream body, bool closeBody) { return SendBodyAsync(streamId, body, closeBody); }
    /// <summary>
    /// Builds a new QuicEventRelay and clears all stream state; nothing in this class closes the
    /// previous transport.
    /// </summary>
    public void Abort() { InitializeTransport(); }
    public Task CloseStreamAsync(long streamId) { return CloseRequestStreamAsync(streamId); }
    /// <summary>
    /// Despite its name, this awaits WaitForHandshakeAsync, which shuts the transport down.
    /// </summary>
    public Task CloseAsync() { return WaitForHandshakeAsync(); }
    public Task AwaitHandshakeAsync() { return WaitForHandshakeAsync(); }
    public Task StartConnectionAsync(bool open) { return StartAsync(open); }
    public bool ZeroRttEnabled() { return IsZeroRttEnabled(); }
    public void UseZeroRtt(bool value) { SetZeroRttEnabled(value); }
    public Task<string> QuerySettingAsync(ApiRequest request) { return GetSettingAsync(request); }
    /// <summary>
    /// open=true performs a full connect; open=false shuts the transport down instead.
    /// </summary>
    public async Task StartAsync(bool open) {
      if (open) {
        await OpenConnectionAsync();
      } else {
        await WaitForHandshakeAsync();
      }
    }
    /// <summary>
    /// Order matters: Reset first so stale ids and the old QPACK table are gone, then timeout
    /// settings, connect, and only then stream creation, since stream ids come from the connected
    /// transport.
    /// </summary>
    public async Task OpenConnectionAsync() {
      Reset();
      await transport.GetConfigValueAsync("ConnectionTimeout=" + ((ConnectionHandler)session).GetWriteTimeout().ToString());
      // Must be set before ConnectAsync so the connect attempt uses the session's value.
      transport.timeoutSeconds = ((ITimeoutSettings)session).M();
      await transport.ConnectAsync(session.GetRemoteHost(), session.GetRemotePort());
      localControlStreamId = transport.OpenUnidirectionalStreamId();
      ObjectList2 frames = new ObjectList2();

      Http3SettingsFrame settings = new Http3SettingsFrame();
      settings.SetQpackMaxTableCapacity(qpackMaxTableCapacity);
      settings.SetQpackBlockedStreams(qpackBlockedStreams);
      frames.Add(settings);
      if (GetMaxPushId() > 0) {
        Http3MaxPushIdFrame maxPush = new Http3MaxPushIdFrame();
        maxPush.SetPushId(GetMaxPushId());
        frames.Add(maxPush);
      }
      // Stream type 0 is written as the first byte before the frames, marking this unidirectional
      // stream as the HTTP/3 control stream.
      await SendFramesAsync(localControlStreamId, frames, 0, false);
      localEncoderStreamId = transport.OpenUnidirectionalStreamId();
      // A single type byte (2 for the encoder stream, 3 for the decoder stream below) opens each
      // QPACK stream; later instructions are appended to these streams without a prefix.
      await transport.SendBytesAsync(localEncoderStreamId, new byte[] {2}, 0, 1);
      localDecoderStreamId = transport.OpenUnidirectionalStreamId();
      await transport.SendBytesAsync(localDecoderStreamId, new byte[] {3}, 0, 1);
      Log(3, "Open Our Encoder Stream(id=" + localEncoderStreamId.ToString() + ")", "Info");
      Log(3, "Open Our Decoder Stream(id=" + localDecoderStreamId.ToString() + ")", "Info");
      // Applies our advertised limits to the coder only after SETTINGS has been sent; the peer's
      // limits arrive later through DispatchFrameAsync.
      qpack.SetTableLimits(true, qpackMaxTableCapacity, qpackBlockedStreams);
    }
    public async Task WaitForHandshakeAsync() {
      await transport.ShutdownAsync();
    }
    public async Task FlushPendingAsync() {
      await transport.WaitForTimeoutAsync();
    }
    public async Task<string> GetSettingAsync(ApiRequest request) {
      return await transport.GetSettingAsync(request);
    }
    /// <summary>
    /// Returns a flat list that alternates name and value, with the four pseudo-headers ahead of
    /// every regular header, as HTTP/3 requires.
    /// </summary>
    public async Task<ObjectList2> BuildRequestHeadersAsync(string scheme, string method, string path) {
      ObjectList2 headers = new ObjectList2();
      headers.Add(":method");
      // Method names are upper-cased with the invariant culture, so "get" becomes "GET" whatever
      // the current locale.
      headers.Add(method.ToUpper(CultureInfo.InvariantCulture));
      headers.Add(":scheme");
      headers.Add(scheme);
      headers.Add(":path");
      headers.Add(path);
      headers.Add(":authority");
      // The port is appended only when it differs from the scheme default: https on 8443 gives
      // "…:8443", while https on 443 or http on 80 adds no suffix.
      int defaultPort = (scheme.ToLower(CultureInfo.InvariantCulture).Equals("https") ? 443 : 80);
      headers.Add(session.GetPath() + (session.GetPort() != defaultPort ? ":" + session.GetPort().ToString() : ""));
      // The session renders the header block as CRLF-separated text, which is then split and mined
      // for name/value lines.
      string requestText = await session.ExecuteAsync(method, false);
      string[] lines = StringUtil.SplitText(requestText, "\r\n");
      for (int i = 0; i < lines.Length; i++) {
        string text = lines[i];
        int num = text.IndexOf(":", StringComparison.Ordinal);
        // Lines without a colon are skipped; for the rest, splitting at the first colon keeps
        // values that contain colons, such as times, intact.
        if (num >= 0) {
          string name = StringUtil.Slice(text, 0, num).Trim();
          string value = StringUtil.TextFrom(text, num + 1).Trim();
          // Host is already carried by :authority, and Connection is a connection-specific field
          // that HTTP/3 does not allow, so both are dropped.
          if (!StringUtil.EqualsNoCase(name, "Host") && !StringUtil.EqualsNoCase(name, "Connection")) {
            headers.Add(name);
            headers.Add(value);
          }
        }
      }
      return headers;
    }
    public long OpenRequestStream() {
      long streamId = transport.OpenBidirectionalStreamId();
      // Registering the id lets ReceiveDataAsync parse replies on it as frames and lets
      // GetStreamName label it.
      NetHelpers.SyncSet(requestStreams, streamId, streamId);
      return streamId;
    }
    public async Task SendHeadersAsync(long streamId, ObjectList2 headers, bool endStream) {
      PacketBuffer encoded = new PacketBuffer();
      PacketBuffer encoderData = new PacketBuffer();
      // The coder writes the field section into encoded and any dynamic-table inserts into
      // encoderData; those inserts are sent on our encoder stream first so the peer can resolve
      // references in the HEADERS frame.
      qpack.EncodeHeaders(headers, encoderData, encoded);
      if (encoderData.GetLength() > 0) {
        await transport.SendBytesAsync(localEncoderStreamId, encoderData.ToArray(), 0, encoderData.GetLength());
      }
      Http3HeadersFrame frame = new Http3HeadersFrame();
      frame.SetFieldSection(encoded.ToArray());
      Log(3, "==> stream id: " + streamId.ToString() + ", frame: " + frame.ToString(), "Frame");
      PacketBuffer2 output = new PacketBuffer2();
      frame.WriteTo(output);
      await transport.SendStreamDataAsync(streamId, output.ToArray(), 0, output.GetLength(), endStream);
    }
    public async Task SendBodyAsync(long streamId, ContentStream body, bool closeBody) {
      try {
        session.LogDetail("Sending Body", "Info");
        int count = 0;
        // A 5 MiB buffer is reused for every read, and each non-empty read becomes one DATA frame.
        byte[] buffer = new byte[5242880];
        while ((count = await body.ReadIntoAsync(buffer, 0, buffer.Length)) > 0) {
          if (session.GetLogLevel() >= 3) {
            session.LogDebug(StringUtil.Utf8Text(StringUtil.v(8, buffer, 0, count, true)), "RequestBody");
          }
          Http3DataFrame frame = new Http3DataFrame();
          // A full read sends the buffer itself; a shorter read copies only its first count bytes
          // so stale bytes from earlier reads are not sent.
          frame.SetData(count == buffer.Length ? buffer : StringUtil.SliceBytes(buffer, 0, count));
          // The stream stays open while data frames are sent; it is ended once a read returns no
          // more data.
          await SendFrameAsync(streamId, frame, -1, false);
        }
        // A zero-length write with the end flag closes our side of the stream after the last DATA
        // frame.
        await transport.SendStreamDataAsync(streamId, new byte[0], 0, 0, true);
        buffer = null;
      } catch (Exception ex) {
        // Any failure, including from reading body, is rethrown as a CodecException with code 151,
        // keeping the original as the inner exception.
        throw new CodecException(ex, 151, "Failed to send body: " + CodecException.FormatMessage(ex));
      } finally {
        // With closeBody set the body is closed on success and on failure alike; an IOException
        // while closing is ignored so it cannot mask the first error.
        if (closeBody) {
          try {
            body.CloseContent();
          } catch (IOException) {
          }
        }
        session.LogDetail("Finished sending body", "Info");
      }
    }
    public async Task CloseRequestStreamAsync(long streamId) {
      // The stream is reset with code 256 before its id is dropped from the request set.
      await transport.ResetStreamAsync(streamId, 256);
      requestStreams.Remove(streamId);
    }
    /// <summary>
    /// Runs synchronously, blocking on each configuration call, so it is safe to call from the
    /// constructor and Abort.
    /// </summary>
    public void InitializeTransport() {
      transport = new QuicEventRelay(this, session.SyncObject());
      TaskHelper.AwaitResult<string>(transport.GetConfigValueAsync("KeepAlive=true"));
      transport.WriteInfoLog("h3");
      TaskHelper.AwaitResult<string>(transport.GetConfigValueAsync("MaxCloseDelay=0"));
      Reset();
    }
    public void ReleaseOwner() {
      session = null;
    }
    private void Reset() {
      qpack = new QpackCoder(this);
      // The transport only receives the session's log level when zeroRttEnabled is true; otherwise
      // its log level is 0.
      transport.SetLogLevel((zeroRttEnabled) ? session.GetLogLevel() : 0);
      localControlStreamId = -1;
      peerControlStreamId = -1;
      localEncoderStreamId = -1;
      peerEncoderStreamId = -1;
      localDecoderStreamId = -1;
      peerDecoderStreamId = -1;
      pushStreams.Clear();
      streamBuffers.Clear();
      requestStreams.Clear();
      contentLength = -1;
    }
    /// <summary>
    /// Writes all frames into one buffer and sends it in a single transport call; a streamType of 0
    /// or more is written as a leading byte, and -1 writes none.
    /// </summary>
    private async Task SendFramesAsync(long streamId, ObjectList2 frames, int streamType, bool endStream) {
      PacketBuffer2 output = new PacketBuffer2();
      if (streamType >= 0) output.WriteByteValue(streamType);
      StringBuilder stringBuilder = new StringBuilder();
      for (int i = 0; i < frames.Count; i++) {
        FrameBase frame = (FrameBase)frames[i];
        frame.WriteTo(output);
        if (i > 0) stringBuilder.Append("\r\n");
        // The log text is built during the loop but written only after the send completes.
        stringBuilder.Append("Sending (StreamId:" + streamId.ToString() + ", StreamName:" + GetStreamName(streamId) + ")\r\n==> " + frame.ToString());
      }
      await transport.SendStreamDataAsync(streamId, output.ToArray(), 0, output.GetLength(), endStream);
      Log(3, stringBuilder.ToString(), "Info");
    }
    private async Task SendFrameAsync(long streamId, FrameBase frame, int streamType, bool endStream) {
      PacketBuffer2 output = new PacketBuffer2();
      if (streamType >= 0) output.WriteByteValue(streamType);
      frame.WriteTo(output);
      await transport.SendStreamDataAsync(streamId, output.ToArray(), 0, output.GetLength(), endStream);
      Log(3, "Sending (StreamId:" + streamId.ToString() + ", StreamName:" + GetStreamName(streamId) + ")", "Info");
      Log(3, "==> " + frame.ToString(), "Frame");
    }
    private async Task DispatchFrameAsync(long streamId, FrameBase frame) {
      Log(3, "Receiving (StreamId:" + streamId.ToString() + ", StreamName:" + GetStreamName(streamId) + ")", "Info");
      Log(3, "<== " + frame.ToString(), "Frame");
      // Frame types follow HTTP/3 numbering: 0 DATA, 1 HEADERS, 4 SETTINGS, 5 PUSH_PROMISE; every
      // other type is ignored.
      switch ((int)frame.GetFrameType()) {
        case 0: {
          // Each DATA payload goes to the session with message code 2, and code 3 follows once
          // IsStreamComplete says nothing more is expected.
          await session.SendMessageAsync(2, ((Http3DataFrame)frame).GetData());
          if (IsStreamComplete(streamId)) {
            await session.SendMessageAsync(3, "");
          }
          break;
        }
        case 1: {
          ObjectList2 headers = new ObjectList2();
          PacketBuffer2 decoderData = new PacketBuffer2();
          // Decoding may produce decoder-stream instructions, which are sent on our decoder stream
          // so the peer's encoder learns the state of our table.
          qpack.DecodeFieldSection(((Http3HeadersFrame)frame).GetFieldSection(), headers, streamId, decoderData);
          if (decoderData.GetLength() > 0) {
            await transport.SendBufferedDataAsync(localDecoderStreamId, decoderData.ToArray(), 0, decoderData.GetLength(), false);
          }
          // The session is handed one name/value pair per code-0 message, then code 1 once every
          // header has been sent.
          MoveStatusFirst(headers);
          ObjectList2 header = new ObjectList2();
          for (int i = 0; i < headers.Count; i += 2) {
            header.Clear();
            header.Add(headers[i]);
            header.Add(headers[i + 1]);
            await session.SendMessageAsync(0, header);
          }
          // Content-length is parsed before the completion check below so a body-less response
          // whose length is already met can finish at once.
          ParseContentLength(headers);
          await session.SendMessageAsync(1, "");
          if (IsStreamComplete(streamId)) {
            await session.SendMessageAsync(3, "");
          }
          break;
        }
        case 2: {
          break;
        }
        case 3: {
          break;
        }
        case 4: {
          Http3SettingsFrame settings = (Http3SettingsFrame)frame;
          peerMaxFieldSectionSize = settings.GetMaxFieldSectionSize();
          // false marks these as the peer's limits, in contrast to our own limits set in
          // OpenConnectionAsync with true.
          qpack.SetTableLimits(false, settings.GetQpackMaxTableCapacity(), settings.GetQpackBlockedStreams());
          break;
        }
        case 5: {
          pushHeaders.Clear();
          PacketBuffer2 decoderData = new PacketBuffer2();
          // Promised headers are decoded into pushHeaders and kept there; the promise triggers no
          // session message.
          qpack.DecodeFieldSection(((Http3PushPromiseFrame)frame).GetFieldSection(), pushHeaders, streamId, decoderData);
          if (decoderData.GetLength() > 0) {
            await transport.SendBufferedDataAsync(localDecoderStreamId, decoderData.ToArray(), 0, decoderData.GetLength(), false);
          }
          break;
        }
        case 6:
        case 7:
        case 13:
        default: {
          break;
        }
      }
    }
    private QuicStream2 FindStream(long streamId) {
      // Looks the id up in the transport's pending stream list by linear scan; null means the
      // transport no longer lists it.
      ObjectList2 streams = transport.GetPendingStreams();
      for (int i = 0; i < streams.Count; i++) {
        QuicStream2 stream = (QuicStream2)streams[i];
        if (stream.GetStreamId() == streamId) return stream;
      }
      return null;
    }
    private string GetStreamName(long streamId) {
      if (streamId == localControlStreamId) {
        return "Our Control Stream";
      } else if (streamId == peerControlStreamId) {
        return "Peer Control Stream";
      } else if (streamId == localEncoderStreamId) {
        return "Our Encoder Stream";
      } else if (streamId == peerEncoderStreamId) {
        return "Peer Encoder Stream";
      } else if (streamId == localDecoderStreamId) {
        return "Our Decoder Stream";
      } else if (streamId == peerDecoderStreamId) {
        return "Peer Decoder Stream";
      } else if (requestStreams.ContainsKey(streamId)) {
        return "Request/Response Stream";
      } else if (pushStreams.ContainsKey(streamId)) {
        return "Push Stream";
      } else {
        return "Unknown stream";
      }
    }
    /// <summary>
    /// Headers arrive as alternating name and value; if :status is found after the first slot, its
    /// pair is removed and handed to S with positions 0 and 1.
    /// </summary>
    private void MoveStatusFirst(ObjectList2 headers) {
      int index = headers.IndexOf(":status");
      if (index > 0) {
        string status = (string)headers[index + 1];
        headers.RemoveAt(index + 1);
        headers.RemoveAt(index);
        headers.S(":status", 0);
        headers.S(status, 1);
      }
    }
    private void ParseContentLength(ObjectList2 headers) {
      // When content-length repeats, the last occurrence wins.
      for (int i = 0; i < headers.Count; i += 2) {
        string name = (string)headers[i];
        if (StringUtil.EqualsNoCase(name, "content-length")) {
          contentLength = StringUtil.ParseLong((string)headers[i + 1]);
        }
      }
    }
    /// <summary>
    /// A stream the transport no longer lists counts as complete; unparsed buffered bytes mean it
    /// is not. Otherwise a FIN from the peer ends it, or the byte count does: contentLength 1000
    /// with 1000 bytes transferred returns true.
    /// </summary>
    private bool IsStreamComplete(long streamId) {
      QuicStream2 stream = FindStream(streamId);
      if (stream == null) return true;
      PacketBuffer2 buffer = (PacketBuffer2)NetHelpers.SyncGet(streamBuffers, streamId);
      if (buffer != null && buffer.GetLength() > 0) return false;
      if (stream.IsPeerFinished()) return true;
      if (contentLength > 0 && session.GetBytesTransferred() >= contentLength) return true;
      return false;
    }
    public void Log(int level, string message, string type) {
      session.FireLog(level, message, type);
    }
    public void OnStreamOpened(long streamId) {
    }
    /// <summary>
    /// Called by the transport for every chunk of stream data; the first chunk on a new stream
    /// decides how that stream's bytes are read from then on.
    /// </summary>
    public async Task ReceiveDataAsync(long streamId, byte[] data, int offset, int count) {
      PacketBuffer2 buffer;
      try {
        buffer = (PacketBuffer2)NetHelpers.SyncGet(streamBuffers, streamId);
        if (buffer == null) {
          QuicStream2 stream = FindStream(streamId);
          // Stream type 3 here is a peer-initiated unidirectional stream, whose first byte is the
          // HTTP/3 stream type: 0 control, 1 push, 2 QPACK encoder, 3 QPACK decoder.
          if (stream.GetStreamType() == 3) {
            byte streamType = data[0];
            if (streamType == 0) {
              Log(3, "Peer Control Stream opened(id=" + streamId.ToString() + ")", "Info");
              peerControlStreamId = streamId;
            } else if (streamType == 1) {
              PacketBuffer2 header = new PacketBuffer2(StringUtil.SliceBytes(data, 1, data.Length - 1));
              // A push stream follows its type byte with a varint push id, so the header's read
              // position is skipped as well as the type byte below.
              long pushId = header.ReadVarInt();
              NetHelpers.SyncSet(pushStreams, streamId, pushId);
              Log(3, "Peer Push Stream opened(id=" + streamId.ToString() + ", push id=" + pushId.ToString() + ")", "Info");
              offset += header.GetPosition();
              count -= header.GetPosition();
            } else if (streamType == 2) {
              Log(3, "Peer Encoder Stream opened(id=" + streamId.ToString() + ")", "Info");
              peerEncoderStreamId = streamId;
            } else if (streamType == 3) {
              Log(3, "Peer Decoder Stream opened(id=" + streamId.ToString() + ")", "Info");
              peerDecoderStreamId = streamId;
            } else {
              // An unknown stream type raises error 202 and returns before any buffer is created,
              // so later data on that stream reaches this check again.
              RaiseError(202, "Unknown Server Initiated Unidirectional Stream: " + streamId.ToString() + ", ignore the data: " + StringUtil.ToLowerHex(data));
              return;
            }
            offset++;
            count--;
          }
          buffer = new PacketBuffer2();
          NetHelpers.SyncSet(streamBuffers, streamId, buffer);
        }
        // Each chunk is appended at the end of the stream's buffer, then the buffer is rewound so
        // parsing starts at its first byte.
        buffer.SetPosition(buffer.GetLength());
        buffer.WriteRange(data, offset, count);
        // A chunk holding only the stream-type byte leaves nothing to parse yet.
        if (buffer.GetLength() == 0) return;
        buffer.Rewind();
        if (streamId == peerEncoderStreamId) {
          PacketBuffer2 decoderData = new PacketBuffer2();
          // Instructions from the peer's encoder update our dynamic table; any acknowledgements
          // the coder produces are returned on our decoder stream.
          qpack.ApplyEncoderInstructions(buffer, decoderData);
          if (decoderData.GetLength() > 0) {
            await transport.SendBufferedDataAsync(localDecoderStreamId, decoderData.ToArray(), 0, decoderData.GetLength(), false);
          }
        } else if (streamId == peerDecoderStreamId) {
          qpack.ApplyDecoderInstructions(buffer);
        } else if (streamId == peerControlStreamId || pushStreams.ContainsKey(streamId) || requestStreams.ContainsKey(streamId)) {
          // Parsing stops when FrameBase.ReadFrom returns null, which leaves a partial frame in the
          // buffer for the next call; IsStreamComplete treats a non-empty buffer as not finished.
          while (buffer.Remaining() > 0) {
            FrameBase frame = FrameBase.ReadFrom(buffer);
            if (frame == null) break;
            await DispatchFrameAsync(streamId, frame);
          }
        } else {
          Log(3, "Unknown stream(id=" + streamId.ToString() + "), ignore the data", "Info");
        }
      } catch (Exception ex) {
        Log(1, "Error: " + CodecException.FormatMessage(ex), "Info");
        session.o(ex);
      } finally {
        buffer = null;
      }
    }
    /// <summary>
    /// Drops the id from every table where it appears, so its buffer and labels do not outlive the
    /// stream.
    /// </summary>
    public void CloseStream(long streamId) {
      Log(3, GetStreamName(streamId) + " is close(id=" + streamId.ToString() + ")", "Info");
      if (requestStreams.ContainsKey(streamId)) {
        requestStreams.Remove(streamId);
      }
      if (streamBuffers.ContainsKey(streamId)) {
        streamBuffers.Remove(streamId);
      }
      if (pushStreams.ContainsKey(streamId)) {
        pushStreams.Remove(streamId);
      }
    }
    public void FireSSLStatus(string message) {
      session.FireSSLStatus(message);
    }
    public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
      session.FireServerAuthentication(certEncoded, certSubject, certIssuer, status, accept);
    }
    public async Task ReportErrorAsync(int code, string message) {
      await session.ExpectReplyAsync(code, message);
    }
    public void LogMessage(string message, int code, string description) {
      session.NotifyProgress(message, code, description, "");
    }
    public async Task FireErrorAsync(int code, string message) {
      // Codes at or below zero and code 256, the one CloseRequestStreamAsync passes to
      // ResetStreamAsync, skip session.o; the session still gets SendCommandAsync for every code.
      if (code > 0 && code != 256) {
        session.o(new CodecException(code, message));
      }
      await session.SendCommandAsync(code, message);
    }
    public void RaiseError(int code, string message) {
      session.FireError(code, message);
    }
    public void LogQuic(int level, string message, string type) {
      session.FireLog(level, "[QUIC]" + message, type);
    }
    public void OnStreamReset(long streamId) {
    }
  }
}

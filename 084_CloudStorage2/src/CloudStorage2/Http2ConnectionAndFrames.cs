/*
 * Implements the client side of an HTTP/2 connection, the frame types it sends and parses, and
 * gzip and deflate handling for message bodies. Http2Connection holds connection-level settings,
 * the two HPACK dynamic tables and one current Http2Stream, and passes every outgoing byte to the
 * owning client through SendBuffer. Each frame class builds its payload in Serialize and then
 * calls the base Http2Frame2.Serialize, which prepends the 9-byte frame header. Parse works the
 * other way: the base reads the header, then the subclass splits the payload. Header blocks are
 * HPACK-coded by static methods on Http2HeadersFrame, which the push-promise and continuation
 * frames reuse with the connection's decode table. ContentDecoder strips gzip or zlib headers and
 * inflates response bodies, while GzipCompressStream and ContentDecoder.Compress produce gzip
 * bodies.
 */
using System;

namespace CloudStorage2 {
/// <summary>
/// Holds one connection's settings and HPACK tables and tracks a single open stream at a time;
/// streams and frames reach the client only through this object's send, notify and log methods.
/// </summary>
internal sealed class Http2Connection
{
  public DynamicTable GetEncodeTable()
  {
    return encodeTable;
  }

  public DynamicTable GetDecodeTable()
  {
    return decodeTable;
  }

  public int GetHostWindowSize()
  {
    return client.GetLogLevel();
  }

  public int GetHeaderTableSize()
  {
    return headerTableSize;
  }

  public int GetEnablePush()
  {
    return enablePush;
  }

  public int GetInitialWindowSize()
  {
    return initialWindowSize;
  }

  public int GetLocalWindow()
  {
    return localWindow;
  }

  public int GetMaxFrameSize()
  {
    return maxFrameSize;
  }

  public string GetHostName()
  {
    return hostName;
  }

  public int GetTimeoutSeconds()
  {
    return timeoutSeconds;
  }

  public void SetHeaderTableSize(int value)
  {
    headerTableSize = value;
  }

  public void SetEnablePush(int value)
  {
    enablePush = value;
  }

  public void SetMaxConcurrentStreams(int value)
  {
    maxConcurrentStreams = value;
  }

  public void SetInitialWindowSize(int value)
  {
    initialWindowSize = value;
  }

  public void SetLocalWindow(int value)
  {
    localWindow = value;
  }

  public void SetMaxFrameSize(int value)
  {
    maxFrameSize = value;
  }

  public void SetHeaderListLimit(int value)
  {
    headerListLimit = value;
  }

  public void SetHostName(string value)
  {
    hostName = value;
  }

  public void SetTimeoutSeconds(int value)
  {
    timeoutSeconds = value;
  }

  public bool IsPrefaceSent()
  {
    return prefaceSent;
  }

  private HttpClientImpl client = null;
  private DynamicTable encodeTable = new DynamicTable();
  private DynamicTable decodeTable = new DynamicTable();
  private Http2Stream stream = null;
  private bool prefaceSent = false;
  /// <summary>
  /// Client-initiated stream ids are odd, so this starts at 1 and OpenStream adds 2 after each
  /// stream.
  /// </summary>
  private int nextStreamId = 1;
  private int headerTableSize = 4096;
  private int enablePush = 0;
  private int maxConcurrentStreams = 100;
  /// <summary>
  /// Advertised in SETTINGS and also used as the WINDOW_UPDATE increment in SendPreface; ResetState
  /// does not restore it.
  /// </summary>
  private int initialWindowSize = 2097152;
  private int localWindow = 65535;
  private int maxFrameSize = 16384;
  private int headerListLimit = 32768;
  public int connectionWindow = 65535;
  public int peerWindowSize = 65535;
  private string hostName = "";
  private int timeoutSeconds = 0;
  /// <summary>
  /// Absolute time in milliseconds, recomputed on every send and every received chunk while
  /// timeoutSeconds is positive.
  /// </summary>
  private long deadline = 0;
  internal Http2Connection(HttpClientImpl os)
  {
    client = os;
    // Resets here so both dynamic tables start empty and the stream counter starts at 1.
    ResetState();
  }

  public void Detach()
  {
    client = null;
  }

  /// <summary>
  /// Restores the connection-level defaults and empties both dynamic tables, but leaves
  /// initialWindowSize, maxFrameSize, peerWindowSize, hostName and timeoutSeconds as they are, so
  /// values configured before a reset carry over.
  /// </summary>
  public void ResetState()
  {
    stream = null;
    encodeTable.Reset();
    decodeTable.Reset();
    headerTableSize = 4096;
    enablePush = 0;
    maxConcurrentStreams = 100;
    localWindow = 65535;
    headerListLimit = 32768;
    prefaceSent = false;
    nextStreamId = 1;
    connectionWindow = 65535;
  }

  public void SendPreface()
  {
    ((TransferSession)client).SetTls13KeyShareGroups("PRI * HTTP/2.0\r\n\r\nSM\r\n\r\n");
    // Only max concurrent streams and initial window size are set; the other settings stay -1 and
    // are left out, giving a 12-byte payload.
    Http2SettingsFrame sf = new Http2SettingsFrame();
    sf.SetMaxConcurrentStreams(maxConcurrentStreams);
    sf.SetInitialWindowSize(initialWindowSize);
    SendBytes(sf.Serialize());
    LogInfo("Send HTTP/2 Frame type is SettingsFrame(" + sf.GetFrameType().ToString() + ").", "HTTP2");
    // Neither frame gets a stream id, so both keep id 0 and apply to the whole connection.
    WindowUpdateFrame su = new WindowUpdateFrame();
    su.SetWindowSizeIncrement(initialWindowSize);
    SendBytes(su.Serialize());
    LogInfo("Send HTTP/2 Frame type is WindowUpdateFrame(" + su.GetFrameType().ToString() + ").", "HTTP2");
    // The connection window grows by the increment just advertised; with the defaults 65535 +
    // 2097152 = 2162687.
    connectionWindow = connectionWindow + initialWindowSize;
    prefaceSent = true;
  }

  /// <summary>
  /// Replaces any previous stream. HEADERS go out before the id advances, so the first stream uses
  /// 1 and the next uses 3.
  /// </summary>
  public void OpenStream(ObjectList headers, bool endStream)
  {
    stream = new Http2Stream(this);
    stream.SetStreamId(nextStreamId);
    stream.SendHeaders(headers, endStream);
    nextStreamId = nextStreamId + 2;
  }

  public void WriteStreamData(byte[] buffer, int offset, int count, bool endStream)
  {
    if (stream.OwnerConnection() != null)
      stream.SendData(buffer, offset, count, endStream);
  }

  /// <summary>
  /// Does nothing while timeoutSeconds is zero or negative. Otherwise it compares now against the
  /// deadline set by the last send or receive: with 30 seconds and a last send at time t, the
  /// deadline is t + 30000 ms, and a check at t + 30001 calls OnIdleTimeout.
  /// </summary>
  public void CheckTimeout()
  {
    if (!(timeoutSeconds > 0))
      return ;
    if (ArrayHelper.NowMillis() > deadline)
      stream.OnIdleTimeout();
  }

  public void FlushStream()
  {
    if (stream.OwnerConnection() != null)
      stream.Cancel();
  }

  public void Reset()
  {
    ResetState();
  }

  public void Close()
  {
    client.WaitRemaining();
  }

  public void WriteStreamChunk(byte[] buffer, int count, bool endStream)
  {
    // The deadline is refreshed even when no stream is open, so any received bytes count as
    // activity.
    if (timeoutSeconds > 0)
      deadline = ArrayHelper.NowMillis() + timeoutSeconds * 1000;
    // Chunks are dropped when no stream exists or the stream no longer reports an owning
    // connection.
    if (stream != null && stream.OwnerConnection() != null)
      stream.HandleReceived(buffer, count, endStream);
  }

  public void SendBytes(byte[] data)
  {
    if (timeoutSeconds > 0)
      deadline = ArrayHelper.NowMillis() + timeoutSeconds * 1000;
    // Sends the whole array with mode 1; callers needing another mode use SendBuffer directly.
    SendBuffer(data, 0, data.Length, 1);
  }

  public void SendBuffer(byte[] buffer, int offset, int count, int mode)
  {
    // Every send funnels through here, so refreshing the deadline in this method covers all
    // outgoing traffic.
    if (timeoutSeconds > 0)
      deadline = ArrayHelper.NowMillis() + timeoutSeconds * 1000;
    client.SendBlock(buffer, offset, count, mode);
  }

  public void Notify(int code, object data)
  {
    client.OnHttp2Event(code, data);
  }

  public void LogDebug(string message, string category)
  {
    client.LogInfoCategory(message, category);
  }

  public void LogInfo(string message, string category)
  {
    client.LogVerbose(message, category);
  }
}
/// <summary>
/// Keeps per-response decoding state: header bytes collected until the gzip or zlib header is
/// complete, a reusable 64 KiB chunk, and an output buffer holding only the bytes inflated by the
/// latest Decompress call. SetEncoding must run before Decompress.
/// </summary>
internal sealed class ContentDecoder
{
  /// <summary>
  /// Keeps chunk, rawDeflate and finished; the output buffer is emptied rather than dropped so it
  /// can be reused.
  /// </summary>
  public void Reset()
  {
    inflater = null;
    deflateBuffer = null;
    gzipHeader = null;
    if (output != null)
      output.Empty();
    encoding = null;
    this.compressedStream = null;
    deflateHeader = null;
  }

  public bool IsRawDeflate()
  {
    return rawDeflate;
  }

  public void SetRawDeflate(bool value)
  {
    rawDeflate = value;
  }

  public string GetEncoding()
  {
    return encoding;
  }

  public void SetEncoding(string value)
  {
    // Only "gzip" and "deflate", compared case-sensitively, are accepted; any other value leaves
    // all state unchanged.
    if (value.Equals("gzip") || value.Equals("deflate"))
      {
        // Exactly one header buffer is created, which tells Decompress which header to strip
        // first.
        gzipHeader = value.Equals("gzip")?new BitWriter():null;
        deflateHeader = value.Equals("deflate")?new BitWriter():null;
        if (chunk == null)
          chunk = new byte[65536];
        if (output == null)
          output = new BitWriter(65536);
        else
          output.Empty();
        // rawDeflate picks the inflater: DeflateBuffer when true, InputBuffer otherwise.
        if (rawDeflate)
          deflateBuffer = new DeflateBuffer();
        else
          inflater = new InputBuffer();
        encoding = value;
      }
  }

  /// <summary>
  /// Returns false while the header is still incomplete; those bytes stay in the header buffer and
  /// nothing is inflated. Once the header is consumed it returns true and the output holds this
  /// call's inflated bytes.
  /// </summary>
  public bool Decompress(byte[] data, int offset, int count)
  {
    int read = 0;
    if (gzipHeader != null)
      {
        // Header bytes accumulate across calls, and parsing restarts at position 0 each time until
        // the whole header is present.
        gzipHeader.WriteRange(data, offset, count);
        int pos = 0;
        byte[] header = gzipHeader.GetBytes();
        if (pos + 3 > header.Length)
          return false;
        // The first three bytes must be the gzip magic 31, 139 and compression method 8 (deflate).
        if (header[pos++] != 31 || header[pos++] != 139 || header[pos++] != 8)
          throw new CryptoException(102, "The GZIP header is invalid.");
        if (pos + 7 > header.Length)
          return false;
        int flags = header[pos++];
        // Flag bits 5 to 7 are reserved and must be zero.
        if ((flags & 224) != 0)
          throw new CryptoException(102, "The GZIP header is invalid.");
        // Skips the 4-byte modification time, then the extra-flags and OS bytes, which ends the
        // 10-byte fixed header.
        pos = pos + 4;
        pos++;
        pos++;
        // FEXTRA carries a little-endian 2-byte length followed by that many bytes; low 6 and high
        // 0 skip 6 bytes.
        if ((flags & 4) != 0)
          {
            if (pos + 2 > header.Length)
              return false;
            int low = (byte)(header[pos++] & 255);
            int high = (byte)(header[pos++] & 255);
            int extraLength = low + (high << 8);
            if (pos + extraLength > header.Length)
              return false;
            for (int i = 0; i < extraLength; i++)
              pos++;
          }
        // FNAME is a zero-terminated string; the loop stops after its terminator.
        if ((flags & 8) != 0)
          {
            while (pos < header.Length && header[pos++] != 0)
              {
              }
            if (!(pos < header.Length))
              return false;
          }
        // FCOMMENT is zero-terminated like FNAME.
        if ((flags & 16) != 0)
          {
            while (pos < header.Length && header[pos++] != 0)
              {
              }
            if (!(pos < header.Length))
              return false;
          }
        // FHCRC adds a 2-byte header checksum, which is skipped unchecked.
        if ((flags & 2) != 0)
          {
            if (pos + 2 > header.Length)
              return false;
            pos++;
            pos++;
          }
        // Whatever follows the header becomes the inflater input. Clearing both header buffers
        // makes later calls skip header parsing.
        data = ByteArrayHelper.CopyBytes(header, pos, header.Length - pos);
        count = data.Length;
        offset = 0;
        gzipHeader = null;
        deflateHeader = null;
      }
    if (deflateHeader != null)
      {
        deflateHeader.WriteRange(data, offset, count);
        // Waits until at least the two zlib header bytes have arrived.
        if (deflateHeader.GetLength() < 2)
          return false;
        int cmf = deflateHeader.ByteAt(0) & 255;
        int flg = deflateHeader.ByteAt(1) & 255;
        // CMF 120 is deflate with a 32 KiB window, and each FLG listed makes CMF*256+FLG a
        // multiple of 31 without a preset dictionary; 120,156 gives 30876 = 31*996. Only then are
        // two bytes dropped, otherwise all bytes are treated as deflate data.
        if (cmf == 120 && (flg == 1 || flg == 94 || flg == 156 || flg == 218))
          {
            data = deflateHeader.BytesFrom(2);
          }
        else
          {
            data = deflateHeader.GetBytes();
          }
        count = data.Length;
        offset = 0;
        deflateHeader = null;
      }
    read = 0;
    // Reset so each call's output holds only what this call inflated.
    output.Reset();
    if (rawDeflate)
      {
        deflateBuffer.Feed(data, offset, count);
        // Drains the inflater in chunk-sized reads until it signals nothing more is available.
        do
          {
            read = deflateBuffer.Read(chunk, 0, chunk.Length);
            output.WriteRange(chunk, 0, read);
          }
        while (deflateBuffer.GetAvailable() > 0);
      }
    else
      {
        inflater.b(data, offset, count);
        do
          {
            read = inflater.ReadInflated(chunk, 0, chunk.Length);
            output.WriteRange(chunk, 0, read);
          }
        while (inflater.Available() > 0);
      }
    return true;
  }

  public byte[] GetOutput()
  {
    return output.ToBytes();
  }

  public int GetAvailableBytes()
  {
    return output.GetLength();
  }

  public byte[] GetOutputCopy()
  {
    return output.GetBytes();
  }

  public bool IsFinished()
  {
    return finished;
  }

  public void SetFinished(bool value)
  {
    finished = value;
  }

  public StreamAdapter GetCompressedStream()
  {
    return compressedStream;
  }

  /// <summary>
  /// With streaming, returns a stream that compresses lazily as it is read. Otherwise it reads the
  /// whole source now in 4096-byte blocks and returns the finished gzip bytes as an in-memory
  /// stream. In both cases prefix is compressed ahead of the source bytes.
  /// </summary>
  public StreamAdapter Compress(byte[] prefix, StreamAdapter source, bool streaming)
  {
    compressedStream = null;
    if (streaming)
      {
        compressedStream = new GzipCompressStream(prefix, source);
        return compressedStream;
      }
    else
      {
        ByteArrayOutputStream buffer = new ByteArrayOutputStream();
        System.IO.Compression.GZipStream gzip = new System.IO.Compression.GZipStream((System.IO.Stream)(StreamAdapter)buffer, System.IO.Compression.CompressionMode.Compress);
        if (prefix != null && prefix.Length != 0)
          gzip.Write(prefix, 0, prefix.Length);
        if (source != null)
          {
            int read = 0;
            byte[] block = new byte[4096];
            while ((read = source.Lc(block, 0, block.Length)) > 0)
              gzip.Write(block, 0, read);
          }
        // Closing writes the gzip trailer into buffer, so it must come before ContentBytes is
        // taken.
        gzip.Close();
        compressedStream = new ByteArrayStream(buffer.ContentBytes());
        return compressedStream;
      }
  }

  private bool rawDeflate = true;
  private InputBuffer inflater = null;
  private DeflateBuffer deflateBuffer = null;
  private BitWriter gzipHeader = null;
  private BitWriter output = null;
  private byte[] chunk = null;
  private string encoding = null;
  private StreamAdapter compressedStream = null;
  private bool finished = false;
  private BitWriter deflateHeader = null;
}
/// <summary>
/// Pull-based gzip compressor. Each Fill reads source bytes into the GZipStream, whose output lands
/// in buffer, then moves that output into pending, where reads consume it through position.
/// </summary>
internal sealed class GzipCompressStream : StreamAdapter
{
  private StreamAdapter source = null;
  private bool finished = false;
  private ByteArrayOutputStream buffer = new ByteArrayOutputStream();
  private byte[] pending = CryptoBase.EmptyBytes;
  private int pendingLength = 0;
  private int position = 0;
  private System.IO.Compression.GZipStream gzip = null;
  public GzipCompressStream(byte[] prefix, StreamAdapter input)
  {
    source = input;
    try
      {
        gzip = new System.IO.Compression.GZipStream((System.IO.Stream)(StreamAdapter)buffer, System.IO.Compression.CompressionMode.Compress);
        if (prefix != null && prefix.Length != 0)
          {
            gzip.Write(prefix, 0, prefix.Length);
          }
      }
    catch (System.Exception)
      {
      }
  }

  public sealed override int Vr()
  {
    // Returns -1 only when a refill produces no bytes; otherwise the masked byte is in the range 0
    // to 255.
    if (Remaining() == 0)
      {
        Fill();
        if (Remaining() == 0)
          {
            return -1;
          }
      }
    return pending[position++] & 255;
  }

  public sealed override int TA(byte[] target)
  {
    return Lc(target, 0, target.Length);
  }

  /// <summary>
  /// Loops until count bytes are copied or the compressed data runs out, so it can return fewer
  /// than count and returns 0 at the end.
  /// </summary>
  public sealed override int Lc(byte[] target, int offset, int count)
  {
    int total = 0;
    while (total < count)
      {
        if (Remaining() == 0)
          {
            Fill();
          }
        if (Remaining() == 0)
          {
            break;
          }
        int length = System.Math.Min(count - total, Remaining());
        ArrayHelper.ArrayCopy(pending, position, target, offset + total, length);
        total = total + length;
        position = position + length;
      }
    return total;
  }

  public sealed override int VN()
  {
    // Adds the undelivered compressed bytes to the source's own estimate and never reports a
    // negative value.
    int available = Remaining() + source.VN();
    return available > 0?available:0;
  }

  public sealed override void VF()
  {
    // Closes the source and drops the reference to it.
    source.VF();
    source = null;
  }

  /// <summary>
  /// GZipStream can buffer internally, so one write may produce no output; the loop keeps reading
  /// until output appears or the source ends. At the end, Close flushes the remaining data and
  /// trailer, and finished stops further reads.
  /// </summary>
  private void Fill()
  {
    if (finished)
      return ;
    while (Remaining() == 0)
      {
        byte[] block = new byte[4096];
        int read = source.Lc(block, 0, block.Length);
        if (read > 0)
          {
            gzip.Write(block, 0, read);
            if (buffer.ByteCount() > 0)
              {
                pending = buffer.ContentBytes();
                position = 0;
                pendingLength = pending.Length;
                // Cleared so the same compressed bytes are not delivered twice.
                buffer.Clear();
              }
          }
        else
          {
            gzip.Close();
            pending = buffer.ContentBytes();
            position = 0;
            pendingLength = pending.Length;
            finished = true;
            return ;
          }
      }
  }

  private int Remaining()
  {
    return pendingLength - position;
  }
}
/// <summary>
/// Feeds compressed bytes to a DeflateStream through a shared MemoryStream, which the stream reads
/// from its current position.
/// </summary>
internal sealed class DeflateBuffer
{
  private System.IO.MemoryStream input = new System.IO.MemoryStream();
  private System.IO.Compression.DeflateStream inflater = null;
  private int lastCount = 0;
  public DeflateBuffer()
  {
    inflater = new System.IO.Compression.DeflateStream((System.IO.Stream)input, System.IO.Compression.CompressionMode.Decompress);
  }

  public void Feed(byte[] data, int offset, int count)
  {
    input.Write(data, offset, count);
    // Seeks back over the bytes just written so the inflater reads them next; writing 100 bytes
    // from position 0 leaves position 100, and seeking by -100 returns to 0.
    input.Seek((long)(-count), System.IO.SeekOrigin.Current);
    lastCount = count;
  }

  public int Read(byte[] buffer, int offset, int count)
  {
    lastCount = inflater.Read(buffer, offset, count);
    return lastCount;
  }

  /// <summary>
  /// Reports 0 once a Read returns no bytes; otherwise the stream length, which the drain loop uses
  /// only as a non-zero signal to keep reading.
  /// </summary>
  public int GetAvailable()
  {
    if (lastCount == 0)
      return 0;
    else
      return (int)input.Length;
  }
}
internal sealed class StreamFlags
{
  public bool enabled = false;
}

/// <summary>
/// Base HTTP/2 frame: the header fields plus a raw payload that subclasses fill before serializing
/// and split after parsing.
/// </summary>
internal class Http2Frame2 {
  public int GetPayloadLength() {
    return payloadLength;
  }

  public int GetFrameType() {
    return frameType;
  }

  public int GetFlags() {
    return flags;
  }

  public int GetStreamId() {
    return streamId;
  }

  public byte[] GetPayload() {
    return payload;
  }

  public void SetFrameType(int value) {
    frameType = value;
  }

  public void SetFlags(int value) {
    flags = value;
  }

  public void SetStreamId(int value) {
    streamId = value;
  }

  public void SetPayload(byte[] value) {
    payload = value;
  }

  /// <summary>
  /// Writes the 9-byte header: a 3-byte length placeholder, type, flags and a 4-byte stream id,
  /// then the payload. The length is patched in afterwards, so a 12-byte payload starts the frame
  /// with 0, 0, 12.
  /// </summary>
  public virtual byte[] Serialize() {
    ByteReader sf = new ByteReader();
    sf.WriteUInt24(0);
    sf.AppendByte((byte)frameType);
    sf.AppendByte((byte)flags);
    sf.WriteUInt32(streamId);
    if (payload != null)
      sf.WriteBytes(payload);
    sf.PutUInt24At(0, payload == null?0:payload.Length);
    return sf.ToArray();
  }

  /// <summary>
  /// Expects a complete frame starting with its header. The 24-bit length decides how many payload
  /// bytes are read, and the stream id is read as all 32 bits.
  /// </summary>
  public virtual void Parse(byte[] frame) {
    ByteReader sf = new ByteReader(frame);
    payloadLength = sf.ReadUInt24();
    frameType = sf.ReadByte() & 255;
    flags = sf.ReadByte() & 255;
    streamId = sf.ReadInt32();
    payload = sf.ReadBytes(payloadLength);
  }

  private int payloadLength = 0;
  private int frameType = 0;
  private int flags = 0;
  private int streamId = 0;
  private byte[] payload = null;
}
internal sealed class Http2DataFrame : Http2Frame2
{
  public void SetData(byte[] source, int offset, int count)
  {
    // Copies the bytes so the caller can reuse its buffer; a count of 0 gives an empty, non-null
    // array.
    data = new byte[count];
    if (count > 0)
      {
        ArrayHelper.ArrayCopy(source, offset, data, 0, count);
      }
  }

  public int GetPadLength()
  {
    return padLength;
  }

  public byte[] GetData()
  {
    return data;
  }

  public bool IsEndStream()
  {
    return (GetFlags() & 1) == 1;
  }

  public void SetEndStream()
  {
    SetFlags(GetFlags() | 1);
  }

  /// <summary>
  /// The pad-length byte and PADDED flag 8 are added only when padLength is positive, giving a
  /// payload of pad length, data and that many zero bytes.
  /// </summary>
  public override byte[] Serialize()
  {
    ByteReader sf = new ByteReader();
    if (padLength > 0)
      {
        sf.AppendByte((byte)padLength);
        SetFlags(GetFlags() | 8);
      }
    sf.WriteBytes(data);
    if (padLength > 0)
      sf.WriteBytes(new byte[padLength]);
    SetFrameType(0);
    this.SetPayload(sf.ToArray());
    return base.Serialize();
  }

  /// <summary>
  /// With PADDED set, the data length is the payload length minus the pad-length byte and the
  /// padding: a 10-byte payload with padLength 3 yields 6 data bytes.
  /// </summary>
  public override void Parse(byte[] frame)
  {
    base.Parse(frame);
    ByteReader sf = new ByteReader(GetPayload());
    int length = GetPayloadLength();
    if ((GetFlags() & 8) == 8)
      {
        padLength = sf.ReadByte() & 255;
        length = length - 1 - padLength;
        if (!(GetPadLength() < GetPayloadLength()))
          {
            throw new CryptoException(1, "PROTOCOL_ERROR: Receive Data Frame with PadLength " + GetPadLength().ToString() + " more than dataLen " + length.ToString() + ".");
          }
      }
    data = sf.ReadBytes(length);
  }

  private int padLength = 0;
  private byte[] data = null;
}
/// <summary>
/// HEADERS frame bound to a stream, whose connection provides the HPACK tables used to encode and
/// decode the header block.
/// </summary>
internal sealed class Http2HeadersFrame : Http2Frame2
{
  public void SetEndHeaders(bool value)
  {
    useHuffman = value;
  }

  public ObjectList GetHeaders()
  {
    return this.headers;
  }

  public bool IsEndStream()
  {
    return (GetFlags() & 1) == 1;
  }

  public bool IsEndHeaders()
  {
    return (GetFlags() & 4) == 4;
  }

  public bool HasPriority()
  {
    return (GetFlags() & 32) == 32;
  }

  public void MarkEndStream()
  {
    SetFlags(GetFlags() | 1);
  }

  public void MarkEndHeaders()
  {
    SetFlags(GetFlags() | 4);
  }

  private bool useHuffman = true;
  private int padLength = 0;
  private int weight = 0;
  private int dependency = 0;
  private ObjectList headers = new ObjectList();
  private Http2Stream stream = null;
  public Http2HeadersFrame(Http2Stream owner)
  {
    stream = owner;
  }

  /// <summary>
  /// True for any listed connection-specific name, compared case-insensitively, and for "te" unless
  /// its value is "trailers".
  /// </summary>
  public static bool IsConnectionHeader(string name, string value)
  {
    for (int i = 0; i < connectionHeaders.Length; i++)
      {
        if (ByteArrayHelper.SameIgnoringCase(name, connectionHeaders[i]))
          {
            return true;
          }
        if (ByteArrayHelper.SameIgnoringCase(name, "te") && !ByteArrayHelper.SameIgnoringCase(value, "trailers"))
          {
            return true;
          }
      }
    return false;
  }

  /// <summary>
  /// Priority fields are written only when flag 32 was already set. The header block encodes the
  /// stream's request headers with the connection's encode table.
  /// </summary>
  public override byte[] Serialize()
  {
    ByteReader sf = new ByteReader();
    if (padLength > 0)
      {
        sf.WriteUInt8(padLength);
        SetFlags(GetFlags() | 8);
      }
    if (HasPriority())
      {
        sf.WriteUInt32(dependency);
        sf.WriteUInt8(weight);
      }
    sf.WriteBytes(EncodeHeaders(useHuffman, stream.RequestHeaders, stream.OwnerConnection().GetEncodeTable(), stream.OwnerConnection().GetHostName()));
    if (padLength > 0)
      {
        sf.WriteBytes(new byte[padLength]);
      }
    SetFrameType(1);
    this.SetPayload(sf.ToArray());
    return base.Serialize();
  }

  /// <summary>
  /// Padding sits at the end of the block, so DecodeHeaders is given the block length minus
  /// padLength.
  /// </summary>
  public override void Parse(byte[] frame)
  {
    base.Parse(frame);
    ByteReader sf = new ByteReader(GetPayload());
    if ((GetFlags() & 8) == 8)
      {
        padLength = sf.ReadByte() & 255;
        if (!(padLength < GetPayloadLength()))
          {
            throw new CryptoException(1, "PROTOCOL_ERROR: Received HeadersFrame has padLength greater than dataLength");
          }
      }
    if (HasPriority())
      {
        dependency = sf.ReadInt32();
        weight = sf.ReadByte() & 255;
      }
    byte[] block = sf.ReadRest();
    headers = DecodeHeaders(block, 0, block.Length - padLength, stream);
  }

  /// <summary>
  /// HPACK integer with an N-bit prefix. Values below 2^N-1 fit in one byte; larger ones fill the
  /// prefix and continue in 7-bit groups with the high bit marking continuation. With prefix 5,
  /// 1337 becomes 31, 154, 10. The first byte never exceeds the prefix mask, so callers can OR
  /// representation bits into it.
  /// </summary>
  public static byte[] EncodeInteger(int value, int prefixBits)
  {
    ByteBuffer sf = new ByteBuffer();
    int max = (1 << prefixBits) - 1;
    if (value < max)
      {
        sf.AppendByte((byte)(value & 255));
      }
    else
      {
        sf.AppendByte((byte)(max & 255));
        value = value - max;
        while (!(value < 128))
          {
            sf.AppendByte((byte)(value % 128 + 128 & 255));
            value = value / 128;
          }
        sf.AppendByte((byte)(value & 255));
      }
    return sf.ToBytes();
  }

  /// <summary>
  /// Inverse of EncodeInteger: 31, 154, 10 with prefix 5 decodes as 31 + 26 + 10*128 = 1337. The
  /// check before each addition throws once a value would pass int.MaxValue or need a shift above
  /// 28.
  /// </summary>
  public static int DecodeInteger(ByteReader reader, int prefixBits)
  {
    int max = (1 << prefixBits) - 1;
    int value = reader.ReadByte() & 255 & max;
    if (value < max)
      return value;
    int shift = 0;
    int next;
    do
      {
        next = reader.ReadByte() & 255;
        if (shift > 28 || (next & 127) > (int.MaxValue - value) >> shift)
          {
            throw new CryptoException(1, "COMPRESSION_ERROR: Received HPACK integer exceeds the supported range.");
          }
        value = value + (next & 127) * (1 << shift);
        shift = shift + 7;
      }
    while ((next & 128) == 128);
    return value;
  }

  /// <summary>
  /// Emits one HPACK representation per header. A full table match is an indexed field; a name
  /// match or a new name is a literal with incremental indexing or, for names listed in
  /// sensitiveNames, a literal that is not added to the table. Names are lowercased first.
  /// </summary>
  public static byte[] EncodeHeaders(bool huffman, ObjectList headerList, DynamicTable table, string sensitiveNames)
  {
    string[] sensitive = sensitiveNames.Length > 0?ByteArrayHelper.SplitAll(sensitiveNames, ",", true):new string[0];
    ByteReader sf = new ByteReader();
    for (int index = 0; index < headerList.Count; index++)
      {
        bool neverIndex = false;
        string name = ((HeaderField)headerList[index]).Name().ToLower(System.Globalization.CultureInfo.InvariantCulture);
        string value = ((HeaderField)headerList[index]).Value();
        for (int i = 0; i < sensitive.Length; i++)
          {
            if (ByteArrayHelper.SameIgnoringCase(name, sensitive[i]))
              {
                neverIndex = true;
                break;
              }
          }
        // Full name-and-value match: the index goes in a 7-bit prefix with the high bit set.
        int tableIndex = table.IndexOf(new HeaderField(name, value));
        if (!(tableIndex == -1))
          {
            byte[] indexed = EncodeInteger(tableIndex, 7);
            indexed[0] |= 128;
            sf.WriteBytes(indexed);
          }
        else
          {
            tableIndex = table.IndexOfName(name);
            if (!(tableIndex == -1))
              {
                byte[] prefix = null;
                if (neverIndex)
                  {
                    // Name match for a listed name: 4-bit prefix with the top nibble cleared, so
                    // the entry is not added to the table.
                    prefix = EncodeInteger(tableIndex, 4);
                    prefix[0] &= 15;
                  }
                else
                  {
                    prefix = EncodeInteger(tableIndex, 6);
                    prefix[0] |= 64;
                  }
                sf.WriteBytes(prefix);
              }
            else
              {
                // New name: a marker byte of 0 or 64, followed by the name as a string literal.
                if (neverIndex)
                  sf.AppendByte((byte)0);
                else
                  sf.AppendByte((byte)64);
                if (huffman)
                  {
                    byte[] encodedName = HuffmanCodec.Encode(name);
                    int nameLength = encodedName.Length;
                    byte[] nameLengthBytes = EncodeInteger(nameLength, 7);
                    nameLengthBytes[0] |= 128;
                    sf.WriteBytes(nameLengthBytes);
                    sf.WriteBytes(encodedName, 0, nameLength);
                  }
                else
                  {
                    byte[] plainNameLength = EncodeInteger(name.Length, 7);
                    sf.WriteBytes(plainNameLength);
                    sf.WriteBytes(ByteArrayHelper.ToUtf8Bytes(name));
                  }
              }
            // Huffman strings flag the 7-bit length with its high bit; plain strings leave it
            // clear.
            if (huffman)
              {
                byte[] encodedValue = HuffmanCodec.Encode(value);
                int valueLength = encodedValue.Length;
                byte[] valueLengthBytes = EncodeInteger(valueLength, 7);
                valueLengthBytes[0] |= 128;
                sf.WriteBytes(valueLengthBytes);
                sf.WriteBytes(encodedValue, 0, valueLength);
              }
            else
              {
                byte[] plainValueLength = EncodeInteger(value.Length, 7);
                sf.WriteBytes(plainValueLength);
                sf.WriteBytes(ByteArrayHelper.ToUtf8Bytes(value));
              }
            if (!neverIndex)
              {
                // Indexed entries are added, then the table is trimmed to 4096 so it tracks the
                // peer's decoder table.
                table.Add(name, value);
                table.Evict(4096);
              }
          }
      }
    return sf.ToArray();
  }

  /// <summary>
  /// Peeks at the first byte for the Huffman flag before DecodeInteger consumes the length, then
  /// rejects any length larger than the bytes left.
  /// </summary>
  private static string ReadString(ByteReader reader)
  {
    int first = reader.ByteAt(reader.GetPosition());
    bool huffman = (first & 128) == 128;
    int length = DecodeInteger(reader, 7);
    if (length > reader.Remaining())
      {
        throw new CryptoException(1, "COMPRESSION_ERROR: Received HPACK string length exceeds the header block.");
      }
    if (huffman)
      {
        return HuffmanCodec.Decode(reader.ReadBytes(length));
      }
    else
      {
        return ByteArrayHelper.Utf8Text(reader.ReadBytes(length));
      }
  }

  /// <summary>
  /// Reads representations until the position plus offset reaches length; callers pass offset 0 and
  /// the usable block length. Representations are chosen by the first byte's high bits, and only
  /// incremental-indexing literals change the decode table.
  /// </summary>
  public static ObjectList DecodeHeaders(byte[] block, int offset, int length, Http2Stream owner)
  {
    DynamicTable table = owner.OwnerConnection().GetDecodeTable();
    ObjectList result = new ObjectList();
    ByteReader sf = new ByteReader(block);
    while (sf.GetPosition() + offset < length)
      {
        int index = 0;
        string name = "";
        string value = "";
        int first = sf.ByteAt(sf.GetPosition());
        // First byte 128 to 255: indexed field whose name and value both come from the table.
        if ((first & 128) == 128)
          {
            index = DecodeInteger(sf, 7);
            name = table.GetEntry(index).Name();
            value = table.GetEntry(index).Value();
          }
        else
          if ((first & 64) == 64)
            {
              // First byte 64 to 127: literal with indexing. Exactly 64 means a literal name
              // follows; otherwise the 6-bit index names it. The pair is then added and the table
              // trimmed to the connection's header table size.
              if (!(first == 64))
                {
                  index = DecodeInteger(sf, 6);
                  name = table.GetEntry(index).Name();
                }
              else
                {
                  sf.ReadByte();
                  name = ReadString(sf);
                }
              value = ReadString(sf);
              table.Add(name, value);
              table.Evict(owner.OwnerConnection().GetHeaderTableSize());
            }
          else
            if ((first & 240) == 16)
              {
                // First byte 16 to 31: literal never indexed, with a 4-bit name index or, for 16,
                // a literal name; the table is unchanged.
                if (!(first == 16))
                  {
                    index = DecodeInteger(sf, 4);
                    name = table.GetEntry(index).Name();
                  }
                else
                  {
                    sf.ReadByte();
                    name = ReadString(sf);
                  }
                value = ReadString(sf);
              }
            else
              if ((first & 15) == first)
                {
                  // First byte 0 to 15: literal without indexing, decoded like the previous case.
                  if (first != 0)
                    {
                      index = DecodeInteger(sf, 4);
                      name = table.GetEntry(index).Name();
                    }
                  else
                    {
                      sf.ReadByte();
                      name = ReadString(sf);
                    }
                  value = ReadString(sf);
                }
              else
                if ((first & 32) == 32)
                  {
                    // First byte 32 to 63: dynamic table size update. Sizes above 4096 are
                    // rejected; otherwise the connection size and the table are updated and no
                    // header is produced.
                    int size = DecodeInteger(sf, 5);
                    if (size > 4096)
                      {
                        throw new CryptoException(1, "COMPRESSION_ERROR: Received dynamic table size update " + size.ToString() + " exceeds SETTINGS_HEADER_TABLE_SIZE.");
                      }
                    owner.OwnerConnection().SetHeaderTableSize(size);
                    table.Evict(size);
                    owner.OwnerConnection().LogDebug("HTTP/2 Headers frame received. SETTINGS_HEADER_TABLE_SIZE : " + size.ToString() + ".", "Info");
                    continue;
                  }
        result.Add(new HeaderField(name, value));
      }
    return result;
  }

  private static string[] connectionHeaders = new string[]{"connection", "keep-alive", "proxy-connection", "transfer-encoding", "upgrade"};
}
internal sealed class Http2PriorityFrame : Http2Frame2
{
  /// <summary>
  /// Payload is the 4-byte dependency followed by the weight byte, 5 bytes in total.
  /// </summary>
  public override byte[] Serialize()
  {
    ByteReader sf = new ByteReader();
    sf.WriteUInt32(dependency);
    sf.AppendByte((byte)weight);
    SetFrameType(2);
    this.SetPayload(sf.ToArray());
    return base.Serialize();
  }

  public override void Parse(byte[] frame)
  {
    base.Parse(frame);
    ByteReader sf = new ByteReader(GetPayload());
    dependency = sf.ReadInt32();
    weight = sf.ReadByte() & 255;
  }

  private int dependency = 0;
  private int weight = 0;
}
internal sealed class RstStreamFrame : Http2Frame2
{
  public void SetErrorCode(int value)
  {
    errorCode = value;
  }

  public int GetErrorCode()
  {
    return errorCode;
  }

  /// <summary>
  /// Payload is just the 4-byte error code.
  /// </summary>
  public override byte[] Serialize()
  {
    ByteReader sf = new ByteReader();
    sf.WriteUInt32(errorCode);
    SetFrameType(3);
    this.SetPayload(sf.ToArray());
    return base.Serialize();
  }

  public override void Parse(byte[] frame)
  {
    base.Parse(frame);
    ByteReader sf = new ByteReader(GetPayload());
    errorCode = sf.ReadInt32();
  }

  private int errorCode = 0;
}
/// <summary>
/// Settings left at -1 count as absent and are neither written nor changed by Parse.
/// </summary>
internal sealed class Http2SettingsFrame : Http2Frame2
{
  public int GetHeaderTableSize()
  {
    return this.headerTableSize;
  }

  public int GetEnablePush()
  {
    return enablePush;
  }

  public int GetMaxConcurrentStreams()
  {
    return this.maxConcurrentStreams;
  }

  public new int GetPayloadLength()
  {
    return initialWindowSize;
  }

  public int GetMaxFrameSize()
  {
    return maxFrameSize;
  }

  public int GetMaxHeaderListSize()
  {
    return this.maxHeaderListSize;
  }

  public void SetMaxConcurrentStreams(int value)
  {
    this.maxConcurrentStreams = value;
  }

  public void SetInitialWindowSize(int value)
  {
    initialWindowSize = value;
  }

  public bool IsAck()
  {
    return (GetFlags() & 1) == 1;
  }

  public void SetAck()
  {
    SetFlags(GetFlags() | 1);
  }

  /// <summary>
  /// Each present setting is written as a 2-byte id and a 4-byte value, 6 bytes per setting, with
  /// ids 1 to 6 in order.
  /// </summary>
  public override byte[] Serialize()
  {
    ByteReader sf = new ByteReader();
    if (!(this.headerTableSize == -1))
      {
        sf.WriteUInt16(1);
        sf.WriteUInt32(this.headerTableSize);
      }
    if (!(enablePush == -1))
      {
        sf.WriteUInt16(2);
        sf.WriteUInt32(enablePush);
      }
    if (!(this.maxConcurrentStreams == -1))
      {
        sf.WriteUInt16(3);
        sf.WriteUInt32(this.maxConcurrentStreams);
      }
    if (!(initialWindowSize == -1))
      {
        sf.WriteUInt16(4);
        sf.WriteUInt32(initialWindowSize);
      }
    if (!(maxFrameSize == -1))
      {
        sf.WriteUInt16(5);
        sf.WriteUInt32(maxFrameSize);
      }
    if (!(this.maxHeaderListSize == -1))
      {
        sf.WriteUInt16(6);
        sf.WriteUInt32(this.maxHeaderListSize);
      }
    SetFrameType(4);
    this.SetPayload(sf.ToArray());
    return base.Serialize();
  }

  /// <summary>
  /// Reads id-value pairs until the payload ends; unknown ids still consume their 4-byte value so
  /// later pairs stay aligned.
  /// </summary>
  public override void Parse(byte[] frame)
  {
    base.Parse(frame);
    ByteReader sf = new ByteReader(GetPayload());
    while (sf.Remaining() > 0)
      {
        int id = sf.ReadInt16();
        switch (id)
          {
          case 1:
            this.headerTableSize = sf.ReadInt32();
            break;
          case 2:
            enablePush = sf.ReadInt32();
            break;
          case 3:
            this.maxConcurrentStreams = sf.ReadInt32();
            break;
          case 4:
            initialWindowSize = sf.ReadInt32();
            break;
          case 5:
            maxFrameSize = sf.ReadInt32();
            break;
          case 6:
            this.maxHeaderListSize = sf.ReadInt32();
            break;
          default:
            sf.ReadInt32();
            break;
          }
      }
  }

  private int headerTableSize = -1;
  private int enablePush = -1;
  private int maxConcurrentStreams = -1;
  private int initialWindowSize = -1;
  private int maxFrameSize = -1;
  private int maxHeaderListSize = -1;
}
internal sealed class Http2PushPromiseFrame : Http2Frame2
{
  public ObjectList GetPromisedHeaders()
  {
    return promisedHeaders;
  }

  public bool IsEndHeaders()
  {
    return (GetFlags() & 4) == 4;
  }

  private int padLength = 0;
  private int promisedStreamId = 0;
  private byte[] headerBlock = null;
  private ObjectList promisedHeaders = new ObjectList();
  private Http2Stream stream = null;
  public Http2PushPromiseFrame(Http2Stream owner)
  {
    stream = owner;
  }

  public override byte[] Serialize()
  {
    ByteReader sf = new ByteReader();
    if (this.padLength > 0)
      {
        sf.WriteUInt8(this.padLength);
        SetFlags(GetFlags() | 8);
      }
    sf.WriteUInt32(promisedStreamId);
    sf.WriteBytes(headerBlock);
    if (this.padLength > 0)
      {
        sf.WriteBytes(new byte[this.padLength]);
      }
    SetFrameType(5);
    this.SetPayload(sf.ToArray());
    return base.Serialize();
  }

  /// <summary>
  /// The header block length is the payload minus the padding fields and the 4-byte promised stream
  /// id: a 20-byte payload with padLength 2 leaves 17, then 13 bytes of block.
  /// </summary>
  public override void Parse(byte[] frame)
  {
    base.Parse(frame);
    ByteReader sf = new ByteReader(GetPayload());
    int length = GetPayloadLength();
    if ((GetFlags() & 8) == 8)
      {
        this.padLength = sf.ReadByte() & 255;
        length = length - 1 - this.padLength;
      }
    promisedStreamId = sf.ReadInt32();
    headerBlock = sf.ReadBytes(length - 4);
    promisedHeaders = Http2HeadersFrame.DecodeHeaders(headerBlock, 0, headerBlock.Length - this.padLength, stream);
  }
}
internal sealed class Http2PingFrame : Http2Frame2
{
  public void SetOpaqueData(byte[] value)
  {
    opaqueData = value;
  }

  public byte[] GetOpaqueData()
  {
    return opaqueData;
  }

  public bool IsAck()
  {
    return (GetFlags() & 1) == 1;
  }

  public void SetAck()
  {
    SetFlags(GetFlags() | 1);
  }

  /// <summary>
  /// Serializes the opaque data as the whole payload.
  /// </summary>
  public override byte[] Serialize()
  {
    ByteReader sf = new ByteReader();
    sf.WriteBytes(opaqueData);
    SetFrameType(6);
    this.SetPayload(sf.ToArray());
    return base.Serialize();
  }

  /// <summary>
  /// Takes every payload byte as opaque data.
  /// </summary>
  public override void Parse(byte[] frame)
  {
    base.Parse(frame);
    ByteReader sf = new ByteReader(GetPayload());
    opaqueData = sf.ReadRest();
  }

  private byte[] opaqueData = null;
}
internal sealed class Http2GoAwayFrame : Http2Frame2
{
  public int GetLastStreamId()
  {
    return lastStreamId;
  }

  public int GetErrorCode()
  {
    return this.errorCode;
  }

  public byte[] GetDebugData()
  {
    return debugData;
  }

  /// <summary>
  /// Payload is last stream id, error code, then optional debug data.
  /// </summary>
  public override byte[] Serialize()
  {
    ByteReader sf = new ByteReader();
    sf.WriteUInt32(lastStreamId);
    sf.WriteUInt32(this.errorCode);
    if (debugData != null)
      sf.WriteBytes(debugData);
    SetFrameType(7);
    this.SetPayload(sf.ToArray());
    return base.Serialize();
  }

  public override void Parse(byte[] frame)
  {
    base.Parse(frame);
    ByteReader sf = new ByteReader(GetPayload());
    lastStreamId = sf.ReadInt32();
    this.errorCode = sf.ReadInt32();
    // Debug data is read only when bytes remain after the two fixed fields, and otherwise stays
    // null.
    if (sf.Remaining() > 0)
      debugData = sf.ReadRest();
  }

  private int lastStreamId = 0;
  private int errorCode = 0;
  private byte[] debugData = null;
}
internal sealed class WindowUpdateFrame : Http2Frame2
{
  public void SetWindowSizeIncrement(int value)
  {
    this.increment = value;
  }

  public int GetWindowSizeIncrement()
  {
    return this.increment;
  }

  /// <summary>
  /// Payload is the 4-byte increment; SendPreface sends it on stream 0 to enlarge the connection
  /// window.
  /// </summary>
  public override byte[] Serialize()
  {
    ByteReader sf = new ByteReader();
    sf.WriteUInt32(this.increment);
    SetFrameType(8);
    this.SetPayload(sf.ToArray());
    return base.Serialize();
  }

  public override void Parse(byte[] frame)
  {
    base.Parse(frame);
    ByteReader sf = new ByteReader(GetPayload());
    this.increment = sf.ReadInt32();
  }

  private int increment = 0;
}
internal sealed class ContinuationFrame : Http2Frame2
{
  public new ObjectList GetFrameType()
  {
    return this.headers;
  }

  public bool IsEndHeaders()
  {
    return (GetFlags() & 4) == 4;
  }

  private byte[] block = null;
  private ObjectList headers = new ObjectList();
  private Http2Stream stream = null;
  public ContinuationFrame(Http2Stream owner)
  {
    stream = owner;
  }

  public override byte[] Serialize()
  {
    ByteReader sf = new ByteReader();
    sf.WriteBytes(block);
    SetFrameType(9);
    this.SetPayload(sf.ToArray());
    return base.Serialize();
  }

  /// <summary>
  /// The whole payload is the header block fragment, decoded against the connection's table with
  /// the payload length as its limit.
  /// </summary>
  public override void Parse(byte[] frame)
  {
    base.Parse(frame);
    ByteReader sf = new ByteReader(GetPayload());
    block = sf.ReadRest();
    this.headers = Http2HeadersFrame.DecodeHeaders(block, 0, GetPayloadLength(), stream);
  }
}
}

using System;
using System.IO;
using System.IO.Compression;
namespace CloudStorage2 {
/// <summary>
/// The chunk coder of ChunkedWriteStream and DecodingReadStream (mode = CompressionMethod - 1:
/// 0 raw deflate, 1 zlib, 2 gzip, as CompressorStream's ModeRaw/ModeZlib/ModeGzip).
/// Input hands over the next chunk (null: no more input). Decode(final) is the read side that
/// IEngineOptions puts in front of the data it encrypts and uploads: it compresses the input and
/// hands the packed bytes to ReceiveData, closing the format on the final call. Encode() is the
/// write side that unpacks downloaded data: it inflates the input and hands the plain bytes to
/// ReceiveBlock (an inflater needs no final call).
/// </summary>
internal sealed class ChunkProcessor
{
  private IChunkSink2 sink = null;
  private int mode = 0;
  private byte[] input = null;

  private MemoryStream packed = null;
  private Stream packer = null;
  private Adler32 adler = new Adler32();

  private Inflater inflater = null;
  private byte[] header = new byte[0];
  private bool headerRead = false;

  public ChunkProcessor(IChunkSink2 sink, object settings)
  {
    this.sink = sink;
  }

  public void Initialize(int mode)
  {
    this.mode = mode;
  }

  public void Input(byte[] data)
  {
    input = data;
  }

  public void Decode(bool final)
  {
    if (packer == null) {
      packed = new MemoryStream();
      if (mode == 2) {
        packer = new GZipStream(packed, CompressionMode.Compress, true);
      } else {
        if (mode == 1) {
          packed.WriteByte(0x78);
          packed.WriteByte(0x9C);
        }
        packer = new DeflateStream(packed, CompressionMode.Compress, true);
      }
    }
    if (input != null && input.Length > 0) {
      packer.Write(input, 0, input.Length);
      adler.Update(input, 0, input.Length);
    }
    input = null;
    if (final) {
      packer.Dispose();
      if (mode == 1) {
        packed.Write(adler.GetChecksumBytes(), 0, 4);
      }
    }
    if (packed.Length > 0) {
      byte[] data = packed.ToArray();
      packed.SetLength(0);
      sink.ReceiveData(data);
    }
  }

  public void Encode()
  {
    if (input == null || input.Length == 0) return;
    byte[] data = input;
    input = null;
    if (inflater == null) inflater = new Inflater();
    if (!headerRead) {
      data = ByteArrayHelper.Concat(header, data);
      int length = HeaderLength(data);
      if (length < 0) {
        header = data;
        return;
      }
      headerRead = true;
      data = ByteArrayHelper.Slice(data, length, data.Length - length);
    }
    if (inflater.Finished) return;
    inflater.SetInput(data, 0, data.Length);
    byte[] chunk = new byte[65536];
    int count;
    while ((count = inflater.Inflate(chunk, 0, chunk.Length)) > 0) {
      sink.ReceiveBlock(ByteArrayHelper.Slice(chunk, 0, count));
    }
  }

  /// <summary>The length of the zlib/gzip header at the start of data; -1 while it is incomplete.</summary>
  private int HeaderLength(byte[] data)
  {
    if (mode == 0) return 0;
    if (mode == 1) return data.Length < 2 ? -1 : 2;
    if (data.Length < 10) return -1;
    if (data[0] != 0x1F || data[1] != 0x8B) throw new CryptoException(127, "The data is not in the gzip format.");
    int flags = data[3];
    int at = 10;
    if ((flags & 4) != 0) {
      if (data.Length < at + 2) return -1;
      at += 2 + (data[at] | (data[at + 1] << 8));
    }
    for (int bit = 8; bit <= 16; bit <<= 1) {
      if ((flags & bit) == 0) continue;
      while (at < data.Length && data[at] != 0) at++;
      if (at >= data.Length) return -1;
      at++;
    }
    if ((flags & 2) != 0) at += 2;
    return at > data.Length ? -1 : at;
  }
}
}

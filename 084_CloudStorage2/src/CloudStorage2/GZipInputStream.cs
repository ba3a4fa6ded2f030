/*
 * Reads gzip data. The caller runs ReadHeader to consume and check the gzip header, and the base
 * CodecTransform then decompresses raw deflate data from the wrapped source. Every header byte
 * read is added to CompressedBytesUsed. At the end, VerifyTrailer checks the stored CRC-32 against
 * crc, which ReadHeader replaces with a fresh Crc32. Close compares a nonzero expectedCrc against
 * crc before optionally closing the source.
 */
using System.IO;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace CloudStorage2 {
  internal sealed class GZipInputStream : CodecTransform {
    /// <summary>
    /// Reuses the stream when it already is a yCQ; otherwise wraps it with a size of 4096.
    /// </summary>
    private static yCQ Wrap(ContentStream stream, int size) {
      return (stream is yCQ) ? (yCQ) stream : new yCQ(stream, size);
    }
    private string comment = "";
    private string fileName = "";
    private int modificationTime = 0;
    private long contentLength = -1L;
    private ContentStream sourceStream = null;
    private long totalBytes = 0;
    public GZipInputStream(ContentStream stream) : 
        base(Wrap(stream, 0x1000), new yay(), 0x1000) {
        sourceStream = stream;
        SetRawDeflate(true);
    }

    /// <summary>
    /// Stops at the zero terminator or at end of input, and fails past 500 bytes. A 3-byte name
    /// plus its zero adds 4 to CompressedBytesUsed. An empty encoding means the bytes are decoded
    /// as UTF-8.
    /// </summary>
    private string ReadZeroTerminatedString(string encoding) {
      ByteBuffer3 bytes = new ByteBuffer3();
      int value;
      int count = 0;
      while ((value = CompressedSource.ReadNextByte()) > 0 && count++ < 500) 
        bytes.AppendByte((byte) (value & 0xFF));
      CompressedBytesUsed += count + ((value > 0) ? 0 : 1);
      if (value == -1 || count > 500)
        throw new CodecException(102, "File name unreadable.");
      return StringUtil.IsEmpty(encoding) ? StringUtil.FromUtf8(bytes.ToBytes()) : StringUtil.DecodeWith(bytes.ToBytes(), encoding);
    }

    public void ReadHeader(string encoding) {
      if (CompressedSource.ReadNextByte() != 0x1F)
        throw new CodecException(102, "The GZIP header is invalid.");
      if (CompressedSource.ReadNextByte() != 0x8B)
        throw new CodecException(102, "The GZIP header is invalid.");
      if (CompressedSource.ReadNextByte() != 8)
        throw new CodecException(102, "The GZIP header is invalid.");
      // Flag bits 0xE0 are reserved in gzip and must be zero.
      int flags = CompressedSource.ReadNextByte();
      if ((flags & 0xE0) != 0)
        throw new CodecException(102, "The GZIP header is invalid.");
      CompressedBytesUsed += 4L;
      modificationTime = ReadLittleEndianInt();
      // Skips the extra-flags byte and the OS byte.
      ReadSourceByteCounted();
      ReadSourceByteCounted();
      if ((flags & 4) != 0) {
        int value = CompressedSource.ReadNextByte();
        CompressedBytesUsed++;
        if (value == -1)
          throw new CodecException(102, "The GZIP header is invalid.");
        int lengthLow = (byte) (value & 0xFF);
        value = CompressedSource.ReadNextByte();
        CompressedBytesUsed++;
        if (value == -1)
          throw new CodecException(102, "The GZIP header is invalid.");
        int lengthHigh = (byte) (value & 0xFF);
        // The extra field length is little-endian: low 0x10 and high 0x01 give 16 + 256 = 272
        // bytes, which the loop reads and discards.
        byte[] extra = new byte[lengthLow + (lengthHigh << 8)];
        for (int i = 0; i < extra.Length; i++) 
          ReadSourceByteCounted();
      }
      if ((flags & 8) != 0) {
        fileName = ReadZeroTerminatedString(encoding);
      }
      if ((flags & 0x10) != 0) {
        comment = ReadZeroTerminatedString(encoding);
      }
      // The two header CRC bytes are skipped without being checked.
      if ((flags & 2) != 0) {
        ReadSourceByteCounted();
        ReadSourceByteCounted();
      }
      crc = new Crc32();
    }

    protected internal override void VerifyTrailer() {
      byte[] trailer = ReadSourceBytes(TrailerSize);
      // The trailer holds the CRC-32 and then the input size, each stored as four little-endian
      // bytes and masked to an unsigned value.
      long expectedCrc = (LittleEndianValue(trailer, 0, 4) & 0xFFFFFFFFL);
      long expectedSize = (LittleEndianValue(trailer, 4, 4) & 0xFFFFFFFFL);
      if (expectedCrc != crc.Value()) 
        throw new CodecException(127, "The CRC-32 checksum is incorrect.");
    }

    public override void Close() {
      if (closed)
        return;
      // A zero expectedCrc skips the check, and the uint cast compares only the low 32 bits.
      if (expectedCrc != 0)
      {
          if (crc != null)
              if ((uint)expectedCrc != crc.Value())
                  throw new CodecException(127, "The CRC checksum is incorrect.");
      }
      if (closeSource)
        CompressedSource.CloseContent();
      closed = true;
    }
    private static int TrailerSize = 8;
  }
}

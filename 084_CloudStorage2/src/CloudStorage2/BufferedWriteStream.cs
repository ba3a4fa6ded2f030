using System;
using System.Threading;
using System.Threading.Tasks;

namespace CloudStorage2 {
  /// <summary>
  /// Represents a Stream implementation returned by CloudStorage instances.
  /// </summary>
  internal sealed class BufferedWriteStream : ContentStream, IByteSink {
    private ContentStream output = null;
    /// <summary>
    /// Each flush hands the compressor at most this many bytes.
    /// </summary>
    private byte[] buffer = new byte[65536];
    private CompressorStream compressor = null;
    private int count = 0;

    /// <summary>
    /// Constructor for the class.
    /// </summary>
    public BufferedWriteStream(ContentStream girInputStream, int mode) {
      output = girInputStream;
      // This stream is handed to the compressor as its sink.
      compressor = new CompressorStream(this, new object());
      compressor.SetMode(mode);
    }

    /// <summary>
    /// Write a single byte to the output stream.
    /// </summary>
    /// <param name="b">First eight bits are written to the output stream.</param>
    public override void WriteByte(int b) {
      // The buffer is flushed only when the next byte would overflow it, so a full buffer stays in
      // memory until more data arrives or Flush is called.
      if (count >= buffer.Length) {
        FlushBuffer();
      }

      buffer[count++] = (byte)b;
    }

    /// <summary>
    /// Write bytes to the output stream.
    /// </summary>
    /// <param name="b">Bytes to be written.</param>
    public override void Write(byte[] b) {
      Write(b, 0, b.Length);
    }

    /// <summary>
    /// Write bytes to the output stream.
    /// </summary>
    /// <param name="b">Buffer to read written bytes from.</param>
    /// <param name="off">Offset in the buffer to read written bytes from.</param>
    /// <param name="length">Length of the buffer to read written bytes from.</param>
    public override void Write(byte[] b, int off, int length) {
      int pos = 0;
      // A zero length copies nothing and never triggers a flush.
      while (pos < length) {
        if (count >= buffer.Length) {
          FlushBuffer();
        }

        // Copies as much as fits in the buffer's remaining space. For example, with count at 65000
        // and 1000 bytes to write, 536 bytes fill the buffer, it is flushed, and the remaining 464
        // start a new one.
        int writeCount = Math.Min(buffer.Length - count, length - pos);
        Array.Copy(b, off, buffer, count, writeCount);

        count += writeCount;
        off += writeCount;
        pos += writeCount;
      }
    }

    /// <summary>
    /// Write bytes to the output stream.
    /// </summary>
    /// <param name="b">Buffer to read written bytes from.</param>
    /// <param name="off">Offset in the buffer to read written bytes from.</param>
    /// <param name="length">Length of the buffer to read written bytes from.</param>
    /// <param name="cancellationToken">A cancellation token to cancel the asynchronous operation.</param>
    public override async Task WriteAsync(byte[] b, int off, int length, CancellationToken cancellationToken) {
      int pos = 0;
      while (pos < length) {
        if (count >= buffer.Length) {
          await FlushBufferAsync();
        }

        int writeCount = Math.Min(buffer.Length - count, length - pos);
        Array.Copy(b, off, buffer, count, writeCount);

        count += writeCount;
        off += writeCount;
        pos += writeCount;
      }
    }

    private void FlushBuffer() {
      compressor.SetInput(StringUtil.SliceBytes(buffer, 0, count));
      compressor.CopySync();
      // The count is reset only after the copy returns, so if the copy throws, the buffered bytes
      // are kept.
      count = 0;
    }

    private async Task FlushBufferAsync() {
      compressor.SetInput(StringUtil.SliceBytes(buffer, 0, count));
      await compressor.CopyAsync();
      count = 0;
    }

    /// <summary>
    /// Flush the buffered bytes and the underlying stream.
    /// </summary>
    public override void Flush() {
      // The buffered bytes go through the compressor before the underlying stream is flushed, so
      // they are included in that flush. This runs even when count is zero.
      FlushBuffer();
      output.Flush();
    }

    /// <summary>
    /// Flush the buffered bytes and the underlying stream.
    /// </summary>
    /// <param name="cancellationToken">A cancellation token to cancel the asynchronous operation.</param>
    public override async Task FlushAsync(CancellationToken cancellationToken) {
      await FlushBufferAsync();
      await output.FlushAsync(cancellationToken);
    }

    /// <summary>
    /// Close the stream object.
    /// </summary>
    public override void Close() {
      try {
        Flush();
      }
      finally {
        // The underlying stream is closed even when flushing the buffer throws; that exception
        // still reaches the caller.
        output.Close();
      }
    }

    /// <summary>
    /// Ignores the given bytes.
    /// </summary>
    /// <param name="b">Array of bytes.</param>
    public void CopyIn(byte[] b) {}

    /// <summary>
    /// Writes bytes to the stream.
    /// </summary>
    /// <param name="b">Array of bytes to write.</param>
    public void Reset(byte[] b) {
      // Any exception from the underlying write is passed on, so the caller sees the failure.
      output.Write(b, 0, b.Length);
    }

    /// <summary>
    /// Ignores the notification.
    /// </summary>
    /// <param name="bytesSoFar">Number of bytes so far.</param>
    /// <param name="status">Description of progress.</param>
    public void OnLine(int bytesSoFar, string status) {}
  }
}

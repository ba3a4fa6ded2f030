/*
 * Buffers written bytes in a 64 KB array and hands each filled slice to a ChunkProcessor to
 * encode, on overflow or on Flush. The processor calls back ReceiveBlock with encoded blocks,
 * which go straight to the wrapped output stream, while ReceiveData and ReceiveStatus ignore what
 * they get.
 */
using System;
namespace CloudStorage2 {
internal sealed class ChunkedWriteStream : StreamAdapter, IChunkSink2
{
  private StreamAdapter output = null;
  private byte[] buffer = new byte[65536];
  private ChunkProcessor processor = null;
  private int count = 0;
  public ChunkedWriteStream(StreamAdapter target, int mode)
  {
    output = target;
    // The processor is given this object as its sink, so encoded output comes back through
    // ReceiveBlock.
    this.processor = new ChunkProcessor(this, new object());
    this.processor.Initialize(mode);
  }

  public override void WriteByte(int value)
  {
    if (!(count < this.buffer.Length)) {
      this.FlushBuffer();
    }

    this.buffer[count++] = (byte)value;
  }

  public override void Write(byte[] data)
  {
    Write(data, 0, data.Length);
  }

  public override void Write(byte[] data, int offset, int length)
  {
    int written = 0;
    while (written < length) {
      if (!(count < this.buffer.Length)) {
        this.FlushBuffer();
      }

      // Copy as much as fits, e.g. with 65000 bytes buffered and 1000 to write, 536 go now and the
      // other 464 after a flush.
      int chunk = System.Math.Min(this.buffer.Length - count, length - written);
      ArrayHelper.Copy(data, offset, this.buffer, count, chunk);
      count += chunk;
      offset += chunk;
      written += chunk;
    }
  }

  private void FlushBuffer()
  {
    this.processor.Input(ByteArrayHelper.Slice(this.buffer, 0, count));
    this.processor.Encode();
    count = 0;
  }

  public override void Flush()
  {
    this.FlushBuffer();
    output.Flush();
  }

  public override void Close()
  {
    // The output is closed even when the final flush fails; that error still reaches the caller.
    try {
      Flush();
    } finally {
      output.Close();
    }
  }

  public void ReceiveData(byte[] data)
  {
  }

  public void ReceiveBlock(byte[] data)
  {
    // Errors writing encoded blocks are passed on, so they reach the caller.
    output.Write(data, 0, data.Length);
  }

  public void ReceiveStatus(int code, string message)
  {
  }
}
}

/*
 * Runs written bytes through an ICryptoTransform before passing them to a wrapped stream. Bytes
 * collect in a buffer sized to 10000 input blocks. A full buffer goes through TransformBlock,
 * while Flush and Close send any remaining bytes through TransformFinalBlock. Failures from either
 * call are rethrown as CryptoException 2801.
 */
using System;
using System.Security.Cryptography;
namespace CloudStorage2 {
internal sealed class CryptoWriteStream : StreamAdapter
{
  private StreamAdapter output = null;
  private ICryptoTransform transform = null;
  private byte[] buffer = null;
  private int count = 0;
  public CryptoWriteStream(StreamAdapter target, ICryptoTransform cryptoTransform)
  {
    output = target;
    transform = cryptoTransform;
    // A whole number of input blocks lets a full buffer go through TransformBlock without leaving
    // a partial block behind.
    buffer = new byte[CryptoUtilities.GetInputBlockSize(cryptoTransform) * 10000];
  }

  public override void Flush()
  {
    this.FlushBlock(true);
    output.Flush();
  }

  public override void WriteByte(int value)
  {
    if (!(count < buffer.Length)) {
      this.FlushBlock(false);
    }

    buffer[count++] = (byte)value;
  }

  public override void Write(byte[] data)
  {
    Write(data, 0, data.Length);
  }

  public override void Write(byte[] data, int offset, int length)
  {
    int written = 0;
    while (written < length) {
      if (!(count < buffer.Length)) {
        this.FlushBlock(false);
      }

      int chunk = System.Math.Min(length - written, buffer.Length - count);
      ArrayHelper.Copy(data, offset + written, buffer, count, chunk);
      written += chunk;
      count += chunk;
    }
  }

  public void FlushBlock(bool final)
  {
    if (count == 0) {
      return;
    }

    try {
      // Only a full, non-final buffer uses TransformBlock; a partial buffer, or one being flushed,
      // is finished with TransformFinalBlock.
      if (count == buffer.Length && !final) {
        // Sized for 10000 output blocks to match the 10000 input blocks the buffer holds.
        byte[] result = new byte[CryptoUtilities.GetOutputBlockSize(transform) * 10000];
        int resultLength = transform.TransformBlock(buffer, 0, count, result, 0);
        output.Write(result, 0, resultLength);
      } else {
        output.Write(transform.TransformFinalBlock(buffer, 0, count));
      }
    } catch (Exception ex) {
      // On failure count is not reset, so the buffered bytes stay in place.
      throw new CryptoException(2801, "Error Encrypting data: " + CryptoException.ExceptionMessage(ex));
    }

    count = 0;
  }

  public override void Close()
  {
    Flush();
    output.Close();
  }
}
}

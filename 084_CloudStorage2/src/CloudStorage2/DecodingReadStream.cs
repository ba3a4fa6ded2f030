/*
 * Reads encoded bytes from a source stream in 64 KB pieces and feeds them to a ChunkProcessor to
 * decode. Decoded output arrives through ReceiveData into a growable buffer that Read serves from.
 * position and available bound the unread span, and Fill runs only when it is empty. At end of
 * source the processor gets a null input and a final Decode(true) once; after that Read returns
 * -1.
 */
namespace CloudStorage2 {
internal sealed class DecodingReadStream : StreamAdapter, IChunkSink2
{
  private StreamAdapter source = null;
  private byte[] decoded = new byte[327680];
  private ChunkProcessor processor = null;
  private int available = 0;
  private int position = 0;
  private byte[] single = new byte[1];
  private bool finished = false;
  public DecodingReadStream(StreamAdapter input, int mode)
  {
    this.source = input;
    processor = new ChunkProcessor(this, new object());
    processor.Initialize(mode);
  }

  public override int Read(byte[] data, int offset, int length)
  {
    if (Remaining() == 0) {
      Fill();
      // Nothing after a refill means the source and final decode are exhausted, so -1 marks end of
      // stream.
      if (Remaining() == 0) return -1;
    }

    // A read may return fewer bytes than asked with no further fill, e.g. asking 100 with 30
    // decoded bytes left returns 30.
    if (!(length > Remaining())) {
      ArrayHelper.Copy(decoded, position, data, offset, length);
      position += length;
      return length;
    }

    int remaining = Remaining();
    ArrayHelper.Copy(decoded, position, data, offset, remaining);
    position += remaining;
    return remaining;
  }

  public override int Read(byte[] data)
  {
    return Read(data, 0, data.Length);
  }

  public override int ReadByte()
  {
    int read = Read(single, 0, 1);
    // Masking keeps byte values in 0 to 255, apart from the -1 end marker.
    if (read < 0) return read; else return single[0] & 255;
  }

  private int Remaining()
  {
    return available - position;
  }

  public override void Close()
  {
    this.source.Close();
  }

  private void Fill()
  {
    byte[] chunk = new byte[65536];
    // Each refill starts at offset 0; ReceiveData enlarges the decoded buffer when a single fill
    // produces more than it holds.
    available = position = 0;
    // A chunk that decodes to no output leads to another source read.
    while (Remaining() == 0) {
      int read = this.source.Read(chunk);
      if (read > 0) {
        processor.Input(ByteArrayHelper.Slice(chunk, 0, read));
        processor.Decode(false);
      } else {
        // After the final decode has run, later end-of-source reads return with nothing buffered.
        if (finished) return;
        processor.Input((byte[])null);
        processor.Decode(true);
        finished = true;
        return;
      }
    }
  }

  public void ReceiveData(byte[] data)
  {
    if (available + data.Length > decoded.Length) {
      // The new size is the needed size plus the old capacity, e.g. 327680 held and 1000 incoming
      // on a 327680 buffer gives 656360.
      byte[] grown = new byte[available + data.Length + decoded.Length];
      ArrayHelper.Copy(decoded, 0, grown, 0, available);
      decoded = grown;
    }
    ArrayHelper.Copy(data, 0, decoded, available, data.Length);
    available += data.Length;
  }

  public void ReceiveBlock(byte[] data)
  {
  }

  public void ReceiveStatus(int code, string message)
  {
  }
}
}

/*
 * PADDING frames, which are runs of zero bytes.
 */
namespace CloudStorage2
{
  internal sealed class PaddingFrame : QuicFrame
  {
    public int PaddingLength;

    public PaddingFrame()
    {
      this.PaddingLength = 1;
      FrameType = 0;
    }

    public  PaddingFrame(int length)
    {
      PaddingLength = length;
      FrameType = 0;
    }

    public override bool IsAckEliciting()
    {
      return false;
    }

    public override void ReadFrom(VarIntBuffer reader)
    {
      // ParseFrames has already used the first zero as the type byte, so this counts only the
      // zeros after it. The reader is left at the first non-zero byte or at the end.
      int start = (int) reader.GetPosition();
      int position = start;
      while ((position < reader.GetLength()) && (reader.ByteAt( position ) == 0))
        position++;
      reader.SetPosition( position );

      PaddingLength = position - start;
    }

    public override void WriteTo(VarIntBuffer writer)
    {
      // Type 0 is itself a zero byte, so the frame is just PaddingLength zeros with no separate
      // type byte.
      byte[] padding = new byte[PaddingLength];
      for (int i = 0; i < padding.Length; i++)
        padding[i] = 0;

      writer.WriteBytes(padding);
    }

    public override string ToString()
    {
      return "PADDING: (" + PaddingLength + ")";
    }
  } // PaddingFrame
}

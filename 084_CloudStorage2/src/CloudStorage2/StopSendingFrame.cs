/*
 * STOP_SENDING frame: type byte 5, then the stream ID and application error code as varints, read
 * back in the order they are written.
 */
namespace CloudStorage2
{
  internal sealed class StopSendingFrame : QuicFrame
  {

    public long StreamId;
    public long AppErrorCode;

    public StopSendingFrame()
    {
      FrameType = 5;
    }

    public StopSendingFrame(long streamId, long appErrorCode)
    {
      FrameType = 5;
      this.StreamId = streamId;
      this.AppErrorCode = appErrorCode;
    }

    public override void ReadFrom(VarIntBuffer reader)
    {
      StreamId = reader.ReadVarInt();
      AppErrorCode = reader.ReadVarInt();
    }

    public override void WriteTo(VarIntBuffer writer)
    {
      writer.WriteUInt8( 5 );
      writer.WriteVarInt( StreamId );
      writer.WriteVarInt( AppErrorCode );
    }

    public override string ToString()
    {
      return "STOP_SENDING: (StreamId: " + StreamId + ", AppErrorCode: " + AppErrorCode + ")";
    }
  } // StopSendingFrame
}

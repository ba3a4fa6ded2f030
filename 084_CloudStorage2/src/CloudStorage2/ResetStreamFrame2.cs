/*
 * RESET_STREAM frame: type byte 4, then the stream ID, application error code and final size as
 * varints.
 */
namespace CloudStorage2
{
  internal sealed class ResetStreamFrame2 : QuicFrame
  {

    public long StreamId;
    public long AppErrorCode;
    public long FinalSize;

    public ResetStreamFrame2()
    {
      FrameType = 4;
    }

    public ResetStreamFrame2( long streamId, long appErrorCode, long finalSize )
    {
      FrameType = 4;

      this.StreamId = streamId;
      this.AppErrorCode = appErrorCode;
      this.FinalSize = finalSize;
    }

    /// <summary>
    /// Reads the fields in the order WriteTo writes them; ParseFrames has already consumed the type
    /// byte.
    /// </summary>
    public override void ReadFrom(VarIntBuffer reader)
    {
      StreamId = reader.ReadVarInt();
      AppErrorCode = reader.ReadVarInt();
      FinalSize = reader.ReadVarInt();
    }

    public override void WriteTo(VarIntBuffer writer)
    {
      writer.WriteUInt8( 4 );
      writer.WriteVarInt( StreamId );
      writer.WriteVarInt( AppErrorCode );
      writer.WriteVarInt( FinalSize );
    }

    public override string ToString()
    {
      return "RESET_STREAM: (StreamId: " + StreamId + ", AppErrorCode: " + AppErrorCode + ", FinalSize: " + FinalSize + ")";
    }
  } // ResetStreamFrame2
}

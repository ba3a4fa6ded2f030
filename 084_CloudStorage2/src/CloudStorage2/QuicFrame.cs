/*
 * Base class for QUIC frames and the parser that splits a payload into frames. ParseFrames reads
 * one type byte, and CreateFrame picks the subclass and stamps the type. The frame's ReadFrom then
 * reads its body from the same reader, so each ReadFrom must leave the reader at the next frame.
 * Subclasses override ReadFrom, WriteTo and, for frames that need no acknowledgement,
 * IsAckEliciting.
 */
namespace CloudStorage2
{
  internal class QuicFrame
   {
      public int GetFrameType()          { return FrameType;    }

      public virtual bool IsAckEliciting()
      {
         return true;
      }

      public virtual void ReadFrom(VarIntBuffer reader)
      {

      }

      public virtual void WriteTo(VarIntBuffer writer)
      {

      }

      /// <summary>
      /// Costs a full serialization into a scratch buffer on every call.
      /// </summary>
      public virtual int GetEncodedLength()
      {
         VarIntBuffer buffer = new VarIntBuffer();
         WriteTo( buffer );
         return buffer.GetLength();
      }

      /// <summary>
      /// -1 until a constructor or CreateFrame sets it.
      /// </summary>
      protected internal int FrameType = -1;

      public static QuicFrame CreateFrame(int frameType)
      {
         QuicFrame frame = null;

         switch (frameType)
         {
            case  0: frame = new PaddingFrame();     break;
            case  1: frame = new PingFrame();     break;
            // All eight types from 8 to 15 produce a StreamFrame, and the exact type is kept in
            // FrameType.
            case 14:
            case  8:
            case  9:
            case 10:
            case 11:
            case 12:
            case 13:
            case 15:
               frame = new StreamFrame();     break;
            case  2:
            case  3: frame = new AckFrame();     break;
            case  4: frame = new ResetStreamFrame2();     break;
            case  5: frame = new StopSendingFrame();     break;
            case  6: frame = new CryptoFrame();     break;
            case  7: frame = new NewTokenFrame();     break;

            case 16: frame = new MaxDataFrame();     break;
            case 17: frame = new MaxStreamDataFrame();     break;
            case 18:
            case 19: frame = new MaxStreamsFrame();     break;

            case 20: frame = new DataBlockedFrame();     break;
             case 21: frame = new StreamDataBlockedFrame();     break;
            case 22:
            case 23: frame = new StreamsBlockedFrame();     break;

            case 24: frame = new NewConnectionIdFrame();     break;
            case 25: frame = new RetireConnectionIdFrame();     break;

            case 26: frame = new PathChallengeFrame();     break;
            case 27: frame = new PathResponseFrame();     break;
            case 29: frame = new ConnectionCloseFrame(29);    break;
            case 28: frame = new ConnectionCloseFrame(28);    break;

            case 30: frame = new HandshakeDoneFrame();     break;

            // Unknown types yield a plain QuicFrame, whose ReadFrom reads nothing.
            default: frame = new QuicFrame();     break;
         }
         // Overwrites the constructor's value, so types that share a class, such as 2 and 3 or 18
         // and 19, keep the type actually read. AckFrame.ReadFrom depends on this.
         frame.FrameType = frameType;

         return frame;
      }

      public static ObjectList ParseFrames(byte[] data)
      {
         ObjectList frames = new ObjectList();
         VarIntBuffer reader = new VarIntBuffer( data );
         while (reader.Remaining() > 0)
         {
            // The frame type is read as one byte, not as a varint.
            int frameType = (int) reader.ReadByte();
            QuicFrame frame = QuicFrame.CreateFrame( frameType );
            frame.ReadFrom( reader );
            frames.Add( frame );
         }
         return frames;
      }
   } // QuicFrame
}

/*
 * PING frame: only the type byte 1, with no body, and it keeps the inherited ack-eliciting
 * behaviour.
 */
namespace CloudStorage2
{
  internal sealed class PingFrame : QuicFrame
   {
      public PingFrame()
      {
         FrameType = 1;
      }

      public override void WriteTo(VarIntBuffer writer)
      {
         writer.WriteUInt8( 1 );
      }

      public override string ToString()
      {
         return "PING:";
      }
   } // PingFrame
}

/*
 * Reads and writes CRYPTO frames: an offset into the handshake byte stream, then length-prefixed
 * handshake bytes.
 */
namespace CloudStorage2
{
  internal sealed class CryptoFrame : QuicFrame
   {

      public long Offset;
      public byte[] Data;

      public CryptoFrame()
      {
         FrameType = 6;
      }

      public CryptoFrame(long offset, byte[] data)
      {
         FrameType = 6;
         this.Offset = offset;
         this.Data = data;
      }

      public override void ReadFrom(VarIntBuffer reader)
      {
         this.Offset = reader.ReadVarInt();
         long length = reader.ReadVarInt();
         // The length may not exceed the bytes left, so truncated input fails before ReadBytes is
         // called.
         if ((length < 0) || (length > reader.Remaining()))
            throw new CryptoException(-1,  "Failed to decode CRYPTO frame length: " + length);
         Data = reader.ReadBytes( (int) length );
       }

      public override void WriteTo(VarIntBuffer writer)
      {
         writer.WriteUInt8( 6 );
         writer.WriteVarInt( this.Offset );
         // Writes Data's length as a varint, then the bytes.
         writer.WriteBytesWithLength( this.Data );
      }

      public override string ToString()
      {
         return "CRYPTO: (Offset: " + this.Offset + ", Length: " + Data.Length + ")";
      }
   } // CryptoFrame
}

/*
 * Reads and writes NEW_TOKEN frames, which hold a single length-prefixed token.
 */
namespace CloudStorage2
{
  internal sealed class NewTokenFrame : QuicFrame
   {
      public byte[]    Token;


      public NewTokenFrame()
      {
         FrameType = 7;
      }

      public override void ReadFrom(VarIntBuffer reader)
      {
         long encodedLength = reader.ReadVarInt();
         // Rejects negative or oversize lengths before casting to int and reading.
         if ((encodedLength < 0) || (encodedLength > reader.Remaining()))
            throw new CryptoException(-1,  "Failed to decode NEW_TOKEN frame length: " + encodedLength);
         int length = (int) encodedLength;
         Token = reader.ReadBytes(length);
      }

      public override void WriteTo(VarIntBuffer writer)
      {
         writer.WriteUInt8( 7 );
         writer.WriteBytesWithLength( Token );
      }

      public override string ToString()
      {
         // Prints the whole token as hex.
         return "NEW_TOKEN: (TokenLen: " + Token.Length + ", Token: " + HexEncoder.ToHexString( Token ) + ")";
      }
   } // NewTokenFrame
}

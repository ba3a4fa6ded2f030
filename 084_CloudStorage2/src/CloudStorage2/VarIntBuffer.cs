/*
 * Adds QUIC variable-length integers to ByteReader. The top two bits of the first byte give the
 * total length of 1, 2, 4 or 8 bytes, and the remaining bits hold the value big-endian, so values
 * range from 0 to 2^62 - 1. Frames use WriteVarInt and ReadVarInt for fields and
 * WriteBytesWithLength for byte strings. The length-prefixed forms add a varint that states the
 * encoded size before the value.
 */
namespace CloudStorage2
{
  internal sealed class VarIntBuffer : ByteReader
   {
      public VarIntBuffer() : base( )
      {
      }

      public VarIntBuffer(byte[] data) : base( data )
      {
      }

      /// <summary>
      /// Limits are 63 → 1, 16383 → 2, 1073741823 → 4 and 2^62 - 1 → 8. Larger values return -1 and
      /// negatives throw.
      /// </summary>
      public static int GetVarIntLength(long value)
      {
         if (value < 0)
            throw new CryptoException(-1,  "Failed to write variable length integer: " + value);

         if (!(value > 63))
            return 1;
         else
         if (!(value > 16383))
            return 2;
         else
         if (!(value > 1073741823))
            return 4;
         else
         if (!(value > 4611686018427387903))
            return 8;

            return -1;
      }

      public void WriteVarInt(long value)
      {
         if ((value >= 0) && (!(value > 63)))
         {
            AppendByte( (byte) value );
         }
         else
         if ((value >= 0) && (!(value > 16383)))
         {
            // Example: 300 is 0x012C and is written as 0x41 0x2C, where 0x40 marks the two-byte
            // form.
            WriteUInt8(( 0xff &( (int) value ) >> 8) | 0x40);
            WriteUInt8( 0xff & (int) value );
         }
         else
         if ((value >= 0) && (!(value > 1073741823)))
         {
            // 0x80 marks the four-byte form.
            WriteUInt8( (int) (( value>>24) & 0xff) | 0x80 );
            WriteUInt8( (int) (( value>>16) & 0xff) );
            WriteUInt8( (int) (( value>>8) & 0xff) );
            WriteUInt8( (int) (value & 0xff) );
         }
         else
         if ((value >= 0) && (!(value > 4611686018427387903)))
         {
            // 0xC0 marks the eight-byte form.
            WriteUInt8( (int) (( value>>56) & 0xff) | 0xc0 );
            WriteUInt8( (int) (( value>>48) & 0xff) );
            WriteUInt8( (int) (( value>>40) & 0xff) );
            WriteUInt8( (int) (( value>>32) & 0xff) );
            WriteUInt8( (int) (( value>>24) & 0xff) );
            WriteUInt8( (int) (( value>>16) & 0xff) );
            WriteUInt8( (int) (( value>>8) & 0xff) );
            WriteUInt8( (int) (value & 0xff) );
         }
         else
         {
            throw new CryptoException(-1,  "Failed to write variable length integer.");
         }
      }

      public void WriteLengthPrefixedVarInt(long value)
      {
         // The length is written as a varint itself, so 300 becomes 0x02 0x41 0x2C.
         int length = 8;

         if ((value >= 0) && (!(value > 63)))
            length = 1;
         else
         if ((value >= 0) && (!(value > 16383)))
            length = 2;
         else
         if ((value >= 0) && (!(value > 1073741823)))
            length = 4;
         else
         if ((value >= 0) && (!(value > 4611686018427387903)))
            length = 8;
         else
            throw new CryptoException(-1,  "Invalid variable length integer.");

         WriteVarInt( length );
         WriteVarInt( value );
      }

      public long ReadVarIntWithLength(int[] lengthOut)
      {
         long value = 0xff & ReadByte();
         // The top two bits select 1 << 0 to 3, that is 1, 2, 4 or 8 bytes. Example: 0x41 gives
         // length 2, and with the next byte 0x2C the result is (0x01 << 8) | 0x2C = 300.
         int length = 1 << (((int) value & 0xc0) >> 6);
         value &= 0x3f;

         if ((lengthOut != null) && (lengthOut.Length != 0))
            lengthOut[0] = length;

         if (length == 1)
            return value;
         else
         if (length == 2)
            return (value << 8) | (0xff & ReadByte());
         else
         if (length == 4)
            return (value << 24) | ReadUInt24();
         else
         if (length == 8)
            return (value<<56) | ReadInteger(7);
         else
         throw new CryptoException(-1,  "Failed to decode variable length integer.");
      }

      public long ReadVarInt()
      {
         return ReadVarIntWithLength(null);
      }

      public long ReadLengthAndVarInt()
      {
         int expectedLength = (int) ReadVarInt();
         int[] actualLength = new int[1];
         long value = ReadVarIntWithLength(actualLength);
         // Rejects input whose stated length differs from the encoding actually found; this is the
         // reader for WriteLengthPrefixedVarInt.
         if (expectedLength != actualLength[0])
            throw new CryptoException(-1,  "Failed to decode length and variable length integer.");
         return value;
      }

      public void WriteVarIntPair(long first, long second)
      {
         WriteVarInt(first);
         // Only the second value gets a length prefix.
         this.WriteLengthPrefixedVarInt(second);
      }

      public void WriteBytesWithLength(byte[] bytes)
      {
         WriteVarInt( bytes.Length );
         // An empty array writes just a zero length.
         if (bytes.Length != 0)
            WriteBytes(bytes);
      }

      public override void Reset()
      {
         // Clears both the read position and the content length, so the buffer reads as empty.
         ReadOffset = 0;
         ContentLength = 0;
      }

   } // VarIntBuffer
}

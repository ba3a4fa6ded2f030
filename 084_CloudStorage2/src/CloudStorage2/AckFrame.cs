/*
 * Decodes and encodes QUIC ACK frames, keeping acknowledged packet numbers in AckRanges as
 * inclusive [smallest, largest] pairs ordered from the highest range down. ReadFrom turns the wire
 * form (largest, delay, range count, first range, then gap/length pairs) into absolute pairs.
 * WriteTo turns the pairs back into gaps and lengths. CountRangesThatFit, ContainsPacket and
 * GetLargestAcked all read the same pair layout.
 */
namespace CloudStorage2
{
  internal sealed class AckFrame : QuicFrame
   {

      public int AckDelay;
      /// <summary>
      /// Pair i sits at indexes 2i (smallest) and 2i+1 (largest), so pair 0 holds the largest
      /// acknowledged packet.
      /// </summary>
      public long[] AckRanges    = null;

      public AckFrame()
      {
         FrameType = 2;
      }

      public override bool IsAckEliciting()
      {
         return false;
      }

      public override void ReadFrom(VarIntBuffer reader)
      {
         long largest = reader.ReadVarInt();
         AckDelay = (int) reader.ReadVarInt();
         long encodedRangeCount = reader.ReadVarInt();
         int firstRange = (int) reader.ReadVarInt();

         // Each extra range needs at least two bytes, a gap and a length varint of one byte or
         // more. A count above half the remaining bytes cannot fit and is rejected before the
         // array is sized.
         if ((encodedRangeCount < 0) || (encodedRangeCount > reader.Remaining() / 2))
            throw new CryptoException(-1,  "Failed to decode ACK range count: " + encodedRangeCount);

         int rangeCount = (int) encodedRangeCount;

         AckRanges = new long[2 + 2 * rangeCount];

         long smallest = (long) (largest - firstRange);
         AckRanges[0] = (long) smallest;
         AckRanges[1] = (long) largest;

         // Example: largest 10 and first range 2 give [8,10]. A following gap 1 and length 3 give
         // largest = 8 - 1 - 2 = 5 and smallest = 5 - 3 = 2, so the next pair is [2,5].
         for (int i = 1; !(i > rangeCount); i++)
         {
            int gap    = (int) reader.ReadVarInt();
            int length = (int) reader.ReadVarInt();
            largest = smallest - (long) gap - 2;
            smallest = (long) (largest - length);
            AckRanges[i * 2] = (long) smallest;
            AckRanges[i * 2 + 1] = (long) largest;
         }
         // CreateFrame sets the wire type after construction, so an ACK read as type 3 reads three
         // more varints here and drops them.
         if (FrameType == 3)
         {
            reader.ReadVarInt();
            reader.ReadVarInt();
            reader.ReadVarInt();
         }
      }

      public override void WriteTo(VarIntBuffer writer)
      {
         // Always written as type 2, without the three extra fields of type 3.
         writer.WriteUInt8( 2 );
         writer.WriteVarInt( AckRanges[1] );
         writer.WriteVarInt( AckDelay );
         writer.WriteVarInt( AckRanges.Length / 2 - 1 );
         writer.WriteVarInt( (int) (AckRanges[1] - AckRanges[0]) );

         for (int i = 2; i < AckRanges.Length; i += 2)
         {
            // Inverse of the decode step: with [8,10] then [2,5], gap = 8 - 5 - 2 = 1 and length =
            // 5 - 2 = 3.
            long gap = AckRanges[i - 2] - AckRanges[i + 1] - 2;
            long length = AckRanges[i + 1] - AckRanges[i];
            writer.WriteVarInt( (long) gap );
            writer.WriteVarInt( (long) length );
         }
      }

      public override string ToString()
      {
         string ranges = "";

         if (AckRanges.Length > 0)
         {
            for (int i = 0; i < AckRanges.Length; i += 2)
            {
               ranges = ranges + "[" + AckRanges[i] + "," + AckRanges[i+1] + "] ";
            }
         }

         return "ACK: (AckDelay: "+ AckDelay +", AckRangeCount:" + (AckRanges.Length/2) + ", AckRanges:" + ranges + ")";
      }

      /// <summary>
      /// Adds the encoded size range by range and returns how many ranges, the first included, come
      /// before the size reaches 1200. The range that crosses the limit is not counted.
      /// </summary>
      public static int CountRangesThatFit(long[] ranges, long ackDelay)
      {
         int size = 1 + VarIntBuffer.GetVarIntLength( ranges[1] ) + VarIntBuffer.GetVarIntLength( ackDelay ) + 8 + VarIntBuffer.GetVarIntLength( (int) (ranges[1] - ranges[0]) );
         int count  = 1;
         for (int i = 2; i < ranges.Length; i += 2)
         {
            long gap = ranges[i - 2] - ranges[i + 1] - 2;
            long length = ranges[i + 1] - ranges[i];
            size += VarIntBuffer.GetVarIntLength( gap );
            size += VarIntBuffer.GetVarIntLength( length );

            if (size >= 1200)
            {
               break;
            }
            count++;
         }

         return count;
      }

      public long GetLargestAcked()
      {
         return AckRanges[1];
      }

      /// <summary>
      /// Delay 8 with exponent 3 gives 8000 / 8 = 1000. ScaleDelayFromMs reverses it: 1000 with
      /// exponent 3 gives 8000 / 1000 = 8.
      /// </summary>
      public static long ScaleDelayToMs(long delay, int exponent)
      {
         return (long) (delay * 1000) / (1 << exponent);
      }

      public static long ScaleDelayFromMs(long delay, int exponent)
      {
         return (long) (delay * (1 << exponent)) / 1000;
      }

      /// <summary>
      /// Ranges descend, so a packet number above a range's high end cannot lie in any later range,
      /// and the search stops with false.
      /// </summary>
      public bool ContainsPacket(long packetNumber)
      {
         for (int i = 0; i < AckRanges.Length; i += 2)
         {
            long low = AckRanges[i];
            long high = AckRanges[i + 1];

            if (packetNumber >= low && !(packetNumber > high))
                return true;

            if (packetNumber > high)
                return false;
         }
         return false;
      }
   } // AckFrame
}

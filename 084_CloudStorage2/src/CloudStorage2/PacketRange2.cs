/*
 * An inclusive span of packet numbers linked into RangeSet's list; Length counts both ends, so 3
 * to 5 gives 3.
 */
namespace CloudStorage2
{
	internal sealed class PacketRange2
	{
		public PacketRange2(long packetNumber)
		{
			this.Start = packetNumber;
			this.End = packetNumber;
		}

		public PacketRange2(long start, long end)
		{
			this.Start = start;
			this.End = end;
		}

		public long Length()
		{
			return this.End - this.Start + 1L;
		}

		public long Start = -1L;

		public long End = -1L;

		public PacketRange2 Previous = null;

		public PacketRange2 Next = null;
	}
}

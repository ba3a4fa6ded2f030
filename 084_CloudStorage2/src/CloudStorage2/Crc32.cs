namespace CloudStorage2
{
	/// <summary>CRC-32 (IEEE 802.3, as GZIP uses it) over the bytes given so far.</summary>
	internal sealed class Crc32
	{
		private static readonly uint[] table = MakeTable();
		private uint crc = 0xFFFFFFFF;

		private static uint[] MakeTable()
		{
			uint[] t = new uint[256];
			for (uint n = 0; n < 256; n++)
			{
				uint c = n;
				for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
				t[n] = c;
			}
			return t;
		}

		/// <summary>Adds the bytes to the checksum.</summary>
		public void Update(byte[] buffer, int offset, int count)
		{
			for (int i = 0; i < count; i++) crc = table[(crc ^ buffer[offset + i]) & 0xFF] ^ (crc >> 8);
		}

		/// <summary>The checksum of the bytes so far.</summary>
		public long Value()
		{
			return (long)(crc ^ 0xFFFFFFFF);
		}
	}
}

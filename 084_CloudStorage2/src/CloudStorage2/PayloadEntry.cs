namespace CloudStorage2
{
	/// <summary>
	/// One AV_PAIR of the NTLM target information: a 16-bit id, a 16-bit length and the value,
	/// all little-endian. Id 0 (MsvAvEOL) ends the list.
	/// </summary>
	internal sealed class PayloadEntry
	{
		public int Tag = 0;
		public byte[] Data = CryptoBase.EmptyBytes;

		public PayloadEntry()
		{
		}

		public PayloadEntry(int tag, byte[] data)
		{
			Tag = tag;
			Data = data ?? CryptoBase.EmptyBytes;
		}

		/// <summary>Reads the next pair from the buffer.</summary>
		public PayloadEntry(ByteReader reader)
		{
			Tag = ReadUInt16(reader);
			int length = ReadUInt16(reader);
			Data = reader.ReadBytes(length);
		}

		private static int ReadUInt16(ByteReader reader)
		{
			byte[] b = reader.ReadBytes(2);
			return b[0] | (b[1] << 8);
		}

		/// <summary>The pair as it stands in the message.</summary>
		public byte[] Serialize()
		{
			byte[] result = new byte[4 + Data.Length];
			result[0] = (byte)Tag;
			result[1] = (byte)(Tag >> 8);
			result[2] = (byte)Data.Length;
			result[3] = (byte)(Data.Length >> 8);
			System.Array.Copy(Data, 0, result, 4, Data.Length);
			return result;
		}
	}
}

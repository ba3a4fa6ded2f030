namespace CloudStorage2
{
	/// <summary>
	/// The GSS channel bindings structure whose MD5 hash NTLM sends: initiator and acceptor
	/// address types and addresses (all empty here), then the length of the application data
	/// and the data, numbers as 32-bit little-endian.
	/// </summary>
	internal sealed class BundledPacket
	{
		public int InitiatorType = 0;
		public byte[] Initiator = CryptoBase.EmptyBytes;
		public int AcceptorType = 0;
		public byte[] Acceptor = CryptoBase.EmptyBytes;
		public byte[] Footer = CryptoBase.EmptyBytes;

		public byte[] Serialize()
		{
			System.IO.MemoryStream output = new System.IO.MemoryStream();
			WriteInt(output, InitiatorType);
			WriteBlock(output, Initiator);
			WriteInt(output, AcceptorType);
			WriteBlock(output, Acceptor);
			WriteBlock(output, Footer);
			return output.ToArray();
		}

		private static void WriteInt(System.IO.MemoryStream output, int value)
		{
			for (int i = 0; i < 4; i++) output.WriteByte((byte)(value >> (8 * i)));
		}

		private static void WriteBlock(System.IO.MemoryStream output, byte[] data)
		{
			data = data ?? CryptoBase.EmptyBytes;
			WriteInt(output, data.Length);
			output.Write(data, 0, data.Length);
		}
	}
}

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
			ByteWriter output = new ByteWriter();
			output.WriteUInt32(InitiatorType);
			WriteBlock(output, Initiator);
			output.WriteUInt32(AcceptorType);
			WriteBlock(output, Acceptor);
			WriteBlock(output, Footer);
			return output.ToArray();
		}

		private static void WriteBlock(ByteWriter output, byte[] data)
		{
			data = data ?? CryptoBase.EmptyBytes;
			output.WriteUInt32(data.Length);
			output.WriteBytes(data);
		}
	}
}

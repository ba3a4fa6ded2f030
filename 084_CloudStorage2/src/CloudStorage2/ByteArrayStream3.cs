using System.IO;

namespace CloudStorage2
{
	/// <summary>
	/// A ContentStream that reads a byte array, e.g. a request body held in memory.
	/// </summary>
	internal sealed class ByteArrayStream3 : ContentStream
	{
		public ByteArrayStream3() : this(CryptoProviderBase.emptyBytes)
		{
		}

		public ByteArrayStream3(byte[] data) : base(new MemoryStream(data ?? CryptoProviderBase.emptyBytes, false))
		{
		}
	}
}

using System.IO;

namespace CloudStorage2
{
	/// <summary>A stream of the older generation that reads a byte array, e.g. a request body held in memory.</summary>
	internal sealed class ByteArrayStream : StreamAdapter
	{
		public ByteArrayStream(byte[] data) : base(new MemoryStream(data ?? CryptoBase.EmptyBytes, false))
		{
		}
	}
}

// Stand-in for the macOS Foundation byte buffer: a managed byte array.
using System.IO;

namespace Foundation
{
	public partial class NSData : NSObject
	{
		readonly byte[] bytes;

		protected NSData(byte[] bytes)
		{
			this.bytes = bytes;
		}

		public static NSData FromArray(byte[] buffer)
		{
			return new NSData((byte[])buffer.Clone());
		}

		public Stream AsStream()
		{
			return new MemoryStream(bytes, false);
		}

		public byte[] ToArray()
		{
			return (byte[])bytes.Clone();
		}
	}
}

using System.IO;

namespace CloudStorage2
{
	/// <summary>A stream of the older generation that collects what is written in memory.</summary>
	internal sealed class ByteArrayOutputStream : StreamAdapter
	{
		public ByteArrayOutputStream() : base(new MemoryStream())
		{
		}

		private MemoryStream Memory { get { return (MemoryStream)UnderlyingStream; } }

		public byte[] ContentBytes() { return Memory.ToArray(); }
		public byte[] ToArray() { return Memory.ToArray(); }
		public long GetLength() { return Memory.Length; }
		public int ByteCount() { return (int)Memory.Length; }
		public void Reset() { Memory.SetLength(0); }
		public void Clear() { Reset(); }

		public override void Close()
		{
		}
	}
}

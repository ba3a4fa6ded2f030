using System.IO;

namespace CloudStorage2
{
	/// <summary>Buffered writing over another older-generation stream; closing flushes and closes it.</summary>
	internal sealed class BufferedFileWriter : StreamAdapter
	{
		public BufferedFileWriter(StreamAdapter inner) : base(new BufferedStream((Stream)inner, 65536))
		{
		}
	}

	/// <summary>Buffered reading over another older-generation stream (a file being sent or parsed).</summary>
	internal sealed class StreamWrapper : StreamAdapter
	{
		public StreamWrapper(StreamAdapter inner) : base(new BufferedStream((Stream)inner, 65536))
		{
		}
	}
}

using System;
using System.IO;

namespace CloudStorage2
{
	/// <summary>
	/// A local file opened for reading as an older-generation stream (uploads, hashes, parsers and
	/// key files read through it); ContentStream's FileChunkReader is the newer generation's.
	/// </summary>
	internal sealed class FileEncryptor : StreamAdapter
	{
		public FileEncryptor(string path) : base(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
		{
		}

		public FileEncryptor(LocalFile file) : this(file.GetPath())
		{
		}

		public long Length() { return UnderlyingStream.Length; }

		// Reads exactly count bytes, or throws when the file ends first.
		public void ReadFully(byte[] buffer, int offset, int count)
		{
			while (count > 0)
			{
				int read = Read(buffer, offset, count);
				if (read <= 0) throw new EndOfStreamException();
				offset += read;
				count -= read;
			}
		}
	}
}

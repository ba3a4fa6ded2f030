using System.IO;

namespace CloudStorage2
{
	/// <summary>
	/// A local file opened for writing as an older-generation stream (downloads, decrypted output,
	/// temp files, session records); a new file replaces an existing one unless append is asked.
	/// </summary>
	internal sealed class FileWriteStream : StreamAdapter
	{
		public FileWriteStream(string path) : this(path, false, FileShare.Read)
		{
		}

		public FileWriteStream(LocalFile file) : this(file.GetPath())
		{
		}

		public FileWriteStream(string path, bool append, FileShare share) : base(new FileStream(path, append ? FileMode.Append : FileMode.Create, FileAccess.Write, share))
		{
		}
	}
}

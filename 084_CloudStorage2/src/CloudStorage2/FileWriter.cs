using System.IO;
using System.Threading.Tasks;

namespace CloudStorage2 {
	/// <summary>
	/// A file opened for writing at a position ("w": created when missing, kept otherwise): the
	/// transfer engines write downloads through it, also from an offset when a download resumes.
	/// </summary>
	internal sealed class FileWriter {
		private FileStream stream;

		public FileWriter(string path, string mode) {
			stream = new FileStream(path, mode == "r" ? FileMode.Open : FileMode.OpenOrCreate, mode == "r" ? FileAccess.Read : FileAccess.ReadWrite, FileShare.Read);
		}

		/// <summary>
		/// Cuts (or extends) the file to the length.
		/// </summary>
		public void SetLength(long length) { stream.SetLength(length); }

		/// <summary>
		/// Moves the write position to the offset.
		/// </summary>
		public void Seek(long offset) { stream.Seek(offset, SeekOrigin.Begin); }

		public void Write(byte[] data, int offset, int count) { stream.Write(data, offset, count); }
		public void WriteBytes(byte[] data, int offset, int count) { Write(data, offset, count); }
		public void WriteAll(byte[] data) { Write(data, 0, data.Length); }
		public async Task WriteAsync(byte[] data, int offset, int count) { await stream.WriteAsync(data, offset, count); }

		public void Close() {
			if (stream != null) stream.Dispose();
			stream = null;
		}
		public void CloseFile() { Close(); }
		public void Release() { Close(); }
	}
}

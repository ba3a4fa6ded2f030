/*
 * Splits written bytes across a numbered series of files and reads such a series back as one
 * stream. A run of '?' in the file name, after its first character, is replaced by a zero-padded
 * counter: "log??.dat" gives log00.dat, log01.dat and so on. The writer opens the next part once
 * maxSize bytes have gone to the current one. The reader steps through the same names, moving on
 * when the open part has no bytes available, and ends the series when opening a later part throws
 * IOException.
 */
namespace CloudStorage2 {
	using System.IO;
	using System;
	using System.Drawing.Drawing2D;
	using System.Drawing.Text;
	using System.Drawing.Design;
	using System.Windows.Forms;
	using System.IO.Compression;
	using System.Text;
	using System.Runtime.CompilerServices;

	internal sealed class RollingFileWriter2 : StreamAdapter {
		/// <summary>
		/// The part open now; OpenNextFile replaces it each time the size limit is reached.
		/// </summary>
		internal StreamAdapter writer = null;
		private bool overwrite = false;
		private string fileNamePattern = "";
		/// <summary>
		/// Zero turns rolling off. The constructor sets it only when the name holds a '?' after its
		/// first character.
		/// </summary>
		private long maxFileSize = 0;
		/// <summary>
		/// Bytes sent to the current part; reset whenever a new part opens.
		/// </summary>
		private long bytesWritten = 0;
		/// <summary>
		/// Counter for the next part name, incremented after each patterned open.
		/// </summary>
		private int fileIndex = 0;

		public RollingFileWriter2(string fileName, long maxSize, bool overwriteExisting) {
			// The first part opens right away, so a create failure or an existing-file refusal
			// surfaces from the constructor.
			maxFileSize = maxSize > 0 && fileName.IndexOf("?", System.StringComparison.Ordinal) > 0 ? maxSize : 0; fileNamePattern = fileName; overwrite = overwriteExisting; this.OpenNextFile(fileName);
		}

		private void OpenNextFile(string fileName) {
			bool exists;
			try {
				if (writer != null) writer.Close();
			}
			catch (System.IO.IOException) { throw new CryptoException(304, "Error closing file \"" + fileName + "\"."); }

			bytesWritten = 0;
			// Only a run of '?' after the first character is replaced; a name starting with '?' or
			// without one is used as given and never rolls.
			if (maxFileSize > 0 && fileName.IndexOf("?", System.StringComparison.Ordinal) > 0) {
				int start = fileName.IndexOf("?", System.StringComparison.Ordinal);
				int count = 0;
				for (int i = start; i < fileName.Length; i++) {
					if (fileName[i] == '?') count++;
					else break;
				}
				// Left-padded with zeros to the width of the '?' run, so index 7 with "???" gives
				// "007". An index with more digits than the run is used in full, so 100 with "??"
				// gives "100".
				string index = fileIndex.ToString() ?? "";
				for (; count > index.Length; index = "0" + index) { }
				fileName = ByteArrayHelper.SubstringBetween(fileName, 0, start) + index + ByteArrayHelper.SubstringStartingAt(fileName, start + count);
				fileIndex++;
			}

			exists = new LocalFile(fileName).M();
			if (!overwrite & exists) throw new CryptoException(8, "File \"" + fileName + "\" exists and Overwrite is set to false.");
			try {
				writer = new BufferedFileWriter(new FileWriteStream(fileName));
			}
			catch (System.IO.IOException) {
				throw new CryptoException(3, "Cannot create file \"" + fileName + "\".");
			}
		}

		/// <summary>
		/// Text is encoded with the system default encoding, so the byte count, and where a part
		/// boundary falls, depend on that encoding.
		/// </summary>
		public override void Write(string text) { Write(ByteArrayHelper.DefaultEncoding().GetBytes(text)); }

		public override void Write(long value) { WriteByte((int)value); }

		public override void Write(char value) { WriteByte((int)value); }

		public override void Write(byte[] buffer) { WriteBlock(buffer, 0, buffer.Length); }

		public override void WriteBlock(byte[] buffer, int offset, int length) {
			if (buffer == null) { throw new System.NullReferenceException(); } else if (offset < 0 || offset > buffer.Length || length < 0 || offset + length > buffer.Length || offset + length < 0) {
				throw new System.Exception();
			} else if (length == 0) { return; }

			while (length > 0) {
				int chunk = length;
				// With rolling on, each chunk is capped at the room left in the current part, so
				// one block can span several parts: 250 bytes with maxSize 100, starting on an
				// empty part, put 100, 100 and 50.
				if (maxFileSize > 0) chunk = (int)Math.Min(length, maxFileSize - bytesWritten);
				writer.WriteBlock(buffer, offset, chunk);
				offset += chunk; length -= chunk;
				bytesWritten += chunk;
				// The next part opens as soon as this one fills, before any further byte arrives.
				if (maxFileSize > 0 && bytesWritten >= maxFileSize) this.OpenNextFile(fileNamePattern);
			}
		}

		public override void Flush() { writer.Flush(); }

		public override void Close() { writer.Close(); }

		public override void WriteByte(int value) {
			// WriteByte rolls before writing instead, so a full part can stay open until the next
			// byte comes.
			if (maxFileSize > 0 && bytesWritten >= maxFileSize) this.OpenNextFile(fileNamePattern);
			try {
				writer.WriteByte(value);
			}
			catch (System.IO.IOException) { throw new CryptoException(3, "Cannot create file \"" + fileNamePattern + "\"."); }
			bytesWritten++;
		}

		/// <summary>
		/// Counter for the next name, one past the part now open when rolling is on.
		/// </summary>
		public int CurrentFileIndex() { return fileIndex; }
	}
}

namespace CloudStorage2 {
	using System.IO;
	using System;
	using System.Drawing.Drawing2D;
	using System.Drawing.Text;
	using System.Drawing.Design;
	using System.Windows.Forms;
	using System.IO.Compression;
	using System.Text;
	using System.Runtime.CompilerServices;

	internal sealed class RollingFileReader2 : StreamAdapter {
		private StreamAdapter reader;
		private string fileNamePattern = "";
		/// <summary>
		/// Set for a patterned name; cleared when a later part cannot be opened, which ends the
		/// series.
		/// </summary>
		private bool multiFile = false;
		private int fileIndex = 0;

		public RollingFileReader2(string fileName) { fileNamePattern = fileName; OpenNextFile(fileName); }

		private void OpenNextFile(string fileName) {
			bool exists;
			try {
				if (reader != null) reader.Close();
			}
			catch (System.IO.IOException) { throw new CryptoException(304, "Error closing file \"" + fileName + "\"."); }

			if (fileName.IndexOf("?", System.StringComparison.Ordinal) > 0) {
				multiFile = true;
				int start = fileName.IndexOf("?", System.StringComparison.Ordinal);
				int count = 0;
				for (int i = start; i < fileName.Length; i++) {
					if (fileName[i] == '?') count++;
					else break;
				}
				string index = fileIndex.ToString() ?? "";
				for (; count > index.Length; index = "0" + index) { }
				fileName = ByteArrayHelper.SubstringBetween(fileName, 0, start) + index + ByteArrayHelper.SubstringStartingAt(fileName, start + count);
				fileIndex++;
			}

			exists = new LocalFile(fileName).M();
			// fileIndex has already been incremented for a patterned name, so the first part of a
			// series is at index 1 here and a name without '?' stays at 0.
			if (fileIndex <= 1 && !exists) throw new CryptoException(4, "File \"" + fileName + "\" does not exist.");
			try {
				reader = new StreamWrapper(new FileEncryptor(fileName));
			}
			catch (System.IO.IOException) {
				// A failure on a later part ends the series quietly. reader becomes null, so
				// ReadByte returns -1 and Available returns 0, and the counter steps back.
				if (fileIndex > 1) { reader = null; multiFile = false; fileIndex--; }
				else throw new CryptoException(4, "Cannot open file \"" + fileName + "\" for reading.");
			}
		}

		public override int ReadByte() {
			// The next part opens only when the current one reports zero bytes available.
			if (multiFile && Available() == 0) OpenNextFile(fileNamePattern);
			return (reader == null ? (-1) : reader.ReadByte());
		}

		public override int Read(byte[] buffer) { return ReadBlock(buffer, 0, buffer.Length); }

		/// <summary>
		/// Returns -1 only when not even the first byte can be read; otherwise it returns the count
		/// read, which may fall short at the end of the series. An IOException after the first byte
		/// ends the read with the bytes read so far.
		/// </summary>
		public override int ReadBlock(byte[] buffer, int offset, int length) {
			int value;
			int count;
			if (buffer == null) { throw new System.NullReferenceException(); } else if (offset < 0 || offset > buffer.Length || length < 0 || offset + length > buffer.Length || offset + length < 0) {
				throw new System.Exception();
			} else if (length == 0) { return 0; }

			value = ReadByte();
			if (value == (-1)) return (-1);
			buffer[offset] = (byte)value;
			count = 1;
			try {
				for (; count < length; count++) {
					value = ReadByte();
					if (value == (-1)) break;
					if (buffer != null) { buffer[offset + count] = (byte)value; }
				}
			}
			catch (System.IO.IOException) { }
			return count;
		}

		/// <summary>
		/// Seeks within the current part only, not across the series.
		/// </summary>
		public override long Seek(long position) { return reader.Seek(position); }

		public override int Available() {
			// Calling Available can itself open the next part once the current one is drained.
			if (multiFile && reader.Available() == 0) OpenNextFile(fileNamePattern);
			return (reader == null ? 0 : reader.Available());
		}

		public override void Close() { if (reader != null) { reader.Close(); } }

		public override bool CanRead() { return reader.CanRead(); }

		/// <summary>
		/// One past the part now open for a patterned name, and 0 for a plain name.
		/// </summary>
		public int CurrentFileIndex() { return fileIndex; }
	}
}

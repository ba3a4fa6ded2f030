/*
 * Writes bytes to a file and, given a positive size limit and a '?' run in the name, rolls over to
 * the next numbered file once the current one reaches that limit. OpenNextFile closes the current
 * stream, resets the byte count, fills the wildcard run with the zero-padded rolloverCount, and
 * opens a buffered writer. If overwrite is false and exists is true for the generated name, it
 * throws instead. Each write path tracks bytesWritten so that it can decide when to roll over.
 */
using System;

namespace CloudStorage2
{
	internal sealed class RollingFileWriter : ContentStream
	{
		internal ContentStream InnerStream = null; //file stream
		private bool overwrite = false; //is overwrite enabled?
		private string fileName = ""; //file name, needed for rollover
		private long sizeLimit = 0L; //file size limit, for rollover
		private long bytesWritten = 0L; //bytes written to file, reset at rollover
		private int rolloverCount = 0; //restart/rollover count
		public RollingFileWriter(string fileName, long sizeLimit, bool overwrite)
		{
			// The limit is kept only when the name has a wildcard after its first character;
			// otherwise it is zero, and a single file grows without bound.
			this.sizeLimit = sizeLimit > 0L && fileName.IndexOf("?", System.StringComparison.Ordinal) > 0 ? sizeLimit : 0L; //file size limit, for rollover
			this.fileName = fileName;
			this.overwrite = overwrite;
			OpenNextFile(fileName);
		}
		private void OpenNextFile(string b)
		{
			try
			{
				if (InnerStream != null)
				{
					InnerStream.Close();
				}
			}
			catch (System.IO.IOException)
			{
				throw new CodecException(304, "Error closing file \"" + b + "\".");
			}
			bytesWritten = 0L;
			bool exists;
			if (sizeLimit > 0L && b.IndexOf("?", System.StringComparison.Ordinal) > 0)
			{
				//filename rollover
				int fnind = b.IndexOf("?", System.StringComparison.Ordinal);
				int wild_i = 0;
				int i;
				for (i = fnind; i < b.Length; i++)
				{
					if (b[i] == '?')
					{
						wild_i++;
					}
					else
					{
						break;
					}
				}
				string ri = rolloverCount.ToString() ?? "";
				while (wild_i > ri.Length)
				{
					ri = "0" + ri;
				}
				b = StringUtil.Slice(b, 0, fnind) + ri + StringUtil.TextFrom(b, fnind + wild_i);
				rolloverCount++;
			}
			exists = new LocalFileInfo(b).G();
			// Checked for every generated name, so a series stops with an exception at the first
			// existing file when overwriting is off.
			if (!overwrite & exists)
			{
				throw new CodecException(8, "File \"" + b + "\" exists and Overwrite is set to false.");
			}
			try
			{
				InnerStream = new BufferedOutputStream(new FileChunkWriter(b)); //file stream
			}
			catch (System.IO.IOException)
			{
				throw new CodecException(3, "Cannot create file \"" + b + "\".");
			}
		}
		public override void Write(string b)
		{
			Write(StringUtil.DefaultEncoding().GetBytes(b));
		}

		public override void Write(long b)
		{
			// The long and char overloads narrow to int and go through the single-byte path.
			Write((int) b);
		}
		public override void Write(char b)
		{
			Write((int) b);
		}
		public override void Write(byte[] b)
		{
			Write(b, 0, b.Length);
		}
		public override void Write(byte[] buffer, int offset, int count)
		{
			if (buffer == null)
			{
				throw new System.NullReferenceException();
			}
			if (!(offset >= 0 && offset <= buffer.Length && count >= 0 && offset + count <= buffer.Length) || offset + count < 0)
			{
				throw new System.Exception();
			}
			if (count == 0)
			{
				return;
			}
			else
			{
				// Splits the data at file boundaries. With a limit of 100, 90 bytes already
				// written and 25 to write, 10 bytes finish the current file, a new file opens, and
				// the remaining 15 go into it.
				while (count > 0) //loop handles rollover
				{
					int msz = count;
					if (sizeLimit > 0L)
					{
						msz = (int) System.Math.Min(count, sizeLimit - bytesWritten);
					}
					InnerStream.Write(buffer, offset, msz);
					offset += msz;
					count -= msz;
					bytesWritten += msz;
					// Rolling over right after the limit is reached means a write that ends
					// exactly on the boundary opens the next, possibly empty, file.
					if (sizeLimit > 0L && !(bytesWritten < sizeLimit))
					{
						OpenNextFile(fileName);
					}
				}
			}
		}
		public override async System.Threading.Tasks.Task WriteAsync(byte[] buffer, int offset, int count, System.Threading.CancellationToken cancellationToken)
		{
			if (buffer == null)
			{
				throw new System.NullReferenceException();
			}
			if (!(offset >= 0 && offset <= buffer.Length && count >= 0 && offset + count <= buffer.Length) || offset + count < 0)
			{
				throw new System.Exception();
			}
			if (count == 0)
			{
				return;
			}
			else
			{
				while (count > 0) //loop handles rollover
				{
					int msz = count;
					if (sizeLimit > 0L)
					{
						msz = (int) System.Math.Min(count, sizeLimit - bytesWritten);
					}
					// Same splitting as the synchronous Write. The rollover itself opens the next
					// file synchronously.
					await InnerStream.WriteAsync(buffer, offset, msz, cancellationToken);
					offset += msz;
					count -= msz;
					bytesWritten += msz;
					if (sizeLimit > 0L && !(bytesWritten < sizeLimit))
					{
						OpenNextFile(fileName);
					}
				}
			}
		}
		public override void Flush()
		{
			InnerStream.Flush();
		}
		public override async System.Threading.Tasks.Task FlushAsync(System.Threading.CancellationToken cancellationToken)
		{
			await InnerStream.FlushAsync(cancellationToken);
		}
		public override void Close()
		{
			// Closes only the file currently open; earlier files were closed at each rollover.
			InnerStream.Close();
		}
		public override void Write(int b)
		{
			// Here the check comes before the write, so a full file rolls over only when another
			// byte arrives.
			if (sizeLimit > 0L && !(bytesWritten < sizeLimit))
			{
				OpenNextFile(fileName);
			}
			try
			{
				InnerStream.Write(b);
			}
			catch (System.IO.IOException)
			{
				throw new CodecException(3, "Cannot create file \"" + fileName + "\".");
			}
			bytesWritten++;
		}
		public int GetFileIndex()
		{
			return rolloverCount;
		}
	}
}

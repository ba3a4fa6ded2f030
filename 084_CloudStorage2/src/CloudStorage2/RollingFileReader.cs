/*
 * Reads bytes from one file, or from a series of numbered files when the name contains a run of
 * '?' after its first character. OpenNextFile closes the current stream and builds the next name
 * by replacing that run with rolloverCount padded with leading zeros. ReadByte and BytesAvailable
 * call it whenever the current stream reports no bytes available, so reads flow across files. A
 * file that cannot be opened ends the series: the stream becomes null, rollover stops, and reads
 * return -1.
 */
using System;

namespace CloudStorage2
{
	/// <summary>
	/// The constructor opens the first file at once, so a missing or unreadable file surfaces as a
	/// CodecException here.
	/// </summary>
	internal sealed class RollingFileReader : ContentStream
	{
		private ContentStream innerStream; //file stream
		private string fileName = ""; //file name, needed for rollover
		private bool useRollover = false; //will we use filename rollover
		private int rolloverCount = 0; //restart/rollover count

		public RollingFileReader(string fileName)
		{
			this.fileName = fileName;
			OpenNextFile(fileName);
		}
		private void OpenNextFile(string b)
		{
			try
			{
				if (this.innerStream != null)
				{
					this.innerStream.Close();
				}
			}
			catch (System.IO.IOException)
			{
				throw new CodecException(304, "Error closing file \"" + b + "\".");
			}
			bool exists;
			// A '?' at index 0 does not count, because the index must be greater than zero.
			if (b.IndexOf("?", System.StringComparison.Ordinal) > 0)
			{
				//filename rollover
				useRollover = true;
				int fnind = b.IndexOf("?", System.StringComparison.Ordinal);
				int wild_i = 0;
				int i;
				// Counts the consecutive '?' characters, so "log???.txt" gives a width of 3.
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
				// Pads the counter to the wildcard width, so count 7 with "log???.txt" opens
				// "log007.txt". A counter wider than the run, such as 1234 with "??", is inserted
				// unpadded.
				while (wild_i > ri.Length)
				{
					ri = "0" + ri;
				}
				b = StringUtil.Slice(b, 0, fnind) + ri + StringUtil.TextFrom(b, fnind + wild_i);
				// Incremented after each name is built, so after "log000.txt" opens the count is
				// 1.
				rolloverCount++;
			}
			exists = new LocalFileInfo(b).G();
			// For rollover names the counter is already incremented here, so this check applies
			// only to names without the wildcard.
			if (rolloverCount == 0 && !exists)
			{
				throw new CodecException(4, "File \"" + b + "\" does not exist.");
			}
			try
			{
				this.innerStream = (ContentStream)new ContentStreamAdapter(new FileChunkReader(b)); //file stream
			}
			catch (System.IO.IOException)
			{
				// Once past the first file, a failed open ends the series. Clearing useRollover
				// keeps BytesAvailable from dereferencing the null stream, and the decrement
				// undoes the step made for the name that failed.
				if (rolloverCount > 0)
				{
					this.innerStream = null;
					this.useRollover = false;
					rolloverCount--;
				}
				else
				{
					throw new CodecException(4, "Cannot open file \"" + b + "\" for reading.");
				}
			}
		}
		public override int ReadByte()
		{
			if (useRollover)
			{
				// BytesAvailable may itself advance to the next file. If the new file also reports
				// zero, this opens yet another.
				if (this.BytesAvailable() == 0)
				{
					this.OpenNextFile(this.fileName);
				}
			}
			if (innerStream == null)
			{
				return -1;
			}
			else
			{
				return innerStream.ReadByte();
			}
		}

		public override int Read(byte[] b)
		{
			return this.Read(b, 0, b.Length);
		}
		public override async System.Threading.Tasks.Task<int> ReadAsync(byte[] b)
		{
			return await this.ReadIntoAsync(b, 0, b.Length);
		}
		public override int Read(byte[] buffer, int offset, int count)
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
				return 0;
			}
			else
			{
				// The first byte is read on its own, so an end reached before any data returns -1
				// rather than 0.
				int value = this.ReadByte();
				if (value == -1)
				{
					return -1;
				}
				else
				{
					buffer[offset] = (byte) value;
					int readCount = 1;
					try
					{
						// An end or IOException partway through stops the loop, and the bytes
						// already copied are returned.
						for (; readCount < count; readCount++)
						{
							value = this.ReadByte();
							if (value == -1)
							{
								break;
							}
							if (buffer != null)
							{
								//if buffer was null, it would have thrown a NullReferenceException earlier
								buffer[offset + readCount] = (byte) value;
							}
						}
					}
					catch (System.IO.IOException)
					{
					}
					return readCount;
				}
			}
		}

		public override async System.Threading.Tasks.Task<int> ReadAsync(byte[] buffer, int offset, int count, System.Threading.CancellationToken cancellationToken)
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
				return 0;
			}
			else
			{
				// Reads synchronously through ReadByte, with the same result rules as Read.
				int value = this.ReadByte();
				if (value == -1)
				{
					return -1;
				}
				else
				{
					buffer[offset] = (byte) value;
					int readCount = 1;
					try
					{
						for (; readCount < count; readCount++)
						{
							value = this.ReadByte();
							if (value == -1)
							{
								break;
							}
							if (buffer != null)
							{
								//if buffer was null, it would have thrown a NullReferenceException earlier
								buffer[offset + readCount] = (byte) value;
							}
						}
					}
					catch (System.IO.IOException)
					{
					}
					return readCount;
				}
			}
		}

		public override long Seek(long b)
		{
			// Seek and CanSeek act only on the file currently open.
			return innerStream.Seek(b);
		}
		public override int BytesAvailable()
		{
			if (useRollover && innerStream.BytesAvailable() == 0)
			{
				this.OpenNextFile(this.fileName);
			}
			if (innerStream == null)
			{
				return 0;
			}
			else
			{
				return innerStream.BytesAvailable();
			}
		}
		public override void Close()
		{
			if (innerStream != null)
			{
				innerStream.Close();
			}
		}
		public override bool CanSeek()
		{
			return innerStream.CanSeek();
		}
		/// <summary>
		/// Returns how many numbered names have been generated, one more than the last index used.
		/// </summary>
		public int GetFileIndex()
		{
			return rolloverCount;
		}
	}
}

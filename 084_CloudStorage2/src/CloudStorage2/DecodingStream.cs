/*
 * Presents decoded bytes from another ContentStream as a readable stream. Reads pull input from
 * the source in 65536-byte chunks and feed it to a CompressorStream that was given this object as
 * its sink. They then hand out whatever bytes have been appended to the local buffer through
 * CopyIn. Once the source runs dry, the decoder is driven one last time with the final flag set,
 * and reads report -1 from then on.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using CloudStorage2;

namespace CloudStorage2
{
	internal sealed class DecodingStream : ContentStream, IByteSink
	{
		private ContentStream source = null;
		private CompressorStream decoder = null;
		/// <summary>
		/// Holds decoded bytes from position up to length; CopyIn appends at length, so all output
		/// added between two refills must fit in 327680 bytes.
		/// </summary>
		private byte[] buffer = new byte[327680];
		private int length = 0;
		private int position = 0;
		private byte[] oneByte = new byte[1];

		//Manual EOF signalling
		private bool endOfStream = false;
 
		public DecodingStream(ContentStream input, int mode)
		{
			source = input;
			decoder = new CompressorStream(this, new object());
			decoder.SetMode(mode);
		}

		public override int Read(byte[] data, int offset, int count)
		{
			// Refill only once everything buffered has been handed out, because FillBuffer resets
			// length and position and would drop unread bytes.
			if (Available() == 0)
			{
				FillBuffer();
				// Still empty after a refill means source and decoder are exhausted, so -1 signals
				// end of stream rather than 0.
				if (Available() == 0)
					return -1;
			}

			if (count <= Available())
			{
				Array.Copy(buffer,position,data,offset,count);
				position += count;
				return count;
			}
			else 
			{
				// Short read: with position 4, length 10 and count 100, only the 6 remaining bytes
				// are copied and 6 is returned; the next call refills.
				int tmp = Available();
				Array.Copy(buffer,position,data,offset,tmp);
				position += tmp;
				return tmp;
			}
		}

		public async override Task<int> ReadAsync(byte[] data, int offset, int count, CancellationToken cancellationToken)
		{
			if (Available() == 0)
			{
				// Same logic as Read, but the refill goes through the source's and decoder's async
				// paths.
				await FillBufferAsync();
				if (Available() == 0)
					return -1;
			}

			if (count <= Available())
			{
				Array.Copy(buffer,position,data,offset,count);
				position += count;
				return count;
			}
			else 
			{
				int tmp = Available();
				Array.Copy(buffer,position,data,offset,tmp);
				position += tmp;
				return tmp;
			}
		}

		public override int Read(byte[] data)
		{
			return Read(data,0,data.Length);
		}

		public async override Task<int> ReadBufferAsync(byte[] data)
		{
			return await ReadIntoAsync(data,0,data.Length);
		}

		//read byte as unsigned int
		public override int ReadByte()
		{
			int read = Read(oneByte, 0, 1);

			// -1 from Read passes through as end of stream; otherwise the byte is returned as a
			// value from 0 to 255.
			if (read < 0) return read;

			return oneByte[0] & 0xff;
		}

		private int Available()
		{
			return length - position;
		}

		public override void Flush()
		{
			source.Flush();
		}

		private void FillBuffer()
		{
			byte[] chunk = new byte[65536];
			length = position = 0;
			// A chunk may decode to nothing, so source chunks keep being fed in until something
			// has been appended.
			while (Available() == 0)
			{
				int read = source.Read(chunk);
				if (read > 0)
				{
					// Slicing to read keeps stale bytes left over in the reused chunk array out of
					// the decoder input.
					decoder.SetInput(StringUtil.SliceBytes(chunk,0,read));
					decoder.ProcessBuffered(false);
				}
				else
				{
					// endOfStream makes the final decoder call happen once; later refills return
					// with nothing buffered, so reads keep returning -1.
					if (endOfStream) return;
					decoder.SetInput(null);
					decoder.ProcessBuffered(true);
					endOfStream = true;
					return;
				}
			}
		}

		private async Task FillBufferAsync()
		{
			byte[] chunk = new byte[65536];
			length = position = 0;
			while (Available() == 0)
			{
				int read = await source.ReadBufferAsync(chunk);
				if (read > 0)
				{
					decoder.SetInput(StringUtil.SliceBytes(chunk,0,read));
					await decoder.FlushAsync(false);
				}
				else
				{
					if (endOfStream) return;
					decoder.SetInput(null);
					await decoder.FlushAsync(true);
					endOfStream = true;
					return;
				}
			}
		}

		//Buffers arbitrary data to be re-read
		public void CopyIn(byte[] data)
		{
			// Appends after length without moving position, so the new bytes become readable after
			// anything still unread.
			Array.Copy(data,0,buffer,length,data.Length);
			length += data.Length;
		}

		public void Reset(byte[] data)
		{
		}

		public void OnLine(int code, string text)
		{
		}
	}
}

/*
 * Wraps another ContentStream and writes an extra '.' before each '.' that begins a line as data
 * is read through it. A line begins at the very first byte or after '\n'. Source bytes are pulled
 * into a pending array. Whatever does not fit in the caller's buffer stays there for the next
 * read, together with the line-start flag.
 */
using System;
using System.Threading.Tasks;
using System.Security.Cryptography.X509Certificates;

using System.Threading;
using CloudStorage2;

namespace CloudStorage2
{
	internal sealed class DotStuffingStream : ContentStream//Dot Filter
	{
		internal ContentStream Inner;
		/// <summary>
		/// Starts true so a '.' at the very start of the stream is also doubled.
		/// </summary>
		private bool atLineStart = true;
		private byte[] pending = new byte[0];
		private int position = 0;
		private int available = 0;

		internal DotStuffingStream(ContentStream inner)
		{
			Inner = inner;
		}

		public override int ReadByte()
		{
			byte[] buf = new byte[1];
			return Read(buf,0,1) == -1 ? -1 : buf[0] & 0xff;
		}

		public override int Read(byte[] buffer, int offset, int count)
		{
			int index = 0;
			int maxindex;

			// More is pulled only when the request exceeds what is pending: the unread tail moves
			// to the front of a new count-sized array and the rest is filled from Inner.
			if (count > available)
			{
				byte[] tmp = pending;

				pending = new byte[count];
				Array.Copy(tmp,position,pending,0,available);

				int i = Inner.Read(pending, available, count - available);
				if (i == -1)
				{
					// End of the inner stream ends this stream only once pending is empty;
					// leftover bytes are still returned first.
					if (available == 0) return -1;
				}
				else
					available += i;

				position = 0;
			}

			index = 0;
			maxindex = position + available;
			while (index < count && position < maxindex)
			{
				// Pad any line that begins with a '.'
				if (pending[position] == '.' && atLineStart)
				{
					// The pad is written without advancing position and the flag is cleared, so
					// the next pass copies the original '.' normally: '.x\n.y' reads as
					// '..x\n..y'.
					buffer[offset + index++] = (byte)'.';
					atLineStart = false;
					continue;
				}

				atLineStart = pending[position] == '\n';
				buffer[offset + index++] = pending[position++];
			}

			// If the pad filled the caller's buffer, the original '.' is still pending and is
			// copied first next time without a second pad.
			available = maxindex - position;

			return index;
		}

		public async override Task<int> ReadAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
		{
			int index = 0;
			int maxindex;

			if (count > available)
			{
				byte[] tmp = pending;

				pending = new byte[count];
				Array.Copy(tmp,position,pending,0,available);

				// Identical to Read, except the inner read is awaited with the caller's token.
				int i = await Inner.ReadAsync(pending, available, count - available, cancellationToken);
				if (i == -1)
				{
					if (available == 0) return -1;
				}
				else
					available += i;

				position = 0;
			}

			index = 0;
			maxindex = position + available;
			while (index < count && position < maxindex)
			{
				// Pad any line that begins with a '.'
				if (pending[position] == '.' && atLineStart)
				{
					buffer[offset + index++] = (byte)'.';
					atLineStart = false;
					continue;
				}

				atLineStart = pending[position] == '\n';
				buffer[offset + index++] = pending[position++];
			}

			available = maxindex - position;

			return index;
		}

		public override void Flush()
		{
			Inner.Flush();
		}
	}
}

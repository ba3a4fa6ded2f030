/*
 * Exposes a window of a wrapped ContentStream: construction skips start bytes, then reads return
 * at most length bytes, or all remaining bytes when length is -1. Both Read methods copy byte by
 * byte through ReadByte, which enforces the limit. A failed or short skip is kept and thrown on
 * each later read.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace CloudStorage2
{
	internal sealed class LengthLimitedStream2 : ContentStream
	{
		private ContentStream inner;

		private long remaining;

		/// <summary>
		/// Set when Skip throws or skips fewer than start bytes.
		/// </summary>
		private IOException pendingError = null;

		private bool closeInner = true;

		internal LengthLimitedStream2(ContentStream source, long start, long length, bool closeSource)
		{
			inner = source;

			try
			{
				if (!(source.Skip(start) == start))
				{
					pendingError = new IOException();
				}
			}
			catch (IOException error)
			{
				pendingError = error;
			}

			this.remaining = length;
			this.closeInner = closeSource;
		}

		public override int Read(byte[] buffer, int offset, int count)
		{
			// Clamps count to the room after offset: buffer 10, offset 8, count 5 reads at most 2.
			if (offset + count > buffer.Length)
			{
				count = buffer.Length - offset;
			}

			int bytesRead = 0;

			for (; bytesRead < count; offset++)
			{
				int value = ReadByte();

				if (value == -1)
				{
					break;
				}

				buffer[offset] = (byte) value;
				bytesRead++;
			}

			return bytesRead;
		}

		public override async Task<int> ReadAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
		{
			if (offset + count > buffer.Length)
			{
				count = buffer.Length - offset;
			}

			int bytesRead = 0;

			// Nothing is awaited, so this completes synchronously.
			for (; bytesRead < count; bytesRead++)
			{
				int value = this.ReadByte();

				if (value == -1)
				{
					break;
				}

				buffer[offset] = (byte) value;
				offset++;
			}

			return bytesRead;
		}

		public override int ReadByte()
		{
			if (pendingError != null)
			{
				throw pendingError;
			}

			if (this.remaining == -1)
			{
				return this.inner.ReadByte();
			}
			else
			{
				if (this.remaining > 0)
				{
					this.remaining--;
					return this.inner.ReadByte();
				}
				else
				{
					return -1;
				}
			}
		}

		public override void Close()
		{
			// The wrapped stream is closed only when closeSource was true.
			if (closeInner)
			{
				this.inner.Close();
			}
		}
	}
}

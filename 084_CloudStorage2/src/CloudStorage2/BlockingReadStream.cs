/*
 * Buffers incoming bytes between a writer and a reader that share one lock object, so a consumer
 * can block until it has the bytes it asked for. Write appends copied chunks and waits while more
 * than 8 MiB is buffered. The first Read starts a background pump that keeps asking the connection
 * to flush while the buffer is below that limit. Close only sets a flag; readers then drain what
 * is left and stop.
 */
#pragma warning disable 1591

namespace CloudStorage2 {
using System.Threading;
using System.Security.Cryptography.X509Certificates;
using System.IO.Compression;
using System.Net.NetworkInformation;
using nsoftware.CloudStorage;

internal sealed class BlockingReadStream : ContentStream
	{
	private ObjectList2 chunks = new ObjectList2();
	private long bufferedLength = 0L;
	private object syncRoot = null;
	private bool closed = false;
	private TcpConnection connection = null;
	private bool pumpStarted = false;

	public BlockingReadStream(object syncRoot, TcpConnection connection)
		{
		this.syncRoot = syncRoot;
		this.connection = connection;
		}

	public override void WriteByte(int value)
		{
		this.Write(new byte[] { (byte)(value & 255) }, 0, 1);
		}

	public override void Write(byte[] buffer, int offset, int count)
		{
		lock (this.syncRoot)
			{
			this.chunks.Add(StringUtil.CopyRange(buffer, offset, count));
			this.bufferedLength += count;
			// Holds the writer until readers bring the buffered total back to 8 MiB (8388608
			// bytes) or less.
			while (this.bufferedLength > 8 * 1024 * 1024)
				NetHelpers.DelayMilliseconds(this.syncRoot, 20);
			}
		}

	public override int Read(byte[] buffer, int offset, int count)
		{
		int total = 0;
		// The pump thread starts lazily, on the first Read, and runs until Close.
		if (!this.pumpStarted)
			{
			this.pumpStarted = true;
			new Thread(new ThreadStart(this.PumpLoop)).Start();
			}
		lock (this.syncRoot)
			{
			// Returns fewer than count bytes only once the stream is closed and every chunk has
			// been drained; otherwise it keeps waiting.
			while ((!this.closed || this.chunks.GetSize() > 0) && total < count)
				{
				if (this.chunks.GetSize() > 0)
					{
					byte[] chunk = (byte[])this.chunks.GetItem(0);
					int remaining = count - total;
					// A chunk that fits is consumed whole. Otherwise the unread tail is put back
					// at the front, so byte order is kept: a 10-byte chunk with 4 bytes wanted
					// copies 4 and reinserts 6.
					if (chunk.Length <= remaining)
						{
						this.chunks.RemoveItem(0);
						Clock.CopyArray(chunk, 0, buffer, offset, chunk.Length);
						total += chunk.Length;
						offset += chunk.Length;
						}
					else
						{
						Clock.CopyArray(chunk, 0, buffer, offset, remaining);
						total += remaining;
						offset += remaining;
						this.chunks.InsertItem(StringUtil.CopyRange(chunk, remaining, chunk.Length - remaining), 0);
						}
					}
				else
					{
					NetHelpers.DelayMilliseconds(this.syncRoot, 20);
					// When nothing is buffered, asking the connection to flush is how more data
					// gets pulled in.
					this.connection.FlushAsync();
					}
				}
			// The length is reduced once, after the loop, by everything copied, which may let a
			// blocked Write continue.
			this.bufferedLength -= total;
			}
		return total;
		}

	public override void Close()
		{
		lock (this.syncRoot)
			{
			this.closed = true;
			}
		}

	private void PumpLoop()
		{
		while (!this.closed)
			{
			lock (this.syncRoot)
				{
				// Stops requesting more data while 8 MiB or more is buffered, which keeps the
				// buffer bounded.
				if (this.bufferedLength < 8 * 1024 * 1024)
					this.connection.FlushAsync();
				NetHelpers.DelayMilliseconds(this.syncRoot, 20);
				}
			}
		}
	}
}

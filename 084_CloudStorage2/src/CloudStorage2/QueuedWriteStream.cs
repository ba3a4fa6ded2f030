/*
 * Sends written data as HTTP/1.1 chunked transfer coding on a background thread. Write queues a
 * copy of each buffer under the shared lock, and the first Write starts the sender. The sender
 * takes queued chunks oldest first and transmits them until Close sets the flag.
 */
#pragma warning disable 1591

namespace CloudStorage2 {
using System.Threading;
using System.Security.Cryptography.X509Certificates;
using System.IO.Compression;
using System.Net.NetworkInformation;
using nsoftware.CloudStorage;

internal sealed class QueuedWriteStream : ContentStream
	{
	private object syncRoot;
	private ObjectList2 queue = new ObjectList2();
	private long queuedLength = 0L;
	private bool closed = false;
	private TcpConnection connection = null;
	private bool senderStarted = false;

	public QueuedWriteStream(object syncRoot, TcpConnection connection)
		{
		this.syncRoot = syncRoot;
		this.connection = connection;
		}

	public override int ReadByte()
		{
		int result;
		// Returns the first byte of the oldest queued chunk without removing it, or -1 when the
		// queue is empty.
		if (this.queue.GetSize() <= 0)
			result = -1;
		else
			result = ((byte[])this.queue.GetItem(0))[0];
		return result;
		}

	public long GetQueuedLength()
		{
		return this.queuedLength;
		}

	public override void Write(byte[] buffer, int offset, int count)
		{
		lock (this.syncRoot)
			{
			this.queue.Add(StringUtil.CopyRange(buffer, offset, count));
			this.queuedLength += count;
			}
		if (!this.senderStarted)
			{
			this.senderStarted = true;
			new Thread(new ThreadStart(this.SendLoop)).Start();
			}
		}

	public override void Close()
		{
		lock (this.syncRoot)
			{
			this.closed = true;
			}
		}

	private void SendLoop()
		{
		byte[] chunk;
		while (!this.closed)
			{
			lock (this.syncRoot)
				{
				if (this.queue.GetSize() > 0)
					{
					chunk = (byte[])this.queue.GetItem(0);
					this.queue.RemoveItem(0);
					this.queuedLength -= chunk.Length;
					// Each chunk is framed as its length in hex, then CRLF, the data and another
					// CRLF; a 300-byte chunk gets the hex form of 300.
					byte[] header = StringUtil.ToAsciiBytes(StringUtil.ToHex(chunk.Length) + "\r\n");
					this.connection.TransmitAsync(header, 0, header.Length, 1);
					this.connection.TransmitAsync(chunk, 0, chunk.Length, 2);
					this.connection.TransmitAsync(CryptoProviderBase.crLfBytes, 0, 2, 1);
					}
				else
					{
					// Polls every 20 ms while the queue is empty.
					NetHelpers.DelayMilliseconds(this.syncRoot, 20);
					continue;
					}
				}
			}
		return;
		}
	}
}

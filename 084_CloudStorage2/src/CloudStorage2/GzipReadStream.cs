/*
 * Produces gzip-compressed bytes on demand from an uncompressed source stream. An optional prefix
 * is compressed first. Each refill reads the source in 4096-byte blocks into a GZipStream that
 * writes into an in-memory buffer. Any compressed output is moved into the current chunk, and
 * reads copy from that chunk until it runs out. When the source ends, closing the GZipStream emits
 * the trailer and the stream becomes finished.
 */
#pragma warning disable 1591

namespace CloudStorage2 {
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Security.Cryptography.X509Certificates;
using System.IO.Compression;
using System.Net.NetworkInformation;
using nsoftware.CloudStorage;

internal sealed class GzipReadStream : ContentStream
	{
	private ContentStream source = null;
	private bool finished = false;
	private MemoryBuffer compressed = new MemoryBuffer();
	/// <summary>
	/// The chunk starts empty, so the first read triggers a fill. chunkOffset and chunkLength track
	/// how much of it is unread.
	/// </summary>
	private byte[] chunk = CryptoProviderBase.emptyBytes;
	private int chunkLength = 0;
	private int chunkOffset = 0;
	GZipStream gzip = null;

	public GzipReadStream(byte[] prefix, ContentStream source)
		{
		this.source = source;
		try
			{
			// leaveOpen is true, so closing the GZipStream leaves the output buffer usable for
			// collecting the trailer.
			this.gzip = new GZipStream((Stream)(ContentStream)this.compressed, CompressionMode.Compress, true);
			if (prefix != null && prefix.Length > 0)
				{
				this.gzip.Write(prefix, 0, prefix.Length);
				}
			}
		catch (Exception )
			{
			}
		}

	public override int ReadByte()
		{
		if (this.GetRemaining() == 0)
			{
			this.Fill();
			if (this.GetRemaining() == 0)
				{
				return -1;
				}
			}
		return this.chunk[this.chunkOffset++] & 255;
		}

	public override int Read(byte[] buffer)
		{
		return this.Read(buffer, 0, buffer.Length);
		}
		
	public async override Task<int> ReadAsync(byte[] buffer)
		{
		return await this.ReadAsync(buffer, 0, buffer.Length);
		}

	/// <summary>
	/// Loops until count bytes are copied, returning a shorter count only after the source ends and
	/// the final chunk is drained.
	/// </summary>
	public override int Read(byte[] buffer, int offset, int count)
		{
		int total = 0;
		while (total < count)
			{
			if (this.GetRemaining() == 0)
				{
				this.Fill();
				}
			if (this.GetRemaining() == 0)
				{
				break;
				}
			int n = Math.Min(count - total, this.GetRemaining());
			System.Array.Copy(this.chunk, this.chunkOffset, buffer, offset + total, n);
			total += n;
			this.chunkOffset += n;
			}
		return total;
		}

	public async override Task<int> ReadAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
		{
		int total = 0;
		while (total < count)
			{
			if (this.GetRemaining() == 0)
				{
				await this.FillAsync().ConfigureAwait(false);
				}
			if (this.GetRemaining() == 0)
				{
				break;
				}
			int n = Math.Min(count - total, this.GetRemaining());
			System.Array.Copy(this.chunk, this.chunkOffset, buffer, offset + total, n);
			total += n;
			this.chunkOffset += n;
			}
		return total;
		}

	public override int Available()
		{
		// Adds bytes already compressed to the source's own count, and clamps the sum at zero.
		int available = this.GetRemaining() + this.source.Available();
		return available > 0 ? available : 0;
		} 

	public override void Close()
		{
		this.source.Close();
		this.source = null;
		}

	private void Fill()
		{
		if (this.finished)
			return;
		// GZipStream buffers internally, so several source blocks can pass before any compressed
		// bytes show up. The loop keeps reading until some appear or the source ends.
		while (this.GetRemaining() == 0)
			{
			byte[] input = new byte[4096];
			int read = this.source.Read(input, 0, input.Length);
			if (read > 0)
				{
				this.gzip.Write(input, 0, read);
				if (this.compressed.GetLength() > 0)
					{
					this.chunk = this.compressed.ToArray();
					this.chunkOffset = 0;
					this.chunkLength = this.chunk.Length;
					this.compressed.Reset();
					}
				}
			else
				{
				// End of source: close to flush the remaining deflate data and trailer into one
				// last chunk. Later fills return at once.
				this.gzip.Close();
				this.chunk = this.compressed.ToArray();
				this.chunkOffset = 0;
				this.chunkLength = this.chunk.Length;
				this.compressed.Reset();
				this.finished = true;
				return;
				}
			}
		}

	/// <summary>
	/// Same steps as Fill, but with asynchronous reads and writes.
	/// </summary>
	private async Task FillAsync()
		{
		if (this.finished)
			return;
		while (this.GetRemaining() == 0)
			{
			byte[] input = new byte[4096];
			int read = await this.source.ReadAsync(input, 0, input.Length).ConfigureAwait(false);
			if (read > 0)
				{
				await this.gzip.WriteAsync(input, 0, read).ConfigureAwait(false);
				if (this.compressed.GetLength() > 0)
					{
					this.chunk = this.compressed.ToArray();
					this.chunkOffset = 0;
					this.chunkLength = this.chunk.Length;
					this.compressed.Reset();
					}
				}
			else
				{
				this.gzip.Close();
				this.chunk = this.compressed.ToArray();
				this.chunkOffset = 0;
				this.chunkLength = this.chunk.Length;
				this.compressed.Reset();
				this.finished = true;
				return;
				}
			}
		return;
		}

	private int GetRemaining()
		{
		return this.chunkLength - this.chunkOffset;
		}
	}
}

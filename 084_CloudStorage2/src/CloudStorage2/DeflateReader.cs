/*
 * Adapts a DeflateStream to push-style input. Compressed bytes are appended to a MemoryStream, and
 * decompressed bytes are pulled out through ReadDecompressed.
 */
#pragma warning disable 1591

namespace CloudStorage2 {
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.IO.Compression;
using System.Net.NetworkInformation;
using nsoftware.CloudStorage;

internal sealed class DeflateReader
	{
	private MemoryStream input = new MemoryStream();
	private DeflateStream deflate = null;
	private int lastCount = 0;

	public DeflateReader()
		{
		this.deflate = new DeflateStream((Stream)this.input, CompressionMode.Decompress);
		}

	public void Feed(byte[] buffer, int offset, int count)
		{
		this.input.Write(buffer, offset, count);
		// Moves back to the start of the bytes just written, so the DeflateStream reads them next.
		this.input.Seek(-count, SeekOrigin.Current);
		this.lastCount = count;
		}

	public int ReadDecompressed(byte[] buffer, int offset, int count)
		{
		this.lastCount = this.deflate.Read(buffer, offset, count);
		return this.lastCount;
		}

	public int GetAvailable()
		{
		// Reports zero once the last read produced no output; this is what ends ContentCodec's
		// drain loop.
		if (this.lastCount == 0)
			return 0;
		return (int)this.input.Length;
		}
	}
}

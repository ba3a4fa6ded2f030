/*
 * Decodes gzip or deflate content in pieces and gzip-compresses request bodies. SetEncoding picks
 * the format and sets up either a DeflateStream-based reader or a managed inflater. DecodeInput
 * first collects bytes until the gzip or zlib header can be stripped, then inflates whatever data
 * follows. Each call replaces the contents of the output buffer. CompressAsync either returns a
 * lazily compressing stream or compresses everything into memory at once.
 */
#pragma warning disable 1591

namespace CloudStorage2 {
using System;
using System.IO;
using System.Threading.Tasks;
using System.Security.Cryptography.X509Certificates;
using System.IO.Compression;
using System.Net.NetworkInformation;
using nsoftware.CloudStorage;

internal sealed class ContentCodec
	{
	/// <summary>
	/// When true, inflation uses DeflateReader; otherwise it uses ManagedInflater. The choice takes
	/// effect at the next SetEncoding.
	/// </summary>
	private bool useDeflateStream = true;
	/// <summary>
	/// The header buffers below stay non-null only until their header has been fully parsed and
	/// stripped.
	/// </summary>
	private ManagedInflater inflater = null;
	private DeflateReader deflateReader = null;
	private ByteBuffer3 gzipHeader = null;
	private ByteBuffer3 output = null;
	private byte[] readBuffer = null;
	private string encoding = null;
	private ContentStream resultStream = null;
	private bool finished = false;
	private ByteBuffer3 zlibHeader = null;

	/// <summary>
	/// Keeps readBuffer, the inflate mode and the finished flag, so a new SetEncoding can reuse the
	/// 64 KiB read buffer.
	/// </summary>
	public void Reset()
		{
		this.inflater = null;
		this.deflateReader = null;
		this.gzipHeader = null;
		if (this.output != null)
			this.output.Clear();
		this.encoding = null;
		this.resultStream = null;
		this.zlibHeader = null;
		}

	public bool GetInflateMode()
		{
		return this.useDeflateStream;
		}

	public void SetInflateMode(bool value)
		{
		this.useDeflateStream = value;
		}

	public string GetEncoding()
		{
		return this.encoding;
		}

	public void SetEncoding(string value)
		{
		// Any value other than gzip or deflate is ignored and leaves the current state unchanged.
		if (value.Equals("gzip") || value.Equals("deflate"))
			{
			this.gzipHeader = value.Equals("gzip") ? new ByteBuffer3() : null;
			this.zlibHeader = value.Equals("deflate") ? new ByteBuffer3() : null;
			if (this.readBuffer == null)
				this.readBuffer = new byte[65536];
			if (this.output == null)
				{
				this.output = new ByteBuffer3(65536);
				}
			else
				{
				this.output.Clear();
				}
			if (this.useDeflateStream)
				{
				this.deflateReader = new DeflateReader();
				}
			else
				{
				this.inflater = new ManagedInflater();
				}
			this.encoding = value;
			}
		}

	/// <summary>
	/// Returns false while the header is still incomplete, with the bytes kept for the next call,
	/// and true once data has been inflated. The output buffer holds only the bytes decoded by this
	/// call.
	/// </summary>
	public bool DecodeInput(byte[] data, int offset, int length)
		{
		int count;
		if (this.gzipHeader != null)
			{
			this.gzipHeader.Append(data, offset, length);
			int pos = 0;
			byte[] header = this.gzipHeader.ToArray();
			// The whole buffered header is parsed again from the start on each call, so a header
			// split across reads can resume.
			if (pos + 3 > header.Length)
				{
				return false;
				}
			// These are the gzip ID bytes and the deflate method byte defined by the gzip format.
			if (header[pos++] != (byte)0x1F || header[pos++] != (byte)0x8B || header[pos++] != (byte)0x08)
				{
				throw new CodecException(102, "The GZIP header is invalid.");
				}
			if (pos + 7 > header.Length)
				{
				return false;
				}
			int flags = header[pos++];
			// Bits 5 to 7 of the flags byte are reserved and must be zero.
			if ((flags & 0xE0) != 0)
				{
				throw new CodecException(102, "The GZIP header is invalid.");
				}
			// Skips the 4-byte modification time, the extra-flags byte and the OS byte.
			pos += 4;
			pos += 1;
			pos += 1;
			// The FEXTRA field is a 2-byte little-endian length followed by that many bytes; a
			// length of 0x0102 skips 258 bytes.
			if ((flags & 0x4) != 0)
				{
				if (pos + 2 > header.Length)
					{
					return false;
					}
				int value = header[pos++];
				if (value == -1)
					{
					throw new CodecException(102, "The GZIP header is invalid.");
					}
				int low = (byte)(value & 255);
				value = header[pos++];
				if (value == -1)
					{
					throw new CodecException(102, "The GZIP header is invalid.");
					}
				int high = (byte)(value & 255);
				int extraLength = low + (high << 8);
				if (pos + extraLength > header.Length)
					{
					return false;
					}
				for (int i = 0; i < extraLength; i++)
					{
					pos++;
					}
				}
			// The file name (FNAME) and comment (FCOMMENT) fields are zero-terminated strings and
			// are skipped up to and including the terminator.
			if ((flags & 0x8) != 0)
				{
				while (pos < header.Length && header[pos++] != 0)
					{
					}
				if (!(pos < header.Length))
					{
					return false;
					}
				}
			if ((flags & 0x10) != 0)
				{
				while (pos < header.Length && header[pos++] != 0)
					{
					}
				if (!(pos < header.Length))
					{
					return false;
					}
				}
			// The FHCRC flag adds a 2-byte header CRC, which is skipped without being checked.
			if ((flags & 0x2) != 0)
				{
				if (pos + 2 > header.Length)
					{
					return false;
					}
				pos += 1;
				pos += 1;
				}
			// Whatever follows the header is compressed data and continues into inflation in this
			// same call.
			data = StringUtil.CopyRange(header, pos, header.Length - pos);
			length = data.Length;
			offset = 0;
			this.gzipHeader = null;
			this.zlibHeader = null;
			}
		if (this.zlibHeader != null)
			{
			this.zlibHeader.Append(data, offset, length);
			if (this.zlibHeader.GetLength() < 2)
				return false;
			int cmf = ((int)this.zlibHeader.GetByte(0)) & 255;
			int flg = ((int)this.zlibHeader.GetByte(1)) & 255;
			// A CMF of 0x78 paired with one of the usual FLG bytes is treated as a zlib header and
			// dropped. Any other first two bytes are passed on as raw deflate data.
			if (cmf == 120 && (flg == 0x01 || flg == 0x5E || flg == 0x9C || flg == 0xDA))
				{
				data = this.zlibHeader.ToArrayFrom(2);
				}
			else
				{
				data = this.zlibHeader.ToArray();
				}
			length = data.Length;
			offset = 0;
			this.zlibHeader = null;
			}
		count = 0;
		this.output.Reset();
		if (this.useDeflateStream)
			{
			this.deflateReader.Feed(data, offset, length);
			// Keeps draining into the 64 KiB read buffer until a read yields nothing, so a single
			// input can produce more output than one buffer holds.
			do
				{
				count = this.deflateReader.ReadDecompressed(this.readBuffer, 0, this.readBuffer.Length);
				this.output.Append(this.readBuffer, 0, count);
				}
			while (this.deflateReader.GetAvailable() > 0);
			}
		else
			{
			this.inflater.Feed(data, offset, length);
			do
				{
				count = this.inflater.Inflate(this.readBuffer, 0, this.readBuffer.Length);
				this.output.Append(this.readBuffer, 0, count);
				}
			while (this.inflater.GetAvailable() > 0);
			}
		return true;
		}

	public byte[] GetOutput()
		{
		return this.output.GetBuffer();
		}

	public int GetOutputLength()
		{
		return this.output.GetLength();
		}

	public byte[] ReadOutput()
		{
		return this.output.ToArray();
		}

	public bool IsFinished()
		{
		return this.finished;
		}

	public void SetFinished(bool value)
		{
		this.finished = value;
		}

	public ContentStream GetResultStream()
		{
		return this.resultStream;
		}

	/// <summary>
	/// Without streaming, the data bytes are written ahead of the source contents, and the source
	/// is read in 4096-byte pieces.
	/// </summary>
	public async Task<ContentStream> CompressAsync(byte[] data, ContentStream source, bool streamed)
		{
		this.resultStream = null;
		if (streamed)
			{
			// Streaming defers compression until the returned stream is read.
			this.resultStream = new GzipReadStream(data, source);
			return this.resultStream;
			}
		else
			{
			MemoryBuffer buffer = new MemoryBuffer();
			GZipStream gzip = new GZipStream((Stream)(ContentStream)buffer, CompressionMode.Compress);
			if (data != null && data.Length > 0)
				{
				await gzip.WriteAsync(data, 0, data.Length).ConfigureAwait(false);
				}
			if (source != null)
				{
				int read = 0;
				byte[] chunk = new byte[4096];
				do
					{
					read = await source.ReadAsync(chunk, 0, chunk.Length).ConfigureAwait(false);
					if (read > 0)
						{
						await gzip.WriteAsync(chunk, 0, read).ConfigureAwait(false);
						}
					}
				while (read > 0);
				chunk = null;
				}
			// Closing the GZipStream writes the final block and gzip trailer, which must happen
			// before the bytes are copied out.
			gzip.Close();
			this.resultStream = new ByteArrayStream3(buffer.ToArray());
			return this.resultStream;
			}
		}
	}
}

/*
 * Writes gzip format. The header hook emits the magic bytes, method 8, flags for a non-empty name
 * or comment, and a four-byte timestamp in seconds. It then writes the name and comment strings,
 * each zero-terminated. Write and WriteAsync update a CRC-32 and a byte count over the
 * uncompressed input, and WriteTrailer emits both after the compressed data when the base Close
 * runs.
 */
using CloudStorage2.ShortNames;
using System;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using System.Text;
using System.Windows.Forms;

namespace CloudStorage2 {
	internal sealed class GZipOutputStream : BufferedCompressionStream {
		private static byte[] GzipMagic = new byte[] { 31, 139 };
		internal long bytesWritten = 0L;
		/// <summary>
		/// Converts milliseconds to seconds; for example, 5,500 becomes 5.
		/// </summary>
		internal void SetModificationTime(long value) {
			ModificationTime = value / 1000L;
		}
		internal long ModificationTime = 0L;
		private string comment = "";
		private string fileName = "";
		private string encoding = "";
		private Crc32 crc = new Crc32();
		internal GZipOutputStream(ContentStream stream, string encoding, IBlockSink2 sink) {
			InnerStream = new StreamSinkOutput(stream, sink);
			Encoder = new DeflateWriter(InnerStream);
			headerWritten = false;
			bytesWritten = 0L;
			this.encoding = encoding;
		}
		public GZipOutputStream(ContentStream stream) 		: this(stream, "", null) {
		}
		protected internal override void WriteHeader() {
			InnerStream.Lj(GzipMagic, 0, 2);
			InnerStream.wL(8);
			int flags = 0;
			if (comment.Length > 0) {
				flags |= 16;
			}
			if (fileName.Length > 0) {
				flags |= 8;
			}
			InnerStream.wL(flags);
			// A zero time is replaced with the current time when the header is written.
			if (ModificationTime == 0L)
				SetModificationTime(DateUtil.ToMilliseconds(DateTime.Now.Ticks));
			WriteInt((int)(ModificationTime & 0xFFFFFFFFL));
			// In the gzip layout, these two values fill the extra-flags byte and the OS byte.
			InnerStream.wL(0);
			InnerStream.wL(255);
			if (fileName.Length > 0) {
				if (StringUtil.IsEmpty(encoding)) {
					var bytes = StringUtil.EncodeUtf8(fileName);
					InnerStream.Lj(bytes, 0, bytes.Length);
				}
				else {
					var bytes = StringUtil.ToCharsetBytes(fileName, encoding);
					InnerStream.Lj(bytes, 0, bytes.Length);
				}
				InnerStream.wL(0);
			}
			if (comment.Length > 0) {
				if (StringUtil.IsEmpty(encoding)) {
					var bytes = StringUtil.EncodeUtf8(comment);
					InnerStream.Lj(bytes, 0, bytes.Length);
				}
				else {
					var bytes = StringUtil.ToCharsetBytes(comment, encoding);
					InnerStream.Lj(bytes, 0, bytes.Length);
				}
				InnerStream.wL(0);
			}
		}
		public override void Write(byte[] buffer, int offset, int count) {
			// The base call runs first, so a closed stream throws before the CRC or count changes,
			// and the header is written before any data.
			base.Write(buffer, offset, count);
			crc.Update(buffer, offset, count);
			bytesWritten += count;
		}
		public override async Task WriteAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken) {
			await base.WriteAsync(buffer, offset, count, cancellationToken);
			crc.Update(buffer, offset, count);
			bytesWritten += count;
		}
		protected internal override void WriteTrailer() {
			WriteInt((int)(crc.Value() & 0xFFFFFFFFL));
			// The size is stored modulo 2^32; for example, 4,294,967,297 bytes is stored as 1.
			WriteInt((int)(bytesWritten & 0xFFFFFFFFL));
		}
	}
}

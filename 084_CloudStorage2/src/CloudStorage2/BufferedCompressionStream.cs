/*
 * Compresses bytes written to it through a DeflateWriter that feeds a StreamSinkOutput wrapped
 * around the target ContentStream, and gives subclasses WriteHeader and WriteTrailer hooks to
 * frame the compressed data. The first Write or WriteAsync calls WriteHeader once. If nothing was
 * written, Close calls WriteHeader itself, then finishes the encoder, writes the trailer and calls
 * wh and wI on the inner stream. After Close, writes and flushes throw IOException, while a second
 * Close does nothing.
 */
using CloudStorage2.ShortNames;
using System;
using System.IO;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using System.Text;
using System.Windows.Forms;

namespace CloudStorage2 {
	internal class BufferedCompressionStream : ContentStream {
		protected internal DeflateWriter Encoder = null;
		protected internal IAsyncStream InnerStream = null;
		protected internal bool headerWritten = false;
		internal bool isClosed = true;

		/// <summary>
		/// Leaves InnerStream and Encoder null; SetInnerFlag checks InnerStream for that null
		/// before using it.
		/// </summary>
		public BufferedCompressionStream() {
			this.InnerStream = null;
			Encoder = null;
			isClosed = false;
		}

		public BufferedCompressionStream(ContentStream stream) {
			this.InnerStream = new StreamSinkOutput(stream, null);
			Encoder = new DeflateWriter(this.InnerStream);
			headerWritten = false;
			isClosed = false;
		}

		internal void SetInnerFlag(bool value) {
			if (this.InnerStream != null) {
				this.InnerStream.wm(value);
			}
		}

		/// <summary>
		/// Despite its name, the value is passed to the encoder's SetLevel and is not written to
		/// the output.
		/// </summary>
		internal void WriteIntValue(int value) {
			Encoder.SetLevel(value);
		}
		
		protected internal virtual void WriteHeader() {
		}
		
		protected internal virtual void WriteTrailer() {			
		}
	
		public override void WriteByte(int value) {
			byte[] single = new byte[1];
			single[0] = (byte) value;
			Write(single, 0, 1);
		}

		public override void Write(byte[] buffer) {
			Write(buffer, 0, buffer.Length);
		}

		/// <summary>
		/// Rejects a negative offset or a range that ends past the buffer. For example, offset 8
		/// with count 4 on a 10-byte buffer gives 12 &gt; 10 and throws.
		/// </summary>
		public override void Write(byte[] buffer, int offset, int count) {
			if (isClosed)
				throw new IOException("Output stream was already closed.");
			if (offset < 0 || offset + count > buffer.Length)
				throw new Exception("Array index out of bounds.");
			if (!headerWritten) {
				WriteHeader();
				headerWritten = true;
			}
			Encoder.Write(buffer, offset, count);
		}

		public override async Task WriteAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken) {
			if (isClosed)
				throw new IOException("Output stream was already closed.");
			if (offset < 0 || offset + count > buffer.Length)
				throw new Exception("Array index out of bounds.");
			if (!headerWritten) {
				WriteHeader();
				headerWritten = true;
			}
			await Encoder.WriteAsync(buffer, offset, count);
		}

		/// <summary>
		/// Finish comes before WriteTrailer so that the trailer lands after the last compressed
		/// block.
		/// </summary>
		public override void Close() {
			if (isClosed)
				return;
			if (!headerWritten) {
				WriteHeader();
			}
			Encoder.Finish();
			WriteTrailer();
			this.InnerStream.wh();
			this.InnerStream.wI();
			isClosed = true;
		}

		/// <summary>
		/// Pushes the encoder's pending block out first, then calls wh on the inner stream.
		/// </summary>
		public override void Flush() {
			if (isClosed)
				throw new IOException("Output stream was already closed.");
			Encoder.FlushBlock();
			this.InnerStream.wh();
		}

		public override async Task FlushAsync(CancellationToken cancellationToken) {
			if (isClosed)
				throw new IOException("Output stream was already closed.");
			await Encoder.FlushBlockAsync();
			await this.InnerStream.wk();
		}

		protected internal void WriteInt(int value) {
			Encoder.WriteRawInt32(value);
		}
	}
}

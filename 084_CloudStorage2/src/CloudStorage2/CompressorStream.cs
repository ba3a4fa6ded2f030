/*
 * Compresses or decompresses caller-supplied chunks in raw, zlib or gzip form and hands the
 * results to an optional IByteSink. SetInput stores a chunk, which FlushAsync or ProcessBuffered
 * consume when compressing and CopyAsync or CopySync consume when decompressing. The encoder,
 * decoder, header parser and their buffers are built lazily and kept across calls, so one stream
 * spans many chunks until a finishing flush or ResetAsync. FinishAsync and CompleteAsync also
 * collect every emitted byte in captured for the duration of the call.
 */
using System;
using System.Collections.Generic;

namespace CloudStorage2
{
	internal sealed class CompressorStream : ITimeoutSettings
	{
		private BlockParser headerParser = null;

		/// <summary>
		/// Expected to be ModeRaw, ModeZlib or ModeGzip; any other value makes CreateDecoder return
		/// null and CreateEncoder wrap a null stream.
		/// </summary>
		public int Mode = 0;

		private byte[] pendingInput = null;

		private string headerName = "";

		private IByteSink sink = null;

		private MemoryBuffer outputBuffer = null;

		private ContentStream encoder = null;

		private InputBufferStream inputStream = null;

		private CodecTransform decoder = null;

		private bool capturing = false;

		private ByteBuffer3 captured = new ByteBuffer3();

		/// <summary>
		/// Compression level written to each new encoder; ResetAsync restores 4.
		/// </summary>
		private int level = 4;

		private bool innerFlag = false;

		public static int ModeRaw = 0;

		public static int ModeZlib = 1;

		public static int ModeGzip = 2;

		public CompressorStream(Object target, Object settings) : base(settings)
		{
			// Without an IByteSink, results reach only captured, and only while capturing is on.
			if (target is IByteSink) sink = ((IByteSink)(Object)target);
		}

		public void SetMode(int mode)
		{
			this.Mode = mode;
		}

		private CodecTransform CreateDecoder(ContentStream source)
		{
			try
			{
				CodecTransform transform = null;
				if (this.Mode == ModeGzip)
				{
					transform = new GZipInputStream((ContentStream)(Object)source);
				}
				else if (this.Mode == ModeZlib)
				{
					transform = new ZlibDecompressStream((ContentStream)(Object)source, false);
					((ZlibDecompressStream)(Object)transform).SetHeaderRead(true);
				}
				else if (this.Mode == ModeRaw) transform = new CodecTransform((ContentStream)(Object)source);
				if (transform != null) transform.SetInnerFlag(this.innerFlag);
				return transform;
			}
			catch (System.IO.IOException ex)
			{
				// IO failures surface as CodecException here and in the flush and copy methods.
				throw new CodecException((Exception)(Object)ex);
			}
		}

		public async System.Threading.Tasks.Task <ContentStream> OpenAsync(ContentStream source)
		{
			// The decoder is kept in the field, so later copy calls reuse it instead of building a
			// new one.
			this.decoder = this.CreateDecoder(source);
			if (this.decoder is GZipInputStream)
			{
				// An IOException while reading the header is ignored and the wrapped stream is
				// still returned.
				try
				{
					((GZipInputStream)(Object)this.decoder).ReadHeader(this.headerName);
				}
				catch (System.IO.IOException)
				{
				}
			}
			else if (this.decoder is ZlibDecompressStream)
			{
				try
				{
					((ZlibDecompressStream)(Object)this.decoder).ReadZlibHeader();
				}
				catch (System.IO.IOException)
				{
				}
			}
			return new TransformStream(this.decoder);
		}

		private ContentStream CreateEncoder(ContentStream target)
		{
			BufferedCompressionStream stream = null;
			if (this.Mode == ModeGzip)
				stream = new GZipOutputStream((ContentStream)(Object)target);
			else if (this.Mode == ModeZlib)
				stream = new ZlibCompressStream((ContentStream)(Object)target);
			else if (this.Mode == ModeRaw) stream = new BufferedCompressionStream((ContentStream)(Object)target);
			if (stream != null)
			{
				stream.SetInnerFlag(this.innerFlag);
				stream.WriteIntValue(this.level);
			}
			// The result is wrapped in CompressingStream even when stream is null for an unknown
			// mode.
			return new CompressingStream(stream);
		}

		public async System.Threading.Tasks.Task <ContentStream> WrapAsync(ContentStream target)
		{
			return this.CreateEncoder(target);
		}

		public async System.Threading.Tasks.Task  FlushAsync(bool finish)
		{
			try
			{
				// The encoder and its MemoryBuffer persist across non-final calls so that
				// successive chunks form one compressed stream.
				if (this.encoder == null)
				{
					if (this.outputBuffer == null)
					{
						this.outputBuffer = new MemoryBuffer();
					}
					this.encoder = this.CreateEncoder(this.outputBuffer);
				}
				if (this.pendingInput != null && this.pendingInput.Length != 0)
				{
					await this.encoder.WriteAsync(this.pendingInput, 0, this.pendingInput.Length);
					this.pendingInput = null;
				}
				if (finish)
				{
					// Flush and Close run before ToArray so whatever the encoder writes on closing
					// is included in this call's output; nulling the encoder makes the next call
					// start a new stream.
					await this.encoder.FlushAsync();
					this.encoder.Close();
					this.encoder = null;
				}
				// Each call emits only what was written since the buffer was last reset.
				byte[] output = this.outputBuffer.ToArray();
				this.EmitCompressed(output);
				if (finish)
				{
					// After finishing, the buffer is dropped and recreated on the next call;
					// otherwise it is emptied so the same bytes are not emitted twice.
					this.outputBuffer = null;
				}
				else
				{
					this.outputBuffer.Reset();
				}
			}
			catch (System.IO.IOException ex)
			{
				throw new CodecException((Exception)(Object)ex);
			}
		}

		/// <summary>
		/// Synchronous twin of FlushAsync, with the same lazy setup, finish handling and output
		/// draining.
		/// </summary>
		public void ProcessBuffered(bool finish)
		{
			try
			{
				if (this.encoder == null)
				{
					if (this.outputBuffer == null)
					{
						this.outputBuffer = new MemoryBuffer();
					}
					this.encoder = this.CreateEncoder(this.outputBuffer);
				}
				if (this.pendingInput != null && this.pendingInput.Length != 0)
				{
					this.encoder.Write(this.pendingInput, 0, this.pendingInput.Length);
					this.pendingInput = null;
				}
				if (finish)
				{
					this.encoder.Flush();
					this.encoder.Close();
					this.encoder = null;
				}
				byte[] output = this.outputBuffer.ToArray();
				this.EmitCompressed(output);
				if (finish)
				{
					this.outputBuffer = null;
				}
				else
				{
					this.outputBuffer.Reset();
				}
			}
			catch (System.IO.IOException ex)
			{
				throw new CodecException((Exception)(Object)ex);
			}
		}

		public async System.Threading.Tasks.Task  CopyAsync()
		{
			try
			{
				if (this.inputStream == null)
				{
					this.inputStream = new InputBufferStream();
				}
				// The parser type is fixed by Mode on first use; changing Mode later does not
				// replace it.
				if (this.headerParser == null)
				{
					if (CompressorStream.ModeGzip == this.Mode)
					{
						this.headerParser = new GzipHeaderParser();
					}
					else if (CompressorStream.ModeZlib == this.Mode)
					{
						this.headerParser = new ZlibHeaderParser();
					}
					else
					{
						this.headerParser = new BlockParser();
					}
				}
				if (!this.headerParser.IsFinished())
				{
					// pendingInput must be set while the header is unfinished; the parser's
					// consumed count is passed as the start offset to AddRange so that header
					// bytes are not queued for decoding.
					int consumed = this.headerParser.ProcessInput(this.pendingInput, 0, this.pendingInput.Length);
					if (this.headerParser.IsFinished())
					{
						this.inputStream.AddRange(this.pendingInput, consumed, this.pendingInput.Length);
						this.pendingInput = null;
					}
					else
					{
						// While the header is still incomplete, the chunk is dropped after parsing
						// and decoding waits for a later call.
						this.pendingInput = null;
						return;
					}
				}
				if (this.pendingInput != null && this.pendingInput.Length != 0)
				{
					this.inputStream.AddBytes(this.pendingInput);
					this.pendingInput = null;
				}
				if (this.decoder == null)
				{
					this.decoder = this.CreateDecoder(this.inputStream);
					this.decoder.SetPartialInput(true);
					this.decoder.SetKeepOpen(true);
				}
				// One 1 MiB scratch chunk is reused for every read, which is why EmitDecompressed
				// copies out each slice.
				byte[] chunk = new byte[1048576];
				// Reading continues while the decoder reports available bytes and stops on a read
				// of zero or less.
				while (this.decoder.Available() > 0)
				{
					int read = await this.decoder.ReadAsync(chunk, 0, chunk.Length);
					if (!(read > 0))
					{
						break;
					}
					this.EmitDecompressed(chunk, 0, read);
				}
				// Removes the bytes already read from inputStream so only unread input carries
				// over to the next call.
				this.inputStream.MarkComplete();
			}
			catch (System.IO.IOException ex)
			{
				throw new CodecException((Exception)(Object)ex);
			}
		}

		/// <summary>
		/// Synchronous twin of CopyAsync, with the same header, queuing and drain steps.
		/// </summary>
		public void CopySync()
		{
			try
			{
				if (this.inputStream == null)
				{
					this.inputStream = new InputBufferStream();
				}
				if (this.headerParser == null)
				{
					if (CompressorStream.ModeGzip == this.Mode)
					{
						this.headerParser = new GzipHeaderParser();
					}
					else if (CompressorStream.ModeZlib == this.Mode)
					{
						this.headerParser = new ZlibHeaderParser();
					}
					else
					{
						this.headerParser = new BlockParser();
					}
				}
				if (!this.headerParser.IsFinished())
				{
					int consumed = this.headerParser.ProcessInput(this.pendingInput, 0, this.pendingInput.Length);
					if (this.headerParser.IsFinished())
					{
						this.inputStream.AddRange(this.pendingInput, consumed, this.pendingInput.Length);
						this.pendingInput = null;
					}
					else
					{
						this.pendingInput = null;
						return;
					}
				}
				if (this.pendingInput != null && this.pendingInput.Length != 0)
				{
					this.inputStream.AddBytes(this.pendingInput);
					this.pendingInput = null;
				}
				if (this.decoder == null)
				{
					this.decoder = this.CreateDecoder(this.inputStream);
					this.decoder.SetPartialInput(true);
					this.decoder.SetKeepOpen(true);
				}
				byte[] chunk = new byte[1048576];
				while (this.decoder.Available() > 0)
				{
					int read = this.decoder.Read(chunk, 0, chunk.Length);
					if (!(read > 0))
					{
						break;
					}
					this.EmitDecompressed(chunk, 0, read);
				}
				this.inputStream.MarkComplete();
			}
			catch (System.IO.IOException ex)
			{
				throw new CodecException((Exception)(Object)ex);
			}
		}

		public async System.Threading.Tasks.Task  ResetAsync()
		{
			// Restores the defaults: mode raw, level 4 and the inner flag off.
			this.innerFlag = false;
			this.level = 4;
			this.Mode = 0;
			if (this.encoder != null)
			{
				// Each resource is closed with IOException ignored, so one failing close does not
				// stop the others from being released.
				try
				{
					this.encoder.Close();
				}
				catch (System.IO.IOException)
				{
				}
				this.encoder = null;
			}
			if (this.outputBuffer != null)
			{
				try
				{
					this.outputBuffer.Close();
				}
				catch (System.IO.IOException)
				{
				}
				this.outputBuffer = null;
			}
			if (this.decoder != null)
			{
				try
				{
					this.decoder.Close();
				}
				catch (System.IO.IOException)
				{
				}
				this.decoder = null;
			}
			if (this.inputStream != null)
			{
				try
				{
					this.inputStream.Close();
				}
				catch (System.IO.IOException)
				{
				}
				this.inputStream = null;
			}
			this.pendingInput = null;
			this.captured.Clear();
			this.capturing = false;
		}

		public async System.Threading.Tasks.Task  FinishAsync()
		{
			try
			{
				// Capture is cleared first so captured holds only this finishing flush's output,
				// and the finally block turns capture off even if the flush throws.
				this.capturing = true;
				this.captured.Clear();
				await this.FlushAsync(true);
			}
			finally
			{
				this.capturing = false;
			}
		}

		public async System.Threading.Tasks.Task  CompleteAsync()
		{
			try
			{
				// Same capture pattern as FinishAsync, applied to one decompression pass.
				this.capturing = true;
				this.captured.Clear();
				await this.CopyAsync();
			}
			finally
			{
				this.capturing = false;
			}
		}

		public void SetInput(byte[] data)
		{
			this.pendingInput = data;
		}

		private void EmitCompressed(byte[] data)
		{
			// Empty output is skipped, so neither captured nor the sink sees zero-length arrays.
			if (data != null && data.Length != 0)
			{
				if (this.capturing)
				{
					this.captured.Append(data);
				}
				if (this.sink != null)
				{
					this.sink.CopyIn(data);
				}
			}
		}

		private void EmitDecompressed(byte[] data, int offset, int count)
		{
			if (data != null && data.Length != 0 && count > 0)
			{
				// A fresh slice is needed because the caller's chunk is overwritten by the next
				// read.
				byte[] slice = new byte[count];
				System.Array.Copy((Array)(Object)data, offset, (Array)(Object)slice, 0, count);
				if (this.capturing)
				{
					this.captured.Append(slice);
				}
				if (this.sink != null)
				{
					this.sink.Reset(slice);
				}
			}
		}

		public override void FireError(int code, string message)
		{
			// Errors are dropped when there is no sink.
			if (this.sink != null)
			{
				this.sink.OnLine(code, message);
			}
		}
	}
}

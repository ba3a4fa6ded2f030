using System;
using System.Threading.Tasks;

namespace CloudStorage2
{
	/// <summary>
	/// Sends output to a stream, to a block sink, or to both, through a 1000-byte buffer for single
	/// bytes. Marks work only with a seekable stream and no block sink.
	/// </summary>
	internal sealed class StreamSinkOutput : IAsyncStream
	{
		private readonly ContentStream stream;
		private readonly IBlockSink2 sink;
		private bool closeOnFinish;
		private readonly byte[] pendingBuffer = new byte[1000];
		private int pendingCount;
		private readonly ObjectList markNames = new ObjectList();
		private readonly ObjectList markPositions = new ObjectList();
		private long savedPosition;

		public StreamSinkOutput(ContentStream stream, IBlockSink2 sink)
		{
			this.stream = stream;
			this.sink = sink;
		}

		public void SetCloseOnFinish(bool keepAlive) { closeOnFinish = keepAlive; }

		private void WritePending()
		{
			if (pendingCount == 0) return;
			if (stream != null) stream.Write(pendingBuffer, 0, pendingCount);
			if (sink != null) sink.Write(pendingBuffer, 0, pendingCount);
			pendingCount = 0;
		}

		public void Write(byte[] array, int offset, int count)
		{
			WritePending();
			if (count == 0) return;
			if (stream != null) stream.Write(array, offset, count);
			if (sink != null) sink.Write(array, offset, count);
		}

		public async Task WriteAsync(byte[] array, int offset, int count)
		{
			if (pendingCount != 0)
			{
				if (stream != null) await stream.WriteAsync(pendingBuffer, 0, pendingCount);
				if (sink != null) sink.Write(pendingBuffer, 0, pendingCount);
				pendingCount = 0;
			}
			if (count == 0) return;
			if (stream != null) await stream.WriteAsync(array, offset, count);
			if (sink != null) sink.Write(array, offset, count);
		}

		public void WriteByte(int value)
		{
			if (pendingCount == pendingBuffer.Length) WritePending();
			pendingBuffer[pendingCount++] = (byte)value;
		}

		public void Flush()
		{
			WritePending();
			if (stream != null) stream.Flush();
		}

		public async Task FlushAsync()
		{
			await WriteAsync(null, 0, 0);
			if (stream != null) await stream.FlushAsync();
		}

		public void Finish()
		{
			WritePending();
			if (stream != null && closeOnFinish) stream.Close();
		}

		private bool Seekable() { return stream != null && sink == null && stream.UnderlyingStream != null && stream.UnderlyingStream.CanSeek; }

		public void SetMark(string value)
		{
			if (!Seekable()) return;
			WritePending();
			markNames.Add(value);
			markPositions.Add(stream.UnderlyingStream.Position);
		}

		public bool RewindToMark(string value)
		{
			if (!Seekable()) return false;
			WritePending();
			savedPosition = stream.UnderlyingStream.Position;
			for (int i = markNames.GetCount() - 1; i >= 0; i--)
			{
				if (((string)markNames.ItemAt(i)).Equals(value))
				{
					stream.UnderlyingStream.Seek((long)markPositions.ItemAt(i), System.IO.SeekOrigin.Begin);
					return true;
				}
			}
			return false;
		}

		public void RestorePosition()
		{
			if (!Seekable()) return;
			WritePending();
			stream.UnderlyingStream.Seek(savedPosition, System.IO.SeekOrigin.Begin);
		}

		public bool IsMarkUnsupported() { return !Seekable(); }
	}

	/// <summary>
	/// Deflates what is written and sends the compressed bytes to an IAsyncStream as they are made.
	/// </summary>
	internal sealed class DeflateWriter
	{
		private readonly IAsyncStream output;
		private readonly Lz77Deflater deflater = new Lz77Deflater();
		private readonly byte[] buffer = new byte[4096];

		public DeflateWriter(IAsyncStream output)
		{
			this.output = output;
		}

		/// <summary>Sets the compression level.</summary>
		public void SetLevel(int level) { deflater.SetLevel(level); }

		/// <summary>Writes a 32-bit value, least significant byte first, outside the compressed data.</summary>
		public void WriteRawInt32(int value)
		{
			output.Write(new byte[] { (byte)value, (byte)(value >> 8), (byte)(value >> 16), (byte)(value >> 24) }, 0, 4);
		}

		private void Run()
		{
			int n;
			while ((n = deflater.NextOutput(buffer, 0, buffer.Length)) > 0) output.Write(buffer, 0, n);
		}

		private async Task RunAsync()
		{
			int n;
			while ((n = deflater.NextOutput(buffer, 0, buffer.Length)) > 0) await output.WriteAsync(buffer, 0, n);
		}

		public void Write(byte[] data, int offset, int count)
		{
			while (count > 0)
			{
				int k = Math.Min(count, 16384);
				deflater.SetInput(data, offset, k);
				Run();
				offset += k;
				count -= k;
			}
		}

		public async Task WriteAsync(byte[] data, int offset, int count)
		{
			while (count > 0)
			{
				int k = Math.Min(count, 16384);
				deflater.SetInput(data, offset, k);
				await RunAsync();
				offset += k;
				count -= k;
			}
		}

		/// <summary>Writes what is held as a block, so that the receiver can decode all input so far.</summary>
		public void FlushBlock()
		{
			deflater.FlushBlock();
			Run();
		}

		public async Task FlushBlockAsync()
		{
			deflater.FlushBlock();
			await RunAsync();
		}

		/// <summary>Compresses the rest and writes the final block.</summary>
		public void Finish()
		{
			deflater.Finish();
			Run();
		}
	}
}

namespace CloudStorage2.ShortNames
{
	using System.Threading.Tasks;

	/// <summary>The short names the compressing streams use for IAsyncStream's members.</summary>
	internal static class AsyncStreamNames
	{
		public static void wm(this IAsyncStream s, bool value) { s.SetCloseOnFinish(value); }
		public static void Lj(this IAsyncStream s, byte[] data, int offset, int count) { s.Write(data, offset, count); }
		public static void WriteBytes(this IAsyncStream s, byte[] data, int offset, int count) { s.Write(data, offset, count); }
		public static void wL(this IAsyncStream s, int value) { s.WriteByte(value); }
		public static void wh(this IAsyncStream s) { s.Flush(); }
		public static Task wk(this IAsyncStream s) { return s.FlushAsync(); }
		public static void wI(this IAsyncStream s) { s.Finish(); }
	}
}

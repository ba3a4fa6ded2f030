using System.Threading;
using System.Threading.Tasks;

namespace CloudStorage2
{
	/// <summary>
	/// Hands a (de)compressing stream on as a plain ContentStream: every read, write, flush and
	/// close goes to the inner stream.
	/// </summary>
	internal class TransformStream : ContentStream
	{
		private readonly ContentStream inner;

		public TransformStream(ContentStream inner)
		{
			this.inner = inner;
		}

		public override int Read(byte[] buffer, int offset, int count) { return inner.Read(buffer, offset, count); }
		public override Task<int> ReadAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken) { return inner.ReadAsync(buffer, offset, count, cancellationToken); }
		public override void Write(byte[] buffer, int offset, int count) { inner.Write(buffer, offset, count); }
		public override Task WriteAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken) { return inner.WriteAsync(buffer, offset, count, cancellationToken); }
		public override void Flush() { inner.Flush(); }
		public override Task FlushAsync(CancellationToken cancellationToken) { return inner.FlushAsync(cancellationToken); }
		public override void Close() { inner.Close(); }
	}

	/// <summary>The compressing side's wrapper: the same pass-through over a compressing stream.</summary>
	internal sealed class CompressingStream : TransformStream
	{
		public CompressingStream(ContentStream inner) : base(inner)
		{
		}
	}
}

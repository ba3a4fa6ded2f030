using System.Threading.Tasks;

namespace CloudStorage2
{
	internal sealed partial class SecureClient
	{
		public bool xp() { return IsActive(); }
		public void gU(bool active) { SetActive(active); }
		public Task gq(byte[] query) { return SendAsync(query); }
		public Task xw() { return ClearAsync(); }
		public void xg() { ResetSession(); }
		public Task xx() { return CloseAsync(); }

		/// <summary>Writes the framed query (UdpDnsTransport's SendBufferSegment = WriteAsync).</summary>
		internal Task WriteRangeAsync2(byte[] data, int offset, int count) { return WriteAsync(data, offset, count); }
	}
}

namespace CloudStorage2
{
	/// <summary>
	/// Raw deflate decoder that takes compressed input in pieces (Feed) and gives the decoded bytes
	/// (Inflate); the decoding is done by the framework's DeflateStream through DeflateReader.
	/// </summary>
	internal sealed class ManagedInflater
	{
		private readonly DeflateReader reader = new DeflateReader();

		public void Feed(byte[] buffer, int offset, int count)
		{
			reader.Feed(buffer, offset, count);
		}

		public int Inflate(byte[] buffer, int offset, int count)
		{
			return reader.ReadDecompressed(buffer, offset, count);
		}

		/// <summary>Non-zero while the last Inflate gave output, so more may follow.</summary>
		public int GetAvailable()
		{
			return reader.GetAvailable();
		}
	}
}

/*
 * Holds one built encoding and its indefinite-length prefix count, passed between encoders.
 */
namespace CloudStorage2
{
	sealed class EncodedBlock
	{
		internal byte[] Content;
		/// <summary>
		/// A nonzero value makes the receiving encoder emit an indefinite-length outer header.
		/// </summary>
		internal int PrefixLength = 0;
	}
}

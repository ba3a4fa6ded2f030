/*
 * Holds a flags value plus payload and digest byte arrays.
 */
namespace CloudStorage2 {
	internal sealed class DataBlock {
		public int              Flags;
		public byte[]               Payload;
		public byte[]               Digest;
	}
}

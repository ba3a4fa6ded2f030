/*
 * Computes an Adler-32 checksum incrementally. Update adds each byte into Sum1 and Sum2 modulo
 * 65521. The value is Sum2 shifted left 16 bits plus Sum1, and it is also given as four big-endian
 * bytes.
 */
namespace CloudStorage2 {
	sealed class Adler32 : IBufferSource {

		internal int Sum1, Sum2;

		internal int Modulus = 65521;

		public Adler32() {
			Sum1 = 1;
			Sum2 = 0;
		}

		public void Update(byte[] data, int offset, int count) {
			for (int i = offset;i < offset + count;i++) {
				Sum1 = (Sum1 + (data[i] & 0xFF)) % Modulus;
				Sum2 = (Sum2 + Sum1) % Modulus;
			}
		}

		public long GetChecksumValue() {
			return (((long)Sum2 << 16) + (long)Sum1);
		}

		public byte[] GetChecksumBytes() {
			long checksum = this.GetChecksumValue();
			byte[] result = new byte[4];
			for (int i = 0;i < 4;++i)
				result[i] = (byte)(checksum >> (24 - i * 8));
			return result;
		}
	}
}

/*
 * Wraps a raw key byte array with its EdAlgorithm and serializes them by putting the algorithm's
 * OID and the bytes into a CurveParameters structure, then encoding that.
 */
namespace CloudStorage2 {
	internal sealed class BitPayload : PrivateKeyInfo2, IBytesProvider {
		private byte[] payload;
		private EdAlgorithm algorithm;

		public BitPayload(byte[] payload, EdAlgorithm algorithm) {
			this.algorithm = algorithm;
			this.payload = payload;
		}

		/// <summary>
		/// Counts eight bits per payload byte, so a 32-byte payload gives 256, and a null payload
		/// gives zero.
		/// </summary>
		public int GetBitLength() {
			int result;
			if (this.payload == null) {
				result = 0;
			} else {
				result = this.payload.Length * 8;
			}
			return result;
		}

		public byte[] ToBytes() {
			CurveParameters curveParameters = new CurveParameters();
			curveParameters.curveName = EdDsaKeyData2.GetOid(this.algorithm.GetAlgorithm());
			curveParameters.curveSeed = this.payload;
			return curveParameters.GetEncoded();
		}

		public EdAlgorithm GetKeyInfo() {
			return this.algorithm;
		}

		public byte[] GetPayload() {
			return this.payload;
		}

		public override bool Equals(object obj) {
			bool result;
			if (!(obj is BitPayload)) {
				result = false;
			} else {
				BitPayload other = (BitPayload)obj;
				// Only the payload bytes are compared and the algorithm is ignored, so equal bytes
				// under different algorithms count as equal.
				result = BitWriter.SameBytes(this.GetPayload(), other.GetPayload());
			}
			return result;
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}
	}
}

/*
 * Holds a byte array with an EdDsaAlgorithm. It serializes them as a ParameterizedAlgorithm whose
 * OID comes from the algorithm's id and whose payload is the bytes. GetEncoded returns the same
 * result as Encode.
 */
namespace CloudStorage2 {
    internal sealed class CipherText : IEncodable, IPayload {
      private byte[] data;
      private EdDsaAlgorithm algorithm;
      public CipherText(byte[] a, EdDsaAlgorithm b) {
        algorithm = b;
        this.data = a;
      }
      /// <summary>
      /// A null array counts as zero bits; otherwise each byte gives eight, so 32 bytes give 256.
      /// </summary>
      public int GetBitLength() {
        return this.data == null ? 0 : this.data.Length * 8;
      }
      public byte[] Encode() {
        ParameterizedAlgorithm a = new ParameterizedAlgorithm();
        a.Oid = EdDsaKeyData.GetAlgorithmOid(algorithm.GetAlgorithmId());
        a.Payload = this.data;
        return a.GetEncodedBytes();
      }
      public byte[] GetEncoded() {
        return Encode();
      }
      public EdDsaAlgorithm GetCipherSuite() {
        return algorithm;
      }
      public byte[] GetData() {
        return this.data;
      }

      /// <summary>
      /// Equality depends only on matching byte contents; the algorithm is not compared.
      /// </summary>
      public override bool Equals(object a) {
        if (!(a is CipherText)) {
          return false;
        }else {
          CipherText b = (CipherText)a;
          return ByteBuffer3.SameBytes(GetData(), b.GetData());
        }
      }

      public override int GetHashCode() {
        return base.GetHashCode();
      }
    }
}

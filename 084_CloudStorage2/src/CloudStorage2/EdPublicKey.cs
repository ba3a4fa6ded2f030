/*
 * Holds EdDSA public and optional private bytes together with their algorithm, and reports the key
 * size from the public length. GetEncoded writes both byte arrays into an attribute whose
 * identifier comes from EdDsaKeyData.GetAlgorithmOid.
 */
namespace CloudStorage2
{
    internal sealed class EdPublicKey : PrivateKeyObject, IPayload
    {
        private byte[] publicKey;
        private byte[] privateKey;
        private string algorithmOid;
        private EdDsaAlgorithm algorithm;

        public EdPublicKey(byte[] publicKeyBytes, byte[] privateKeyBytes, string oid, EdDsaAlgorithm edAlgorithm)
        {
            algorithm = edAlgorithm;
            publicKey = publicKeyBytes;
            privateKey = privateKeyBytes;
            this.algorithmOid = oid;
        }

        public int GetKeySize()
        {
            // For example, 32 public bytes give 256; the result is 0 when no public bytes are
            // held.
            return publicKey == null ? 0 : publicKey.Length * 8;
        }

        public byte[] GetEncoded()
        {
            ExtensionAttribute attribute = new ExtensionAttribute();
            // The identifier comes from the algorithm id, so ids without a mapped OID get an empty
            // string.
            attribute.Identifier = EdDsaKeyData.GetAlgorithmOid(algorithm.GetAlgorithmId());
            attribute.Payload = publicKey;
            attribute.OptionalPayload = privateKey;
            return attribute.GetEncodedBytes();
        }

        public byte[] GetPublicKeyBytes()
        {
            return publicKey;
        }

        public EdDsaAlgorithm GetAlgorithm()
        {
            return algorithm;
        }
    }
}

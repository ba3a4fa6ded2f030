/*
 * Holds raw EdDSA key bytes and builds key objects from them. The five-argument constructor
 * initializes at once. With the empty constructor the caller sets the fields and calls Initialize,
 * and KeyType stays 0 until then.
 */
namespace CloudStorage2
{
    internal sealed class EdDsaKeyData : KeyDataBase
    {
        public int AlgorithmId;
        public byte[] PrivateKeyBytes;
        public byte[] PublicKeyBytes;
        public string AlgorithmOid;

        public EdDsaKeyData()
        {
        }

        public EdDsaKeyData(int algorithmId, byte[] privateKeyBytes, byte[] publicKeyBytes, string algorithmOid, string provider)
        {
            AlgorithmId = algorithmId;
            PrivateKeyBytes = privateKeyBytes;
            PublicKeyBytes = publicKeyBytes;
            this.AlgorithmOid = algorithmOid;
            this.Initialize(provider);
        }

        /// <summary>
        /// Uses the private key object's bit length first. Otherwise it uses the public bytes times
        /// 8, for example 32 bytes give 256, and returns 0 when neither is set.
        /// </summary>
        public override int GetKeySize()
        {
            if (base.PrivateKey != null) return ((CipherText)base.PrivateKey).GetBitLength(); else if (PublicKey != null) return ((EdPublicKey)PublicKey).GetKeySize(); else return 0;
        }

        public void Initialize(string provider)
        {
            if (PublicKeyBytes == null && PrivateKeyBytes == null) throw new CodecException("EdDsa key data contained no public or private values.");
            KeyType = 4;
            // Built outside the try, so an unsupported id surfaces as its own "Invalid EdDSA
            // algorithm" error rather than the generic validation message.
            EdDsaAlgorithm algorithm = new EdDsaAlgorithm(AlgorithmId);
            try
            {
                if (PrivateKeyBytes != null) base.PrivateKey = new CipherText(PrivateKeyBytes, algorithm);
                // The public key object also receives the private bytes, which may be null.
                if (PublicKeyBytes != null) PublicKey = new EdPublicKey(PublicKeyBytes, PrivateKeyBytes, this.AlgorithmOid, algorithm);
            }
            catch (System.Exception)
            {
                throw new CodecException(280, "Could not validate EdDSA key data.");
            }
        }

        public static string GetAlgorithmOid(int algorithmId)
        {
            // Id 3 maps to the Ed25519 OID and id 4 to the Ed448 OID; any other id gives an empty
            // string.
            if (algorithmId == 3) return "1.3.101.112"; else if (algorithmId == 4) return "1.3.101.113"; else return "";
        }
    }
}

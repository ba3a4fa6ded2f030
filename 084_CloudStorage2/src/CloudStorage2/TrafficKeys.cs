/*
 * Holds one direction's packet protection: FromSecret expands a secret into key, IV and header
 * protection key with labels "quic key", "quic iv" and "quic hp". It then builds the matching
 * CipherSuite2 and a header protection transform, AES in ECB mode for suites 0x1301 and 0x1302 or
 * ChaCha20 for 0x1303. UpdateKeys derives the next generation; packetNumber stays -1 until
 * QuicTlsSession.SetKeysPacketNumber sets it.
 */
using System.Security.Cryptography;
using CloudStorage2;

namespace CloudStorage2
{
    internal sealed class TrafficKeys
    {
        public byte[] secret = CryptoProviderBase.emptyBytes;
        public byte[] key = CryptoProviderBase.emptyBytes;
        public byte[] iv = CryptoProviderBase.emptyBytes;
        public byte[] headerProtectionKey = CryptoProviderBase.emptyBytes;
        public long packetNumber = -1;
        private ICryptoTransform headerProtection = null;
        private CipherSuite2 cipherSuite = null;

        private TrafficKeys() {}
  
        /// <summary>
        /// For the ChaCha suite the first 4 bytes of sample become the counter and the next 12 the
        /// nonce, then 5 zero bytes are encrypted, so sample needs at least 16 bytes;
        /// FIPS-compliant mode refuses this path. AES suites encrypt sample itself with the ECB
        /// transform.
        /// </summary>
        public byte[] ProtectPayload(byte[] sample) {
            if (cipherSuite.GetSuiteId() == 0x1303)
            {
                if (CryptoProviderBase.useFipsCompliant) {
                    throw new CodecException("ChaCha is not supported in FIPS compliance mode.");
                }
                long ctr = StringUtil.ReadNumber(sample, 0, 4, true);
                byte[] nonce = StringUtil.SliceBytes(sample, 4, 12);
                ((ChaChaCipher) headerProtection).Reinitialize(headerProtectionKey, nonce, ctr);
                sample = new byte[5];
            }
            return headerProtection.TransformFinalBlock(sample, 0, sample.Length);
        }

        /// <summary>
        /// Hands header, nonce and tag to SetAuthenticationData and returns the suite's Decrypt of
        /// data.
        /// </summary>
        public byte[] EncryptPacket(byte[] data, byte[] nonce, byte[] header, byte[] tag) {
            cipherSuite.SetAuthenticationData(header, nonce, tag);
            return cipherSuite.Decrypt(data);
        }

        /// <summary>
        /// Same without a tag, returning the suite's Encrypt of data.
        /// </summary>
        public byte[] DecryptPacket(byte[] data, byte[] nonce, byte[] header) {
            cipherSuite.SetAuthenticationData(header, nonce, null);
            return cipherSuite.Encrypt(data);
        }

        /// <summary>
        /// A null suite, as UpdateKeysFromSecret passes, means 16-byte key, 12-byte IV, hash kind 3
        /// and suite 0x1301. Other ids throw CodecException 202, and suite is never null there.
        /// Example: 0x1302 with key length 32 gets AES KeySize 256 and the AES-256 suite.
        /// </summary>
        public static TrafficKeys FromSecret(byte[] secret, CipherSuite2 suite) {
            TrafficKeys keys = new TrafficKeys();
            int keyLength = suite == null ? 16 : suite.GetKeyLength();
            int hashKind = suite == null ? 3 : suite.GetHashKind();
            int ivLength = suite == null ? 12 : suite.GetNonceLength();
            keys.secret = secret;
            keys.key = TrafficKeys.ExpandLabel(hashKind, secret, "quic key", keyLength);
            keys.iv = TrafficKeys.ExpandLabel(hashKind, secret, "quic iv", ivLength);
            keys.headerProtectionKey = TrafficKeys.ExpandLabel(hashKind, secret, "quic hp", keyLength);
            int suiteId = suite == null ? 0x1301 : suite.GetSuiteId();
            if (suiteId == 0x1301 || suiteId == 0x1302)
            {
                SymmetricAlgorithm algorithm = CryptoHelpers.CreateSymmetricAlgorithm("AES");
                algorithm.Mode = CipherMode.ECB;
                algorithm.KeySize = keyLength * 8;
                algorithm.Key = keys.headerProtectionKey;

                keys.headerProtection = algorithm.CreateEncryptor();
                keys.cipherSuite = keyLength == 16 ? CreateAes128Suite() : CreateAes256Suite();
                keys.cipherSuite.SetCipherKey(keys.key, CryptoProviderBase.emptyBytes);
                return keys;
            }
            else if (suiteId == 0x1303)
            {
                SymmetricAlgorithm algorithm = CryptoHelpers.CreateSymmetricAlgorithm("chacha20");
                algorithm.KeySize = keyLength * 8;
                algorithm.Key = keys.headerProtectionKey;

                keys.headerProtection = algorithm.CreateEncryptor();
                keys.cipherSuite = CreateChaChaSuite();
                keys.cipherSuite.SetCipherKey(keys.key, CryptoProviderBase.emptyBytes);
                return keys;
            }
            throw new CodecException(202, "Unsupported cipher: " + suite.GetName());
        }

        /// <summary>
        /// The next secret expands the old one with "quic ku" to the same length under the old hash
        /// kind, e.g. 32 bytes in, 32 out; header protection key and transform carry over
        /// unchanged.
        /// </summary>
        public static TrafficKeys UpdateKeys(TrafficKeys oldKeys) {
            byte[] nextSecret = TrafficKeys.ExpandLabel(oldKeys.cipherSuite.GetHashKind(), oldKeys.secret, "quic ku", oldKeys.secret.Length);
            TrafficKeys newKeys = TrafficKeys.FromSecret(nextSecret, oldKeys.cipherSuite);
            newKeys.headerProtectionKey = StringUtil.Duplicate(oldKeys.headerProtectionKey);
            newKeys.headerProtection = oldKeys.headerProtection;
            return newKeys;
        }

        /// <summary>
        /// Runs CipherSuite2.ComputeTlsPrf over the UTF-8 label with an empty context and
        /// TlsConstants.EmptyLabel, producing len bytes.
        /// </summary>
        public static byte[] ExpandLabel(int hashKind, byte[] secret, string label, int len) {
            return CipherSuite2.ComputeTlsPrf(hashKind, secret, StringUtil.Utf8Bytes(label), CryptoProviderBase.emptyBytes, len, TlsConstants.EmptyLabel);
        }

        /// <summary>
        /// Hash kind 3 goes with the SHA256-named suites and 4 with the SHA384 one; only the ChaCha
        /// suite passes false to Initialize.
        /// </summary>
        public static CipherSuite2 CreateAes128Suite() {
            CipherSuite2 suite = new CipherSuite2("TLS_AES_128_GCM_SHA256", 0x1301, 0, 3, "AES-GCM", 128, 1, 0, 0x0304);
            suite.Initialize(true);
            return suite;
        }

        public static CipherSuite2 CreateAes256Suite()
        {
            CipherSuite2 suite = new CipherSuite2("TLS_AES_256_GCM_SHA384", 0x1302, 0, 4, "AES-GCM", 256, 1, 0, 0x0304);
            suite.Initialize(true);
            return suite;
        }

        public static CipherSuite2 CreateChaChaSuite() {
            CipherSuite2 suite = new CipherSuite2("TLS_CHACHA20_POLY1305_SHA256 ", 0x1303, 0, 3, "CHACHA20-POLY1305", 256, 1, 0, 0x0304);
            suite.Initialize(false);
            return suite;
        }
    }
}

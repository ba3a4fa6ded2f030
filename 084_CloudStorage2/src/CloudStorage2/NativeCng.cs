using System;
using System.Runtime.InteropServices;

namespace CloudStorage2
{
    /// <summary>
    /// The primitive calls (bcrypt.dll) under the newer generation's names. The calls whose name
    /// means the same here as in BCryptNative are inherited; the others forward to it.
    /// </summary>
    internal partial class NativeCng
    {
        private NativeCng()
        {
        }

        /// <summary>One KDF parameter (BCryptBuffer): its byte count (n), type (A) and data (e).</summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct CryptoBuffer
        {
            public int cbBuffer;
            public int BufferType;
            public IntPtr pvBuffer;
        }

        /// <summary>The KDF parameter list (BCryptBufferDesc): version (ulVersion), count (cBuffers), buffers (pBuffers).</summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct CryptoBufferDesc
        {
            public int ulVersion;
            public int cBuffers;
            public IntPtr pBuffers;
        }

        // Algorithm names.
        public const string m = "DH";
        public const string ii = Sha1Algorithm;
        public const string iR = Sha256Algorithm;
        public const string iF = Sha384Algorithm;
        public const string iB = Sha512Algorithm;

        // Property names and chaining modes.
        public const string c = BCRYPT_OBJECT_LENGTH;
        public const string id = HashLengthProperty;
        public const string osg = BCRYPT_CHAINING_MODE;
        public const string a = BCRYPT_MESSAGE_BLOCK_LENGTH;
        public const string osf = AuthTagLengthProperty;
        public const string oss = DhParametersProperty;
        public const string osd = BCRYPT_CHAIN_MODE_CBC;
        public const string F = BCRYPT_CHAIN_MODE_ECB;
        public const string ose = BCRYPT_CHAIN_MODE_CFB;
        public const string B = ChainModeGcm;
        public const string i = ChainModeNone;

        // Blob types and magic numbers.
        public const string osq = BCRYPT_KEY_DATA_BLOB;
        public static readonly byte[] h = BCRYPT_KEY_DATA_BLOB_MAGIC;
        public const string e = RsaPublicBlob;
        public const string P = RsaPrivateBlob;
        public const string X = RsaFullPrivateBlob;
        public static readonly byte[] osh = RsaPublicMagic;
        public static readonly byte[] osi = RsaPrivateMagic;
        public static readonly byte[] osj = RsaFullPrivateMagic;
        public const string s = DsaPublicBlob;
        public const string osr = DsaPrivateBlob;
        public static readonly byte[] osk = BCryptNative.DsaPublicMagic;
        public static readonly byte[] U = DsaPrivateMagic;
        public static readonly byte[] k = BCryptNative.DsaPublicMagicV2;
        public static readonly byte[] x = BCryptNative.DsaPrivateMagicV2;
        public const string osu = DhPublicBlob;
        public const string ost = DhPrivateBlob;
        public static readonly byte[] L = DhPublicMagic;
        public static readonly byte[] E = DhPrivateMagic;
        public static readonly byte[] osl = DhParametersMagic;

        // Key derivation functions and their parameter types.
        public const string osv = TruncateKdf;
        public const string osw = HashKdf;
        public const int osn = KdfHashAlgorithm;
        public const int oso = KdfSecretPrepend;
        public const int osp = KdfSecretAppend;

        public const int osy = ReusableHashFlag;

        [DllImport("bcrypt.dll", EntryPoint = "BCryptDeriveKey", CharSet = CharSet.Unicode)]
        public static extern int y(IntPtr secret, string kdf, ref CryptoBufferDesc parameters, byte[] output, uint length, out uint result, uint flags);

        public static int D(out IntPtr algorithm, string algorithmId, string implementation, int flags) { return OpenAlgorithm(out algorithm, algorithmId, implementation, flags); }
        public static int n(IntPtr algorithm, int flags) { return BCryptNative.CloseAlgorithm(algorithm, flags); }
        public static byte[] H(IntPtr handle, string property) { return GetProperty(handle, property); }
        public static int H(IntPtr handle, string property, byte[] value, int flags) { return SetProperty(handle, property, value, flags); }
        public static int H(IntPtr handle, string property, byte[] value, int length, int flags) { return Set(handle, property, value, length, flags); }
        public static int D(IntPtr handle, string property, byte[] value) { return SetProperty(handle, property, value, 0); }
        public static int A(IntPtr algorithm, out IntPtr key, byte[] keyObject, int keyObjectLength, byte[] secret, int secretLength, int flags) { return GenerateSymmetricKey(algorithm, out key, keyObject, keyObjectLength, secret, secretLength, flags); }
        public static uint o(IntPtr algorithm, IntPtr importKey, string blobType, out IntPtr key, IntPtr keyObject, int keyObjectLength, byte[] input, int length, int flags) { return ImportKey(algorithm, importKey, blobType, out key, keyObject, keyObjectLength, input, length, flags); }
        public static int b(IntPtr key) { return DestroyKeyHandle(key); }
        public static int b(IntPtr key, byte[] input, int inputLength, IntPtr padding, byte[] iv, int ivLength, byte[] output, int outputLength, out int result, int flags) { return Encrypt(key, input, inputLength, padding, iv, ivLength, output, outputLength, out result, flags); }
        public static int R(IntPtr key, byte[] input, int inputLength, IntPtr padding, byte[] iv, int ivLength, byte[] output, int outputLength, out int result, int flags) { return Decrypt(key, input, inputLength, padding, iv, ivLength, output, outputLength, out result, flags); }
        public static byte[] J(IntPtr key, byte[] data, byte[] chainData, ref CipherState state) { return Encrypt(key, data, chainData, ref state); }
        public static byte[] u(IntPtr key, byte[] data, byte[] chainData, ref CipherState state) { return Decrypt(key, data, chainData, ref state); }
        public static int M(IntPtr hash, byte[] input, int length, int flags) { return BCryptNative.HashData(hash, input, length, flags); }
        public static int G(IntPtr hash, byte[] output, int length, int flags) { return BCryptNative.FinishHash(hash, output, length, flags); }
        public static int R(IntPtr hash) { return BCryptNative.DestroyHash(hash); }
        public static int Q(IntPtr hash, out IntPtr copy, byte[] hashObject, int hashObjectLength, int flags) { return BCryptNative.DuplicateHash(hash, out copy, hashObject, hashObjectLength, flags); }
        public static int d(IntPtr prf, byte[] password, int passwordLength, byte[] salt, int saltLength, long iterations, byte[] output, int length, int flags) { return BCryptNative.DeriveKeyPbkdf2(prf, password, passwordLength, salt, saltLength, iterations, output, length, flags); }
        public static int Q(IntPtr algorithm, out IntPtr key, int length, int flags) { return BCryptNative.GenerateKeyPair(algorithm, out key, length, flags); }
        public static int y(IntPtr key, int flags) { return BCryptNative.FinalizeKeyPair(key, flags); }
        public static int W(IntPtr privateKey, IntPtr publicKey, ref IntPtr secret, uint flags) { return BCryptNative.SecretAgreement(privateKey, publicKey, ref secret, flags); }
        public static int o(IntPtr secret) { return BCryptNative.DestroySecret(secret); }
    }
}

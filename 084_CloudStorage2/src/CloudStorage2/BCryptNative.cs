using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

namespace CloudStorage2
{
    /// <summary>
    /// The primitive calls (bcrypt.dll) of the CNG cipher, hash, DH and key classes. Windows only:
    /// the callers reach them behind the platform and FIPS checks, and the managed path is taken
    /// everywhere else. The native calls return the NTSTATUS, zero on success. Most calls stand
    /// here under two or three names, as the callers of each generation name them.
    /// </summary>
    internal class BCryptNative
    {
        protected BCryptNative()
        {
        }

        /// <summary>BCRYPT_AUTHENTICATED_CIPHER_MODE_INFO with its buffers in unmanaged memory.</summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct CipherState : IDisposable
        {
            private int cbSize;
            private int dwInfoVersion;
            private IntPtr pbNonce;
            private int cbNonce;
            private IntPtr pbAuthData;
            private int cbAuthData;
            private IntPtr pbTag;
            private int cbTag;
            private IntPtr pbMacContext;
            private int cbMacContext;
            private int cbAAD;
            private long cbData;
            private int dwFlags;

            public CipherState(byte[] nonce, byte[] authData, byte[] tag, int macContextSize)
            {
                this = default(CipherState);
                cbSize = Marshal.SizeOf(typeof(CipherState));
                dwInfoVersion = 1;
                pbNonce = Copy(nonce, out cbNonce);
                pbAuthData = Copy(authData, out cbAuthData);
                pbTag = Copy(tag, out cbTag);
                pbMacContext = Copy(new byte[macContextSize], out cbMacContext);
            }

            public int Flags { get { return dwFlags; } set { dwFlags = value; } }
            public int InfoFlags { get { return dwFlags; } set { dwFlags = value; } }
            public IntPtr TagPointer { get { return pbTag; } }
            public IntPtr TagBuffer { get { return pbTag; } }
            public int TagSize { get { return cbTag; } }
            public int TagLength { get { return cbTag; } }

            public void SetAuthData(byte[] authData)
            {
                Free(ref pbAuthData);
                pbAuthData = Copy(authData, out cbAuthData);
            }

            public void ReplaceAuthData(byte[] authData) { SetAuthData(authData); }

            public void Dispose()
            {
                Free(ref pbNonce);
                Free(ref pbAuthData);
                Free(ref pbTag);
                Free(ref pbMacContext);
                cbNonce = cbAuthData = cbTag = cbMacContext = 0;
            }

            private static IntPtr Copy(byte[] data, out int length)
            {
                length = data == null ? 0 : data.Length;
                if (length == 0) return IntPtr.Zero;
                IntPtr p = Marshal.AllocHGlobal(length);
                Marshal.Copy(data, 0, p, length);
                return p;
            }

            private static void Free(ref IntPtr p)
            {
                if (p != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(p);
                    p = IntPtr.Zero;
                }
            }
        }

        /// <summary>RSA OAEP padding: hash algorithm name, label and its length.</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct OaepPaddingInfo
        {
            public string AlgorithmId;
            public byte[] Label;
            public int LabelSize;
        }

        /// <summary>RSA PSS padding: hash algorithm name and salt length.</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct HashSigningParams
        {
            public string AlgorithmId;
            public int SaltSize;
        }

        /// <summary>RSA PKCS #1 v1.5 padding: hash algorithm name.</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct HashParams
        {
            public string AlgorithmId;
        }

        /// <summary>One KDF parameter (BCryptBuffer): its byte count (Size), type (Type) and data (Data).</summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct KdfBuffer
        {
            public int Size;
            public int Type;
            public IntPtr Data;
        }

        /// <summary>The KDF parameter list (BCryptBufferDesc): version (Version), count (Count), buffers (Buffers).</summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct KdfBufferList
        {
            public int Version;
            public int Count;
            public IntPtr Buffers;
        }

        private const int StatusAuthTagMismatch = unchecked((int)0xC000A002);

        // Algorithm names.
        public const string DhAlgorithm = "DH";
        public const string Sha1Algorithm = "SHA1";
        public const string Sha256Algorithm = "SHA256";
        public const string Sha384Algorithm = "SHA384";
        public const string Sha512Algorithm = "SHA512";
        public const string RsaAlgorithm = "RSA";
        public const string EcdsaAlgorithm = "ECDSA";

        // Property names and chaining modes.
        public const string BCRYPT_OBJECT_LENGTH = "ObjectLength";
        public const string ObjectLengthProperty = BCRYPT_OBJECT_LENGTH;
        public const string HashLengthProperty = "HashDigestLength";
        public const string BCRYPT_CHAINING_MODE = "ChainingMode";
        public const string ChainingModeProperty = BCRYPT_CHAINING_MODE;
        public const string BCRYPT_MESSAGE_BLOCK_LENGTH = "MessageBlockLength";
        public const string AuthTagLengthProperty = "AuthTagLength";
        public const string DhParametersProperty = "DHParameters";
        public const string BCRYPT_CHAIN_MODE_CBC = "ChainingModeCBC";
        public const string BCRYPT_CHAIN_MODE_ECB = "ChainingModeECB";
        public const string BCRYPT_CHAIN_MODE_CFB = "ChainingModeCFB";
        public const string ChainModeGcm = "ChainingModeGCM";
        public const string ChainModeNone = "ChainingModeN/A";

        // Blob types and their magic numbers (little-endian, as in the blob header).
        public const string BCRYPT_KEY_DATA_BLOB = "KeyDataBlob";
        public const string KeyDataBlobType = BCRYPT_KEY_DATA_BLOB;
        public const string AesBlob = BCRYPT_KEY_DATA_BLOB;
        public static readonly byte[] BCRYPT_KEY_DATA_BLOB_MAGIC = Magic("KDBM");
        public static readonly byte[] KeyDataBlobMagic = BCRYPT_KEY_DATA_BLOB_MAGIC;
        public const string RsaPublicBlob = "RSAPUBLICBLOB";
        public const string RsaPrivateBlob = "RSAPRIVATEBLOB";
        public const string RsaFullPrivateBlob = "RSAFULLPRIVATEBLOB";
        public static readonly byte[] RsaPublicMagic = Magic("RSA1");
        public static readonly byte[] RsaPrivateMagic = Magic("RSA2");
        public static readonly byte[] RsaFullPrivateMagic = Magic("RSA3");
        public static readonly byte[] RsaPrivateBlobMagic = RsaPrivateMagic;
        public const string DsaPublicBlob = "DSAPUBLICBLOB";
        public const string DsaPrivateBlob = "DSAPRIVATEBLOB";
        public static readonly byte[] DsaPublicMagic = Magic("DSPB");
        public static readonly byte[] DsaPrivateMagic = Magic("DSPV");
        public static readonly byte[] DsaPublicMagicV2 = Magic("DPB2");
        public static readonly byte[] DsaPrivateMagicV2 = Magic("DPV2");
        public const string DhPublicBlob = "DHPUBLICBLOB";
        public const string DhPrivateBlob = "DHPRIVATEBLOB";
        public static readonly byte[] DhPublicMagic = Magic("DHPB");
        public static readonly byte[] DhPrivateMagic = Magic("DHPV");
        public static readonly byte[] DhParametersMagic = Magic("DHPM");

        // Key derivation functions and their parameter types.
        public const string TruncateKdf = "TRUNCATE";
        public const string HashKdf = "HASH";
        public const int KdfHashAlgorithm = 0;
        public const int KdfSecretPrepend = 1;
        public const int KdfSecretAppend = 2;

        // Flags: an HMAC provider, and a reusable hash object.
        public const int HmacFlag = 0x8;
        public const int ReusableHashFlag = 0x20;

        private static byte[] Magic(string tag)
        {
            return System.Text.Encoding.ASCII.GetBytes(tag);
        }

        [DllImport("bcrypt.dll", EntryPoint = "BCryptOpenAlgorithmProvider", CharSet = CharSet.Unicode)]
        public static extern int OpenAlgorithm(out IntPtr algorithm, string algorithmId, string implementation, int flags);

        [DllImport("bcrypt.dll", EntryPoint = "BCryptCloseAlgorithmProvider")]
        public static extern int CloseAlgorithm(IntPtr algorithm, int flags);

        [DllImport("bcrypt.dll", EntryPoint = "BCryptGetProperty", CharSet = CharSet.Unicode)]
        private static extern int GetPropertyNative(IntPtr handle, string property, byte[] output, int length, out int result, int flags);

        [DllImport("bcrypt.dll", EntryPoint = "BCryptSetProperty", CharSet = CharSet.Unicode)]
        public static extern int Set(IntPtr handle, string property, byte[] input, int length, int flags);

        [DllImport("bcrypt.dll", EntryPoint = "BCryptGenerateSymmetricKey")]
        public static extern int GenerateSymmetricKey(IntPtr algorithm, out IntPtr key, byte[] keyObject, int keyObjectLength, byte[] secret, int secretLength, int flags);

        [DllImport("bcrypt.dll", EntryPoint = "BCryptImportKey", CharSet = CharSet.Unicode)]
        public static extern uint ImportKey(IntPtr algorithm, IntPtr importKey, string blobType, out IntPtr key, IntPtr keyObject, int keyObjectLength, byte[] input, int length, int flags);

        [DllImport("bcrypt.dll", EntryPoint = "BCryptImportKey", CharSet = CharSet.Unicode)]
        public static extern uint BCryptImportKey(IntPtr algorithm, IntPtr importKey, string blobType, out IntPtr key, IntPtr keyObject, int keyObjectLength, byte[] input, int length, uint flags);

        [DllImport("bcrypt.dll", EntryPoint = "BCryptDestroyKey")]
        public static extern int DestroyKeyHandle(IntPtr key);

        [DllImport("bcrypt.dll", EntryPoint = "BCryptEncrypt")]
        public static extern int Encrypt(IntPtr key, byte[] input, int inputLength, IntPtr padding, byte[] iv, int ivLength, byte[] output, int outputLength, out int result, int flags);

        [DllImport("bcrypt.dll", EntryPoint = "BCryptEncrypt")]
        private static extern int Encrypt(IntPtr key, byte[] input, int inputLength, ref CipherState padding, byte[] iv, int ivLength, byte[] output, int outputLength, out int result, int flags);

        [DllImport("bcrypt.dll", EntryPoint = "BCryptDecrypt")]
        public static extern int Decrypt(IntPtr key, byte[] input, int inputLength, IntPtr padding, byte[] iv, int ivLength, byte[] output, int outputLength, out int result, int flags);

        [DllImport("bcrypt.dll", EntryPoint = "BCryptDecrypt")]
        private static extern int Decrypt(IntPtr key, byte[] input, int inputLength, ref CipherState padding, byte[] iv, int ivLength, byte[] output, int outputLength, out int result, int flags);

        [DllImport("bcrypt.dll", EntryPoint = "BCryptCreateHash")]
        public static extern int CreateHash(IntPtr algorithm, out IntPtr hash, IntPtr hashObject, int hashObjectLength, byte[] secret, int secretLength, int flags);

        [DllImport("bcrypt.dll", EntryPoint = "BCryptHashData")]
        public static extern int HashData(IntPtr hash, byte[] input, int length, int flags);

        [DllImport("bcrypt.dll", EntryPoint = "BCryptFinishHash")]
        public static extern int FinishHash(IntPtr hash, byte[] output, int length, int flags);

        [DllImport("bcrypt.dll", EntryPoint = "BCryptDuplicateHash")]
        public static extern int DuplicateHash(IntPtr hash, out IntPtr copy, byte[] hashObject, int hashObjectLength, int flags);

        [DllImport("bcrypt.dll", EntryPoint = "BCryptDestroyHash")]
        public static extern int DestroyHash(IntPtr hash);

        [DllImport("bcrypt.dll", EntryPoint = "BCryptDeriveKeyPBKDF2")]
        public static extern int DeriveKeyPbkdf2(IntPtr prf, byte[] password, int passwordLength, byte[] salt, int saltLength, long iterations, byte[] output, int length, int flags);

        [DllImport("bcrypt.dll", EntryPoint = "BCryptGenerateKeyPair")]
        public static extern int GenerateKeyPair(IntPtr algorithm, out IntPtr key, int length, int flags);

        [DllImport("bcrypt.dll", EntryPoint = "BCryptFinalizeKeyPair")]
        public static extern int FinalizeKeyPair(IntPtr key, int flags);

        [DllImport("bcrypt.dll", EntryPoint = "BCryptExportKey", CharSet = CharSet.Unicode)]
        public static extern int ExportKey(IntPtr key, IntPtr exportKey, string blobType, byte[] output, int length, out int result, int flags);

        [DllImport("bcrypt.dll", EntryPoint = "BCryptImportKeyPair", CharSet = CharSet.Unicode)]
        public static extern int ImportKeyPair(IntPtr algorithm, IntPtr importKey, string blobType, ref IntPtr key, byte[] input, int length, uint flags);

        [DllImport("bcrypt.dll", EntryPoint = "BCryptSecretAgreement")]
        public static extern int SecretAgreement(IntPtr privateKey, IntPtr publicKey, ref IntPtr secret, uint flags);

        [DllImport("bcrypt.dll", EntryPoint = "BCryptDeriveKey", CharSet = CharSet.Unicode)]
        public static extern int DeriveKey(IntPtr secret, string kdf, ref KdfBufferList parameters, byte[] output, uint length, out uint result, uint flags);

        [DllImport("bcrypt.dll", EntryPoint = "BCryptDestroySecret")]
        public static extern int DestroySecret(IntPtr secret);

        /// <summary>Reads a property of an algorithm, key or hash handle; null when it fails.</summary>
        public static byte[] GetProperty(IntPtr handle, string property)
        {
            int size;
            if (GetPropertyNative(handle, property, null, 0, out size, 0) != 0) return null;
            byte[] output = new byte[size];
            if (GetPropertyNative(handle, property, output, output.Length, out size, 0) != 0) return null;
            return output;
        }

        /// <summary>Sets a property to the whole of the value.</summary>
        public static int SetProperty(IntPtr handle, string property, byte[] value, int flags)
        {
            return Set(handle, property, value, value.Length, flags);
        }

        /// <summary>
        /// One step of an authenticated (GCM/CCM) encryption: the state carries nonce, associated
        /// data, tag and chaining flags between the calls; the output has the input's length.
        /// </summary>
        public static byte[] Encrypt(IntPtr key, byte[] data, byte[] chainData, ref CipherState state)
        {
            byte[] output = new byte[data.Length];
            int written;
            int status = Encrypt(key, data, data.Length, ref state, chainData, chainData.Length, output, output.Length, out written, 0);
            if (status != 0) throw new CryptographicException(string.Format("Failed to encrypt. Error code: {0}", status));
            return Resize(output, written);
        }

        /// <summary>One step of an authenticated decryption; the last step checks the tag.</summary>
        public static byte[] Decrypt(IntPtr key, byte[] data, byte[] chainData, ref CipherState state)
        {
            byte[] output = new byte[data.Length];
            int written;
            int status = Decrypt(key, data, data.Length, ref state, chainData, chainData.Length, output, output.Length, out written, 0);
            if (status == StatusAuthTagMismatch) throw new CryptographicException("Failed to decrypt: invalid cipher/tag.");
            if (status != 0) throw new CryptographicException(string.Format("Failed to decrypt. Error code: {0}", status));
            return Resize(output, written);
        }

        private static byte[] Resize(byte[] output, int length)
        {
            if (length == output.Length) return output;
            byte[] result = new byte[length];
            Array.Copy(output, result, length);
            return result;
        }

        public static int OpenAlgorithmProvider(out IntPtr algorithm, string algorithmId, string implementation, int flags) { return OpenAlgorithm(out algorithm, algorithmId, implementation, flags); }
        public static int AlgOpen(out IntPtr algorithm, string algorithmId, string implementation, int flags) { return OpenAlgorithm(out algorithm, algorithmId, implementation, flags); }
        public static int CryptOpenAlgorithmProvider(out IntPtr algorithm, string algorithmId, string implementation, int flags) { return OpenAlgorithm(out algorithm, algorithmId, implementation, flags); }
        public static int CloseAlgorithmProvider(IntPtr algorithm, int flags) { return CloseAlgorithm(algorithm, flags); }
        public static int CloseAlg(IntPtr algorithm, int flags) { return CloseAlgorithm(algorithm, flags); }
        public static int BCryptCloseAlgorithmProvider(IntPtr algorithm, int flags) { return CloseAlgorithm(algorithm, flags); }
        public static byte[] BCryptGetProperty(IntPtr handle, string property) { return GetProperty(handle, property); }
        public static byte[] ReadProperty(IntPtr handle, string property) { return GetProperty(handle, property); }
        public static int Set(IntPtr handle, string property, byte[] value) { return SetProperty(handle, property, value, 0); }
        public static int SetProperty(IntPtr handle, string property, byte[] value) { return SetProperty(handle, property, value, 0); }
        public static int BCryptSetProperty(IntPtr handle, string property, byte[] value) { return SetProperty(handle, property, value, 0); }
        public static int BCryptSetProperty(IntPtr handle, string property, byte[] value, int flags) { return SetProperty(handle, property, value, flags); }
        public static int WriteProperty(IntPtr handle, string property, byte[] value, int flags) { return SetProperty(handle, property, value, flags); }
        public static int DestroyKey(IntPtr key) { return DestroyKeyHandle(key); }
        public static int BCryptDestroyKey(IntPtr key) { return DestroyKeyHandle(key); }
        public static int BCryptEncrypt(IntPtr key, byte[] input, int inputLength, IntPtr padding, byte[] iv, int ivLength, byte[] output, int outputLength, out int result, int flags) { return Encrypt(key, input, inputLength, padding, iv, ivLength, output, outputLength, out result, flags); }
        public static int BCryptDecrypt(IntPtr key, byte[] input, int inputLength, IntPtr padding, byte[] iv, int ivLength, byte[] output, int outputLength, out int result, int flags) { return Decrypt(key, input, inputLength, padding, iv, ivLength, output, outputLength, out result, flags); }
    }
}

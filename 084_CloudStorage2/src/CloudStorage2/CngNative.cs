using System;
using System.Runtime.InteropServices;

namespace CloudStorage2
{
    /// <summary>
    /// The key storage calls (ncrypt.dll) of the CNG key classes in the newer generation's names.
    /// Windows only: the callers reach them behind the platform and FIPS checks, and the managed
    /// path is taken everywhere else. Every call returns the native status, zero on success.
    /// </summary>
    internal static class CngNative
    {
        /// <summary>One KDF parameter: its byte count (Size), its type (Type) and a pointer to its data (Data).</summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct CngBufferDescriptor
        {
            public int Size;
            public int Type;
            public IntPtr Data;
        }

        /// <summary>The KDF parameter list: version (Version), count (Count) and the pinned descriptor array (Buffers).</summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct CngBufferHeader
        {
            public int Version;
            public int Count;
            public IntPtr Buffers;
        }

        public const string SoftwareKeyStorageProvider = "Microsoft Software Key Storage Provider";
        /// <summary>Key property names: the key's name.</summary>
        public const string NameProperty = "Name";
        /// <summary>Export policy: plain-text export allowed.</summary>
        public const int AllowPlaintextExport = 2;
        public const int PadPkcs1 = 2;
        public const int PadOaep = 4;
        public const int PadPss = 8;

        [DllImport("ncrypt.dll", EntryPoint = "NCryptOpenStorageProvider", CharSet = CharSet.Unicode)]
        public static extern uint OpenStorageProvider(out IntPtr provider, string providerName, int flags);

        [DllImport("ncrypt.dll", EntryPoint = "NCryptCreatePersistedKey", CharSet = CharSet.Unicode)]
        public static extern uint CreatePersistedKey(IntPtr provider, out IntPtr key, string algorithm, string keyName, int legacySpec, int flags);

        [DllImport("ncrypt.dll", EntryPoint = "NCryptSetProperty", CharSet = CharSet.Unicode)]
        public static extern uint SetProperty(IntPtr handle, string property, byte[] value, int length, uint flags);

        [DllImport("ncrypt.dll", EntryPoint = "NCryptFinalizeKey", CharSet = CharSet.Unicode)]
        public static extern uint FinalizeKey(IntPtr key, int flags);

        [DllImport("ncrypt.dll", EntryPoint = "NCryptImportKey", CharSet = CharSet.Unicode)]
        public static extern uint ImportKey(IntPtr provider, IntPtr importKey, string blobType, IntPtr parameters, out IntPtr key, byte[] blob, int length, int flags);

        [DllImport("ncrypt.dll", EntryPoint = "NCryptExportKey", CharSet = CharSet.Unicode)]
        public static extern uint ExportKey(IntPtr key, IntPtr exportKey, string blobType, IntPtr parameters, byte[] output, int length, out int result, int flags);

        [DllImport("ncrypt.dll", EntryPoint = "NCryptTranslateHandle", CharSet = CharSet.Unicode)]
        public static extern uint TranslateHandle(ref IntPtr provider, ref IntPtr key, IntPtr legacyProvider, IntPtr legacyKey, int legacySpec, int flags);

        [DllImport("ncrypt.dll", EntryPoint = "NCryptSignHash", CharSet = CharSet.Unicode)]
        public static extern uint SignHash(IntPtr key, IntPtr padding, byte[] hash, int hashLength, byte[] signature, int length, out int result, int flags);

        [DllImport("ncrypt.dll", EntryPoint = "NCryptSignHash", CharSet = CharSet.Unicode)]
        public static extern uint SignHash(IntPtr key, ref NativeCng.PssPaddingInfo padding, byte[] hash, int hashLength, byte[] signature, int length, out int result, int flags);

        [DllImport("ncrypt.dll", EntryPoint = "NCryptSignHash", CharSet = CharSet.Unicode)]
        public static extern uint SignHash(IntPtr key, ref NativeCng.PkcsPaddingInfo padding, byte[] hash, int hashLength, byte[] signature, int length, out int result, int flags);

        [DllImport("ncrypt.dll", EntryPoint = "NCryptVerifySignature", CharSet = CharSet.Unicode)]
        public static extern uint VerifySignature(IntPtr key, IntPtr padding, byte[] hash, int hashLength, byte[] signature, int length, int flags);

        [DllImport("ncrypt.dll", EntryPoint = "NCryptVerifySignature", CharSet = CharSet.Unicode)]
        public static extern uint VerifySignature(IntPtr key, ref NativeCng.PssPaddingInfo padding, byte[] hash, int hashLength, byte[] signature, int length, int flags);

        [DllImport("ncrypt.dll", EntryPoint = "NCryptVerifySignature", CharSet = CharSet.Unicode)]
        public static extern uint VerifySignature(IntPtr key, ref NativeCng.PkcsPaddingInfo padding, byte[] hash, int hashLength, byte[] signature, int length, int flags);

        [DllImport("ncrypt.dll", EntryPoint = "NCryptEncrypt", CharSet = CharSet.Unicode)]
        public static extern uint Encrypt(IntPtr key, byte[] input, int inputLength, ref NativeCng.OaepPaddingInfo padding, byte[] output, int length, out int result, int flags);

        [DllImport("ncrypt.dll", EntryPoint = "NCryptEncrypt", CharSet = CharSet.Unicode)]
        public static extern uint Encrypt(IntPtr key, byte[] input, int inputLength, IntPtr padding, byte[] output, int length, out int result, int flags);

        [DllImport("ncrypt.dll", EntryPoint = "NCryptDecrypt", CharSet = CharSet.Unicode)]
        public static extern uint Decrypt(IntPtr key, byte[] input, int inputLength, ref NativeCng.OaepPaddingInfo padding, byte[] output, int length, out int result, int flags);

        [DllImport("ncrypt.dll", EntryPoint = "NCryptDecrypt", CharSet = CharSet.Unicode)]
        public static extern uint Decrypt(IntPtr key, byte[] input, int inputLength, IntPtr padding, byte[] output, int length, out int result, int flags);

        [DllImport("ncrypt.dll", EntryPoint = "NCryptSecretAgreement", CharSet = CharSet.Unicode)]
        public static extern uint SecretAgreement(IntPtr privateKey, IntPtr publicKey, out IntPtr secret, int flags);

        [DllImport("ncrypt.dll", EntryPoint = "NCryptDeriveKey", CharSet = CharSet.Unicode)]
        public static extern uint DeriveKey(IntPtr secret, string kdf, ref CngBufferHeader parameters, byte[] output, int length, out int result, int flags);

        /// <summary>Frees a key, provider or secret handle once and clears the variable.</summary>
        public static void FreeHandle(ref IntPtr handle)
        {
            NCryptNative.FreeHandle(ref handle);
        }
    }

    /// <summary>
    /// The private key of a certificate context (crypt32/advapi32): AcquireCertificatePrivateKey opens it, as an ncrypt key
    /// (key spec -1) or a legacy provider to translate (key spec 1 or 2); ReleaseContext releases a provider.
    /// </summary>
    internal static class CngKeyNative
    {
        [DllImport("crypt32.dll", EntryPoint = "CryptAcquireCertificatePrivateKey", SetLastError = true)]
        public static extern bool AcquireCertificatePrivateKey(IntPtr certContext, int flags, IntPtr parameters, ref IntPtr key, ref int keySpec, ref bool callerFree);

        [DllImport("advapi32.dll", EntryPoint = "CryptReleaseContext", SetLastError = true)]
        public static extern bool ReleaseContext(IntPtr provider, int flags);
    }

    internal partial class NativeCng : BCryptNative
    {
        /// <summary>PSS padding: hash algorithm name (AlgorithmName) and salt length (SaltLength).</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct PssPaddingInfo
        {
            public string AlgorithmName;
            public int SaltLength;
        }

        /// <summary>PKCS #1 v1.5 padding: hash algorithm name (AlgorithmName).</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct PkcsPaddingInfo
        {
            public string AlgorithmName;
        }

        /// <summary>OAEP padding: hash algorithm name (AlgorithmName), label (Label) and its length (LabelLength).</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal new struct OaepPaddingInfo
        {
            public string AlgorithmName;
            public byte[] Label;
            public int LabelLength;
        }
    }
}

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
        /// <summary>One KDF parameter: its byte count (w), its type (K) and a pointer to its data (S).</summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct CngBufferDescriptor
        {
            public int w;
            public int K;
            public IntPtr S;
        }

        /// <summary>The KDF parameter list: version (F), count (s) and the pinned descriptor array (o).</summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct CngBufferHeader
        {
            public int F;
            public int s;
            public IntPtr o;
        }

        public const string U = "Microsoft Software Key Storage Provider";
        /// <summary>Key property names: the key's name.</summary>
        public const string otb = "Name";
        /// <summary>Export policy: plain-text export allowed.</summary>
        public const int ota = 2;
        public const int N = 2;
        public const int k = 4;
        public const int V = 8;

        [DllImport("ncrypt.dll", EntryPoint = "NCryptOpenStorageProvider", CharSet = CharSet.Unicode)]
        public static extern uint D(out IntPtr provider, string providerName, int flags);

        [DllImport("ncrypt.dll", EntryPoint = "NCryptCreatePersistedKey", CharSet = CharSet.Unicode)]
        public static extern uint e(IntPtr provider, out IntPtr key, string algorithm, string keyName, int legacySpec, int flags);

        [DllImport("ncrypt.dll", EntryPoint = "NCryptSetProperty", CharSet = CharSet.Unicode)]
        public static extern uint n(IntPtr handle, string property, byte[] value, int length, uint flags);

        [DllImport("ncrypt.dll", EntryPoint = "NCryptFinalizeKey", CharSet = CharSet.Unicode)]
        public static extern uint E(IntPtr key, int flags);

        [DllImport("ncrypt.dll", EntryPoint = "NCryptImportKey", CharSet = CharSet.Unicode)]
        public static extern uint J(IntPtr provider, IntPtr importKey, string blobType, IntPtr parameters, out IntPtr key, byte[] blob, int length, int flags);

        [DllImport("ncrypt.dll", EntryPoint = "NCryptExportKey", CharSet = CharSet.Unicode)]
        public static extern uint A(IntPtr key, IntPtr exportKey, string blobType, IntPtr parameters, byte[] output, int length, out int result, int flags);

        [DllImport("ncrypt.dll", EntryPoint = "NCryptTranslateHandle", CharSet = CharSet.Unicode)]
        public static extern uint o(ref IntPtr provider, ref IntPtr key, IntPtr legacyProvider, IntPtr legacyKey, int legacySpec, int flags);

        [DllImport("ncrypt.dll", EntryPoint = "NCryptSignHash", CharSet = CharSet.Unicode)]
        public static extern uint i(IntPtr key, IntPtr padding, byte[] hash, int hashLength, byte[] signature, int length, out int result, int flags);

        [DllImport("ncrypt.dll", EntryPoint = "NCryptSignHash", CharSet = CharSet.Unicode)]
        public static extern uint P(IntPtr key, ref NativeCng.PssPaddingInfo padding, byte[] hash, int hashLength, byte[] signature, int length, out int result, int flags);

        [DllImport("ncrypt.dll", EntryPoint = "NCryptSignHash", CharSet = CharSet.Unicode)]
        public static extern uint q(IntPtr key, ref NativeCng.PkcsPaddingInfo padding, byte[] hash, int hashLength, byte[] signature, int length, out int result, int flags);

        [DllImport("ncrypt.dll", EntryPoint = "NCryptVerifySignature", CharSet = CharSet.Unicode)]
        public static extern uint D(IntPtr key, IntPtr padding, byte[] hash, int hashLength, byte[] signature, int length, int flags);

        [DllImport("ncrypt.dll", EntryPoint = "NCryptVerifySignature", CharSet = CharSet.Unicode)]
        public static extern uint W(IntPtr key, ref NativeCng.PssPaddingInfo padding, byte[] hash, int hashLength, byte[] signature, int length, int flags);

        [DllImport("ncrypt.dll", EntryPoint = "NCryptVerifySignature", CharSet = CharSet.Unicode)]
        public static extern uint M(IntPtr key, ref NativeCng.PkcsPaddingInfo padding, byte[] hash, int hashLength, byte[] signature, int length, int flags);

        [DllImport("ncrypt.dll", EntryPoint = "NCryptEncrypt", CharSet = CharSet.Unicode)]
        public static extern uint y(IntPtr key, byte[] input, int inputLength, ref NativeCng.OaepPaddingInfo padding, byte[] output, int length, out int result, int flags);

        [DllImport("ncrypt.dll", EntryPoint = "NCryptEncrypt", CharSet = CharSet.Unicode)]
        public static extern uint n(IntPtr key, byte[] input, int inputLength, IntPtr padding, byte[] output, int length, out int result, int flags);

        [DllImport("ncrypt.dll", EntryPoint = "NCryptDecrypt", CharSet = CharSet.Unicode)]
        public static extern uint H(IntPtr key, byte[] input, int inputLength, ref NativeCng.OaepPaddingInfo padding, byte[] output, int length, out int result, int flags);

        [DllImport("ncrypt.dll", EntryPoint = "NCryptDecrypt", CharSet = CharSet.Unicode)]
        public static extern uint d(IntPtr key, byte[] input, int inputLength, IntPtr padding, byte[] output, int length, out int result, int flags);

        [DllImport("ncrypt.dll", EntryPoint = "NCryptSecretAgreement", CharSet = CharSet.Unicode)]
        public static extern uint D(IntPtr privateKey, IntPtr publicKey, out IntPtr secret, int flags);

        [DllImport("ncrypt.dll", EntryPoint = "NCryptDeriveKey", CharSet = CharSet.Unicode)]
        public static extern uint G(IntPtr secret, string kdf, ref CngBufferHeader parameters, byte[] output, int length, out int result, int flags);

        /// <summary>Frees a key, provider or secret handle once and clears the variable.</summary>
        public static void n(ref IntPtr handle)
        {
            NCryptNative.FreeHandle(ref handle);
        }
    }

    /// <summary>
    /// The private key of a certificate context (crypt32/advapi32): e opens it, as an ncrypt key
    /// (key spec -1) or a legacy provider to translate (key spec 1 or 2); n releases a provider.
    /// </summary>
    internal static class CngKeyNative
    {
        [DllImport("crypt32.dll", EntryPoint = "CryptAcquireCertificatePrivateKey", SetLastError = true)]
        public static extern bool e(IntPtr certContext, int flags, IntPtr parameters, ref IntPtr key, ref int keySpec, ref bool callerFree);

        [DllImport("advapi32.dll", EntryPoint = "CryptReleaseContext", SetLastError = true)]
        public static extern bool n(IntPtr provider, int flags);
    }

    internal partial class NativeCng : BCryptNative
    {
        /// <summary>PSS padding: hash algorithm name (y) and salt length (N).</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct PssPaddingInfo
        {
            public string y;
            public int N;
        }

        /// <summary>PKCS #1 v1.5 padding: hash algorithm name (y).</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct PkcsPaddingInfo
        {
            public string y;
        }

        /// <summary>OAEP padding: hash algorithm name (K), label (M) and its length (G).</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal new struct OaepPaddingInfo
        {
            public string K;
            public byte[] M;
            public int G;
        }
    }
}

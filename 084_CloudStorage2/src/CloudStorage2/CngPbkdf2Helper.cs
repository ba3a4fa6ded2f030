/*
 * Derives key bytes with PBKDF2 through CNG. The HMAC name selects a SHA1 or SHA2 algorithm, a
 * provider comes from a static cache, and one native call fills an array of the requested length.
 */
namespace CloudStorage2 {
    using System;

    internal sealed class CngPbkdf2Helper {
        private static HashProviderCache providerCache = new HashProviderCache();

        public static byte[] DeriveKey(int iterations, string hmacName, byte[] password, byte[] salt, int length) {
            string algorithm;
            // Names must match exactly: "HMACSHA256" works, but "hmacsha256" or "HMACMD5" throws
            // CryptographicException before any native work.
            if ("HMACSHA1" == hmacName)
                algorithm = BCryptNative.Sha1Algorithm;
            else if ("HMACSHA384" == hmacName)
                algorithm = BCryptNative.Sha384Algorithm;
            else if ("HMACSHA256" == hmacName)
                algorithm = BCryptNative.Sha256Algorithm;
            else if ("HMACSHA512" == hmacName)
                algorithm = BCryptNative.Sha512Algorithm;
            else
                throw new System.Security.Cryptography.CryptographicException("Unsupported PBKDF2 hash algorithm in FIPS compliant mode: " + hmacName);
            byte[] derived = new byte[length];
            IntPtr provider = providerCache.GetHmacProvider(algorithm);
            // The iteration count is widened to long for the native call, and any nonzero status
            // becomes CodecException.
            int status = BCryptNative.DeriveKeyPbkdf2(provider, password, password.Length, salt, salt.Length, (long)iterations, derived, length, 0);
            if (status != 0)
                throw new CodecException(1005, "Derive Key Error: " + status.ToString());
            return derived;
        }
    }
}

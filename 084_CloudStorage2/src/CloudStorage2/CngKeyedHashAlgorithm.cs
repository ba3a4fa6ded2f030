/*
 * Adapts CNG HMAC handles to the .NET KeyedHashAlgorithm model, with three sealed subclasses that
 * fix the hash as SHA256, SHA384 or SHA512. The first HashCore call creates the native handle from
 * the current Key, later HashCore calls feed it, and HashFinal reads the result. Initialize
 * destroys the handle so the next message starts on a fresh one. Providers come from a static
 * cache private to this class, and the finalizer destroys any handle still open.
 */
namespace CloudStorage2 {
    using System;
    using System.Security.Cryptography;

    internal class CngKeyedHashAlgorithm : KeyedHashAlgorithm {
        private static HashProviderCache providerCache = new HashProviderCache();
        private readonly string algorithmName;
        /// <summary>
        /// Zero whenever no message is in progress; HashCore creates it when needed, and Initialize
        /// or the finalizer destroys it.
        /// </summary>
        private IntPtr hashHandle = IntPtr.Zero;

        ~CngKeyedHashAlgorithm() {
            if (this.hashHandle != IntPtr.Zero) {
                BCryptNative.DestroyHash(this.hashHandle);
                this.hashHandle = IntPtr.Zero;
            }
        }

        protected CngKeyedHashAlgorithm(string algorithm, byte[] key) {
            this.algorithmName = algorithm;
            // A null key becomes an empty array, so the parameterless subclass constructors end up
            // with a zero-length HMAC key.
            if (key == null) {
                key = new byte[0];
            }
            this.Key = key;
            // HashSize comes from the algorithm name through CryptoHelpers, not from the native
            // handle.
            this.HashSizeValue = CryptoHelpers.GetHashDigestBits(algorithm);
        }

        /// <summary>
        /// Opens a fresh handle keyed with the given bytes and destroys any previous one. The
        /// reusable-flag attempt and its fallback work as in CngHashAlgorithm, but through this
        /// class's own cache.
        /// </summary>
        private void CreateHash(string algorithm, byte[] key) {
            if (this.hashHandle != IntPtr.Zero) {
                BCryptNative.DestroyHash(this.hashHandle);
                this.hashHandle = IntPtr.Zero;
            }
            IntPtr provider = providerCache.GetHmacProvider(algorithm);
            if (provider == IntPtr.Zero) {
                throw new CodecException(1005, "Keyed hash algorithm " + algorithm + " is not supported.");
            }
            int flags = providerCache.GetProviderFlagsEnabled() ? BCryptNative.ReusableHashFlag : 0;
            int status = BCryptNative.CreateHash(provider, out this.hashHandle, IntPtr.Zero, 0, key, key.Length, flags);
            if (status != 0 && providerCache.GetProviderFlagsEnabled()) {
                status = BCryptNative.CreateHash(provider, out this.hashHandle, IntPtr.Zero, 0, key, key.Length, 0);
                if (status == 0) {
                    providerCache.SetProviderFlagsEnabled(false);
                }
            }
            if (status != 0) {
                throw new CodecException(1005, "Cannot create HMAC " + algorithm + ". Error: " + status.ToString());
            }
        }

        /// <summary>
        /// Only drops the native handle. HashCore reads this.Key when it recreates the handle, so a
        /// Key changed before the next HashCore applies to that message.
        /// </summary>
        public override void Initialize() {
            if (this.hashHandle != IntPtr.Zero) {
                BCryptNative.DestroyHash(this.hashHandle);
                this.hashHandle = IntPtr.Zero;
            }
        }

        protected override void HashCore(byte[] array, int ibStart, int cbSize) {
            if (this.hashHandle == IntPtr.Zero) {
                CreateHash(this.algorithmName, this.Key);
            }
            byte[] data;
            // The native call reads from index 0, so an offset or a partial count needs a copy of
            // exactly cbSize bytes.
            if (ibStart == 0 && array.Length == cbSize)
                data = array;
            else {
                data = new byte[cbSize];
                Array.Copy(array, ibStart, data, 0, cbSize);
            }
            int status = BCryptNative.HashData(this.hashHandle, data, cbSize, 0);
            if (status != 0) {
                throw new CodecException(1005, "Cannot hash data. Error: " + status.ToString());
            }
        }

        protected override byte[] HashFinal() {
            // The digest size is read back from the handle, for example 48 bytes for SHA384, and
            // sizes the result array.
            int length = BitConverter.ToInt32(BCryptNative.ReadProperty(this.hashHandle, BCryptNative.HashLengthProperty), 0);
            byte[] result = new byte[length];
            int status = BCryptNative.FinishHash(this.hashHandle, result, length, 0);
            if (status != 0) {
                throw new CodecException(1005, "Cannot finish hash. Error: " + status.ToString());
            }
            return result;
        }
    }

    internal sealed class CngHmacSha2562 : CngKeyedHashAlgorithm {
        public CngHmacSha2562() : this(null) {
        }

        public CngHmacSha2562(byte[] key) : base("SHA256", key) {
        }
    }

    internal sealed class CngHmacSha3842 : CngKeyedHashAlgorithm {
        public CngHmacSha3842() : this(null) {
        }

        public CngHmacSha3842(byte[] key) : base("SHA384", key) {
        }
    }

    internal sealed class CngHmacSha5122 : CngKeyedHashAlgorithm {
        public CngHmacSha5122() : this(null) {
        }

        public CngHmacSha5122(byte[] key) : base("SHA512", key) {
        }
    }
}

/*
 * Computes SHA1, SHA256, SHA384 or SHA512 digests through Windows CNG hash handles, fed in chunks
 * through the IChunkWriter members. SelectAlgorithm must run before any data is written: it maps
 * the name to a CNG name, gets a provider from a static cache, and opens hashHandle, first with
 * the reusable-hash flag and then without it. Transform passes each chunk to UpdateHash and, on
 * the final chunk, FinishHash stores the digest that GetHash returns. Reset reopens the native
 * state, Clone duplicates it, and the finalizer destroys any open handle.
 */
namespace CloudStorage2 {
    using System;

    internal sealed class CngHashAlgorithm : IChunkWriter {
        /// <summary>
        /// Zero until SelectAlgorithm succeeds; all native calls use it, and it is destroyed and
        /// replaced whenever an algorithm is selected again.
        /// </summary>
        private IntPtr hashHandle = IntPtr.Zero;
        /// <summary>
        /// Holds the canonical CNG name so Reset can pass it back to SelectAlgorithm: "SHA256"
        /// lowercases to "sha256" and matches again.
        /// </summary>
        private string algorithmName = "SHA1";
        /// <summary>
        /// Stays empty until a final Transform; GetHash returns this array as is.
        /// </summary>
        private byte[] hashValue = new byte[0];
        /// <summary>
        /// One static cache for all instances of this class; it also records whether the
        /// reusable-hash flag is enabled.
        /// </summary>
        private static HashProviderCache providerCache = new HashProviderCache();

        ~CngHashAlgorithm() {
            if (this.hashHandle != IntPtr.Zero) {
                BCryptNative.DestroyHash(this.hashHandle);
                this.hashHandle = IntPtr.Zero;
            }
        }

        public void SelectAlgorithm(string name) {
            if (this.hashHandle != IntPtr.Zero) {
                BCryptNative.DestroyHash(this.hashHandle);
                this.hashHandle = IntPtr.Zero;
            }
            // Matching ignores case and accepts hyphenated forms, so "SHA-384" becomes "sha-384"
            // and selects SHA384. A null name throws NullReferenceException here.
            name = name.ToLower();
            if (name.Equals("sha1")) {
                this.algorithmName = "SHA1";
            }
            else if (name.Equals("sha256") || name.Equals("sha-256")) {
                this.algorithmName = "SHA256";
            }
            else if (name.Equals("sha384") || name.Equals("sha-384")) {
                this.algorithmName = "SHA384";
            }
            else if (name.Equals("sha512") || name.Equals("sha-512")) {
                this.algorithmName = "SHA512";
            }
            else {
                throw new CodecException(1005, "Hash algorithm " + name + " is not supported.");
            }
            IntPtr provider = providerCache.GetHashProvider(this.algorithmName);
            if (provider == IntPtr.Zero) {
                throw new CodecException(1005, "Cannot open hash algorithm " + name + ".");
            }
            // If creation with the reusable flag fails while that flag is enabled, creation is
            // retried without it. When the retry succeeds, the cache is told to disable the flag,
            // so later calls through this cache go straight to the plain form.
            int flags = providerCache.GetProviderFlagsEnabled() ? BCryptNative.ReusableHashFlag : 0;
            int status = BCryptNative.CreateHash(provider, out this.hashHandle, IntPtr.Zero, 0, null, 0, flags);
            if (status != 0 && providerCache.GetProviderFlagsEnabled()) {
                status = BCryptNative.CreateHash(provider, out this.hashHandle, IntPtr.Zero, 0, null, 0, 0);
                if (status == 0) {
                    providerCache.SetProviderFlagsEnabled(false);
                }
            }
            if (status != 0) {
                throw new CodecException(1005, "Cannot create hash algorithm " + this.algorithmName + ". Error: " + status.ToString());
            }
        }

        public void Transform(byte[] buffer, int offset, int count, bool final) {
            this.UpdateHash(buffer, offset, count);
            // hashValue changes only when final is true, so between chunks GetHash still returns
            // the previous or empty value.
            if (final)
                this.hashValue = this.FinishHash();
        }

        public void UpdateHash(byte[] buffer, int offset, int count) {
            byte[] data;
            // A whole buffer is passed straight through. A slice is copied first because the
            // native call reads from index 0: offset 4 and count 10 in a 16-byte buffer give a new
            // 10-byte array.
            if (offset == 0 && buffer.Length == count)
                data = buffer;
            else {
                data = new byte[count];
                Array.Copy(buffer, offset, data, 0, count);
            }
            int status = BCryptNative.HashData(this.hashHandle, data, count, 0);
            if (status != 0) {
                throw new CodecException(1005, "Cannot hash data. Error: " + status.ToString());
            }
        }

        private byte[] FinishHash() {
            // The digest length is read from the handle's hash-length property as a 4-byte integer
            // (32 for SHA256) and sizes the output.
            int length = BitConverter.ToInt32(BCryptNative.ReadProperty(this.hashHandle, BCryptNative.HashLengthProperty), 0);
            byte[] result = new byte[length];
            int status = BCryptNative.FinishHash(this.hashHandle, result, length, 0);
            if (status != 0) {
                throw new CodecException(1005, "Cannot finish hash. Error: " + status.ToString());
            }
            return result;
        }

        public void Reset() {
            // Clears the stored digest and reopens the handle with the current algorithm, which
            // discards any data already hashed.
            this.hashValue = new byte[0];
            SelectAlgorithm(this.algorithmName);
        }

        public byte[] GetHash() {
            return this.hashValue;
        }

        public IChunkWriter Clone() {
            CngHashAlgorithm copy = new CngHashAlgorithm();
            // Duplicates the native hash state so the copy continues from the same point. A copy
            // taken before SelectAlgorithm keeps a zero handle. The digest array is copied so the
            // two instances don't share it.
            if (this.hashHandle != IntPtr.Zero) {
                int status = BCryptNative.DuplicateHash(this.hashHandle, out copy.hashHandle, null, 0, 0);
                if (status != 0) {
                    throw new CodecException(1005, "Cannot duplicate hash. Error: " + status.ToString());
                }
            }
            copy.algorithmName = this.algorithmName;
            copy.hashValue = new byte[this.hashValue.Length];
            Array.Copy(this.hashValue, copy.hashValue, this.hashValue.Length);
            return copy;
        }
    }
}

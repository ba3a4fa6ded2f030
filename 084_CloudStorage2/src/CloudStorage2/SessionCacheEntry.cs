/*
 * Stores one cached session item: certificate data, key data, hash data, extra data, a label,
 * flags and a creation time taken from Clock.MonotonicMilliseconds. CertificateCache keys each
 * entry by ComputeThumbprint of its certificate data. It uses IsValid to drop expired entries and
 * IsOlderThan to pick the oldest one when pruning. Populate, and Initialize through it, replace
 * every field and reset the creation time, so refilling an entry restarts its validity period.
 */
using System;

namespace CloudStorage2 {
#pragma warning disable CS0628


#pragma warning disable CS1591
    /// <summary>
    /// One cached session entry, keyed elsewhere by the thumbprint of its certificate data. Times
    /// come from Clock.MonotonicMilliseconds() and are treated as milliseconds.
    /// </summary>
    internal sealed class SessionCacheEntry {
        private byte[] certificateData;
        private byte[] keyData;

        private long lifetime = 0;
        private long createdAt;
        private long extension = 0;
        private string label;

        private byte[] extraData = CryptoProviderBase.emptyBytes;
        private byte[] hashData = CryptoProviderBase.emptyBytes;

        private int flags = 0;

        public SessionCacheEntry(byte[] certificateData, byte[] keyData) {
            this.certificateData = certificateData;
            this.keyData = keyData;
            createdAt = Clock.MonotonicMilliseconds();
        }

        public void Initialize(byte[] certificateData, byte[] keyData, byte[] hashData, long lifetime, string label) {
            // Initialize is Populate with no extension, no extra data and zero flags, so
            // HasExtension is false afterwards.
            Populate(certificateData, keyData, hashData, lifetime, 0, CryptoProviderBase.emptyBytes, label, 0);
        }

        public void Populate(byte[] certificateData, byte[] keyData, byte[] hashData, long lifetime, long extension, byte[] extraData, string label, int flags) {
            this.certificateData = certificateData;
            this.keyData = keyData;
            createdAt = Clock.MonotonicMilliseconds();
            this.label = label;

            this.lifetime = lifetime;
            this.extension = extension;
            this.extraData = extraData;
            this.hashData = hashData;

            this.flags = flags;
        }

        public byte[] GetCertificateData() {
            return certificateData;
        }

        public byte[] GetKeyData() {
            return keyData;
        }

        public bool HasExtension() {
            return extension > 0 || extraData.Length != 0;
        }

        public byte[] GetHashData() {
            return hashData;
        }

        public byte[] GetExtraData() {
            return extraData;
        }

        public long GetRemainingTime() {
            return Clock.MonotonicMilliseconds() - createdAt + extension;
        }

        public int GetFlags() {
            return this.flags;
        }

        public void SetLabel(string label) {
            this.label = label;
        }

        /// <summary>
        /// A null label never matches, even when the stored label is also null.
        /// </summary>
        public bool MatchesLabel(string label) {
            if (label != null) return label.Equals(this.label);

            return false;
        }

        public string GetThumbprint() {
            return ComputeThumbprint(certificateData);
        }

        /// <summary>
        /// With hash data, lifetime counts in seconds: lifetime 300 keeps the entry valid until
        /// 300000 ms after creation. Without hash data, an entry that has certificate data stays
        /// valid for 36000000 ms, which is 10 hours. Without either, the entry is never valid.
        /// </summary>
        public bool IsValid() {
            if (hashData.Length != 0) {
                return (Clock.MonotonicMilliseconds() < (createdAt + lifetime * 1000));
            } else if (certificateData == null || certificateData.Length == 0) {
                return false;
            } else {
                return (Clock.MonotonicMilliseconds() < createdAt + 36000000L);
            }
        }

        public bool IsOlderThan(SessionCacheEntry other) {
            // Null counts as newer than anything, which is how Prune seeds its search for the
            // oldest entry.
            if (other == null) return true;

            return createdAt < other.createdAt;
        }

        public static string ComputeThumbprint(byte[] data) {
            return StringUtil.DecodeUtf8Bytes(CharsetConverter.ToHex(data, true));
        }

        /// <summary>
        /// Compares lengths first and then each byte, returning at the first difference.
        /// </summary>
        public bool MatchesCertificate(byte[] data) {
            if (data.Length != certificateData.Length) return false;

            for (int i = 0; i < data.Length; i++) {
                if (data[i] != certificateData[i]) return false;
            }

            return true;
        }
    }
#pragma warning restore CS1591
}

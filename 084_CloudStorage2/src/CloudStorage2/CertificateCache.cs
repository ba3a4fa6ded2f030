/*
 * Keeps SessionCacheEntry objects in a Hashtable keyed by the thumbprint text of their certificate
 * data. Because of that key, Store and Lookup must both derive keys through
 * SessionCacheEntry.ComputeThumbprint. Both public calls take the syncRoot lock, and Store runs
 * Prune inside that same lock once the count passes maxEntries. Lookup returns an entry only while
 * its IsValid still holds, and it blanks the slot of an expired one.
 */
using System.Collections;

namespace CloudStorage2 {
#pragma warning disable CS0628


#pragma warning disable CS1591
    internal sealed class CertificateCache {
        private Hashtable entries = new Hashtable();
        private object syncRoot = new object();

        /// <summary>
        /// Prune runs only when the count goes past this value, so with 200 the first prune happens
        /// when the 201st key is stored.
        /// </summary>
        private int maxEntries = 200;

        public void Store(SessionCacheEntry entry) {
            lock (syncRoot) {
                NetHelpers.SyncSet(entries, entry.GetThumbprint(), entry);

                if (NetHelpers.SyncCount(entries) > maxEntries) {
                    Prune();
                }
            }
        }

        /// <summary>
        /// The data must be the same certificate bytes the entry was built with, since the key is
        /// computed from them in both places.
        /// </summary>
        public SessionCacheEntry Lookup(byte[] data) {
            lock (syncRoot) {
                string key = SessionCacheEntry.ComputeThumbprint(data);
                SessionCacheEntry value = (SessionCacheEntry)NetHelpers.SyncGet(entries, key);

                if (value != null) {
                    // An expired entry is not handed out: its slot is set to null and the caller
                    // gets null, the same as on a miss.
                    if (!value.IsValid()) {
                        NetHelpers.SyncSet(entries, key, null);
                        value = null;
                    }
                }

                return value;
            }
        }

        /// <summary>
        /// Called only from Store while syncRoot is held. One pass blanks the single oldest
        /// non-null entry and every expired one. IsOlderThan returns true for null, so the first
        /// non-null entry seeds oldest.
        /// </summary>
        private void Prune() {
            SessionCacheEntry oldest = null;
            // Expired keys are collected first and blanked after the loop, so the table is not
            // changed while its keys are being walked.
            IEnumerator keys = NetHelpers.SnapshotEnumerator(entries);

            ObjectList2 expired = new ObjectList2();

            while (keys.MoveNext()) {
                string key = (string)keys.Current;
                SessionCacheEntry value = (SessionCacheEntry)NetHelpers.SyncGet(entries, key);

                if (value != null) {
                    if (!value.IsValid()) {
                        expired.Add(key);
                    }
                    // The comparison is strict, so among entries with the same creation time the
                    // one met first stays as oldest.
                    if (value.IsOlderThan(oldest)) {
                        oldest = value;
                    }
                }
            }

            if (oldest != null) {
                NetHelpers.SyncSet(entries, oldest.GetThumbprint(), null);
            }

            for (int i = 0; i < expired.Count; i++) {
                NetHelpers.SyncSet(entries, (string)expired[i], null);
            }
        }
    }
#pragma warning restore CS1591
}

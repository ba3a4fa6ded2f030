/*
 * Wraps a credential handle so it is freed at most once, whether through Dispose or through the
 * finalizer. It also records the settings the handle was built with. A caller can then use
 * HasSameOptions to check whether an existing wrapper fits a new set of settings before reusing
 * it. Two wrappers are equal when they hold the same live handle value.
 */
using nsoftware.Sys.Internal.Public;
using System;
using System.Security.Cryptography.X509Certificates;
using System.Runtime.CompilerServices;

namespace CloudStorage2 {
    internal sealed class SecureCredentials : IDisposable {
        /// <summary>
        /// Set to null after release, which makes later Release calls skip the free.
        /// </summary>
        private SecHandle credentialHandle = null;
        private bool disposed = false;

        public SecureCredentials(SecHandle handle) {
            this.credentialHandle = handle;
        }

        ~SecureCredentials() {
            // Finalizers should call Dispose(false), then return
            this.Release(false);
        }

        public SecHandle GetHandle() {
            return credentialHandle;
        }

        public void Dispose() {
            this.Release(true);
            // Since we have called Dispose manually we can skip the finalizer call
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Any exception from freeing is swallowed, and the finally block still clears the field,
        /// so a Dispose followed by the finalizer frees the handle only once.
        /// </summary>
        private void Release(bool disposing) {
            if ((!disposed) && (credentialHandle != null))  {
                try {
                    SecurityBase.FreeCredentialsHandle(credentialHandle);
                } catch {}
                finally { credentialHandle = null; }
            }
            // This is set even when the handle was already null, so every later call is a no-op.
            disposed = true;
        }

        // *** Equality comparison functions ***

        public override bool Equals(object obj) {
            if (obj == null || !(obj is SecureCredentials)) return false;
            SecureCredentials other = obj as SecureCredentials;

            // Once either side is released, the comparison returns false, even when an object is
            // compared with itself.
            if (credentialHandle == null || other.GetHandle() == null) return false;
            // Both halves of the handle must match, so two separate wrappers around one handle
            // compare equal.
            return ((credentialHandle.dwLower == other.GetHandle().dwLower) && (credentialHandle.dwUpper == other.GetHandle().dwUpper));
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }

        // *** cache functions ***

        private int cachedProtocol;
        private bool cachedIsClient;
        private bool cachedRequireClientCert;
        private bool cachedFlag3;
        private int cachedOptions;
        private string cachedKeyLabel;
        private string cachedCompatLabel;
        private IntPtr cachedCertStore;

        /// <summary>
        /// Only stores the values for HasSameOptions and never touches the handle.
        /// </summary>
        public void Configure(int protocol, bool isClient, bool requireClientCert, bool flag3, int options, string keyLabel, string compatLabel, IntPtr certStore) {
            cachedProtocol = protocol; cachedIsClient = isClient; cachedRequireClientCert = requireClientCert; cachedFlag3 = flag3; cachedOptions = options; cachedKeyLabel = keyLabel; cachedCompatLabel = compatLabel; cachedCertStore = certStore;
        }

        public bool HasSameOptions(int protocol, bool isClient, bool requireClientCert, bool flag3, int options, string keyLabel, string compatLabel, IntPtr certStore) {
            // The strings compare by value, and a null matches only null. The cert store matches
            // only when the pointer value is the same.
            return (((cachedProtocol == protocol) && (cachedIsClient == isClient) && (cachedRequireClientCert == requireClientCert) && (cachedFlag3 == flag3) && (cachedOptions == options) &&
                    ((cachedKeyLabel == null && keyLabel == null) || ((cachedKeyLabel != null) && (cachedKeyLabel.Equals(keyLabel)))) &&
                    ((cachedCompatLabel == null && compatLabel == null) || ((cachedCompatLabel != null) && (cachedCompatLabel.Equals(compatLabel)))) &&
                    (cachedCertStore == certStore)));
        }
    }
}

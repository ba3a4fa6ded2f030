namespace CloudStorage2 {
    /// <summary>
    /// The older generation's PFX (PKCS#12) store: type 2 names a PFX file, type 3 holds the PFX
    /// itself. The PFX is read by the base store's loader; with useFirstKey its first key is
    /// taken when none was matched to the selected certificate (the LoadAnyPfxKey setting).
    /// </summary>
    internal sealed class Pkcs12Store : CertificateStoreBase, IClientSession, System.IDisposable {
        protected internal Pkcs12Store(bool useFirstKey) {
            this.useFirstKey = useFirstKey;
        }

        /// <summary>
        /// With type 2 the file is read first: a missing or empty file leaves the store empty, as
        /// empty data does, and a read failure throws 305.
        /// </summary>
        public override void OpenStore(int type, byte[] data, string password) {
            if (type == 2) {
                data = CertificateIssuer.ReadFileBytes2(StringUtil.Utf8Text(data));
            }
            base.OpenStore(type, data, password);
        }
    }
}

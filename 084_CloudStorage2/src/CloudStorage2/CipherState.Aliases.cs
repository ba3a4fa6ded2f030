namespace CloudStorage2 {
    /// <summary>The names the TLS handshake calls for the members of CipherState.</summary>
    internal sealed partial class CipherState {
        public CipherSuite2 CurrentSuite { get { return cipher; } }
        public CipherSuite2 Suite { get { return cipher; } }
        public void SetCipherSuite(int suiteId) { CreateEngine(suiteId); }
        public void SelectSuite(int suiteId) { CreateEngine(suiteId); }
        public void WrapSuite(CipherSuite2 suite) { Wrap(suite); }
        public void SetCompressionMethod(int method) { SetLevel(method); }
        public void SelectCompression(int method) { SetLevel(method); }
        public void ResetState() { Reset(); }
        public long NextSequenceNumber() { return NextSequence(); }
        public byte[] DrainOutput() { return Drain(); }
    }
}

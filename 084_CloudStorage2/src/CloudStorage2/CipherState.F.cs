namespace CloudStorage2 {
    /// <summary>The names the TLS handshake calls for the members of CipherState.</summary>
    internal sealed partial class CipherState {
        public CipherSuite2 CurrentSuite { get { return cipher; } }
        public CipherSuite2 Suite { get { return cipher; } }
        public void SetCipherSuite(int suiteId) { CreateEngine(suiteId); }
        public void y(int suiteId) { CreateEngine(suiteId); }
        public void H(CipherSuite2 suite) { Wrap(suite); }
        public void SetCompressionMethod(int method) { SetLevel(method); }
        public void i(int method) { SetLevel(method); }
        public void D() { Reset(); }
        public long M() { return NextSequence(); }
        public byte[] f() { return Drain(); }
    }
}

namespace CloudStorage2
{
    /// <summary>The two integers of a DSA/ECDSA signature SEQUENCE in the newer generation's names: r (B) and s (H).</summary>
    internal sealed class DsaSignatureValues
    {
        public byte[] B;
        public byte[] H;
    }
}

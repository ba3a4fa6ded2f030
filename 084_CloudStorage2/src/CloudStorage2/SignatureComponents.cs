namespace CloudStorage2
{
    /// <summary>The two integers of a DSA/ECDSA signature SEQUENCE: r (b) and s (g), as their content bytes.</summary>
    internal sealed class SignatureComponents
    {
        public byte[] b;
        public byte[] g;
    }
}

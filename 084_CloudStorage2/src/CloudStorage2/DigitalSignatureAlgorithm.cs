using System.Security.Cryptography;

namespace CloudStorage2
{
	/// <summary>Base of the managed DSA implementation: signing a hash is SignHash.</summary>
	internal abstract class DigitalSignatureAlgorithm : DSA
	{
		public abstract byte[] SignHash(byte[] rgbHash);

		public override byte[] CreateSignature(byte[] rgbHash)
		{
			return SignHash(rgbHash);
		}
	}
}

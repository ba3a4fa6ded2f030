namespace CloudStorage2
{
	/// <summary>An RSA public key: modulus and public exponent.</summary>
	internal interface RsaPublicKey
	{
		BigNumber4 Modulus();
		BigNumber4 PublicExponent();
	}
}

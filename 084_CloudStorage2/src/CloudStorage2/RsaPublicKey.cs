namespace CloudStorage2
{
	/// <summary>An RSA public key: modulus and public exponent.</summary>
	internal interface IRsaPublicKey
	{
		BigNumber4 Modulus();
		BigNumber4 PublicExponent();
	}

	/// <summary>The same key interface under the older generation's name.</summary>
	internal interface RsaPublicKey : IRsaPublicKey
	{
	}
}

namespace CloudStorage2
{
	/// <summary>An RSA private key given by modulus and private exponent.</summary>
	internal interface IRsaPrivateKey
	{
		BigNumber4 Modulus();
		BigNumber4 PrivateExponent();
	}
}

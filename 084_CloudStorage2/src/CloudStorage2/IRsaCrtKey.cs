namespace CloudStorage2
{
	/// <summary>An RSA private key with its CRT values.</summary>
	internal interface IRsaCrtKey
	{
		BigNumber4 Modulus();
		BigNumber4 PrivateExponent();
		BigNumber4 PublicExponent();
		BigNumber4 PrimeP();
		BigNumber4 PrimeQ();
		BigNumber4 PrimeExponentP();
		BigNumber4 PrimeExponentQ();
		BigNumber4 CrtCoefficient();
	}
}

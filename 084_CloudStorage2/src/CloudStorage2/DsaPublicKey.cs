namespace CloudStorage2
{
	/// <summary>A DSA public key: the public value y and its domain.</summary>
	internal interface DsaPublicKey
	{
		BigNumber4 PublicValue();
		DsaDomainParams Parameters();
	}
}

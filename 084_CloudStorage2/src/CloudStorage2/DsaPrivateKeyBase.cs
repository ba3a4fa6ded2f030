namespace CloudStorage2
{
	/// <summary>A DSA private key: the private value x and its domain.</summary>
	internal interface DsaPrivateKeyBase
	{
		BigNumber4 PrivateValue();
		DsaDomainParams Parameters();
	}
}

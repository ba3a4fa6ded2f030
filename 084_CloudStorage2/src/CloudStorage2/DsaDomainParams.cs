namespace CloudStorage2
{
	/// <summary>The DSA domain numbers p, q and g.</summary>
	internal interface DsaDomainParams
	{
		BigNumber4 Prime();
		BigNumber4 SubPrime();
		BigNumber4 Generator();
	}
}

namespace CloudStorage2
{
	/// <summary>An EC private key: its private value and its curve's domain.</summary>
	internal interface EcPrivateKeyBase
	{
		BigNumber4 GetPrivateValue();
		EcDomainParameters GetCurveParameters();
	}
}

namespace CloudStorage2
{
	/// <summary>An EC public key: its point and its curve's domain.</summary>
	internal interface EcPublicKey
	{
		EcPoint GetKeys();
		EcDomainParameters GetRecipient();
	}
}

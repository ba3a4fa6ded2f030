namespace CloudStorage2
{
	/// <summary>An encoder of a public key's numbers; ToBytes gives the encoding.</summary>
	internal interface PublicKeyInfo : IBytesProvider
	{
	}
}

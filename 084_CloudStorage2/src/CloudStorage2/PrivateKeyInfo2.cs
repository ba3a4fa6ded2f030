namespace CloudStorage2
{
	/// <summary>An encoder of a key's numbers; ToBytes gives the encoding.</summary>
	internal interface PrivateKeyInfo2 : IBytesProvider
	{
	}
}

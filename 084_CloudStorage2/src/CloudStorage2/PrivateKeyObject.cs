namespace CloudStorage2
{
	/// <summary>A private key object of the managed crypto code; its encoding is PKCS#8.</summary>
	internal interface PrivateKeyObject : IEncodable
	{
	}
}

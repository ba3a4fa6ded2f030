namespace CloudStorage2
{
	/// <summary>A key object that has a DER encoding (SubjectPublicKeyInfo or PKCS#8).</summary>
	internal interface IEncodable
	{
		byte[] GetEncoded();
	}
}

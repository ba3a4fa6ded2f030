namespace CloudStorage2
{
	/// <summary>A DSA key object of the managed crypto code.</summary>
	internal interface IDsaEncodable
	{
	}
}

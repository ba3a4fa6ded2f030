namespace CloudStorage2
{
	/// <summary>An RSA key object of the managed crypto code.</summary>
	internal interface IKeyMaterial
	{
	}
}

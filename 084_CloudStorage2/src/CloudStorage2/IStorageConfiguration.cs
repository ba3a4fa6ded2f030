namespace CloudStorage2
{
	/// <summary>The component that owns a storage engine.</summary>
	internal interface IStorageConfiguration
	{
	}
}

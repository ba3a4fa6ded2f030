namespace CloudStorage2
{
	/// <summary>The component that owns a file-service engine.</summary>
	internal partial interface IFileClient
	{
	}
}

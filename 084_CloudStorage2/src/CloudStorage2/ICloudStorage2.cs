namespace CloudStorage2
{
	/// <summary>The component that owns an object-store engine.</summary>
	internal interface ICloudStorage2
	{
	}
}

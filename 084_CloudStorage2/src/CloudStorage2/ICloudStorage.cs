namespace CloudStorage2
{
	/// <summary>The component that owns a drive engine; the engine keeps it to report to.</summary>
	internal interface ICloudStorage
	{
	}
}

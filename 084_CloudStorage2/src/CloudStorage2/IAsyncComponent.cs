namespace CloudStorage2
{
	/// <summary>The component that owns a blob-storage engine; the engine keeps it to report to.</summary>
	internal partial interface IAsyncComponent
	{
	}
}

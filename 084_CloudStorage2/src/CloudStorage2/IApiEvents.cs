namespace CloudStorage2
{
	/// <summary>The component that owns a B2 engine; the engine keeps it to report to.</summary>
	internal interface IApiEvents
	{
	}
}

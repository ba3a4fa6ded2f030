namespace CloudStorage2
{
	/// <summary>The numbers that make up a key, as a key factory takes them.</summary>
	internal interface KeyParameter
	{
	}
}

namespace CloudStorage2
{
	/// <summary>A key or message object of the managed crypto code.</summary>
	internal interface IPayload
	{
	}
}

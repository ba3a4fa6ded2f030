namespace CloudStorage2
{
	/// <summary>An EC key object that carries its curve identifier.</summary>
	internal interface IIdentified
	{
	}
}

namespace CloudStorage2
{
	/// <summary>The finite field an elliptic curve is defined over.</summary>
	internal interface EcField
	{
		/// <summary>The size of a field element in bits.</summary>
		int BitLength();
	}
}

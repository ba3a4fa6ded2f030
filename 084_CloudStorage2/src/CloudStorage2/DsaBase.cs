using System.Security.Cryptography;

namespace CloudStorage2
{
	/// <summary>Base of the managed DSA implementation of the older generation.</summary>
	internal abstract class DsaBase : DSA
	{
	}
}

/*
 * Sealed exception type that passes its code and message unchanged to CryptoException.
 */
using System.Runtime;

namespace CloudStorage2
{
	internal sealed class NamedRecord : CryptoException
	{
		public NamedRecord(int code, string message) : base(code, message)
		{
		}
	}
}

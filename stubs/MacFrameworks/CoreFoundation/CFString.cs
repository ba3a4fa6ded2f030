// Stand-in for the macOS CoreFoundation string: a managed string.
using System;

namespace CoreFoundation
{
	public partial class CFString : IDisposable
	{
		readonly string value;

		public CFString(string str)
		{
			value = str;
		}

		public override string ToString()
		{
			return value;
		}

		public void Dispose()
		{
		}
	}
}

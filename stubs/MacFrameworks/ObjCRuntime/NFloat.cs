// Stand-in for the macOS bindings' native float (System.nfloat): a double, converted both ways.
using System.Globalization;

namespace System
{
	public struct nfloat
	{
		readonly double value;

		nfloat(double value)
		{
			this.value = value;
		}

		public static implicit operator double(nfloat v)
		{
			return v.value;
		}

		public static implicit operator nfloat(double v)
		{
			return new nfloat(v);
		}

		public override string ToString()
		{
			return value.ToString(CultureInfo.InvariantCulture);
		}
	}
}

// Stand-in for the macOS Foundation number object: a managed double, equal by value.
using System.Globalization;

namespace Foundation
{
	public partial class NSNumber : NSObject
	{
		public NSNumber(double value)
		{
			DoubleValue = value;
		}

		public double DoubleValue { get; }

		public override bool Equals(object obj)
		{
			return obj is NSNumber other && other.DoubleValue == DoubleValue;
		}

		public override int GetHashCode()
		{
			return DoubleValue.GetHashCode();
		}

		public override string ToString()
		{
			return DoubleValue.ToString(CultureInfo.InvariantCulture);
		}
	}
}

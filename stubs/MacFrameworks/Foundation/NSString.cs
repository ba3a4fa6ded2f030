// Stand-in for the macOS Foundation string object: a managed string, equal by value.
namespace Foundation
{
	public partial class NSString : NSObject
	{
		readonly string value;

		public NSString(string str)
		{
			value = str ?? string.Empty;
		}

		public override bool Equals(object obj)
		{
			return obj is NSString other && other.value == value;
		}

		public override int GetHashCode()
		{
			return value.GetHashCode();
		}

		public override string ToString()
		{
			return value;
		}
	}
}

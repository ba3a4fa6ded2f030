using System;
using CloudStorage2;

namespace nsoftware.@async.CloudStorage
{
	/// <summary>The compliance settings of an object.</summary>
	public class WasabiObjectCompliance
	{
		private readonly object value;

		internal WasabiObjectCompliance(object value)
		{
			this.value = value;
		}

		internal object Unwrap()
		{
			return value;
		}
	}
}

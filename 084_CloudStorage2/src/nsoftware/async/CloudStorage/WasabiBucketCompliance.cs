using System;
using CloudStorage2;

namespace nsoftware.@async.CloudStorage
{
	/// <summary>The compliance settings of a bucket.</summary>
	public class WasabiBucketCompliance
	{
		private readonly object value;

		internal WasabiBucketCompliance(object value)
		{
			this.value = value;
		}

		internal object Unwrap()
		{
			return value;
		}
	}
}

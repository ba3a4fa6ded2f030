using System.Collections;

namespace CloudStorage2
{
	/// <summary>List and array helpers of the newer engine classes.</summary>
	internal static class HeaderAccess
	{
		/// <summary>The last item of the list (the header a continuation line belongs to, the open element, the open position).</summary>
		public static object Last(IList list)
		{
			if (list.Count == 0) throw new CodecException(202, "The list is empty.");
			return list[list.Count - 1];
		}

		/// <summary>Sets every element of the array to the value.</summary>
		public static void Fill<T>(T[] array, T value)
		{
			for (int i = 0; i < array.Length; i++)
			{
				array[i] = value;
			}
		}
	}
}

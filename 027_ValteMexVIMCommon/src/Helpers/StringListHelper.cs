/*
 * Converts between a string list and one comma-separated string.
 */
using System.Collections.Generic;
using System.Linq;

namespace ValteMex.VIM.Common.Helpers
{
	public static class StringListHelper
	{
		public static string ListToString(List<string> items)
		{
			if (items == null || items.Count == 0)
			{
				return string.Empty;
			}
			// Sorts the caller's list in place, then drops duplicates and empty entries: [b, a, b,
			// ""] gives "a,b".
			items.Sort();
			return string.Join(",", items.Distinct().Where(s => !string.IsNullOrEmpty(s)));
		}

		public static List<string> StringToList(string value)
		{
			if(value == null || string.IsNullOrEmpty(value.Trim()))
			{
				return new List<string>();
			}
			var values = value.Split(new [] {","}, System.StringSplitOptions.RemoveEmptyEntries);
			// Whitespace-only pieces survive as empty strings: "a, ,b" gives a, "", b.
			return values.Select(s => s.Trim()).ToList();
		}

	}
}

using System;
using System.Globalization;

namespace CloudStorage2
{
	/// <summary>
	/// One configuration setting of the engine's older generation: "Name" asks for the value,
	/// "Name=value" sets it, and the name may carry an index or a target in brackets ("Name[2]").
	/// Names compare without regard to case.
	/// </summary>
	internal sealed class ConfigEntry
	{
		private readonly string name;
		private readonly string target;
		private readonly string value;
		private readonly bool isGet;

		public ConfigEntry(string setting)
		{
			setting = setting ?? "";
			int eq = setting.IndexOf('=');
			isGet = eq < 0;
			string left = (isGet ? setting : setting.Substring(0, eq)).Trim();
			value = isGet ? "" : setting.Substring(eq + 1);
			int open = left.IndexOf('[');
			int close = left.LastIndexOf(']');
			if (open >= 0 && close > open)
			{
				target = left.Substring(open + 1, close - open - 1).Trim();
				left = left.Substring(0, open).Trim();
			}
			else
			{
				target = "";
			}
			name = left;
		}

		// the name
		public bool o(string other) { return string.Equals(name, other, StringComparison.OrdinalIgnoreCase); }
		public bool IsName(string other) { return o(other); }
		public bool NameIs(string other) { return o(other); }
		public bool Matches(string other) { return o(other); }

		/// <summary>The setting without its index or target, as another object's Config takes it.</summary>
		public string E() { return isGet ? name : name + "=" + value; }

		// asking or setting
		public bool R() { return isGet; }
		public bool IsGet() { return isGet; }

		// the index or target in brackets
		public int o() { int i; return int.TryParse(target, NumberStyles.Integer, CultureInfo.InvariantCulture, out i) ? i : -1; }
		public int GetIndex() { return o(); }
		public string b() { return target; }

		// the value
		public string W() { return value; }
		public string i() { return value; }
		public string GetValue() { return value; }
		public string GetText() { return value; }

		public bool y()
		{
			string v = value.Trim();
			return v.Equals("true", StringComparison.OrdinalIgnoreCase) || v.Equals("yes", StringComparison.OrdinalIgnoreCase)
				|| v.Equals("on", StringComparison.OrdinalIgnoreCase) || (v.Length > 0 && v != "0" && long.TryParse(v, out _));
		}

		public bool GetBool() { return y(); }
		public long M() { long v; return long.TryParse(value.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : 0; }
		public long GetLong() { return M(); }
		public int C() { return (int)M(); }
		public int GetInt() { return C(); }
	}
}

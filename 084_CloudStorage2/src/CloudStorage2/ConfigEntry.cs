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
		public bool HasName(string other) { return string.Equals(name, other, StringComparison.OrdinalIgnoreCase); }
		public bool IsName(string other) { return HasName(other); }
		public bool NameIs(string other) { return HasName(other); }
		public bool Matches(string other) { return HasName(other); }

		/// <summary>The setting without its index or target, as another object's Config takes it.</summary>
		public string WithoutTarget() { return isGet ? name : name + "=" + value; }

		// asking or setting
		public bool IsQuery() { return isGet; }
		public bool IsGet() { return isGet; }

		// the index or target in brackets
		public int Index() { int i; return int.TryParse(target, NumberStyles.Integer, CultureInfo.InvariantCulture, out i) ? i : -1; }
		public int GetIndex() { return Index(); }
		public string Target() { return target; }

		// the value
		public string Value() { return value; }
		public string Text() { return value; }
		public string GetValue() { return value; }
		public string GetText() { return value; }

		public bool AsBool()
		{
			string v = value.Trim();
			return v.Equals("true", StringComparison.OrdinalIgnoreCase) || v.Equals("yes", StringComparison.OrdinalIgnoreCase)
				|| v.Equals("on", StringComparison.OrdinalIgnoreCase) || (v.Length > 0 && v != "0" && long.TryParse(v, out _));
		}

		public bool GetBool() { return AsBool(); }
		public long AsLong() { long v; return long.TryParse(value.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : 0; }
		public long GetLong() { return AsLong(); }
		public int AsInt() { return (int)AsLong(); }
		public int GetInt() { return AsInt(); }
	}
}

using System;
using System.Globalization;

namespace CloudStorage2
{
	/// <summary>
	/// One configuration setting as Config takes it: "Name" asks for the value, "Name=value" sets
	/// it. A name may carry an index or a target in brackets, as in "Name[2]" or "Name[id]".
	/// Names compare without regard to case.
	/// </summary>
	internal sealed class ApiRequest
	{
		private readonly string name;
		private readonly string target;
		private readonly string value;
		private readonly bool isGet;

		public ApiRequest(string setting)
		{
			setting = setting ?? "";
			int eq = setting.IndexOf('=');
			isGet = eq < 0;
			string left = isGet ? setting : setting.Substring(0, eq);
			value = isGet ? "" : setting.Substring(eq + 1);
			left = left.Trim();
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

		private ApiRequest(string name, string value, bool isGet)
		{
			this.name = name;
			this.target = "";
			this.value = value;
			this.isGet = isGet;
		}

		// the name
		public bool NameEquals(string other) { return string.Equals(name, other, StringComparison.OrdinalIgnoreCase); }
		public bool Matches(string other) { return NameEquals(other); }
		public bool IsProperty(string other) { return NameEquals(other); }
		public bool NameIs(string other) { return NameEquals(other); }
		public bool Name(string other) { return NameEquals(other); }
		public string Name() { return name; }
		public string GetName() { return name; }

		// asking or setting
		public bool AsksForValue() { return isGet; }
		public bool IsGet() { return isGet; }
		public bool IsQuery() { return isGet; }
		public bool Query() { return isGet; }

		// the index or target in brackets
		public int TargetIndex() { int i; return int.TryParse(target, NumberStyles.Integer, CultureInfo.InvariantCulture, out i) ? i : -1; }
		public int GetIndex() { return TargetIndex(); }
		public int Index() { return TargetIndex(); }
		public string GetTarget() { return target; }

		/// <summary>The same setting without its target, for the object the target names.</summary>
		public ApiRequest GetTargetRequest() { return new ApiRequest(name, value, isGet); }

		// the value
		public string ValueText() { return value; }
		public string GetValue() { return value; }
		public string GetRawValue() { return value; }
		public string String() { return value; }
		public string TextValue() { return value; }
		public string Value() { return value; }
		public string ValueString() { return value; }

		public bool ValueAsBool()
		{
			string v = value.Trim();
			return v.Equals("true", StringComparison.OrdinalIgnoreCase) || v.Equals("yes", StringComparison.OrdinalIgnoreCase)
				|| v.Equals("on", StringComparison.OrdinalIgnoreCase) || (v.Length > 0 && v != "0" && long.TryParse(v, out _));
		}

		public bool Boolean() { return ValueAsBool(); }
		public bool BoolValue() { return ValueAsBool(); }
		public bool GetBool() { return ValueAsBool(); }
		public bool GetBoolValue() { return ValueAsBool(); }

		public long ValueAsLong() { long v; return long.TryParse(value.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : 0; }
		public long GetLongValue() { return ValueAsLong(); }
		public int ValueAsInt() { return (int)ValueAsLong(); }
		public int GetInt() { return ValueAsInt(); }
		public int Int32() { return ValueAsInt(); }
		public int IntValue() { return ValueAsInt(); }
		public int GetIntValue() { return ValueAsInt(); }
	}
}

/*
 * A mutable name and value pair, matched by name without regard to case. AppendValue can grow the
 * value from several pieces.
 */
namespace CloudStorage2
{
	internal sealed class OptionPair : BaseStream
	{
		private string name = "";

		private string value = "";

		public OptionPair()
			: this("", "")
		{
		}

		public OptionPair(string name, string value)
		{
			this.name = name;
			this.value = value;
		}

		public void SetName(string name)
		{
			this.name = name;
		}

		public string GetName()
		{
			return this.name;
		}

		public void SetValue(string value)
		{
			this.value = value;
		}

		public string GetValue()
		{
			return this.value;
		}

		public void AppendValue(string text)
		{
			// A space is added only between pieces. "a" followed by "b" gives "a b", but an empty
			// value followed by "b" gives just "b".
			if (this.value.Length > 0)
			{
				this.value += " ";
			}
			this.value += text;
		}

		public bool MatchesName(string name)
		{
			return StringUtil.EqualsNoCase(name, this.name);
		}
	}
}

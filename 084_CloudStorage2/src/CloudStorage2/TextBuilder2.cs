using System.Text;

namespace CloudStorage2
{
	/// <summary>Text that is built by appending (newer generation's names).</summary>
	internal sealed class TextBuilder2
	{
		private readonly StringBuilder text;

		public TextBuilder2() { text = new StringBuilder(); }
		public TextBuilder2(int capacity) { text = new StringBuilder(capacity); }
		public TextBuilder2(string value) { text = new StringBuilder(value ?? ""); }

		public TextBuilder2 Add(string value) { text.Append(value); return this; }
		public TextBuilder2 Add(char value) { text.Append(value); return this; }
		public TextBuilder2 Add(object value) { text.Append(value); return this; }
		public TextBuilder2 Append(string value) { text.Append(value); return this; }
		public TextBuilder2 Append(char value) { text.Append(value); return this; }
		public TextBuilder2 Append(object value) { text.Append(value); return this; }

		public string AsString() { return text.ToString(); }
		public string ToText() { return text.ToString(); }
		public override string ToString() { return text.ToString(); }
		public int CharCount() { return text.Length; }
		public char CharAtIndex(int index) { return text[index]; }
		public void SetCharAt(int index, char value) { text[index] = value; }
		public void SetLengthTo(int length) { text.Length = length; }
	}
}

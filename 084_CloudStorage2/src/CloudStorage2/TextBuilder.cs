using System.Text;

namespace CloudStorage2
{
	/// <summary>Text that is built by appending (older generation's names).</summary>
	internal sealed class TextBuilder
	{
		private readonly StringBuilder text;

		public TextBuilder() { text = new StringBuilder(); }
		public TextBuilder(int capacity) { text = new StringBuilder(capacity); }
		public TextBuilder(string value) { text = new StringBuilder(value ?? ""); }

		public TextBuilder Add(string value) { text.Append(value); return this; }
		public TextBuilder Add(char value) { text.Append(value); return this; }
		public TextBuilder Add(object value) { text.Append(value); return this; }
		public TextBuilder Append(string value) { text.Append(value); return this; }

		public string AsString() { return text.ToString(); }
		public string GetText() { return text.ToString(); }
		public override string ToString() { return text.ToString(); }
		public int CharCount() { return text.Length; }
		public int GetLength() { return text.Length; }
		public char CharAtIndex(int index) { return text[index]; }
		public char CharAt(int index) { return text[index]; }
		public void SetCharAt(int index, char value) { text[index] = value; }
		public void SetLengthTo(int length) { text.Length = length; }
		public void SetLength(int length) { text.Length = length; }
	}
}
